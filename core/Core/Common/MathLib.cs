using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 図形計算の補助関数を提供します。
	/// </summary>
	public static class MathLib
	{
		/// <summary>
		/// 矩形の 4 隅（左上、右上、右下、左下の順）を、中心 center の周りに angle 度回転した点を返します。
		/// </summary>
		public static PointD[] RotateRect(RectD rect, PointD center, double angle)
		{
			PointD[] points = new PointD[] { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft };
			Matrix matrix = Matrix.Identity;
			matrix.RotateAt(angle, center.X, center.Y);
			matrix.Transform(points);
			return points;
		}

		/// <summary>
		/// 点の集合を囲む最小の矩形を返します。点がない場合は RectD.Empty です。
		/// </summary>
		public static RectD GetBounds(PointD[] points)
		{
			if (points == null || points.Length == 0)
			{
				return RectD.Empty;
			}
			double left = points[0].X, right = points[0].X, top = points[0].Y, bottom = points[0].Y;
			foreach (PointD point in points)
			{
				left = Math.Min(left, point.X);
				right = Math.Max(right, point.X);
				top = Math.Min(top, point.Y);
				bottom = Math.Max(bottom, point.Y);
			}
			return RectD.FromLTRB(left, top, right, bottom);
		}
	}

	/// <summary>
	/// 角度の計算を行います。
	/// </summary>
	public static class Angles
	{
		/// <summary>
		/// center から point へ向かう線の角度を、度（0 以上 360 未満、X 軸正方向から Y 軸正方向へ回る向き）で返します。
		/// </summary>
		public static double CalculateLineDegree(PointD center, PointD point)
		{
			double degree = Math.Atan2(point.Y - center.Y, point.X - center.X) * 180.0 / Math.PI;
			if (degree < 0.0)
			{
				degree += 360.0;
			}
			return degree;
		}
	}
}
