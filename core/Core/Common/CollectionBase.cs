/*
 * A Collection<T> that raises change events and saves its items under separate keys. Each insert,
 * remove, set and clear goes through overridden hooks. With no update open, the hooks raise
 * CollectionChanging before the change and CollectionChanged after it. Inside a
 * BeginUpdate/EndUpdate bracket they only record the change, and the outermost EndUpdate chooses
 * between CollectionChanged and CollectionChangingCancel. Deserialization re-adds items with
 * events suppressed, and the update state is NonSerialized, so a restored collection starts
 * outside any update.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 変更通知とシリアル化を備えたコレクションの基本クラスです。
	/// </summary>
	/// <remarks>
	/// 要素の追加・削除・置換・全削除のたびに CollectionChanging と CollectionChanged が発生します。
	/// BeginUpdate() と EndUpdate(bool) で囲むと、最も外側の BeginUpdate で CollectionChanging が、
	/// 最も外側の EndUpdate で CollectionChanged（更新あり）または CollectionChangingCancel（更新なし）が
	/// 1 回だけ発生します。
	/// SoapFormatter はジェネリック型を扱えないため、要素は個別のキー（"Count" と "Item-0"、"Item-1"、…）で保存します。
	/// 配列で保存すると、逆シリアル化のコンストラクタの時点で参照型の要素がまだ設定されていないためです。
	/// </remarks>
	/// <typeparam name="T">要素の型。</typeparam>
	[Serializable]
	public class CollectionBase<T> : Collection<T>, ISerializable
	{
		/// <summary>
		/// The key names are part of the saved format; changing them stops existing data from
		/// loading.
		/// </summary>
		private const string CountKey = "Count";
		private const string ItemKeyPrefix = "Item-";

		#region コンストラクタ

		/// <summary>
		/// 空のコレクションを作成します。
		/// </summary>
		public CollectionBase()
		{
			// Derived classes hook up handlers by overriding CreateEventHandler, which the
			// deserialization constructor also reaches by chaining here.
			CreateEventHandler();
		}

		/// <summary>
		/// シリアル化したデータからコレクションを復元します。
		/// </summary>
		protected CollectionBase(SerializationInfo info, StreamingContext context)
			: this()
		{
			int count = info.GetInt32(CountKey);
			// Set before the Add calls so the insert hooks raise no events while items are
			// restored; the finally clears it even if reading an item throws.
			_deserializing = true;
			try
			{
				for (int i = 0; i < count; i++)
				{
					// Items are read in index order, so the restored order matches the saved one;
					// a missing key makes GetValue throw.
					this.Add((T)info.GetValue(ItemKeyPrefix + i.ToString(CultureInfo.InvariantCulture), typeof(T)));
				}
			}
			finally
			{
				_deserializing = false;
			}
		}

		#endregion

		#region シリアル化

		/// <summary>
		/// 要素数（"Count"）と各要素（"Item-0"、"Item-1"、…）を保存します。
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(CountKey, this.Count);
			for (int i = 0; i < this.Count; i++)
			{
				// InvariantCulture keeps the key text the same on every machine, for example
				// "Item-10" for index 10.
				info.AddValue(ItemKeyPrefix + i.ToString(CultureInfo.InvariantCulture), this[i]);
			}
		}

		#endregion

		#region 複写

		/// <summary>
		/// 最後の要素のインデックス（空なら -1）。
		/// </summary>
		public int LastIndex
		{
			get { return this.Count - 1; }
		}

		/// <summary>
		/// 指定コレクションの要素で内容を置き換えます。要素は共有されます。
		/// </summary>
		/// <param name="source">複写元コレクション。</param>
		public virtual void Copy(CollectionBase<T> source)
		{
			// Clear and every Add run inside one update, so listeners get a single
			// CollectionChanging/CollectionChanged pair instead of one pair per item.
			BeginUpdate();
			this.Clear();
			foreach (T item in source)
			{
				this.Add(item);
			}
			EndUpdate(true);
		}

		/// <summary>
		/// 指定コレクションの要素の複製で内容を置き換えます。
		/// 要素が ICloneable を実装していればその複製を、そうでなければ同じ要素を追加します。
		/// </summary>
		/// <param name="source">複写元コレクション。</param>
		public virtual void CloneCopy(CollectionBase<T> source)
		{
			BeginUpdate();
			this.Clear();
			foreach (T item in source)
			{
				// A null item or one that does not implement ICloneable is added as is.
				ICloneable cloneable = item as ICloneable;
				this.Add(cloneable != null ? (T)cloneable.Clone() : item);
			}
			EndUpdate(true);
		}

		#endregion

		#region 要素の変更

		protected override void ClearItems()
		{
			OnItemsChanging();
			base.ClearItems();
			OnItemsChanged();
		}

		protected override void InsertItem(int index, T item)
		{
			OnItemsChanging();
			base.InsertItem(index, item);
			OnItemsChanged();
		}

		protected override void RemoveItem(int index)
		{
			OnItemsChanging();
			base.RemoveItem(index);
			OnItemsChanged();
		}

		protected override void SetItem(int index, T item)
		{
			OnItemsChanging();
			base.SetItem(index, item);
			OnItemsChanged();
		}

		private void OnItemsChanging()
		{
			// Suppressed during deserialization and inside an update, where the outermost
			// BeginUpdate has already raised CollectionChanging.
			if (!_deserializing && _updateCount == 0)
			{
				RaiseCollectionChanging(this, EventArgs.Empty);
			}
		}

		private void OnItemsChanged()
		{
			if (!_deserializing && _updateCount == 0)
			{
				RaiseCollectionChanged(this, EventArgs.Empty);
			}
			else if (_updateCount > 0)
			{
				// Inside an update the change is only recorded, so the outermost EndUpdate reports
				// CollectionChanged even if it is called with false.
				_refreshRequire = true;
			}
		}

		#endregion

		#region 更新通知

		[NonSerialized]
		private bool _deserializing;

		[NonSerialized]
		private int _updateCount;

		[NonSerialized]
		private bool _refreshRequire;

		/// <summary>
		/// 更新を開始します。入れ子にでき、最も外側の呼び出しでだけ CollectionChanging が発生します。
		/// </summary>
		public virtual void BeginUpdate()
		{
			if (_updateCount == 0)
			{
				// Cleared at the outermost call so a change recorded in an earlier, finished
				// update cannot carry over.
				_refreshRequire = false;
				RaiseCollectionChanging(this, EventArgs.Empty);
			}
			_updateCount++;
		}

		/// <summary>
		/// 更新を終了します。最も外側の呼び出しで、更新ありなら CollectionChanged、なしなら CollectionChangingCancel が発生します。
		/// </summary>
		/// <param name="raise">更新ありとして通知するかどうか。</param>
		public virtual void EndUpdate(bool raise)
		{
			if (_updateCount == 0)
			{
				// Unbalanced calls throw instead of driving the counter negative.
				throw new InvalidOperationException("EndUpdate without BeginUpdate.");
			}
			if (raise)
			{
				_refreshRequire = true;
			}
			_updateCount--;
			// Example: BeginUpdate, BeginUpdate, Add, EndUpdate(false), EndUpdate(false) gives one
			// CollectionChanging and, because Add set the flag, one CollectionChanged; with no Add
			// in between, it ends with CollectionChangingCancel.
			if (_updateCount == 0)
			{
				bool refresh = _refreshRequire;
				_refreshRequire = false;
				if (refresh)
				{
					RaiseCollectionChanged(this, EventArgs.Empty);
				}
				else
				{
					RaiseCollectionChangingCancel(this, EventArgs.Empty);
				}
			}
		}

		private void RaiseCollectionChanging(object sender, EventArgs e)
		{
			// Copying the delegate to a local means an unsubscribe between the null check and the
			// call cannot cause a NullReferenceException; the other two raisers do the same.
			EventHandler handler = CollectionChanging;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void RaiseCollectionChangingCancel(object sender, EventArgs e)
		{
			EventHandler handler = CollectionChangingCancel;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void RaiseCollectionChanged(object sender, EventArgs e)
		{
			EventHandler handler = CollectionChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// イベントハンドラを作成します。派生クラスは基本クラスを呼んでから自身のハンドラを作成します。
		/// </summary>
		protected virtual void CreateEventHandler()
		{
		}

		/// <summary>コレクションの変更が始まるときに発生します。</summary>
		[field: NonSerialized]
		public event EventHandler CollectionChanging;

		/// <summary>コレクションの変更が取り消されたとき（更新なしで終了したとき）に発生します。</summary>
		[field: NonSerialized]
		public event EventHandler CollectionChangingCancel;

		/// <summary>コレクションの変更が完了したときに発生します。</summary>
		[field: NonSerialized]
		public event EventHandler CollectionChanged;

		#endregion
	}
}
