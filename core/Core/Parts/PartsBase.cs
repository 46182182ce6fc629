/*
 * Holds the position, size, unit, transform and display flags that every part on a sheet has, and
 * derives the render matrix and the rendered bounding box from them. The notifying setters compare
 * against the current value first, then wrap the change in BeginUpdate/EndUpdate(true), so
 * assigning an unchanged value does nothing. There are three hooks that let derived parts keep
 * their own data in step: a unit change rescales Bounds and calls OnUnitChanging, a bounds change
 * goes through SetBoundsCore, and a transform change calls OnTransformChanged. Persistent fields
 * travel through GetObjectData and the serialization constructor under matching keys, while the
 * editing flags are not stored.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;

namespace EvvoDex.Core.Parts
{
	/// <summary>
	/// 用紙に配置されるすべてのパーツの基本クラスです。
	/// 位置と大きさ (Bounds) はパーツの単位 (Unit) で持ち、回転・傾斜・反転は
	/// Bounds の中心を原点として RenderMatrix に表れます。
	/// </summary>
	[Serializable]
	public class PartsBase : ObjectBase, IDisposable
	{
		#region フィールド

		private RectD _bounds = RectD.Empty;
		/// <summary>
		/// Set from DefaultUnit when the instance is constructed, so a part takes the output unit
		/// of whatever Drawing is registered at that moment; deserialization replaces it with the
		/// stored unit.
		/// </summary>
		private UnitType _unit = PartsBase.DefaultUnit;
		private double _rotationAngle = 0;
		private double _skewAngleX = 0;
		private double _skewAngleY = 0;
		private FlipType _flipType = FlipType.None;
		private double _opacity = 100;
		private bool _editable = true;
		private bool _visible = true;
		private bool _printable = true;
		private uint _reGroupID = 0;

		// 編集中の状態は保存しません。
		[NonSerialized]
		private bool _selected = false;
		[NonSerialized]
		private bool _temporary = false;
		[NonSerialized]
		private bool _isPropertyLink = false;
		/// <summary>
		/// Neither the copy constructor nor CopyCore copies this flag, so a copy of a disposed part
		/// starts out not disposed.
		/// </summary>
		[NonSerialized]
		private bool _disposed = false;

		/// <summary>
		/// 新しいパーツの単位です。描画の出力単位 (画面ではピクセル) と同じにするので、
		/// 画面上の座標をそのまま位置に使えます。描画が登録されていなければピクセルです。
		/// </summary>
		public static UnitType DefaultUnit
		{
			get
			{
				// Read on every access rather than cached, so changing the registered Drawing
				// affects parts created afterwards but not existing ones, whose _unit is already
				// fixed.
				Common.Drawing drawing = Common.Drawing.Instance;
				return drawing != null ? drawing.OutputUnit : UnitType.Pixel;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// PartsBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PartsBase()
		{
		}

		/// <summary>
		/// 指定したパーツのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="source">コピー元のパーツ。</param>
		protected PartsBase(PartsBase source)
			: base(source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			// CopyCore writes the fields directly, so OnUnitChanging, SetBoundsCore and
			// OnTransformChanged are not invoked while copying.
			this.CopyCore(source);
			// Unlike Copy(object), the copy constructor also carries over the editing-only flags,
			// so a clone of a selected part is itself selected.
			this._selected = source._selected;
			this._temporary = source._temporary;
			this._isPropertyLink = source._isPropertyLink;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected PartsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys and types must stay identical to those written in GetObjectData; the enums are
			// read back from the Int32 they were stored as.
			this._unit = (UnitType)info.GetInt32("PartsBase_Unit");
			this._bounds = (RectD)info.GetValue("PartsBase_Bounds", typeof(RectD));
			this._rotationAngle = info.GetDouble("PartsBase_RotationAngle");
			this._skewAngleX = info.GetDouble("PartsBase_SkewAngleX");
			this._skewAngleY = info.GetDouble("PartsBase_SkewAngleY");
			this._flipType = (FlipType)info.GetInt32("PartsBase_FlipType");
			this._opacity = info.GetDouble("PartsBase_Opacity");
			this._editable = info.GetBoolean("PartsBase_Editable");
			this._visible = info.GetBoolean("PartsBase_Visible");
			this._printable = info.GetBoolean("PartsBase_Printable");
			this._reGroupID = info.GetUInt32("PartsBase_ReGroupID");
		}

		#endregion

		#region 位置と大きさ

		/// <summary>
		/// パーツの単位を取得または設定します。値を変えると Bounds も換算されます。
		/// </summary>
		[Browsable(false)]
		public virtual UnitType Unit
		{
			get { return _unit; }
			set
			{
				if (value != _unit)
				{
					BeginUpdate();
					// The current bounds are converted before _unit changes; the target unit is
					// passed first and the source unit second, the same order GetPartsBounds uses.
					RectD bounds = UnitTypeConverter.ToRect(value, _unit, this.Bounds);
					// Derived classes get both units while _unit still holds the old value, so
					// they can convert their own unit-dependent fields before the new unit takes
					// effect.
					this.OnUnitChanging(value, _unit);
					_unit = value;
					// Assigned directly, bypassing SetBoundsCore, so derived SetBoundsCore
					// overrides are not run for a unit change.
					_bounds = bounds;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 単位が変わる直前に呼ばれます。派生クラスは単位付きの値をここで換算します。
		/// </summary>
		protected virtual void OnUnitChanging(UnitType newUnit, UnitType oldUnit)
		{
		}

		/// <summary>
		/// 回転・傾斜・反転前の境界 (パーツの単位) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual RectD Bounds
		{
			get { return _bounds; }
			set
			{
				// Compared against the virtual getter, so a derived class that computes Bounds is
				// checked against its computed value.
				if (value != this.Bounds)
				{
					BeginUpdate();
					this.SetBoundsCore(value);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 境界を実際に書き換えます。派生クラスは点や子パーツをここで合わせます。
		/// </summary>
		protected virtual void SetBoundsCore(RectD bounds)
		{
			_bounds = bounds;
		}

		/// <summary>
		/// 左上の位置を取得または設定します。大きさは変わりません。
		/// </summary>
		[Browsable(false)]
		public virtual PointD Location
		{
			get { return this.Bounds.Location; }
			set
			{
				RectD bounds = this.Bounds;
				if (value != bounds.Location)
				{
					BeginUpdate();
					// Only the position changes and the current size is kept; the change goes
					// straight to SetBoundsCore rather than through the Bounds setter.
					this.SetBoundsCore(new RectD(value, bounds.Size));
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 描画後 (回転・傾斜・反転後) の外接矩形を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual RectD RenderBounds
		{
			get
			{
				RectD bounds = this.Bounds;
				// All four corners are transformed, because after rotation or skew any of them can
				// be the extreme point on either axis.
				PointD[] points = new PointD[] { bounds.TopLeft, bounds.TopRight, bounds.BottomRight, bounds.BottomLeft };
				Matrix matrix = this.RenderMatrix;
				for (int i = 0; i < points.Length; i++)
				{
					points[i] = matrix.Transform(points[i]);
				}
				// Worked example: Bounds (0, 0, 10, 20) rotated by 90 degrees about its centre (5,
				// 10) has corners spanning x from -5 to 15 and y from 5 to 15, so RenderBounds is
				// (-5, 5, 20, 10).
				return PartsBase.GetBounds(points);
			}
		}

		/// <summary>
		/// パーツの既定の大きさ (パーツの単位) を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual SizeD DefaultSize
		{
			get
			{
				// A fixed 20 by 20 millimetre square converted into the part's current unit, so
				// the default physical size does not depend on Unit.
				return UnitTypeConverter.ToSize(this.Unit, UnitType.Mm, new SizeD(20, 20));
			}
		}

		/// <summary>
		/// 指定した単位で境界を返します。
		/// </summary>
		public virtual RectD GetPartsBounds(UnitType unit)
		{
			// Read-only: the stored bounds and unit are left as they are.
			return UnitTypeConverter.ToRect(unit, this.Unit, this.Bounds);
		}

		/// <summary>
		/// 指定した単位の矩形に境界を合わせます。
		/// </summary>
		public virtual void SetPartsBounds(UnitType unit, RectD bounds)
		{
			// Goes through the Bounds setter after converting into the part's own unit, so the
			// equality check, SetBoundsCore and the update notification all apply.
			this.Bounds = UnitTypeConverter.ToRect(this.Unit, unit, bounds);
		}

		#endregion

		#region 変形

		/// <summary>
		/// 回転角 (度、時計回り) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double RotationAngle
		{
			get { return _rotationAngle; }
			set
			{
				if (value != _rotationAngle)
				{
					BeginUpdate();
					_rotationAngle = value;
					// Runs after the field is updated but before EndUpdate, so derived parts see
					// the new angle inside the same update.
					this.OnTransformChanged();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// X 方向の傾斜角 (度) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double SkewAngleX
		{
			get { return _skewAngleX; }
			set
			{
				if (value != _skewAngleX)
				{
					BeginUpdate();
					_skewAngleX = value;
					this.OnTransformChanged();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Y 方向の傾斜角 (度) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double SkewAngleY
		{
			get { return _skewAngleY; }
			set
			{
				if (value != _skewAngleY)
				{
					BeginUpdate();
					_skewAngleY = value;
					this.OnTransformChanged();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 反転を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual FlipType FlipType
		{
			get { return _flipType; }
			set
			{
				if (value != _flipType)
				{
					BeginUpdate();
					_flipType = value;
					this.OnTransformChanged();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 回転・傾斜・反転が変わったときに呼ばれます。
		/// </summary>
		protected virtual void OnTransformChanged()
		{
		}

		/// <summary>
		/// 回転・傾斜・反転をまとめて取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual Transform Transform
		{
			get
			{
				Transform transform = new Transform();
				transform.RotationAngle = this.RotationAngle;
				transform.SkewAngleX = this.SkewAngleX;
				transform.SkewAngleY = this.SkewAngleY;
				transform.FlipType = this.FlipType;
				return transform;
			}
			set
			{
				if (value == null)
				{
					// A null Transform is rejected before any angle or flip is changed.
					throw new ArgumentNullException();
				}
				// This outer pair encloses the four property setters, each of which opens its own
				// pair and skips values that are unchanged.
				BeginUpdate();
				this.RotationAngle = value.RotationAngle;
				this.SkewAngleX = value.SkewAngleX;
				this.SkewAngleY = value.SkewAngleY;
				this.FlipType = value.FlipType;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// パーツの座標を描画座標へ移す行列を取得します。
		/// Bounds の中心を原点に、反転、傾斜、回転の順に掛け、中心へ戻します。
		/// </summary>
		[Browsable(false)]
		public virtual Matrix RenderMatrix
		{
			get
			{
				return PartsBase.CreateMatrix(this.Bounds.Center, this.RotationAngle, this.SkewAngleX, this.SkewAngleY, this.FlipType);
			}
		}

		/// <summary>
		/// 中心、回転角、傾斜角、反転から行列を作ります。
		/// </summary>
		public static Matrix CreateMatrix(PointD center, double rotationAngle, double skewAngleX, double skewAngleY, FlipType flipType)
		{
			// The first step moves the centre to the origin, so flip, skew and rotation act about
			// the centre of Bounds; the final multiply moves it back.
			Matrix matrix = new Matrix(1, 0, 0, 1, -center.X, -center.Y);

			// Each flip bit becomes a scale of -1; with both FlipX and FlipY set, both axes are
			// mirrored, which matches a 180 degree turn.
			double sx = ((flipType & FlipType.FlipX) != 0) ? -1 : 1;
			double sy = ((flipType & FlipType.FlipY) != 0) ? -1 : 1;
			// Steps that would be identity are skipped, so a part without flip, skew or rotation
			// gets only the two translations.
			if (sx != 1 || sy != 1)
			{
				matrix = Matrix.Multiply(matrix, new Matrix(sx, 0, 0, sy, 0, 0));
			}

			if (skewAngleX != 0 || skewAngleY != 0)
			{
				// Degrees are converted to radians first; for example, a skewAngleX of 45 gives a
				// tx of about 1.
				double tx = Math.Tan(skewAngleX * Math.PI / 180);
				double ty = Math.Tan(skewAngleY * Math.PI / 180);
				matrix = Matrix.Multiply(matrix, new Matrix(1, ty, tx, 1, 0, 0));
			}

			if (rotationAngle != 0)
			{
				double rad = rotationAngle * Math.PI / 180;
				double cos = Math.Cos(rad);
				double sin = Math.Sin(rad);
				// 90 度単位は誤差を残さない
				if (rotationAngle % 90 == 0)
				{
					// Worked example: 90 degrees gives a cos of about 6e-17 and a sin of 1, which
					// round to exactly 0 and 1; -90 and 270 also pass the remainder test, because
					// -90 % 90 is 0 in C#.
					cos = Math.Round(cos);
					sin = Math.Round(sin);
				}
				matrix = Matrix.Multiply(matrix, new Matrix(cos, sin, -sin, cos, 0, 0));
			}

			return Matrix.Multiply(matrix, new Matrix(1, 0, 0, 1, center.X, center.Y));
		}

		/// <summary>
		/// 点の集まりの外接矩形を返します。
		/// </summary>
		public static RectD GetBounds(PointD[] points)
		{
			// Null or empty input yields RectD.Empty instead of throwing.
			if (points == null || points.Length == 0)
			{
				return RectD.Empty;
			}
			// Starting from the first point means a single point gives a zero-sized rectangle at
			// that point; for example, (3, 1) and (0, 4) give (0, 1, 3, 3).
			double left = points[0].X, top = points[0].Y, right = points[0].X, bottom = points[0].Y;
			for (int i = 1; i < points.Length; i++)
			{
				left = Math.Min(left, points[i].X);
				top = Math.Min(top, points[i].Y);
				right = Math.Max(right, points[i].X);
				bottom = Math.Max(bottom, points[i].Y);
			}
			return new RectD(left, top, right - left, bottom - top);
		}

		#endregion

		#region 状態

		/// <summary>
		/// 不透明度 (100 で不透明) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double Opacity
		{
			get { return _opacity; }
			set
			{
				if (value != _opacity)
				{
					BeginUpdate();
					_opacity = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 編集できるかどうか (ロックされていないか) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool Editable
		{
			get { return _editable; }
			set
			{
				if (value != _editable)
				{
					BeginUpdate();
					_editable = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 画面に表示するかどうかを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool Visible
		{
			get { return _visible; }
			set
			{
				if (value != _visible)
				{
					BeginUpdate();
					_visible = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 印刷するかどうかを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool Printable
		{
			get { return _printable; }
			set
			{
				if (value != _printable)
				{
					BeginUpdate();
					_printable = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 選択状態を取得または設定します。変化は PartsCollection の PartsSelectedChanged に伝わります。
		/// </summary>
		[Browsable(false)]
		public virtual bool Selected
		{
			get { return _selected; }
			set
			{
				if (value != _selected)
				{
					// Selection bypasses BeginUpdate/EndUpdate, so it is not reported as a content
					// change; only SelectedChanged is raised, and only when the value differs.
					_selected = value;
					this.OnSelectedChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 選択状態が変わったときに発生します。
		/// </summary>
		public event EventHandler SelectedChanged;

		/// <summary>
		/// SelectedChanged イベントを発生させます。
		/// </summary>
		protected virtual void OnSelectedChanged(EventArgs e)
		{
			// Copied to a local so that a handler removed between the null check and the call
			// cannot leave a null delegate to invoke.
			EventHandler handler = this.SelectedChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// 編集中の仮表示パーツかどうかを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool Temporary
		{
			get { return _temporary; }
			// Temporary, IsPropertyLink and ReGroupID are stored without comparison or any
			// notification.
			set { _temporary = value; }
		}

		/// <summary>
		/// プロパティ画面と連動しているパーツかどうかを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool IsPropertyLink
		{
			get { return _isPropertyLink; }
			set { _isPropertyLink = value; }
		}

		/// <summary>
		/// 再グループ化のための ID (0 はなし) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual uint ReGroupID
		{
			get { return _reGroupID; }
			set { _reGroupID = value; }
		}

		/// <summary>
		/// 枠の内部要素のときに、枠から渡されるデータを設定します。
		/// 内部要素 (IFrameInternalParts) でないパーツは何もしません。
		/// </summary>
		[Browsable(false)]
		public string Data
		{
			set
			{
				// Parts that are not frame internals ignore the value, and there is no getter.
				IFrameInternalParts internalParts = this as IFrameInternalParts;
				if (internalParts != null)
				{
					internalParts.Data = value;
				}
			}
		}

		/// <summary>
		/// 破棄されたかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsDisposed
		{
			get { return _disposed; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public virtual PartsBase Clone()
		{
			// Derived types that do not override Clone get a plain PartsBase, not an instance of
			// their own type.
			return new PartsBase(this);
		}

		/// <summary>
		/// 指定したパーツの内容をこのパーツへ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			// A null sender also fails the as-cast and so raises InvalidCastException rather than
			// ArgumentNullException.
			PartsBase source = sender as PartsBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			// Selected, Temporary and IsPropertyLink keep this instance's values; only the
			// persistent state is taken from source.
			base.Copy(source);
			this.CopyCore(source);
			EndUpdate(true);
		}

		/// <summary>
		/// Shared by the copy constructor and Copy; it writes the fields with no notification or
		/// virtual hooks and leaves _disposed alone.
		/// </summary>
		private void CopyCore(PartsBase source)
		{
			_unit = source._unit;
			_bounds = source._bounds;
			_rotationAngle = source._rotationAngle;
			_skewAngleX = source._skewAngleX;
			_skewAngleY = source._skewAngleY;
			_flipType = source._flipType;
			_opacity = source._opacity;
			_editable = source._editable;
			_visible = source._visible;
			_printable = source._printable;
			_reGroupID = source._reGroupID;
		}

		/// <summary>
		/// 指定した描画オブジェクト (System.Drawing.Graphics) にパーツを描画します。
		/// </summary>
		public virtual void Render(object drawingObject)
		{
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Enums are written as int to match the GetInt32 reads in the serialization
			// constructor.
			info.AddValue("PartsBase_Unit", (int)_unit);
			info.AddValue("PartsBase_Bounds", _bounds);
			info.AddValue("PartsBase_RotationAngle", _rotationAngle);
			info.AddValue("PartsBase_SkewAngleX", _skewAngleX);
			info.AddValue("PartsBase_SkewAngleY", _skewAngleY);
			info.AddValue("PartsBase_FlipType", (int)_flipType);
			info.AddValue("PartsBase_Opacity", _opacity);
			info.AddValue("PartsBase_Editable", _editable);
			info.AddValue("PartsBase_Visible", _visible);
			info.AddValue("PartsBase_Printable", _printable);
			info.AddValue("PartsBase_ReGroupID", _reGroupID);
		}

		/// <summary>
		/// パーツが持つ資源を解放します。
		/// </summary>
		public void Dispose()
		{
			if (!_disposed)
			{
				// The flag is set only after Dispose(true) returns, so if that call throws, the
				// part is not marked disposed and a later Dispose call runs it again.
				this.Dispose(true);
				_disposed = true;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// パーツが持つ資源を解放します。
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion
	}
}
