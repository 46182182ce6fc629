/*
 * Holds a layout as a parts collection plus one background part, and relays their change
 * notifications into the ObjectBase change methods of the layout itself. Each relay delegate is
 * built in CreateEventHandler and kept in a field, so SetEventHandler, the BackGround setter and
 * Dispose attach and detach the same stored delegates. Copies come from the cloning constructor.
 * Binary serialization writes a version, the background and the parts list, and the serialization
 * constructor reads them back. All three constructors end with the handlers attached, even when
 * copying failed.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Parts;


namespace EvvoDex.Template.Documents
{
	/// <summary>
	/// レイアウト情報を管理するクラス
	/// </summary>
	[Serializable]
	public class Layout : ObjectBase, IDisposable
	{
		#region フィールド
		//パーツデータコレクション
		private PartsCollection _partsList = new PartsCollection();

		//背景パーツ
		private BackGround _backGround = new BackGround();

		//イベントハンドラ参照
		private EventHandler partsList_CollectionChanging_EventHandler;
		/// <summary>
		/// Stored relay delegates: SetEventHandler, the BackGround setter and Dispose all read
		/// these fields, so they stay empty until CreateEventHandler has filled them.
		/// </summary>
		private EventHandler partsList_CollectionChangingCancel_EventHandler;
		private EventHandler partsList_CollectionChanged_EventHandler;

		private EventHandler partsList_PartsChanging_EventHandler;
		private EventHandler partsList_PartsChangingCancel_EventHandler;
		private EventHandler partsList_PartsChanged_EventHandler;

		private EventHandler backGroundChanging_EventHandler;
		private EventHandler backGroundChangingCancel_EventHandler;
		private EventHandler backGroundChanged_EventHandler;
		#endregion

		#region プロパティ：パーツ情報データコレクション
		public virtual PartsCollection PartsList
		{
			get
			{
				return this._partsList;
			}
		}
		#endregion

		#region プロパティ：背景パーツ BackGround
		public virtual BackGround BackGround
		{
			get
			{
				return this._backGround;
			}
			set
			{
				// Assigning the same instance does nothing, so no update cycle is opened for it.
				if (!object.ReferenceEquals(value, _backGround))
				{
					// The detach, replace and attach steps run between BeginUpdate and
					// EndUpdate(true), so the swap is wrapped as one update of this layout.
					this.BeginUpdate();
					if (_backGround != null)
					{
						// The old background is detached first so that its later changes no longer
						// reach this layout; null is allowed on either side of the swap.
						_backGround.Changing -= backGroundChanging_EventHandler;
						_backGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
						_backGround.Changed -= backGroundChanged_EventHandler;
					}
					_backGround = value;
					if (_backGround != null)
					{
						_backGround.Changing += backGroundChanging_EventHandler;
						_backGround.ChangingCancel += backGroundChangingCancel_EventHandler;
						_backGround.Changed += backGroundChanged_EventHandler;
					}
					this.EndUpdate(true);
				}
			}
		}
		#endregion

		#region コンストラクタ
		public Layout()
		{
			// Subscribes to the empty parts collection and the new background created by the field
			// initialisers.
			this.SetEventHandler();
		}
		#endregion

		#region コンストラクタ（クローン作成用）
		/// <summary>
		/// クローン作成用コンストラクタ
		/// </summary>
		/// <param name="source"></param>
		protected Layout(Layout source)
			: base(source)
		{
			// Any failure while copying is logged and swallowed, so construction still completes
			// with whatever parts and background were in place when the exception occurred.
			try
			{
				this.PartsList.CloneCopy(source.PartsList);
				// Assigned to the field directly, not through the setter, so nothing is subscribed
				// here; SetEventHandler at the end attaches to whichever background ends up in the
				// field.
				this._backGround = (BackGround)source.BackGround.Clone();
			}
			catch (OutOfMemoryException ex)
			{
				// The warning and the switch to ThumbnailQuality.Low happen only while the shared
				// memErrorMsg flag is true. The flag is then cleared, so later out-of-memory
				// clones only log.
				if (ImageSourceOperator.memErrorMsg == true)
				{
					MessageBox.Show("メモリが不足のため、オブジェクトの描画が出来ません。\r\n「動作優先モード」に切り替えます。", "警告"
						, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					UserSettings.Current.ImageQuality = ThumbnailQuality.Low;
				}
				//フラグを立てて、連続で表示しないようにする。
				ImageSourceOperator.memErrorMsg = false;
				CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning,
					"# ERROR # Layout Construct Error = {0}",
					ex.ToString());
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning,
					"# ERROR # Layout Construct Error = {0}",
					ex.ToString());
			}
			// Runs after the try block, so handlers are attached even when copying failed.
			this.SetEventHandler();
		}
		#endregion

		#region Cloneメソッド
		/// <summary>
		/// Copies through the protected constructor above; being virtual, a derived layout can
		/// return its own type.
		/// </summary>
		public virtual Layout Clone()
		{
			return new Layout(this);
		}
		#endregion

		#region ISerializableインターフェース関連コード
		/// <summary>
		/// このクラスのバージョン
		/// </summary>
		public Version CurrentVersion
		{
			get
			{
				// Written under Layout_Version by GetObjectData and compared in the serialization
				// constructor.
				return new Version(1, 0);
			}
		}

		protected Layout(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The handlers go onto the default background first. The BackGround setter below then
			// detaches them from it and attaches them to the deserialized one, so this order
			// leaves exactly one subscription on the background in use.
			this.SetEventHandler();
			Version objVersion = (Version)info.GetValue("Layout_Version", typeof(Version));
			// A stored version below 1.0 skips both reads, leaving an empty parts list and the
			// default background.
			if (objVersion >= new Version(1, 0))
			{
				this.BackGround = (BackGround)info.GetValue("BackGround", typeof(BackGround));
				// The contents of the deserialized collection go into the existing collection
				// through Copy, so the handlers already attached to this collection remain in
				// place.
				this.PartsList.Copy((PartsCollection)info.GetValue("PartsList", typeof(PartsCollection)));
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
		Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// These keys must match those read in the serialization constructor: Layout_Version,
			// BackGround and PartsList.
			info.AddValue("Layout_Version", this.CurrentVersion);
			info.AddValue("BackGround", this.BackGround);
			info.AddValue("PartsList", this.PartsList);
		}
		#endregion

		#region メソッド：Dispose
		/// <summary>
		/// Detaches from the collection before disposing the parts, so events raised while parts
		/// are disposed or cleared do not reach these relays. The background is detached afterwards
		/// but is not disposed here.
		/// </summary>
		public virtual void Dispose()
		{
			//PartsCollection のイベントハンドラ削除
			this._partsList.CollectionChanging -= partsList_CollectionChanging_EventHandler;
			this._partsList.CollectionChangingCancel -= partsList_CollectionChangingCancel_EventHandler;
			this._partsList.CollectionChanged -= partsList_CollectionChanged_EventHandler;

			this._partsList.PartsChanging -= partsList_PartsChanging_EventHandler;
			this._partsList.PartsChangingCancel -= partsList_PartsChangingCancel_EventHandler;
			this._partsList.PartsChanged -= partsList_PartsChanged_EventHandler;

			//PartsCollection の解放
			foreach (PartsBase disposeTarget in this._partsList)
			{
				disposeTarget.Dispose();
			}
			this._partsList.Clear();

			//BackGround のイベントハンドラ削除
			this._backGround.Changing -= backGroundChanging_EventHandler;
			this._backGround.ChangingCancel -= backGroundChangingCancel_EventHandler;
			this._backGround.Changed -= backGroundChanged_EventHandler;
		}
		#endregion

		#region メソッド：Render
		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="drawingObject"></param>
		public virtual void Render(object drawingObject)
		{
			Drawing draw = Drawing.Instance;
		}
		#endregion

		#region メソッド：イベントハンドラ関連
		/// <summary>
		/// Calls the base first, then builds the nine relay delegates that the subscription code
		/// reads from the fields.
		/// </summary>
		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();
			this.partsList_CollectionChanging_EventHandler = new EventHandler(this.PartsList_CollectionChanging);
			this.partsList_CollectionChangingCancel_EventHandler = new EventHandler(this.PartsList_CollectionChangingCancel);
			this.partsList_CollectionChanged_EventHandler = new EventHandler(this.PartsList_CollectionChanged);
			this.partsList_PartsChanging_EventHandler = new EventHandler(this.PartsList_PartsChanging);
			this.partsList_PartsChangingCancel_EventHandler = new EventHandler(this.PartsList_PartsChangingCancel);
			this.partsList_PartsChanged_EventHandler = new EventHandler(this.PartsList_PartsChanged);

			this.backGroundChanging_EventHandler = new EventHandler(this.BackGround_Changing);
			this.backGroundChangingCancel_EventHandler = new EventHandler(this.BackGround_ChangingCancel);
			this.backGroundChanged_EventHandler = new EventHandler(this.BackGround_Changed);
		}

		/// <summary>
		/// Attaches the stored delegates to the current _partsList and _backGround without checking
		/// for an existing subscription, so _backGround must be non-null here and each call adds
		/// another subscription.
		/// </summary>
		protected virtual void SetEventHandler()
		{
			//コレクションプロパティのイベントハンドラ設定（パーツ）
			this._partsList.CollectionChanging += this.partsList_CollectionChanging_EventHandler;
			this._partsList.CollectionChangingCancel += this.partsList_CollectionChangingCancel_EventHandler;
			this._partsList.CollectionChanged += this.partsList_CollectionChanged_EventHandler;
			this._partsList.PartsChanging += this.partsList_PartsChanging_EventHandler;
			this._partsList.PartsChangingCancel += this.partsList_PartsChangingCancel_EventHandler;
			this._partsList.PartsChanged += this.partsList_PartsChanged_EventHandler;

			//コレクションプロパティのイベントハンドラ設定（背景パーツ）
			this._backGround.Changing += this.backGroundChanging_EventHandler;
			this._backGround.ChangingCancel += this.backGroundChangingCancel_EventHandler;
			this._backGround.Changed += this.backGroundChanged_EventHandler;
		}

		//PartsCollectionの要素の内容が変更されるタイミングで、
		//このオブジェクトの上位に伝搬する
		protected virtual void PartsList_CollectionChanging(object sender, EventArgs e)
		{
			//更新途中である事を上位に伝える
			base.ObjectBase_Changing(sender, e);
		}

		/// <summary>
		/// Cancel notifications from the collection reach the base cancel hook with the original
		/// sender unchanged.
		/// </summary>
		protected virtual void PartsList_CollectionChangingCancel(object sender, EventArgs e)
		{
			//更新途中キャンセルのフックポイント
			base.ObjectBase_ChangingCancel(sender, e);
		}

		protected virtual void PartsList_CollectionChanged(object sender, EventArgs e)
		{
			//更新完了を上位に伝える
			base.ObjectBase_Changed(sender, e);
		}

		/// <summary>
		/// These three relays handle PartsChanging, PartsChangingCancel and PartsChanged, which are
		/// separate from the collection's own events, and pass each to the same ObjectBase methods
		/// as the collection relays.
		/// </summary>
		protected virtual void PartsList_PartsChanging(object sender, EventArgs e)
		{
			//更新途中である事を上位に伝える
			base.ObjectBase_Changing(sender, e);
		}

		protected virtual void PartsList_PartsChangingCancel(object sender, EventArgs e)
		{
			//更新途中キャンセルのフックポイント
			base.ObjectBase_ChangingCancel(sender, e);
		}

		protected virtual void PartsList_PartsChanged(object sender, EventArgs e)
		{
			//更新完了を上位に伝える
			base.ObjectBase_Changed(sender, e);
		}


		//BackGroundの要素の内容が変更されるタイミングで、
		//このオブジェクトの上位に伝搬する
		protected virtual void BackGround_Changing(object sender, EventArgs e)
		{
			//更新途中である事を上位に伝える
			base.ObjectBase_Changing(sender, e);
		}

		/// <summary>
		/// The background relays mirror the parts relays: Changing, ChangingCancel and Changed each
		/// map to the matching ObjectBase method.
		/// </summary>
		protected virtual void BackGround_ChangingCancel(object sender, EventArgs e)
		{
			//更新途中キャンセルのフックポイント
			base.ObjectBase_ChangingCancel(sender, e);
		}

		protected virtual void BackGround_Changed(object sender, EventArgs e)
		{
			//更新完了を上位に伝える
			base.ObjectBase_Changed(sender, e);
		}
		#endregion
	}
}
