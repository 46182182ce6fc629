/*
 * Holds Layout items, relays each item's Changing, ChangingCancel and Changed events as the
 * collection's LayoutChanging, LayoutChangingCancel and LayoutChanged events, and lets callers
 * group edits into nested batches. A stack counts the open batches. LayoutChanging is raised only
 * when the first batch opens. Inside a batch, item events are suppressed or turned into a pending
 * refresh flag. Closing the outermost batch raises LayoutChanged or LayoutChangingCancel exactly
 * once. Handlers are attached in InsertItem and detached in RemoveItem and ClearItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template.Documents
{
    [Serializable]
	public class LayoutCollection : CollectionBase<Layout>
	{
        #region ISerializable メンバ
        protected LayoutCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        public override void CloneCopy(CollectionBase<Layout> source)
        {
			// The current items are dropped first, so the result holds only clones of the source,
			// in source order.
			base.Clear();
			foreach (Layout series in source) {
				// A clone of each source layout is added rather than the layout itself, so source
				// items are never placed in this collection.
				base.Add(series.Clone());
			}
        }

        public LayoutCollection()
        {
        }

        #region - Event Declaration -
        /// <summary>
        /// The same delegate instances are used to subscribe and to unsubscribe, so -= removes
        /// exactly what += added.
        /// </summary>
        protected System.EventHandler Layout_Changing_EventHandler;
        protected System.EventHandler Layout_ChangingCancel_EventHandler;
        protected System.EventHandler Layout_Changed_EventHandler;
        #endregion

        #region - Method Override
        public virtual void BeginUpdateCollection()
        {
            base.BeginUpdate();
        }
        public virtual void EndUpdateCollection(bool refresh)
        {
            base.EndUpdate(refresh);
        }

        /// <summary>
        /// Set by EndUpdateLayout(true) or by an item's Changed event during a batch. Read and
        /// cleared when the outermost batch ends.
        /// </summary>
        private bool _refreshRequire = false;
        /// <summary>
        /// Only the count matters. Each BeginUpdateLayout pushes one entry and each EndUpdateLayout
        /// pops one.
        /// </summary>
        private Stack<bool> _layoutChangings = new Stack<bool>();

        public virtual void BeginUpdateLayout()
        {
            // The stack is still empty here, so OnLayoutChanging's own check passes and the event
            // fires once, for the outermost batch only.
            if (_layoutChangings.Count == 0)
            {
                this.OnLayoutChanging(EventArgs.Empty);
            }
            _layoutChangings.Push(true);
        }
        public virtual void EndUpdateLayout(bool refresh)
        {
            // Must follow a matching BeginUpdateLayout, because Stack.Pop throws
            // InvalidOperationException when the stack is empty.
            _layoutChangings.Pop();
            if (refresh)
            {
                _refreshRequire = refresh;
            }
            // Example: Begin, Begin, End(true), End(false). The first End sets the flag at depth
            // 1. The flag survives the second End, and at depth 0 LayoutChanged fires once.
            if (_layoutChangings.Count == 0)
            {
                if (_refreshRequire)
                {
                    _refreshRequire = false;
                    // The flag is cleared before raising, so a later batch starts with no refresh
                    // pending.
                    this.OnLayoutChanged(EventArgs.Empty);
                }
                else
                {
                    // No refresh was requested and no item changed, so listeners are told the
                    // announced change was abandoned.
                    this.OnLayoutChangingCancel(EventArgs.Empty);
                }
            }
        }

		protected override void ClearItems()
		{
			foreach (Layout item in this) {
				item.Changing -= Layout_Changing_EventHandler;
				item.ChangingCancel -= Layout_ChangingCancel_EventHandler;
				item.Changed -= Layout_Changed_EventHandler;
			}
			base.ClearItems();
		}
		/// <summary>
		/// The handlers are attached in InsertItem, not here.
		/// </summary>
		protected void AddItem(Layout item)
		{
			// base.Add goes through InsertItem, which attaches the handlers.
			base.Add(item);

		}
		protected override void InsertItem(int index, Layout item)
		{
			Layout layout = item;
			layout.Changing += Layout_Changing_EventHandler;
			layout.ChangingCancel += Layout_ChangingCancel_EventHandler;
			layout.Changed += Layout_Changed_EventHandler;
			base.InsertItem(index, item);
		}
		/// <summary>
		/// Unhooking before removal stops the removed layout from raising collection events
		/// afterwards.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			Layout layout = base[index];
			layout.Changing -= Layout_Changing_EventHandler;
			layout.ChangingCancel -= Layout_ChangingCancel_EventHandler;
			layout.Changed -= Layout_Changed_EventHandler;
			base.RemoveItem(index);
		}
        #endregion

		// 指定した件数まで作成
		public void SetListSize(int count)
		{
			int current = base.Count;

			if (current > count) {
				for (int i = 0; i < current - count; i++) {
					// Removes from the end. Example: with 5 items and count 2, indices 4, 3 and 2
					// are removed.
					RemoveItem(current - 1 - i);
				}
				return;
			}

			if (current < count) {
				for (int i = 0; i < count - current; i++) {
					Layout layout = new Layout();
					// Each new layout goes through AddItem, so it is hooked up like any inserted
					// item.
					AddItem(layout);
				}
			}
		}

        #region Event Handler
        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();
            Layout_Changing_EventHandler = new EventHandler(Layout_Changing);
            Layout_ChangingCancel_EventHandler = new EventHandler(Layout_ChangingCancel);
            Layout_Changed_EventHandler = new EventHandler(Layout_Changed);
        }
        protected virtual void Layout_Changing(object sender, EventArgs e)
        {
            this.OnLayoutChanging(e);
        }
        protected virtual void Layout_ChangingCancel(object sender, EventArgs e)
        {
            this.OnLayoutChangingCancel(e);
        }
        protected virtual void Layout_Changed(object sender, EventArgs e)
        {
            this.OnLayoutChanged(e);
        }

        #endregion

        #region Event Definition
        public event EventHandler LayoutChanging;
        public event EventHandler LayoutChangingCancel;
        public event EventHandler LayoutChanged;

        /// <summary>
        /// Item Changing events during a batch are swallowed, because the batch already announced
        /// the change.
        /// </summary>
        protected virtual void OnLayoutChanging(EventArgs e)
        {
            if (_layoutChangings.Count == 0)
            {
                if (this.LayoutChanging != null)
                {
                    this.LayoutChanging(this, e);
                }
            }
        }
        protected virtual void OnLayoutChangingCancel(EventArgs e)
        {
            if (_layoutChangings.Count == 0)
            {
                if (this.LayoutChangingCancel != null)
                {
                    this.LayoutChangingCancel(this, e);
                }
            }
        }
        protected virtual void OnLayoutChanged(EventArgs e)
        {
            // During a batch, an item's Changed event only marks a refresh as pending. The
            // outermost EndUpdateLayout then raises LayoutChanged even if it was called with
            // false.
            if (_layoutChangings.Count > 0)
            {
                _refreshRequire = true;
                return;
            }
            if (this.LayoutChanged != null)
            {
                this.LayoutChanged(this, e);
            }
        }
        #endregion
	}
}
