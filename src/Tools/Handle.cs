/*
 * Models one editing handle of a part. Its point, size and anchor are stored in the part's local
 * coordinates and mapped through the part's RenderMatrix whenever Bounds or AnchorPoint is read.
 * Render draws the handle by type and also recomputes _size and _hitTestHandleSize from the
 * graphics DPI and scale. HitTest therefore uses the empty hit size until Render has run. Cursor
 * and GetLogicalHandle rely on GetTransformedHandlePosition, which reorders the eight bounds
 * handles for rotation in quarter turns and for flips, so the resize cursor follows the handle's
 * on-screen side.
 */
using System;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template.Tools
{
	#region Handle ハンドルクラス
	/// <summary>
	/// オブジェクトの状態操作用のハンドル
	/// </summary>
	public class Handle
	{
		#region Field
		private HandleTypes _type = HandleTypes.BoundsLeft;
		private PointD _point = PointD.Empty;
		private SizeD _size = SizeD.Empty;
		private PointD _anchorPoint = PointD.Empty;

		/// <summary>
		/// Set only by Render, to the clamped drawn size, and until then empty.
		/// </summary>
		private SizeD _hitTestHandleSize = SizeD.Empty;

		/// <summary>
		/// DefaultSize converts this 5-pixel default into the part's unit.
		/// </summary>
		private const UnitType _defaultUnit = UnitType.Pixel;
		private const double _defaultSize = 5;
		#endregion

		#region Constructor
		/// <summary>
		/// Sizes the handle through DefaultSize, which reads parts.Unit, so parts must be non-null
		/// here. The other constructors only store it.
		/// </summary>
		public Handle(PartsBase parts, HandleTypes type, PointD point)
		{
			_parts = parts;
			_type = type;
			_point = point;
			_size = Handle.DefaultSize(parts);
		}

		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size)
		{
			_parts = parts;
			_type = type;
			_point = point;
			_size = size;
		}

		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size, PointD anchorPoint)
		{
			_parts = parts;
			_type = type;
			_point = point;
            _size = size;
            _anchorPoint = anchorPoint;
		}
		#endregion

		#region Property
		/// <summary>
		/// ハンドルが属するパーツ
		/// </summary>
		public PartsBase Parts
		{
			get { return _parts; }
		}
		private PartsBase _parts;

		/// <summary>
		/// ハンドルの機能
		/// </summary>
		public virtual HandleTypes Type
		{
			get { return _type; }
		}

		/// <summary>
		/// ハンドルの境界
		/// </summary>
		public virtual RectD Bounds
		{
			get
			{
				// Centers a rectangle of _size on the transformed point. For example, point
				// (10,10) with size 6x6 gives a rectangle at (7,7) of 6x6.
				PointD point = _point;

				if (_parts != null)
				{
					point = _parts.RenderMatrix.Transform(point);
				}

				RectD bounds = new RectD(point, _size);
				bounds.Offset(-_size.Width / 2, -_size.Height / 2);

				return bounds;
			}
		}
		/// <summary>
		/// ハンドルのアンカー座標
		/// </summary>
		public virtual PointD AnchorPoint
		{
			get
			{
                PointD anchorPoint = _anchorPoint;

				if (_parts != null)
				{
					anchorPoint = _parts.RenderMatrix.Transform(anchorPoint);
				}

				return anchorPoint;
			}
		}

		/// <summary>
		/// パーツのサイズに見合ったデフォルトのハンドルサイズを返す
		/// </summary>
		public static SizeD DefaultSize(PartsBase parts)
		{
			// Converts _defaultSize from UnitType.Pixel into the part's unit and uses it for both
			// sides.
			double value = Core.Common.UnitTypeConverter.ToValue(parts.Unit, Handle._defaultUnit, Handle._defaultSize);

			return new SizeD(value, value);
		}

		/// <summary>
		/// ハンドル上のマウスカーソル種別
		/// </summary>
		public virtual System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// With a limiter present, bounds, point and radius handles get a null cursor, but
				// rotation handles still get the rotate cursor.
				bool existHandleLimitter = EvvoDex.Template.Common.AppShareCommand.IsExistHandleLimitter(this._parts);
				System.Windows.Forms.Cursor last = null;

				if ((_type & HandleTypes.Bounds) != 0)
				{
					if (existHandleLimitter)
					{
						return null;	//通常は何も返さない
					}

					// The logical index is the on-screen slot after rotation and flip, numbered
					// clockwise from top-left (0) to left (7). Opposite slots share a cursor; for
					// example, slots 3 and 7 get SizeWE.
					int handle = this.GetLogicalHandle();
					switch (handle)
					{
						case 3:
						case 7:
							last = System.Windows.Forms.Cursors.SizeWE;
							break;

						case 1:
						case 5:
							last = System.Windows.Forms.Cursors.SizeNS;
							break;

						case 0:
						case 4:
							last = System.Windows.Forms.Cursors.SizeNWSE;
							break;

						case 2:
						case 6:
							last = System.Windows.Forms.Cursors.SizeNESW;
							break;
					}
				}
				else
				{
					switch (_type)
					{
						case HandleTypes.LinePoint:
						case HandleTypes.PolylinePoint:
						case HandleTypes.BezierAnchor:
						case HandleTypes.BezierControl1:
						case HandleTypes.BezierControl2:
						case HandleTypes.ArcPoint:
							if (!existHandleLimitter)	//通常は何も返さない
							{
								last = System.Windows.Forms.Cursors.Cross;
							}
							break;

						case HandleTypes.Radius:
							if (!existHandleLimitter)	//通常は何も返さない
							{
								last = ToolCursors.Radius;
							}
							break;

						case HandleTypes.RotateTopLeft:
						case HandleTypes.RotateTopRight:
						case HandleTypes.RotateBottomLeft:
						case HandleTypes.RotateBottomRight:
							last = ToolCursors.Rotate;
							break;
					}
				}

				return last;
			}
		}
		#endregion

		#region Public Method

		/// <summary>
		/// 図形を選択するための当たり判定
		/// </summary>
		public virtual bool HitTest(PartsBase parts, PointD point)
		{
			// Resizes Bounds around its center to the hit-test size. For example, Bounds (7,7,6,6)
			// with a 4x4 hit size gives (8,8,4,4).
			RectD uni = new RectD(this.Bounds.Location, this.Bounds.Size);
			uni.X += (uni.Width - _hitTestHandleSize.Width) / 2;
			uni.Y += (uni.Height - _hitTestHandleSize.Height) / 2;
			uni.Width = _hitTestHandleSize.Width;
			uni.Height = _hitTestHandleSize.Height;

			// Also requires that the caller's part equals this handle's part; _parts must be
			// non-null here.
			return this._parts.Equals(parts) && uni.Contains(point);
		}

		/// <summary>
		/// ハンドルの描画
		/// </summary>
		public virtual void Render(object drawingObject, bool pulural, bool focus)
		{
			System.Drawing.Graphics graphics = drawingObject as System.Drawing.Graphics;

			//ハンドルのサイズを7ピクセルに合わせる
			float resolution = 0.00f;

			if ((this.Type & HandleTypes.Bounds) != 0)
			{
				resolution = 7.00f;
			}
			else
			{
				resolution = 7.00f;
			}
			// Converts 7 pixels at the horizontal DPI into the part's unit. Both sides use DpiX.
			_size.Width = Core.Common.UnitTypeConverter.ToValue(this._parts.Unit, graphics.DpiX, resolution);
			_size.Height = Core.Common.UnitTypeConverter.ToValue(this._parts.Unit, graphics.DpiX, resolution);

			System.Drawing.Drawing2D.Matrix matrix = graphics.Transform;
			// Dividing by the transform's X and Y scale keeps the on-screen size constant under
			// zoom. At scale 2, a 10-unit size becomes 5.
			_size.Width /= matrix.Elements[0];
			_size.Height /= matrix.Elements[3];

			//ハンドルの上限と下限を決める
			double lower = Core.Common.ConfigSettings.Pen.MinimumWidth * 10;
			double higher = Core.Common.ConfigSettings.Pen.MaximumWidth;
			// Clamps each side between ten times the minimum pen width and the maximum pen width.
			// Min runs after Max, so the upper bound wins if the two limits cross.
			_size.Width = Math.Max(_size.Width, lower);
			_size.Width = Math.Min(_size.Width, higher);
			_size.Height = Math.Max(_size.Height, lower);
			_size.Height = Math.Min(_size.Height, higher);

			//当たり判定のサイズをハンドルのサイズに合わせる
			_hitTestHandleSize = new SizeD(_size.Width, _size.Height);

			UnitType unit = this._parts.Unit;
			// The identity matrix is used because rectHandle, taken from Bounds, is already mapped
			// through the part's RenderMatrix.
			Matrix renderMatrix = Matrix.Identity;
			double resolutionY = 100;
			// The outline width is one tenth of the handle size. Its transparent brush is replaced
			// by the cases that want a visible outline.
			Pen whitePen = new Pen(Brushes.White, unit, _size.Width / 10);
			whitePen.Brush = Brushes.Transparent;
			Pen blackPen = whitePen.Clone();
			blackPen.Brush = Brushes.Black;

			RectD rectHandle = this.Bounds;

			// An alpha of 127 out of 255 makes the colored fills and outlines about half
			// transparent.
			int transparent = 127;

			// Every case falls through to EndDraw, so Begin and End always pair.
			Drawing.Instance.BeginDraw(drawingObject, unit, renderMatrix, resolutionY);

			switch (_type)
			{
				case HandleTypes.BoundsLeft:
				case HandleTypes.BoundsTop:
				case HandleTypes.BoundsRight:
				case HandleTypes.BoundsBottom:
				case HandleTypes.BoundsTopLeft:
				case HandleTypes.BoundsTopRight:
				case HandleTypes.BoundsBottomLeft:
				case HandleTypes.BoundsBottomRight:
					// Editable bounds handles are empty squares with a half-transparent black
					// outline. Non-editable ones are silver squares with an invisible outline.
					if (this._parts.Editable)
					{
						whitePen.Brush = new SolidBrush(Color.FromArgb(transparent, Colors.Black));
						Drawing.Instance.DrawRectangle(Brushes.Transparent, whitePen, rectHandle);
					}
					else
					{
						Drawing.Instance.DrawRectangle(Brushes.Silver, whitePen, rectHandle);
					}
					break;

				case HandleTypes.LinePoint:
					Brush linePointBrush = new SolidBrush(Color.FromArgb(transparent, Colors.Blue));
					// Unlike the other point types, a line point is still drawn when not editable,
					// in silver.
					Drawing.Instance.DrawEllipse(this._parts.Editable ? linePointBrush : Brushes.Silver, whitePen, rectHandle);
					break;

				case HandleTypes.PolylinePoint:
				case HandleTypes.BezierAnchor:
					if (this._parts.Editable)
					{
						Brush polylinePointBrush = new SolidBrush(Color.FromArgb(transparent, Colors.Blue));
						Drawing.Instance.DrawEllipse(polylinePointBrush, whitePen, rectHandle);
					}
					break;

				case HandleTypes.BezierControl1:
				case HandleTypes.BezierControl2:
					if (this._parts.Editable)
					{
						// Draws a black line from the control handle's center to its anchor, both
						// already transformed, and then a blue-outlined circle.
						PointCollection points = new PointCollection();
						points.Add(rectHandle.Center);
						points.Add(AnchorPoint);

						Drawing.Instance.DrawLines(Brushes.Transparent, blackPen, new RectD(points[0], points[1]), points);

						whitePen.Brush = new SolidBrush(Color.FromArgb(transparent, Colors.Blue));
						Drawing.Instance.DrawEllipse(Brushes.Transparent, whitePen, rectHandle);
					}
					break;

				case HandleTypes.Radius:
					if (this._parts.Editable)
					{
						Brush radiusBrush = new SolidBrush(Color.FromArgb(transparent, Colors.Lime));
						Drawing.Instance.DrawEllipse(radiusBrush, whitePen, rectHandle);
					}
					break;

				case HandleTypes.RotateTopLeft:
				case HandleTypes.RotateTopRight:
				case HandleTypes.RotateBottomLeft:
				case HandleTypes.RotateBottomRight:
					if (this._parts.Editable)
					{
						Color _tmp_color;
						_tmp_color = Colors.Red;

						// The plural flag takes the color from user settings instead of red.
						// Losing focus overrides either color with dim gray.
						if(pulural)
						{
							_tmp_color = EvvoDex.Template.UserSettings.Current.NoLinkRtHandleColor;
						}
						Brush rotateBrush = new SolidBrush(Color.FromArgb(transparent, _tmp_color));

						if (!focus)
						{
							rotateBrush = new SolidBrush(Color.FromArgb(transparent, Colors.DimGray));
						}
						Drawing.Instance.DrawEllipse(rotateBrush, whitePen, rectHandle);
					}
					break;

				case HandleTypes.ArcPoint:
					if (this._parts.Editable)
					{
						Brush arcPointBrush = new SolidBrush(Color.FromArgb(transparent, Colors.Blue));
						Drawing.Instance.DrawEllipse(arcPointBrush, whitePen, rectHandle);
					}
					break;
			}

			Drawing.Instance.EndDraw();
		}

		public void UpdatePoint(PointD point)
		{
			// Bounds reflects the new point on its next read, while _size keeps its value until
			// the next Render.
			_point = point;
		}

        /// <summary>
        /// 現在のハンドル座標が何番目のハンドルかを取得する。
        /// </summary>
        public int GetLogicalHandle()
        {
            // Returns the first slot holding this handle's type. For non-bounds types no slot
            // matches and the result is 8, which no Cursor case uses.
            HandleTypes[] pos = GetTransformedHandlePosition(this._parts);
            int last = 0;
            for (last = 0; last < 8; last++)
            {
                if (pos[last] == this._type)
                {
                    break;
                }
            }

            return last;
        }

		/// <summary>
		/// ハンドルの位置を回転に合わせて並べ換える
		/// </summary>
		public static HandleTypes[] GetTransformedHandlePosition(PartsBase parts)
		{
			HandleTypes[] position = new HandleTypes[8]
			{
				HandleTypes.BoundsTopLeft,
				HandleTypes.BoundsTop,
				HandleTypes.BoundsTopRight,
				HandleTypes.BoundsRight,
				HandleTypes.BoundsBottomRight,
				HandleTypes.BoundsBottom,
				HandleTypes.BoundsBottomLeft,
				HandleTypes.BoundsLeft
			};

			HandleTypes[] rotated = new HandleTypes[8];
            
			// Truncates the angle to whole degrees and counts quarter turns, moving two slots per
			// quarter. Angles round toward zero, so 135 gives 2, the same as 90. Negative angles
			// give negative shifts, such as -90 giving -2; the 8 + i offset keeps the index
			// non-negative.
			int angle = ((int)(parts.RotationAngle) % 360) / 90 * 2;
			for (int i = 0; i < 8; i++)
			{
				// For example, with angle 2, rotated[0] is position[6], so the BottomLeft handle
				// occupies the top-left slot.
				rotated[i] = position[(8 - angle + i) % 8];
			}

			//反転する
			if ((parts.FlipType & FlipType.FlipX) > 0)	//horizontal
			{
				// A horizontal flip swaps slots 0 with 2, 3 with 7, and 4 with 6, leaving top (1)
				// and bottom (5) in place. It is applied after rotation.
				HandleTypes buf = rotated[0];
				rotated[0] = rotated[2];
				rotated[2] = buf;

				buf = rotated[3];
				rotated[3] = rotated[7];
				rotated[7] = buf;

				buf = rotated[4];
				rotated[4] = rotated[6];
				rotated[6] = buf;


			}
			if ((parts.FlipType & FlipType.FlipY) > 0)	//vertical
			{
				// A vertical flip swaps slots 0 with 6, 1 with 5, and 2 with 4, leaving right (3)
				// and left (7) in place. It runs after any horizontal flip.
				HandleTypes buf = rotated[0];
				rotated[0] = rotated[6];
				rotated[6] = buf;

				buf = rotated[1];
				rotated[1] = rotated[5];
				rotated[5] = buf;

				buf = rotated[2];
				rotated[2] = rotated[4];
				rotated[4] = buf;

			}
			return rotated;
		}
		#endregion
	}
	#endregion
}
