/*
 * Draws a background grid over the paper area onto a GDI+ Graphics, in one of three styles taken
 * from the current user settings: full lines, small crosses or small filled squares. The paper
 * size is converted into the output unit, and the Graphics page unit is switched to match it, so
 * the grid spacing is measured in that unit. Cross and square sizes are divided by the current
 * transform scale. The caller's graphics state is saved first and restored in the finally block on
 * every path, including the early return and swallowed exceptions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using EvvoDex.Core.Common;
using EvvoDex.Library.Controls;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// グリッド描画機能を提供します。
	/// </summary>
	public static class Grid
	{
		#region メソッド

		/// <summary>
		/// グリッドを描画します。
		/// </summary>
		/// <param name="drawingObject">描画サーフェイス。</param>
		/// <param name="paperUnit">用紙の単位。</param>
		/// <param name="paperSize">用紙のサイズ。</param>
		public static void Render(object drawingObject, UnitType paperUnit, SizeD paperSize)
		{
			bool isGridSnap = UserSettings.Current.GridSnap;
			GridStyles gridStyle = UserSettings.Current.GridStyle;
			EvvoDex.Core.Common.Color gridColor = UserSettings.Current.GridColor;
			double gridInterval = UserSettings.Current.GridInterval;

			// The paper size is converted from its own unit into the output unit, so the loops
			// below compare positions in the same unit that the page unit is set to.
			UnitType outputUnit = Drawing.Instance.OutputUnit;
			RectD paperRectangle = new RectD(UnitTypeConverter.ToSize(outputUnit, paperUnit, paperSize));

			Graphics g = drawingObject as Graphics;
			float interval = Convert.ToSingle(gridInterval);
			GraphicsState saveState = g.Save();
			GraphicsUnit gunit = GraphicsUnit.World;

			// An output unit not listed here leaves the page unit as World.
			switch (outputUnit)
			{
				case UnitType.Mm: gunit = GraphicsUnit.Millimeter; break;
				case UnitType.Inch: gunit = GraphicsUnit.Inch; break;
				case UnitType.Pixel: gunit = GraphicsUnit.Pixel; break;
				case UnitType.Point: gunit = GraphicsUnit.Point; break;
				case UnitType.Document: gunit = GraphicsUnit.Document; break;
			}
			g.PageUnit = gunit;

			// SnapPointの描画サイズ計算用
			float miliSize = 2f;
			float interval4x4 = 1f;
			// Elements[0] is the horizontal scale of the world transform. Marker sizes are divided
			// by it, so a larger scale gives smaller world-space markers.
			float gTransform = g.Transform.Elements[0];

			using (System.Drawing.Pen gridPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(gridColor.ToArgb()), 0.01f))
			{
				try
				{
					// A zero or negative scale would make the divisions below meaningless, so
					// nothing is drawn. The return still runs the finally block, which restores
					// the state.
					if (gTransform <= 0f)
					{
						return;
					}

					// 十字の描画サイズを計算
					miliSize = Convert.ToSingle(UnitTypeConverter.ToValue(outputUnit, g.DpiX, miliSize));
					// For example, a converted arm length of 4 under a scale of 2 becomes 2 in
					// world units.
					miliSize /= gTransform;

					// ポイントの描画サイズを計算
					interval4x4 = Convert.ToSingle(UnitTypeConverter.ToValue(outputUnit, g.DpiX, interval4x4));
					interval4x4 /= gTransform;

					switch (gridStyle)
					{
						case GridStyles.Lines:
						default:
							{
								PointF point1, point2;
								float x, y;

								point1 = new PointF(0, Convert.ToSingle(paperRectangle.Top));
								point2 = new PointF(0, Convert.ToSingle(paperRectangle.Bottom));

								// Positions start one interval from 0 and stop before the edge.
								// With an interval of 10 and a right edge of 25, lines are drawn
								// at x 10 and 20, with none at 0 or at the edge.
								for (x = 0 + interval; x < paperRectangle.Right; x += interval)
								{
									point1.X = point2.X = x;
									g.DrawLine(gridPen, point1, point2);
								}

								point1 = new PointF(Convert.ToSingle(paperRectangle.Left), 0);
								point2 = new PointF(Convert.ToSingle(paperRectangle.Right), 0);

								for (y = 0 + interval; y < paperRectangle.Bottom; y += interval)
								{
									point1.Y = point2.Y = y;
									g.DrawLine(gridPen, point1, point2);
								}
								break;
							}
						case GridStyles.Crosses:  // 十字
							{
								PointF point1, point2;
								float x, y;

								// Each cross has arms reaching miliSize on both sides of a grid
								// point, so its full span is twice miliSize.
								for (y = 0 + interval; y < paperRectangle.Bottom; y += interval)
								{
									for (x = 0 + interval; x < paperRectangle.Right; x += interval)
									{
										point1 = new PointF(Convert.ToSingle(x), Convert.ToSingle(y - miliSize));
										point2 = new PointF(Convert.ToSingle(x), Convert.ToSingle(y + miliSize));
										g.DrawLine(gridPen, point1, point2);

										point1 = new PointF(Convert.ToSingle(x - miliSize), Convert.ToSingle(y));
										point2 = new PointF(Convert.ToSingle(x + miliSize), Convert.ToSingle(y));
										g.DrawLine(gridPen, point1, point2);
									}
								}
								break;
							}
						case GridStyles.Points:
							{
								// The squares are collected and filled in a single call instead of
								// one call per point.
								List<RectangleF> list = new List<RectangleF>();
								float x, y;

								for (y = 0 + interval; y < paperRectangle.Bottom; y += interval)
								{
									for (x = 0 + interval; x < paperRectangle.Right; x += interval)
									{
										list.Add(new RectangleF(
											Convert.ToSingle(x - interval4x4),
											Convert.ToSingle(y - interval4x4),
											Convert.ToSingle(interval4x4 * 2),
											Convert.ToSingle(interval4x4 * 2)
											));
									}
								}
								// The fill is skipped when no grid point falls inside the paper.
								if (list.Count != 0)
								{
									g.FillRectangles(gridPen.Brush, list.ToArray());
								}
								break;
							}
					}
				}
				catch
				{
					// Any drawing failure is discarded, and the grid is simply left incomplete.
					return;
				}
				finally
				{
					gridPen.Dispose();
					g.Restore(saveState);
				}
			}
		}
		#endregion
	}
}
