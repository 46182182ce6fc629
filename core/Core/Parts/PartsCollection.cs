/*
 * Holds parts and hooks each part's Changing, ChangingCancel, Changed and SelectedChanged events
 * as it enters, unhooks them as it leaves, and re-raises them as collection events. Two
 * independent depth counters batch the notifications. BeginUpdateParts/EndUpdateParts fold part
 * changes into one PartsChanging followed by one PartsChanged or PartsChangingCancel.
 * BeginUpdatePartsSelected/EndUpdatePartsSelected fold selection changes into at most one
 * PartsSelectedChanged. Inserting, removing or clearing selected parts also counts as a selection
 * change. The handler delegates and counters are not serialized, so after deserialization they are
 * rebuilt or start at zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// パーツのコレクションです。格納したパーツの変更と選択状態の変化をまとめて通知します。
	/// </summary>
	[Serializable]
	public class PartsCollection : CollectionBase<PartsBase>
	{
		#region コンストラクタ

		/// <summary>
		/// PartsCollection クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PartsCollection()
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected PartsCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region コピー

		/// <summary>
		/// 指定したコレクションのパーツを複製してこのコレクションに入れ替えます。
		/// </summary>
		public override void CloneCopy(CollectionBase<PartsBase> source)
		{
			BeginUpdateCollection();
			this.Clear();
			foreach (PartsBase parts in source)
			{
				// Each element is added as a clone, so this collection holds copies that are
				// independent of source; the type of each copy depends on that part's Clone
				// override.
				this.Add(parts.Clone());
			}
			EndUpdateCollection(false);
		}

		/// <summary>
		/// 指定した配列のパーツ (参照) でこのコレクションを入れ替えます。
		/// </summary>
		public virtual void Copy(PartsBase[] source)
		{
			BeginUpdateCollection();
			this.Clear();
			// A null array simply leaves the collection empty.
			if (source != null)
			{
				foreach (PartsBase parts in source)
				{
					// The caller's part instances are added by reference, not copied.
					this.Add(parts);
				}
			}
			EndUpdateCollection(false);
		}

		/// <summary>
		/// パーツを配列で返します。
		/// </summary>
		public PartsBase[] ToArray()
		{
			PartsBase[] array = new PartsBase[this.Count];
			this.CopyTo(array, 0);
			return array;
		}

		#endregion

		#region 更新の一括化

		/// <summary>
		/// コレクション自体の変更通知を EndUpdateCollection まで止めます。
		/// </summary>
		public virtual void BeginUpdateCollection()
		{
			BeginUpdate();
		}

		/// <summary>
		/// BeginUpdateCollection を終えます。最後の呼び出しで CollectionChanged を発生させます。
		/// </summary>
		public virtual void EndUpdateCollection(bool refresh)
		{
			EndUpdate(refresh);
		}

		/// <summary>
		/// 格納したパーツの変更通知を EndUpdateParts まで一つにまとめます。
		/// </summary>
		public virtual void BeginUpdateParts()
		{
			// PartsChanging is raised before the counter goes up, because OnPartsChanging
			// suppresses the event once the depth is above zero; nested calls only deepen the
			// batch.
			if (_partsChangings == 0)
			{
				OnPartsChanging(this, EventArgs.Empty);
			}
			_partsChangings++;
		}

		/// <summary>
		/// BeginUpdateParts を終えます。最後の呼び出しで PartsChanged (更新なしなら PartsChangingCancel) を発生させます。
		/// </summary>
		public virtual void EndUpdateParts(bool refresh)
		{
			if (_partsChangings == 0)
			{
				// An EndUpdateParts without a matching BeginUpdateParts throws instead of letting
				// the depth go negative.
				throw new InvalidOperationException();
			}
			_partsChangings--;

			if (refresh)
			{
				// The flag also becomes true when a part reports Changed during the batch, through
				// OnPartsChanged.
				_refreshRequire = true;
			}

			// Worked example: Begin, Begin, a part raises Changed (recorded), End(false),
			// End(false) takes the depth from 2 to 1 to 0 and, since the flag was set, raises
			// PartsChanged once with the collection as sender.
			if (_partsChangings == 0)
			{
				if (_refreshRequire)
				{
					_refreshRequire = false;
					// The depth is already zero here, so OnPartsChanged raises the event instead
					// of recording it again.
					OnPartsChanged(this, EventArgs.Empty);
				}
				else
				{
					OnPartsChangingCancel(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 選択状態の変化の通知を EndUpdatePartsSelected まで一つにまとめます。
		/// </summary>
		public virtual void BeginUpdatePartsSelected()
		{
			// Nothing is raised when a selection batch starts; only the outermost end may raise an
			// event.
			_selectedChangings++;
		}

		/// <summary>
		/// BeginUpdatePartsSelected を終えます。最後の呼び出しで、選択が変わっていれば PartsSelectedChanged を発生させます。
		/// </summary>
		public virtual void EndUpdatePartsSelected()
		{
			if (_selectedChangings == 0)
			{
				throw new InvalidOperationException();
			}
			_selectedChangings--;

			// If no selection change was recorded during the batch, nothing is raised.
			if (_selectedChangings == 0 && _selectedChanged)
			{
				_selectedChanged = false;
				OnPartsSelectedChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		#region 要素の出し入れ

		/// <summary>
		/// すべてのパーツのイベント接続を外します。
		/// </summary>
		protected override void ClearItems()
		{
			// However many selected parts are removed, a single PartsSelectedChanged follows the
			// clear, not one per part.
			bool selected = false;
			foreach (PartsBase parts in this)
			{
				this.Detach(parts);
				selected |= parts.Selected;
			}
			base.ClearItems();
			if (selected)
			{
				OnPartsSelectedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 新しいパーツにイベントを接続します。
		/// </summary>
		protected override void InsertItem(int index, PartsBase item)
		{
			if (item == null)
			{
				throw new ArgumentNullException();
			}
			// Handlers are attached before the base insert, and a part that is already selected
			// when inserted counts as a selection change of the collection.
			this.Attach(item);
			base.InsertItem(index, item);
			if (item.Selected)
			{
				OnPartsSelectedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 取り除くパーツのイベント接続を外します。
		/// </summary>
		protected override void RemoveItem(int index)
		{
			// The part is captured before removal so its Selected flag can still be checked
			// afterwards.
			PartsBase parts = this[index];
			this.Detach(parts);
			base.RemoveItem(index);
			if (parts.Selected)
			{
				OnPartsSelectedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 置き換えるパーツのイベント接続を入れ替えます。
		/// </summary>
		protected override void SetItem(int index, PartsBase item)
		{
			PartsBase parts = this[index];
			// If either the old or the new part is null, the replacement is skipped without error;
			// a successful swap raises no selection notification even when the Selected flags
			// differ.
			if (parts == null || item == null)
			{
				return;
			}
			this.Detach(parts);
			this.Attach(item);
			base.SetItem(index, item);
		}

		private void Attach(PartsBase parts)
		{
			// The handlers are created once per instance and reused, so the same delegates added
			// here are the ones later removed in Detach.
			this.EnsureEventHandler();
			parts.Changing += _partsChangingHandler;
			parts.ChangingCancel += _partsChangingCancelHandler;
			parts.Changed += _partsChangedHandler;
			parts.SelectedChanged += _partsSelectedChangedHandler;
		}

		private void Detach(PartsBase parts)
		{
			this.EnsureEventHandler();
			parts.Changing -= _partsChangingHandler;
			parts.ChangingCancel -= _partsChangingCancelHandler;
			parts.Changed -= _partsChangedHandler;
			parts.SelectedChanged -= _partsSelectedChangedHandler;
		}

		private void EnsureEventHandler()
		{
			// The handler fields are NonSerialized, so after deserialization they are null and are
			// rebuilt on the first Attach or Detach.
			if (_partsChangedHandler == null)
			{
				_partsChangingHandler = new EventHandler(this.Parts_Changing);
				_partsChangingCancelHandler = new EventHandler(this.Parts_ChangingCancel);
				_partsChangedHandler = new EventHandler(this.Parts_Changed);
				_partsSelectedChangedHandler = new EventHandler(this.Parts_SelectedChanged);
			}
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// パーツの変更開始を受けます。
		/// </summary>
		protected virtual void Parts_Changing(object sender, EventArgs e)
		{
			OnPartsChanging(sender, e);
		}

		/// <summary>
		/// パーツの変更取り消しを受けます。
		/// </summary>
		protected virtual void Parts_ChangingCancel(object sender, EventArgs e)
		{
			OnPartsChangingCancel(sender, e);
		}

		/// <summary>
		/// パーツの変更完了を受けます。
		/// </summary>
		protected virtual void Parts_Changed(object sender, EventArgs e)
		{
			OnPartsChanged(sender, e);
		}

		/// <summary>
		/// パーツの選択状態の変化を受けます。
		/// </summary>
		protected virtual void Parts_SelectedChanged(object sender, EventArgs e)
		{
			OnPartsSelectedChanged(sender, e);
		}

		/// <summary>
		/// PartsChanging イベントを発生させます。BeginUpdateParts の間は発生させません。
		/// </summary>
		protected virtual void OnPartsChanging(object sender, EventArgs e)
		{
			// Part-level Changing and ChangingCancel are dropped while a parts batch is open,
			// because BeginUpdateParts has already raised the single PartsChanging.
			if (_partsChangings == 0 && PartsChanging != null)
			{
				PartsChanging(sender, e);
			}
		}

		/// <summary>
		/// PartsChangingCancel イベントを発生させます。BeginUpdateParts の間は発生させません。
		/// </summary>
		protected virtual void OnPartsChangingCancel(object sender, EventArgs e)
		{
			if (_partsChangings == 0 && PartsChangingCancel != null)
			{
				PartsChangingCancel(sender, e);
			}
		}

		/// <summary>
		/// PartsChanged イベントを発生させます。BeginUpdateParts の間は記録だけして、最後の EndUpdateParts で一度発生させます。
		/// </summary>
		protected virtual void OnPartsChanged(object sender, EventArgs e)
		{
			// During a batch a change is only recorded, to be raised once by the outermost
			// EndUpdateParts.
			if (_partsChangings > 0)
			{
				_refreshRequire = true;
				return;
			}
			if (PartsChanged != null)
			{
				PartsChanged(sender, e);
			}
		}

		/// <summary>
		/// PartsSelectedChanged イベントを発生させます。BeginUpdatePartsSelected の間は記録だけします。
		/// </summary>
		protected virtual void OnPartsSelectedChanged(object sender, EventArgs e)
		{
			// During a selection batch only a flag is set, and every nesting depth shares it.
			if (_selectedChangings > 0)
			{
				_selectedChanged = true;
				return;
			}
			if (PartsSelectedChanged != null)
			{
				PartsSelectedChanged(sender, e);
			}
		}

		#endregion

		#region フィールドとイベント

		[NonSerialized]
		private EventHandler _partsChangingHandler;
		[NonSerialized]
		private EventHandler _partsChangingCancelHandler;
		[NonSerialized]
		private EventHandler _partsChangedHandler;
		[NonSerialized]
		private EventHandler _partsSelectedChangedHandler;

		/// <summary>
		/// Depth of BeginUpdateParts batches; zero means no batch is open.
		/// </summary>
		[NonSerialized]
		private int _partsChangings;
		[NonSerialized]
		private bool _refreshRequire;
		/// <summary>
		/// Depth of selection batches, kept apart from _partsChangings so the two kinds of batch
		/// can nest independently.
		/// </summary>
		[NonSerialized]
		private int _selectedChangings;
		[NonSerialized]
		private bool _selectedChanged;

		/// <summary>
		/// 格納したパーツが変更される直前に発生します。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PartsChanging;

		/// <summary>
		/// 格納したパーツの変更が取り消されたときに発生します。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PartsChangingCancel;

		/// <summary>
		/// 格納したパーツが変更されたときに発生します。BeginUpdateParts の間は一度だけです。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PartsChanged;

		/// <summary>
		/// 格納したパーツの選択状態が変わったときに発生します。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PartsSelectedChanged;

		#endregion
	}
}
