using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 変更通知とシリアル化を備えたオブジェクトの基本クラスです。
	/// </summary>
	/// <remarks>
	/// プロパティの変更は BeginUpdate() と EndUpdate(bool) で囲みます。
	/// 最も外側の BeginUpdate で Changing が、最も外側の EndUpdate で Changed（更新あり）または
	/// ChangingCancel（更新なし）が 1 回だけ発生します。更新中に子オブジェクトから転送された通知は
	/// 抑止され、Changed は最も外側の EndUpdate まで保留されます。
	/// 派生クラスは列挙値を int として保存します（Mono の SoapFormatter は SerializationInfo 内の
	/// 列挙値を復元できず、常に 0 を返すため）。
	/// </remarks>
	[Serializable]
	public class ObjectBase : ISerializable
	{
		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public ObjectBase()
		{
			CreateEventHandler();
		}

		/// <summary>
		/// 複製元を指定して新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="source">複製元オブジェクト。</param>
		public ObjectBase(ObjectBase source)
			: this()
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected ObjectBase(SerializationInfo info, StreamingContext context)
			: this()
		{
		}

		#endregion

		#region シリアル化

		/// <summary>
		/// シリアル化に必要なデータを設定します。基本クラスが保存する値はありません。
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Serialize／Deserialize 用のバージョンを返します。
		/// </summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		#endregion

		#region 複写

		/// <summary>
		/// 指定オブジェクトの内容をこのオブジェクトへ複写します。基本クラスが複写する値はありません。
		/// </summary>
		/// <param name="sender">複写元オブジェクト。</param>
		public virtual void Copy(object sender)
		{
		}

		#endregion

		#region 更新通知

		[NonSerialized]
		private int _updateCount;

		[NonSerialized]
		private bool _refreshRequire;

		/// <summary>
		/// 更新を開始します。入れ子にでき、最も外側の呼び出しでだけ Changing が発生します。
		/// </summary>
		public virtual void BeginUpdate()
		{
			if (_updateCount == 0)
			{
				_refreshRequire = false;
				OnChanging(this, EventArgs.Empty);
			}
			_updateCount++;
		}

		/// <summary>
		/// 更新を終了します。最も外側の呼び出しで、更新ありなら Changed、なしなら ChangingCancel が発生します。
		/// </summary>
		/// <param name="raise">更新ありとして通知するかどうか。</param>
		public virtual void EndUpdate(bool raise)
		{
			if (_updateCount == 0)
			{
				throw new InvalidOperationException("EndUpdate without BeginUpdate.");
			}
			if (raise)
			{
				_refreshRequire = true;
			}
			_updateCount--;
			if (_updateCount == 0)
			{
				bool refresh = _refreshRequire;
				_refreshRequire = false;
				if (refresh)
				{
					OnChanged(this, EventArgs.Empty);
				}
				else
				{
					OnChangingCancel(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 更新ありとして更新を終了します（EndUpdate(true) と同じ）。
		/// </summary>
		public void EndUpdate()
		{
			EndUpdate(true);
		}

		/// <summary>
		/// 変更開始を通知します（更新中は抑止）。
		/// </summary>
		protected void ObjectBase_Changing(object sender, EventArgs e)
		{
			if (_updateCount == 0)
			{
				OnChanging(this, e);
			}
		}

		/// <summary>
		/// 変更取り消しを通知します（更新中は抑止）。
		/// </summary>
		protected void ObjectBase_ChangingCancel(object sender, EventArgs e)
		{
			if (_updateCount == 0)
			{
				OnChangingCancel(sender, e);
			}
		}

		/// <summary>
		/// 変更完了を通知します。更新中は最も外側の EndUpdate まで保留します。
		/// </summary>
		protected void ObjectBase_Changed(object sender, EventArgs e)
		{
			if (_updateCount > 0)
			{
				_refreshRequire = true;
				return;
			}
			OnChanged(sender, e);
		}

		private void OnChanging(object sender, EventArgs e)
		{
			EventHandler handler = Changing;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void OnChangingCancel(object sender, EventArgs e)
		{
			EventHandler handler = ChangingCancel;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void OnChanged(object sender, EventArgs e)
		{
			EventHandler handler = Changed;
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
			Changing_EventHandler = new EventHandler(ObjectBase_Changing);
			ChangingCancel_EventHandler = new EventHandler(ObjectBase_ChangingCancel);
			Changed_EventHandler = new EventHandler(ObjectBase_Changed);
		}

		/// <summary>
		/// 子オブジェクトの変更通知（Changing、ChangingCancel、Changed）をこのオブジェクトへ転送します。null は無視します。
		/// </summary>
		protected void AttachChild(ObjectBase child)
		{
			if (child != null)
			{
				child.Changing += Changing_EventHandler;
				child.ChangingCancel += ChangingCancel_EventHandler;
				child.Changed += Changed_EventHandler;
			}
		}

		/// <summary>
		/// AttachChild で始めた転送をやめます。null は無視します。
		/// </summary>
		protected void DetachChild(ObjectBase child)
		{
			if (child != null)
			{
				child.Changing -= Changing_EventHandler;
				child.ChangingCancel -= ChangingCancel_EventHandler;
				child.Changed -= Changed_EventHandler;
			}
		}

		/// <summary>子オブジェクトの Changing をこのオブジェクトへ転送するハンドラ。</summary>
		[NonSerialized]
		protected EventHandler Changing_EventHandler;

		/// <summary>子オブジェクトの ChangingCancel をこのオブジェクトへ転送するハンドラ。</summary>
		[NonSerialized]
		protected EventHandler ChangingCancel_EventHandler;

		/// <summary>子オブジェクトの Changed をこのオブジェクトへ転送するハンドラ。</summary>
		[NonSerialized]
		protected EventHandler Changed_EventHandler;

		/// <summary>変更が始まるときに発生します。</summary>
		[field: NonSerialized]
		public event EventHandler Changing;

		/// <summary>変更が取り消されたとき（更新なしで終了したとき）に発生します。</summary>
		[field: NonSerialized]
		public event EventHandler ChangingCancel;

		/// <summary>変更が完了したときに発生します。</summary>
		[field: NonSerialized]
		public event EventHandler Changed;

		#endregion
	}
}
