/*
 * Hosts one internal part, an instance of a registered type, and keeps its unit, bounds, rotation,
 * skew, flip and opacity equal to the frame's. Changes flow both ways. Frame-side overrides push
 * values down through SyncInternalParts and SetBoundsCore. The internal part's Changed event pulls
 * its geometry up through InternalParts_Changed. The _syncing flag stops each direction from
 * feeding back into the other. Regist must be called before FrameType can switch the part, because
 * parts are created only from registered types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 内部要素 (文字、画像、バーコードなどのパーツ) を入れる枠の基本クラスです。
	/// 内部要素にできる型を Regist で登録し、FrameType で選びます。内部要素の位置・大きさ・回転は
	/// 枠と同じに保たれます。
	/// </summary>
	[Serializable]
	public class FrameBase : PartsBase
	{
		/// <summary>
		/// Order matters: the first registered type is the one used for FrameTypes.Data and for the
		/// initial internal part.
		/// </summary>
		private List<Type> _registTypes = new List<Type>();
		private FrameTypes _frameType = FrameTypes.Data;
		private PartsBase _internalParts;
		private Pen _stroke;
		[NonSerialized]
		private EventHandler _internalPartsChanged;
		[NonSerialized]
		private bool _syncing;

		/// <summary>
		/// FrameBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FrameBase()
		{
			_stroke = ConfigSettings.FrameBase.DefaultPen;
			this.AttachStroke();
		}

		/// <summary>
		/// 指定した枠のコピー (内部要素も複製) を表す新しいインスタンスを初期化します。
		/// </summary>
		protected FrameBase(FrameBase source)
			: base(source)
		{
			_registTypes.AddRange(source._registTypes);
			_frameType = source._frameType;
			// The pen is cloned rather than shared, so the copy gets its own Changed subscription.
			_stroke = source._stroke == null ? null : source._stroke.Clone();
			this.AttachStroke();
			if (source._internalParts != null)
			{
				// The internal part is cloned so that the two frames never share one internal
				// part.
				this.SetInternalParts(source._internalParts.Clone());
			}
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected FrameBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			string[] names = (string[])info.GetValue("FrameBase_RegistTypes", typeof(string[]));
			foreach (string name in names)
			{
				// Names that cannot be resolved are skipped rather than failing the load, so the
				// list can be shorter than the saved one.
				Type type = Type.GetType(name, false);
				if (type != null)
				{
					_registTypes.Add(type);
				}
			}
			_frameType = (FrameTypes)info.GetInt32("FrameBase_FrameType");
			_stroke = (Pen)info.GetValue("FrameBase_Stroke", typeof(Pen));
			this.AttachStroke();
			// 内部要素はそれ自身の保存値で復元されるので、枠の値を写しません。
			this.SetInternalParts((PartsBase)info.GetValue("FrameBase_InternalParts", typeof(PartsBase)), false);
		}

		#region プロパティ

		/// <summary>
		/// 枠の種類を取得または設定します。設定すると、登録した型のうち同じ種類の内部要素を作ります
		/// (Data は登録した最初の型)。
		/// </summary>
		[Browsable(false)]
		public virtual FrameTypes FrameType
		{
			get { return _frameType; }
			set
			{
				Type type = this.FindRegistType(value);
				FrameTypes frameType = value;
				if (type != null && value == FrameTypes.Data)
				{
					// For Data, the stored frame type becomes the first registered type's own
					// frame type.
					frameType = FrameBase.GetFrameType(type);
				}
				// Nothing happens when the frame type is unchanged and the current part already
				// has the matching class.
				if (frameType == _frameType && _internalParts != null && (type == null || _internalParts.GetType() == type))
				{
					return;
				}
				BeginUpdate();
				_frameType = frameType;
				// When no registered type matches, only _frameType changes and the existing
				// internal part stays.
				if (type != null && (_internalParts == null || _internalParts.GetType() != type))
				{
					this.SetInternalParts((PartsBase)Activator.CreateInstance(type));
				}
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 内部要素を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual PartsBase InternalParts
		{
			get { return _internalParts; }
		}

		/// <summary>
		/// 枠線を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual Pen Stroke
		{
			get { return _stroke; }
			set
			{
				if (value != _stroke)
				{
					BeginUpdate();
					if (_stroke != null)
					{
						_stroke.Changed -= this.Changed_EventHandler;
					}
					_stroke = value;
					this.AttachStroke();
					EndUpdate(true);
				}
			}
		}

		#endregion

		#region 内部要素

		/// <summary>
		/// 内部要素にできる型を登録します。型は PartsBase を継承し IFrameInternalParts を実装し、
		/// 引数なしのコンストラクタを持つ必要があります。最初に登録した型で内部要素を作ります。
		/// </summary>
		public virtual void Regist(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}
			if (!typeof(PartsBase).IsAssignableFrom(type) || !typeof(IFrameInternalParts).IsAssignableFrom(type))
			{
				throw new ArgumentException("type");
			}
			// Duplicate registrations are ignored without an error.
			if (_registTypes.Contains(type))
			{
				return;
			}
			_registTypes.Add(type);
			// Only the first registration creates the part. Later types are only added to the
			// list.
			if (_internalParts == null)
			{
				BeginUpdate();
				this.SetInternalParts((PartsBase)Activator.CreateInstance(type));
				IFrameInternalParts frameParts = _internalParts as IFrameInternalParts;
				if (frameParts != null)
				{
					_frameType = frameParts.FrameType;
				}
				EndUpdate(true);
			}
		}

		private Type FindRegistType(FrameTypes frameType)
		{
			if (_registTypes.Count == 0)
			{
				return null;
			}
			if (frameType == FrameTypes.Data)
			{
				// Data maps to the first registered type, whatever that type's own frame type is.
				return _registTypes[0];
			}
			foreach (Type type in _registTypes)
			{
				if (FrameBase.GetFrameType(type) == frameType)
				{
					return type;
				}
			}
			return null;
		}

		private static readonly Dictionary<Type, FrameTypes> _frameTypeOfType = new Dictionary<Type, FrameTypes>();

		/// <summary>
		/// 内部要素の型が表す枠の種類を返します。型ごとに一度だけインスタンスを作って調べます。
		/// </summary>
		private static FrameTypes GetFrameType(Type type)
		{
			lock (_frameTypeOfType)
			{
				FrameTypes frameType;
				if (!_frameTypeOfType.TryGetValue(type, out frameType))
				{
					// Reading FrameType needs an instance, so a throwaway instance is created and
					// then disposed. The result is cached per type, and the lock guards the shared
					// static dictionary.
					PartsBase probe = (PartsBase)Activator.CreateInstance(type);
					frameType = ((IFrameInternalParts)probe).FrameType;
					probe.Dispose();
					_frameTypeOfType.Add(type, frameType);
				}
				return frameType;
			}
		}

		/// <summary>
		/// 内部要素を入れ替え、枠の位置・大きさ・回転を写して変更通知をつなぎます。
		/// </summary>
		protected void SetInternalParts(PartsBase parts)
		{
			this.SetInternalParts(parts, true);
		}

		private void SetInternalParts(PartsBase parts, bool sync)
		{
			// Handlers are removed from the old part before it is replaced, so it no longer
			// forwards changes to this frame.
			if (_internalParts != null)
			{
				_internalParts.Changing -= this.Changing_EventHandler;
				_internalParts.ChangingCancel -= this.ChangingCancel_EventHandler;
				_internalParts.Changed -= _internalPartsChanged;
			}
			_internalParts = parts;
			// The field is not serialized, so it is null after deserialization as well as before
			// the first call.
			if (_internalPartsChanged == null)
			{
				_internalPartsChanged = new EventHandler(this.InternalParts_Changed);
			}
			if (_internalParts != null)
			{
				// The part is synced before the handlers are attached, so the writes made while
				// syncing do not come back through the frame's handlers.
				if (sync)
				{
					this.SyncInternalParts();
				}
				_internalParts.Changing += this.Changing_EventHandler;
				_internalParts.ChangingCancel += this.ChangingCancel_EventHandler;
				_internalParts.Changed += _internalPartsChanged;
			}
		}

		/// <summary>
		/// 内部要素が直接変更されたとき (プロパティ画面での位置・大きさ・回転の変更、文字に合わせた枠の変更など)、
		/// 枠をその位置・大きさ・回転に合わせてから変更を伝えます。
		/// </summary>
		private void InternalParts_Changed(object sender, EventArgs e)
		{
			if (!_syncing && _internalParts != null)
			{
				_syncing = true;
				try
				{
					if (_internalParts.Bounds != base.Bounds)
					{
						// base.SetBoundsCore bypasses this class's override, which would otherwise
						// write the bounds back to the internal part.
						base.SetBoundsCore(_internalParts.Bounds);
					}
					base.RotationAngle = _internalParts.RotationAngle;
					base.SkewAngleX = _internalParts.SkewAngleX;
					base.SkewAngleY = _internalParts.SkewAngleY;
					base.FlipType = _internalParts.FlipType;
				}
				finally
				{
					_syncing = false;
				}
			}
			// The change is forwarded even while syncing, so a change on the internal part always
			// reaches the frame's listeners.
			this.Changed_EventHandler(sender, e);
		}

		/// <summary>
		/// 内部要素の単位・境界・回転・傾斜・反転を枠に合わせます。
		/// </summary>
		protected void SyncInternalParts()
		{
			if (_internalParts == null || _syncing)
			{
				return;
			}
			_syncing = true;
			try
			{
			// Unit is assigned first, before the bounds are copied.
			_internalParts.Unit = this.Unit;
			_internalParts.Bounds = base.Bounds;
			_internalParts.RotationAngle = this.RotationAngle;
			_internalParts.SkewAngleX = this.SkewAngleX;
			_internalParts.SkewAngleY = this.SkewAngleY;
			_internalParts.FlipType = this.FlipType;
			_internalParts.Opacity = this.Opacity;
			}
			finally
			{
				_syncing = false;
			}
		}

		/// <summary>
		/// 枠の境界を変え、内部要素も同じ境界にします。
		/// </summary>
		protected override void SetBoundsCore(RectD bounds)
		{
			base.SetBoundsCore(bounds);
			// Skipped while syncing, so bounds that came from the internal part are not sent back
			// to it.
			if (_internalParts != null && !_syncing)
			{
				_syncing = true;
				try
				{
					_internalParts.Bounds = bounds;
				}
				finally
				{
					_syncing = false;
				}
			}
		}

		/// <summary>
		/// 回転・傾斜・反転を内部要素にも写します。
		/// </summary>
		protected override void OnTransformChanged()
		{
			base.OnTransformChanged();
			this.SyncInternalParts();
		}

		/// <summary>
		/// 単位が変わるときは内部要素も同じ単位にします。
		/// </summary>
		protected override void OnUnitChanging(UnitType newUnit, UnitType oldUnit)
		{
			if (_internalParts != null)
			{
				// Runs before the frame's unit changes and moves the internal part to the new
				// unit.
				_internalParts.Unit = newUnit;
			}
		}

		/// <summary>
		/// 不透明度を内部要素にも写します。
		/// </summary>
		public override double Opacity
		{
			get { return base.Opacity; }
			set
			{
				BeginUpdate();
				base.Opacity = value;
				if (_internalParts != null)
				{
					_internalParts.Opacity = value;
				}
				EndUpdate(true);
			}
		}

		private void AttachStroke()
		{
			if (_stroke != null)
			{
				_stroke.Changed += this.Changed_EventHandler;
			}
		}

		#endregion

		#region 描画

		/// <summary>
		/// 内部要素を描き、画面表示では枠線も描きます。
		/// </summary>
		public override void Render(object drawingObject)
		{
			IFrameInternalParts frameParts = _internalParts as IFrameInternalParts;
			// Parts that do not implement IFrameInternalParts are always drawn. Other parts are
			// drawn only when IsDraw is true.
			if (_internalParts != null && (frameParts == null || frameParts.IsDraw))
			{
				_internalParts.Render(drawingObject);
			}
			this.RenderStroke(drawingObject);
		}

		/// <summary>
		/// 枠線を描きます。枠線は編集の目安なので印刷しません。
		/// </summary>
		protected void RenderStroke(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			// Nothing is drawn when printing or when the stroke is null.
			if (_stroke == null || drawing.IsPrinting)
			{
				return;
			}
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			drawing.DrawRectangle(null, _stroke, this.Bounds);
			drawing.EndDraw();
		}

		#endregion

		#region 複製とシリアル化

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new FrameBase(this);
		}

		/// <summary>
		/// 指定した枠の内容 (内部要素の複製を含む) をこの枠へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			FrameBase source = sender as FrameBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			_registTypes.Clear();
			_registTypes.AddRange(source._registTypes);
			_frameType = source._frameType;
			// The pen is set through the setter, so the old pen is unhooked and the cloned pen is
			// hooked.
			this.Stroke = source._stroke == null ? null : source._stroke.Clone();
			// A null source part leaves this frame with no internal part.
			this.SetInternalParts(source._internalParts == null ? null : source._internalParts.Clone());
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			string[] names = new string[_registTypes.Count];
			for (int i = 0; i < names.Length; i++)
			{
				// Assembly-qualified names let Type.GetType in the deserialization constructor
				// find types from other assemblies.
				names[i] = _registTypes[i].AssemblyQualifiedName;
			}
			info.AddValue("FrameBase_RegistTypes", names);
			info.AddValue("FrameBase_FrameType", (int)_frameType);
			info.AddValue("FrameBase_Stroke", _stroke);
			info.AddValue("FrameBase_InternalParts", _internalParts);
		}

		/// <summary>
		/// 内部要素も破棄します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _internalParts != null)
			{
				// The internal part is owned by the frame and is disposed with it.
				_internalParts.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
