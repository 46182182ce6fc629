/*
 * Builds and manages the on-screen editing handles for a selected part. AddHandle creates handles
 * according to the part's kind. Figures other than lines get eight bounds handles, then
 * shape-specific handles at half the default size, then four rotate handles on the bounds grown by
 * the full default size. Lines get only their point handles. Non-figure parts get corner handles,
 * side handles unless CheckImagFrameMode rules them out, and rotate handles. HitTest checks the
 * handles in reverse order of insertion. Render first moves each rotate handle to the part's
 * current bounds and then draws every handle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Figures;
using Figure = EvvoDex.Core.Parts.Figures.Figure;
using PointD = EvvoDex.Core.Common.PointD;
using SizeD = EvvoDex.Core.Common.SizeD;
using RectD = EvvoDex.Core.Common.RectD;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Common;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ハンドル情報のコレクションクラスを表す
	/// </summary>
	public class HandleCollection : CollectionBase<Handle>
	{
		//----------------------------------------------------
		// フィールド宣言
		//----------------------------------------------------
		private bool pluralSelect;
		/// <summary>
		/// Passed, together with PluralSelect, to each handle when it is drawn.
		/// </summary>
		private bool focus;

		//----------------------------------------------------
		// プロパティ
		//----------------------------------------------------
        /// <summary>
        /// 複数選択かどうか
        /// </summary>
		public bool PluralSelect
		{
			get { return pluralSelect; }
			set { pluralSelect = value; }
		}

        /// <summary>
        /// コレクションがフォカスを得ているかどうか
        /// </summary>
		public bool Focus
		{
			get { return focus; }
			set { focus = value; }
		}

		//----------------------------------------------------
		// 外部アクセス
		//----------------------------------------------------
		public HandleCollection()
		{
		}

        /// <summary>
        /// コレクションにパーツを追加する
        /// </summary>
        /// <param name="parts">追加するパーツ</param>
		public virtual void AddHandle(PartsBase parts)
		{
			// A null part is rejected before any handle is added.
			if (parts == null)
				throw new ArgumentNullException();

			RectD bounds = parts.Bounds;
			PointD center = bounds.Center;
			SizeD handleSize = Handle.DefaultSize(parts);

			if (parts is Figure)
			{
				// Lines are excluded from both the bounds handles and the rotate handles, so they
				// can only be edited through their point handles.
				bool isLine = parts is Line;
				if (!isLine)
				{
					this.Add(new Handle(parts, HandleTypes.BoundsTopLeft, bounds.TopLeft));
					this.Add(new Handle(parts, HandleTypes.BoundsTopRight, bounds.TopRight));
					this.Add(new Handle(parts, HandleTypes.BoundsBottomLeft, bounds.BottomLeft));
					this.Add(new Handle(parts, HandleTypes.BoundsBottomRight, bounds.BottomRight));
					this.Add(new Handle(parts, HandleTypes.BoundsLeft, new PointD(bounds.Left, center.Y)));
					this.Add(new Handle(parts, HandleTypes.BoundsTop, new PointD(center.X, bounds.Top)));
					this.Add(new Handle(parts, HandleTypes.BoundsRight, new PointD(bounds.Right, center.Y)));
					this.Add(new Handle(parts, HandleTypes.BoundsBottom, new PointD(center.X, bounds.Bottom)));
				}


				// Captured before the halving below, and used later to grow the bounds where the
				// rotate handles sit.
				SizeD inflateSize = handleSize;

				// Shape-specific handles are half the default size; for example, a default of 8 by
				// 8 gives 4 by 4.
				handleSize.Width /= 2;
				handleSize.Height /= 2;

				//----------------------------------------------------
				if (parts is Rectangle)
				{
					Rectangle rectangle = parts as Rectangle;
					PointD point = bounds.TopLeft;
					// A NaN radius component is written back to the rectangle as 0, so adding
					// handles can change the part itself.
					if (double.IsNaN(rectangle.RadiusSize.Width))
					{
						SizeD tempSize = rectangle.RadiusSize;
						tempSize.Width = 0;
						rectangle.RadiusSize = tempSize;
					}
					if (double.IsNaN(rectangle.RadiusSize.Height))
					{
						SizeD tempSize = rectangle.RadiusSize;
						tempSize.Height = 0;
						rectangle.RadiusSize = tempSize;
					}
					// The radius handle sits at the top-left corner offset by the radius size.
					point += rectangle.RadiusSize;

					this.Add(new Handle(parts, HandleTypes.Radius, point, handleSize));
				}

				//----------------------------------------------------
				else if (parts is Arc)
				{
					Arc arc = parts as Arc;
					// An arc gets two handles of the same type, one at its start point and one at
					// its end point.
					this.Add(new Handle(parts, HandleTypes.ArcPoint, arc.StartPoint, handleSize));
					this.Add(new Handle(parts, HandleTypes.ArcPoint, arc.EndPoint, handleSize));
				}

				//----------------------------------------------------
				else if (parts is Line || parts is PolyLine)
				{
					HandleTypes type = isLine ? HandleTypes.LinePoint : HandleTypes.PolylinePoint;
					
					PointBase line = parts as PointBase;
					int count = line.Points.Count;
					// When the shape is Closed, the last stored point gets no handle; for example,
					// five points give handles for indices 0 to 3.
					if (line.Closed) count--;
					for (int i = 0; i < count; i++)
					{
						PointD point = line.Points[i];

						this.Add(new Handle(parts, type, point, handleSize));
					}
				}

				//----------------------------------------------------
				else if (parts is PolyBezier)
				{
					PointBase polyBezier = parts as PointBase;
					int count = polyBezier.Points.Count;
					if (polyBezier.Closed) count--;
					for (int i = 0; i < count; i++)
					{
						PointD point = polyBezier.Points[i];

						// Points repeat as anchor, control 1, control 2. Control 1 is paired with
						// the point before it and control 2 with the point after it. With seven
						// points, index 1 pairs with 0, index 2 with 3, index 4 with 3, and index
						// 5 with 6.
						switch (i % 3)
						{
							case 0:
								this.Add(new Handle(parts, HandleTypes.BezierAnchor, point, handleSize));
								break;
							case 1:
								this.Add(new Handle(parts, HandleTypes.BezierControl1, point, handleSize, polyBezier.Points[i - 1]));
								break;
							case 2:
								this.Add(new Handle(parts, HandleTypes.BezierControl2, point, handleSize, polyBezier.Points[i + 1]));
								break;
						}
					}
				}

				// Growing the bounds by the full default size places the rotate handles outside
				// the corners, clear of the bounds handles.
				bounds.Inflate(inflateSize);

				//  線には回転ハンドルを追加しない
				if (!isLine)
				{
				    this.Add(new Handle(parts, HandleTypes.RotateTopLeft, bounds.TopLeft, handleSize));
				    this.Add(new Handle(parts, HandleTypes.RotateBottomRight, bounds.BottomRight, handleSize));
				    this.Add(new Handle(parts, HandleTypes.RotateTopRight, bounds.TopRight, handleSize));
				    this.Add(new Handle(parts, HandleTypes.RotateBottomLeft, bounds.BottomLeft, handleSize));
				}
			}
			else
			{
				// Non-figure parts always get corner handles; the side handles depend on
				// CheckImagFrameMode.
				this.Add(new Handle(parts, HandleTypes.BoundsTopLeft, bounds.TopLeft));
				this.Add(new Handle(parts, HandleTypes.BoundsTopRight, bounds.TopRight));
				this.Add(new Handle(parts, HandleTypes.BoundsBottomLeft, bounds.BottomLeft));
				this.Add(new Handle(parts, HandleTypes.BoundsBottomRight, bounds.BottomRight));

                if (CheckImagFrameMode(parts))
                {
                    this.Add(new Handle(parts, HandleTypes.BoundsLeft, new PointD(bounds.Left, center.Y)));
                    this.Add(new Handle(parts, HandleTypes.BoundsTop, new PointD(center.X, bounds.Top)));
                    this.Add(new Handle(parts, HandleTypes.BoundsRight, new PointD(bounds.Right, center.Y)));
                    this.Add(new Handle(parts, HandleTypes.BoundsBottom, new PointD(center.X, bounds.Bottom)));
                }

				//----------------------------------------------------
				bounds.Inflate(handleSize);

				// The bounds are grown by the full size before halving, so the rotate handles end
				// up where they do for figures.
				handleSize.Width /= 2;
				handleSize.Height /= 2;

				this.Add(new Handle(parts, HandleTypes.RotateTopLeft, bounds.TopLeft, handleSize));
				this.Add(new Handle(parts, HandleTypes.RotateBottomRight, bounds.BottomRight, handleSize));
				this.Add(new Handle(parts, HandleTypes.RotateTopRight, bounds.TopRight, handleSize));
				this.Add(new Handle(parts, HandleTypes.RotateBottomLeft, bounds.BottomLeft, handleSize));
			}
		}

        /// <summary>
        /// 固定画像をフレームに合わせて表示するデータフレームでは辺のハンドルを出さない
        /// </summary>
        /// <param name="parts"></param>
        /// <returns>辺のハンドルを追加する場合true</returns>
        private bool CheckImagFrameMode(PartsBase parts)
        {

            // Returns false only for a DataFrame holding a FieldImage with fixed data, a nonzero
            // source width and height, and a FitFrame other than off. Every other part gets side
            // handles.
            bool ret = true;

            if (parts is DataFrame)
            {
                DataFrame dataframe = parts as DataFrame;
                if (dataframe.InternalParts is FieldImage)
                {
                    FieldImage image = dataframe.InternalParts as FieldImage;

                    if (image.DataType == DataTypes.Fix)
                    {

                        if (image.Source.Width != 0 &&
                            image.Source.Height != 0 &&
                            image.FitFrame != FitFrameMode.off)
                        {
                            ret = false;
                        }
                    }
                }
            }
            return ret;
        }

		/// <summary>
		/// 座標からハンドルのカーソルを返します
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public virtual System.Windows.Forms.Cursor GetCursor(PartsBase parts, PointD point)
		{
			// Returns null when no handle is under the point, leaving the choice of cursor to the
			// caller.
			Handle hh = HitTest(parts, point);
			if (hh != null)
				return hh.Cursor;

			return null;
		}

        /// <summary>
        /// ヒットテスト
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="point"></param>
        /// <returns></returns>
		public virtual Handle HitTest(PartsBase parts, PointD point)
		{
			// Scans from the last handle added, so rotate handles, which are added last, win where
			// they overlap the bounds handles.
			int count = this.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				Handle hh = this[i];
				if (hh.HitTest(parts, point))
					return hh;
			}
			return null;
		}

        /// <summary>
        /// 有効ハンドルを描画する
        /// </summary>
        /// <param name="drawingObject"></param>
		public virtual void Render(object drawingObject)
		{
			// The first pass recomputes rotate handle positions only; for a handle of any other
			// type, each UpdateHandlePoint call does nothing.
			foreach (Handle handle in this)
			{
				bool isLine = handle.Parts is Line;
				if (!isLine)
				{
					//----------------------------------------------------
					Graphics g = drawingObject as Graphics;
					double margin = 7;
					if ((handle.Type & HandleTypes.Bounds) == 0)
						margin = 7;
					// Converts the pixel margin to the part's unit at the current DPI. It is then
					// divided by the transform's first element, so the on-screen gap stays the
					// same at any zoom; at a scale of 2 the margin in part units is halved.
					double inflate = UnitTypeConverter.ToValue(handle.Parts.Unit, g.DpiX, margin);
					Matrix matrix = g.Transform;
					inflate /= matrix.Elements[0];
					// A non-positive margin returns from Render before any handle is drawn,
					// including the second pass.
					if (inflate <= 0)
						return;

					//----------------------------------------------------
					RectD bounds = handle.Parts.Bounds;
					bounds.Inflate(inflate, inflate);
					UpdateHandlePoint(handle, HandleTypes.RotateTopLeft, bounds.TopLeft);
					UpdateHandlePoint(handle, HandleTypes.RotateBottomRight, bounds.BottomRight);
					UpdateHandlePoint(handle, HandleTypes.RotateTopRight, bounds.TopRight);
					UpdateHandlePoint(handle, HandleTypes.RotateBottomLeft, bounds.BottomLeft);
				}
			}

			// The second pass draws every handle, including handles on lines, which the first pass
			// skipped.
			foreach (Handle handle in this)
				handle.Render(drawingObject, pluralSelect, Focus);
		}

		private void UpdateHandlePoint(Handle handle, HandleTypes type, PointD point)
		{
			// Moves the handle only when its type matches exactly; other handles are left where
			// they are.
			if (handle.Type == type)
				handle.UpdatePoint(point);
		}
	}
}
