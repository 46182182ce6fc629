/*
 * Draws an arc, chord or pie slice of the ellipse inscribed in Bounds. It stores only start and
 * end angles normalized to [0, 360), plus a direction and a shape. StartPoint and EndPoint are
 * computed from the angles against the current Bounds each time they are read, so resizing the
 * part moves the points but keeps the angles. Setting a point turns it back into an angle on the
 * ellipse. DrawShape picks the drawing call from Shape and falls back to a full ellipse outline
 * when both angles are zero or the bounds are flat.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 境界に内接する楕円の一部 (弧、弦、扇形) です。
	/// 角度は度で、X 軸の正の向きから時計回り (画面の下向きが 90 度) に測ります。
	/// 始点・終点は楕円上の点で、角度と同じものを表します。
	/// </summary>
	[Serializable]
	public class Arc : Figure
	{
		private double _startAngle = 0;
		private double _endAngle = 0;
		private bool _isClockwise = true;
		private ArcShape _shape = ArcShape.Arc;

		/// <summary>
		/// Arc クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Arc()
		{
		}

		/// <summary>
		/// 指定した円弧のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Arc(Arc source)
			: base(source)
		{
			_startAngle = source._startAngle;
			_endAngle = source._endAngle;
			_isClockwise = source._isClockwise;
			_shape = source._shape;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Arc(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_startAngle = info.GetDouble("Arc_StartAngle");
			_endAngle = info.GetDouble("Arc_EndAngle");
			_isClockwise = info.GetBoolean("Arc_IsClockwise");
			_shape = (ArcShape)info.GetInt32("Arc_Shape");
		}

		/// <summary>
		/// 開始角 (0 以上 360 未満) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double StartAngle
		{
			get { return _startAngle; }
			set
			{
				// Normalizing before the comparison means that 360 and 0, or -90 and 270, count as
				// the same value and do not start an update.
				value = Normalize(value);
				if (value != _startAngle)
				{
					BeginUpdate();
					_startAngle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 終了角 (0 以上 360 未満) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double EndAngle
		{
			get { return _endAngle; }
			set
			{
				value = Normalize(value);
				if (value != _endAngle)
				{
					BeginUpdate();
					_endAngle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 始点 (楕円上の点) を取得または設定します。楕円の外の点はその方向の楕円上の点になります。
		/// </summary>
		[Browsable(false)]
		public virtual PointD StartPoint
		{
			get { return this.GetPoint(_startAngle); }
			// GetAngle may return a negative angle from Atan2. The StartAngle setter normalizes it
			// into [0, 360).
			set { this.StartAngle = this.GetAngle(value); }
		}

		/// <summary>
		/// 終点 (楕円上の点) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual PointD EndPoint
		{
			get { return this.GetPoint(_endAngle); }
			set { this.EndAngle = this.GetAngle(value); }
		}

		/// <summary>
		/// 始点から終点へ時計回りに描くかどうかを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool IsClockwise
		{
			get { return _isClockwise; }
			set
			{
				if (value != _isClockwise)
				{
					BeginUpdate();
					_isClockwise = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 形 (弧、弦、扇形) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ArcShape Shape
		{
			get { return _shape; }
			set
			{
				if (value != _shape)
				{
					BeginUpdate();
					_shape = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 弦と扇形は閉じた図形 (塗りあり)、弧は開いた図形です。
		/// </summary>
		[Browsable(false)]
		public override bool Closed
		{
			// The setter does nothing, so whether the shape is closed depends only on Shape.
			get { return _shape != ArcShape.Arc; }
			set { }
		}

		private static double Normalize(double angle)
		{
			// NaN and infinities become 0 because % would return NaN for them.
			if (double.IsNaN(angle) || double.IsInfinity(angle))
			{
				return 0;
			}
			// The C# % operator keeps the sign of the dividend, so negative results are shifted
			// up. For example, -90 % 360 = -90, which becomes 270, and 450 becomes 90.
			angle %= 360;
			if (angle < 0)
			{
				angle += 360;
			}
			return angle;
		}

		private PointD GetPoint(double angle)
		{
			RectD bounds = this.Bounds;
			PointD center = bounds.Center;
			double rad = angle * Math.PI / 180;
			// Gives the point on the ellipse for a parametric angle. For bounds (0, 0, 100, 50)
			// and an angle of 90, the center is (50, 25) and the point is (50, 50), the bottom of
			// the ellipse.
			return new PointD(center.X + bounds.Width / 2 * Math.Cos(rad), center.Y + bounds.Height / 2 * Math.Sin(rad));
		}

		private double GetAngle(PointD point)
		{
			RectD bounds = this.Bounds;
			PointD center = bounds.Center;
			double dx = point.X - center.X;
			double dy = point.Y - center.Y;
			// Dividing by the half-sizes maps the ellipse onto a unit circle, so Atan2 gives the
			// same parametric angle that GetPoint uses. A zero-size axis is left unscaled.
			if (bounds.Width != 0)
			{
				dx /= bounds.Width / 2;
			}
			if (bounds.Height != 0)
			{
				dy /= bounds.Height / 2;
			}
			// A point exactly at the center has no direction, so the current end angle is
			// returned.
			if (dx == 0 && dy == 0)
			{
				return _endAngle;
			}
			return Math.Atan2(dy, dx) * 180 / Math.PI;
		}

		/// <summary>
		/// 形に合わせて弧、弦、扇形を描きます。開始角と終了角がどちらも 0 なら楕円全体を描きます。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			RectD bounds = this.Bounds;
			// When both angles are 0 the full outline is drawn with no fill, even for Chord and
			// Pie. Flat bounds are treated the same way.
			if (_startAngle == 0 && _endAngle == 0 || bounds.Width == 0 || bounds.Height == 0)
			{
				drawing.DrawEllipse(null, stroke, bounds);
				return;
			}
			switch (_shape)
			{
				case ArcShape.Chord:
					drawing.DrawChord(fill, stroke, bounds, this.StartPoint, this.EndPoint, _isClockwise);
					break;
				case ArcShape.Pie:
					drawing.DrawPie(fill, stroke, bounds, this.StartPoint, this.EndPoint, _isClockwise);
					break;
				default:
					// A plain arc is open, so it is drawn with no fill.
					drawing.DrawArc(null, stroke, bounds, this.StartPoint, this.EndPoint, _isClockwise);
					break;
			}
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Arc(this);
		}

		/// <summary>
		/// 指定した円弧の内容をこの円弧へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			Arc source = sender as Arc;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			// Each property setter below opens its own update inside this outer one, so the whole
			// copy is reported as one change when the outer EndUpdate runs.
			BeginUpdate();
			base.Copy(source);
			this.StartAngle = source.StartAngle;
			this.EndAngle = source.EndAngle;
			this.IsClockwise = source.IsClockwise;
			this.Shape = source.Shape;
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Arc_StartAngle", _startAngle);
			info.AddValue("Arc_EndAngle", _endAngle);
			info.AddValue("Arc_IsClockwise", _isClockwise);
			info.AddValue("Arc_Shape", (int)_shape);
		}
	}
}
