using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Documents
{
	/// <summary>
	/// Craete collection for the Page object
	/// </summary>
	[Serializable]
	public class PageCollection : CollectionBase<Page>
	{
		#region constructors.

		/// <summary>
		/// Constructs new instance of the PageCollection class.
		/// </summary>
		public PageCollection()
		{
		}

		/// <summary>
		/// Protected deserialization constructor
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization.</param>
		private PageCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
		#region ICloneable methods.

		/// <summary>
		/// Copies all the pages from the specified source collection to this collection by cloning.
		/// </summary>
		/// <param name="source">The PageCollection from which the contents are copied.</param>
		public override void CloneCopy(CollectionBase<Page> source)
		{
			// Change notifications are held back so that clearing and adding many pages raises one
			// update.
			BeginUpdateCollection();

			this.Clear();

			foreach (Page page in source)
			{
				// Pages are cloned so that the two collections never share Page objects or their
				// handlers.
				this.Add(page.Clone());
			}

			// False means no refresh is requested when the update ends.
			EndUpdateCollection(false);
		}
		#endregion

		#region Public methods.

		/// <summary>
		/// Suspends firing CollectionChanged event from this collection temporarily to make multiple changes on the collection.
		/// Changes in the collection may be applied to the screen at the time by calling EndUpdate method.
		/// This can improve the performance of displaying the collection with multiple changes.
		/// 
		/// CAUTION
		///  Set this off with EndUpdateCollection method at the end of collection changing to raise update event.
		///  Use this for the collection only. For changes to a page in the collection, use BeginUpdatePage and EndUpdatePage.
		///  Mixing these two pairs of methods can cause wrong update notifications.
		/// </summary>
		public virtual void BeginUpdateCollection()
		{
			BeginUpdate();
		}

		/// <summary>
		/// Decrements the counter that stops CollectionChanged event from firing.
		/// Use with BeginUpdate, if total number of calling EndUpdate comes to zero, CollectionChanged will be raised at that time.
		/// </summary>
		/// <param name="refresh">The flag to refresh the document application or not.</param>
		public virtual void EndUpdateCollection(bool refresh)
		{
			EndUpdate(refresh);
		}

		/// <summary>
		/// Page changing Mark on the page in the collection
		/// if the update of this collection is not stooped)Output an update event to the event Page Changed.
		/// to make update event of page management easy.
		/// </summary>
		public virtual void BeginUpdatePage()
		{
			// PageChanging is raised only for the outermost BeginUpdatePage; nested calls just
			// deepen the stack.
			if (_pageChangings.Count == 0)
			{
				OnPageChanging(this, EventArgs.Empty);
			}
			// The stack is used only as a nesting counter; the pushed value is never read.
			_pageChangings.Push(true);
		}

		/// <summary>
		/// Page changing Beginning it is for page update event with the beginning use of BeginUpdatePage. Use with.
		/// </summary>
		/// <param name="refresh"></param>
		public virtual void EndUpdatePage(bool refresh)
		{
			// Pop throws when there was no matching BeginUpdatePage.
			_pageChangings.Pop();

			if (refresh)
			{
				// The flag stays set across nested ends, so one refresh request anywhere wins.
				_refreshRequire = refresh;
			}

			// Only the outermost end raises an event: PageChanged if a refresh was requested,
			// otherwise PageChangingCancel.
			if (_pageChangings.Count == 0)
			{
				if (_refreshRequire)
				{
					// The flag is cleared before raising, so the next batch starts clean.
					_refreshRequire = false;
					OnPageChanged(this, EventArgs.Empty);
				}
				else
				{
					OnPageChangingCancel(this, EventArgs.Empty);
				}
			}
		}
		#endregion

		#region Protected methods.

		/// <summary>
		/// Removes event registration from all pages.
		/// </summary>
		protected override void ClearItems()
		{
			// Unhooking first means removed pages keep no reference back to this collection
			// through events.
			foreach (Page page in this)
			{
				page.Changing -= Page_Changing_EventHandler;
				page.ChangingCancel -= Page_ChangingCancel_EventHandler;
				page.Changed -= Page_Changed_EventHandler;
				page.SizeChanged -= Page_SizeChanged_EventHandler;
			}
			base.ClearItems();
		}

		/// <summary>
		/// Registers event handlers with the new page.
		/// </summary>
		/// <param name="index">The Collection index where the item is inserted.</param>
		/// <param name="item">The value to insert.</param>
		protected override void InsertItem(int index, Page item)
		{
			Page page = item;
			// Handlers are attached before the base inserts, so the page reports changes as soon
			// as it is in the collection.
			page.Changing += Page_Changing_EventHandler;
			page.ChangingCancel += Page_ChangingCancel_EventHandler;
			page.Changed += Page_Changed_EventHandler;
			page.SizeChanged += Page_SizeChanged_EventHandler;

			base.InsertItem(index, item);
		}

		/// <summary>
		/// Removes event registration.
		/// </summary>
		/// <param name="index">The index of the part to remove.</param>
		protected override void RemoveItem(int index)
		{
			// The page is read before the base removes it, since afterwards the index points to
			// another page.
			Page page = this[index];
			page.Changing -= Page_Changing_EventHandler;
			page.ChangingCancel -= Page_ChangingCancel_EventHandler;
			page.Changed -= Page_Changed_EventHandler;
			page.SizeChanged -= Page_SizeChanged_EventHandler;

			base.RemoveItem(index);
		}

		/// <summary>
		/// Removes the event connection of the assigned destination with this part, and this makes connection with the new alternative part.
		/// </summary>
		/// <param name="index">Index of the part to be change</param>
		/// <param name="item">New part</param>
		protected override void SetItem(int index, Page item)
		{
			Page page = this[index];

			// A null on either side leaves the slot unchanged, and the base SetItem is not called.
			if (page == null || item == null)
				return;

			//Delete the binding event with the old Page.
			page.Changing -= Page_Changing_EventHandler;
			page.ChangingCancel -= Page_ChangingCancel_EventHandler;
			page.Changed -= Page_Changed_EventHandler;
			page.SizeChanged -= Page_SizeChanged_EventHandler;

			//Bind the event with the new Page
			page = item;
			page.Changing += Page_Changing_EventHandler;
			page.ChangingCancel += Page_ChangingCancel_EventHandler;
			page.Changed += Page_Changed_EventHandler;
			page.SizeChanged += Page_SizeChanged_EventHandler;

			base.SetItem(index, item);
		}

		/// <summary>
		/// Create event handler in the object.
		/// </summary>
		protected override void CreateEventHandler()
		{
			// The base creates its own handlers first; these delegates are kept so the same
			// instances can be detached later.
			base.CreateEventHandler();

			Page_Changing_EventHandler = new EventHandler(Page_Changing);
			Page_ChangingCancel_EventHandler = new EventHandler(Page_ChangingCancel);
			Page_Changed_EventHandler = new EventHandler(Page_Changed);
			Page_SizeChanged_EventHandler = new EventHandler(Page_SizeChanged);
		}

		/// <summary>
		/// This is the event that raises when page changing.
		/// </summary>
		protected virtual void Page_Changing(object sender, EventArgs e)
		{
			OnPageChanging(sender, e);
		}

		/// <summary>
		/// This is the event that raises when page changing cannot be executed.
		/// </summary>
		protected virtual void Page_ChangingCancel(object sender, EventArgs e)
		{
			OnPageChangingCancel(sender, e);
		}

		/// <summary>
		/// This is the event that raises when page changed.
		/// </summary>
		protected virtual void Page_Changed(object sender, EventArgs e)
		{
			OnPageChanged(sender, e);
		}

		/// <summary>
		/// This is the event that raises when page size changed.
		/// </summary>
		protected virtual void Page_SizeChanged(object sender, EventArgs e)
		{
			OnPageSizeChanged(sender, e);
		}

		/// <summary>
		/// Raised when page changing.
		/// </summary>
		protected virtual void OnPageChanging(object sender, EventArgs e)
		{
			// While BeginUpdatePage is open, changing events from pages are suppressed.
			if (_pageChangings.Count == 0 && m_EventHandlerPageChanging != null)
			{
				m_EventHandlerPageChanging(sender, e);
			}
		}

		/// <summary>
		/// Raised when page changing cannot be executed.
		/// </summary>
		protected virtual void OnPageChangingCancel(object sender, EventArgs e)
		{
			// Cancel events from pages are also suppressed while a page update is open.
			if (_pageChangings.Count == 0 && m_EventHandlerPageChangingCancel != null)
			{
				m_EventHandlerPageChangingCancel(sender, e);
			}
		}

		/// <summary>
		/// Raised when page changed.
		/// </summary>
		protected virtual void OnPageChanged(object sender, EventArgs e)
		{
			// During a page update the change is only recorded, so PageChanged fires once at the
			// outermost EndUpdatePage.
			if (_pageChangings.Count > 0)
			{
				_refreshRequire = true;

				return;
			}

			if (m_EventHandlerPageChanged != null)
			{
				m_EventHandlerPageChanged(sender, e);
			}
		}

		/// <summary>
		/// Raised when page size changed.
		/// </summary>
		protected virtual void OnPageSizeChanged(object sender, EventArgs e)
		{
			// Size changes are never held back, even during a page update.
			if (m_EventHandlerPageSizeChanged != null)
			{
				m_EventHandlerPageSizeChanged(sender, e);
			}
		}
		#endregion

		#region Private members.

		/// <summary>
		/// Add event handler for the Page_Changing method.
		/// </summary>
		protected EventHandler Page_Changing_EventHandler;

		/// <summary>
		/// Add event handler for the Page_ChangingCancel method.
		/// </summary>
		protected EventHandler Page_ChangingCancel_EventHandler;

		/// <summary>
		/// Add event handler for the Page_Changed method.
		/// </summary>
		protected EventHandler Page_Changed_EventHandler;

		/// <summary>
		/// Add event handler for the Page_SizeChanged method.
		/// </summary>
		protected EventHandler Page_SizeChanged_EventHandler;

		/// <summary>
		/// Page changing counter to stop page chanding during bulk changing of multiple property value in page. (By interface applying) 
		/// BeginUpdatePage method
		/// </summary>
		private Stack<bool> _pageChangings = new Stack<bool>();

		/// <summary>
		/// Refreshing flag of page management which remains from EndUpdatePage method during BeginUpdatePage. Use with.
		/// </summary>
		private bool _refreshRequire;

		/// <summary>
		/// Page changing event.
		/// </summary>
		private event EventHandler m_EventHandlerPageChanging;

		/// <summary>
		/// Page changing cancel event
		/// </summary>
		private event EventHandler m_EventHandlerPageChangingCancel;

		/// <summary>
		/// Page changed event.
		/// </summary>
		private event EventHandler m_EventHandlerPageChanged;

		/// <summary>
		/// Page size changed event.
		/// </summary>
		private event EventHandler m_EventHandlerPageSizeChanged;
		#endregion
		#region Events.
		/// <summary>
		/// Event that occurs when a page of the objectss to be stored in page collection, changing moment. 
		/// </summary>
		public event EventHandler PageChanging
		{
			add
			{
				m_EventHandlerPageChanging += value;
			}
			remove
			{
				m_EventHandlerPageChanging -= value;
			}
		}

		/// <summary>
		/// Event that occurs when a page of the objectss to be stored in page collection, cancel page changing. 
		/// </summary>
		public event EventHandler PageChangingCancel
		{
			add
			{
				m_EventHandlerPageChangingCancel += value;
			}
			remove
			{
				m_EventHandlerPageChangingCancel -= value;
			}
		}

		/// <summary>
		/// Event that occurs when a page of the objects to be stored in page collection, has changed. 
		/// This event is raised only once by plural change.
		/// </summary>
		public event EventHandler PageChanged
		{
			add
			{
				m_EventHandlerPageChanged += value;
			}
			remove
			{
				m_EventHandlerPageChanged -= value;
			}
		}

		/// <summary>
		/// Event that occurs when a page of the objects to be stored in page collection, has changed the size of the page. 
		/// </summary>
		public event EventHandler PageSizeChanged
		{
			add
			{
				m_EventHandlerPageSizeChanged += value;
			}
			remove
			{
				m_EventHandlerPageSizeChanged -= value;
			}
		}
		#endregion
	}
}
