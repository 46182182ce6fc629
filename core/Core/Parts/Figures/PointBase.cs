/*
 * Base for shapes defined by a list of points in the part's unit, such as lines, polylines and
 * Béziers. Bounds is computed from the points' bounding box each time it is read. SetBoundsCore
 * scales and moves the points into a new rectangle, a unit change converts every coordinate, and
 * ResetMatrix bakes rotation, skew and flip into the points. CollectionChanged on the current list
 * is forwarded as a change to the part. Closing appends a copy of the first point, and opening
 * removes it.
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
	/// 点列で形が決まる図形 (線、折れ線、ベジエ曲線) の基本クラスです。
	/// 境界は点列の外接矩形です。閉じた図形は最初の点を最後にもう一度持ちます。
	/// </summary>
	[Serializable]
	public class PointBase : Figure
	{
		private PointCollection _points = new PointCollection();
		private bool _closed = false;

		/// <summary>
		/// PointBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PointBase()
		{
			// AttachPoints unsubscribes from the current _points before switching, so _points has
			// to hold a collection already. The field initializer supplies it.
			this.AttachPoints(_points);
		}

		/// <summary>
		/// 指定した図形のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected PointBase(PointBase source)
			: base(source)
		{
			// The source's points are copied into a new collection, so editing one figure's points
			// never affects the other.
			this.AttachPoints(CopyPoints(source._points));
			_closed = source._closed;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected PointBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			this.AttachPoints(new PointCollection());
			PointD[] points = (PointD[])info.GetValue("PointBase_Points", typeof(PointD[]));
			foreach (PointD point in points)
			{
				_points.Add(point);
			}
			_closed = info.GetBoolean("PointBase_Closed");
		}

		/// <summary>
		/// 点列 (パーツの単位) を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual PointCollection Points
		{
			get { return _points; }
			set
			{
				// A null list is rejected so that _points always holds a collection that can be
				// subscribed to.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				BeginUpdate();
				this.AttachPoints(value);
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 描画に必要な最少の点の数を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual int MinimumPointCount
		{
			get { return 2; }
		}

		/// <summary>
		/// 閉じた図形かどうかを取得または設定します。閉じると最初の点を最後に加え、開くとそれを取り除きます。
		/// </summary>
		[Browsable(false)]
		public override bool Closed
		{
			get { return _closed; }
			set
			{
				if (value != _closed)
				{
					BeginUpdate();
					_closed = value;
					// With an empty list only the flag changes. Closing [A, B, C] gives [A, B, C,
					// A]. Opening removes the last point only if it equals the first.
					if (_points.Count > 0)
					{
						if (value)
						{
							_points.Add(_points[0]);
						}
						else if (_points.Count > 1 && _points[_points.LastIndex] == _points[0])
						{
							_points.RemoveAt(_points.LastIndex);
						}
					}
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 点列の外接矩形を取得または設定します。設定すると点列を新しい矩形へ写します。
		/// </summary>
		[Browsable(false)]
		public override RectD Bounds
		{
			get
			{
				// With no points there is nothing to measure, so the bounds stored in the base are
				// used.
				if (_points.Count == 0)
				{
					return base.Bounds;
				}
				PointD[] points = new PointD[_points.Count];
				for (int i = 0; i < points.Length; i++)
				{
					points[i] = _points[i];
				}
				return PartsBase.GetBounds(points);
			}
			set
			{
				base.Bounds = value;
			}
		}

		/// <summary>
		/// 点列を新しい矩形へ拡大縮小・移動します。
		/// </summary>
		protected override void SetBoundsCore(RectD bounds)
		{
			RectD old = this.Bounds;
			// A zero-size axis keeps a scale of 1, so a horizontal or vertical line is moved but
			// not stretched on that axis. For example, from (0, 0, 10, 20) to (5, 5, 20, 10) the
			// scales are 2 and 0.5, and (10, 20) maps to (25, 15).
			double scaleX = old.Width == 0 ? 1 : bounds.Width / old.Width;
			double scaleY = old.Height == 0 ? 1 : bounds.Height / old.Height;
			for (int i = 0; i < _points.Count; i++)
			{
				PointD point = _points[i];
				_points[i] = new PointD(bounds.X + (point.X - old.X) * scaleX, bounds.Y + (point.Y - old.Y) * scaleY);
			}
			// The points are moved first, then the base stores the new rectangle.
			base.SetBoundsCore(bounds);
		}

		/// <summary>
		/// 点列を新しい単位へ換算します。
		/// </summary>
		protected override void OnUnitChanging(UnitType newUnit, UnitType oldUnit)
		{
			for (int i = 0; i < _points.Count; i++)
			{
				PointD point = _points[i];
				_points[i] = new PointD(UnitTypeConverter.ToValue(newUnit, oldUnit, point.X), UnitTypeConverter.ToValue(newUnit, oldUnit, point.Y));
			}
		}

		/// <summary>
		/// 回転・傾斜・反転を点列に焼き込み、それらを 0 に戻します。
		/// 以後、点列は描画座標と一致します。
		/// </summary>
		public virtual void ResetMatrix()
		{
			// With no transform the points already match the drawn shape, so there is nothing to
			// do.
			if (this.RotationAngle == 0 && this.SkewAngleX == 0 && this.SkewAngleY == 0 && this.FlipType == FlipType.None)
			{
				return;
			}
			BeginUpdate();
			// The matrix is read before the angles are reset to 0; reading it afterwards would
			// bake in nothing.
			Matrix matrix = this.RenderMatrix;
			for (int i = 0; i < _points.Count; i++)
			{
				_points[i] = matrix.Transform(_points[i]);
			}
			this.RotationAngle = 0;
			this.SkewAngleX = 0;
			this.SkewAngleY = 0;
			this.FlipType = FlipType.None;
			// The base setter stores the bounds of the transformed points, skipping this class's
			// scaling pass.
			base.SetBoundsCore(this.Bounds);
			EndUpdate(true);
		}

		/// <summary>
		/// 点列を描きます。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			drawing.DrawLines(fill, stroke, this.Bounds, _points);
		}

		/// <summary>
		/// 指定した図形の内容をこの図形へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			PointBase source = sender as PointBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			this.AttachPoints(CopyPoints(source._points));
			// The flag is set directly because the copied points already include any closing
			// point. Going through Closed would append another one.
			_closed = source._closed;
			EndUpdate(true);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new PointBase(this);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Points are stored as a plain array, which the deserializing constructor reads back
			// into a new collection.
			PointD[] points = new PointD[_points.Count];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = _points[i];
			}
			info.AddValue("PointBase_Points", points);
			info.AddValue("PointBase_Closed", _closed);
		}

		/// <summary>
		/// 点列を持ち、その変更 (点の移動など) をこの図形の変更として伝えます。
		/// </summary>
		private void AttachPoints(PointCollection points)
		{
			// Unsubscribing from the old list stops changes to a replaced collection from being
			// reported as changes to this figure.
			_points.CollectionChanged -= this.Changed_EventHandler;
			_points = points;
			_points.CollectionChanged += this.Changed_EventHandler;
		}

		/// <summary>
		/// 点列の複製を作ります。
		/// </summary>
		protected static PointCollection CopyPoints(PointCollection source)
		{
			PointCollection points = new PointCollection();
			foreach (PointD point in source)
			{
				points.Add(point);
			}
			return points;
		}
	}
}
