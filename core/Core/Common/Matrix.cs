/*
 * Implements a 2D affine transform as a value type whose all-zero default acts as the identity.
 * Multiply composes two transforms, and Scale, RotateAt and Skew append a new matrix to the
 * current one, so they take effect in call order. Translate gets the same result by adding to the
 * offsets directly. The Transform overloads map a point, a point array in place, a size without
 * the offset, and a rectangle to the bounds of its mapped corners.
 */
using System;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 2 次元のアフィン変換を表す 3x3 行列（最終列は 0,0,1 固定）です。
	/// 点は行ベクトルとして扱い、x' = x*M11 + y*M21 + OffsetX、y' = x*M12 + y*M22 + OffsetY で変換します。
	/// Translate / Scale / Rotate / RotateAt / Skew は現在の変換の後に追加されます。
	/// 既定値（new Matrix()）は単位行列です。
	/// </summary>
	[Serializable]
	public struct Matrix
	{
		// 既定値の構造体を単位行列として扱うため、M11 と M22 は 1 との差で保持します。
		private double _m11Delta;
		private double _m12;
		private double _m21;
		private double _m22Delta;
		private double _offsetX;
		private double _offsetY;

		public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			_m11Delta = m11 - 1.0;
			_m12 = m12;
			_m21 = m21;
			_m22Delta = m22 - 1.0;
			_offsetX = offsetX;
			_offsetY = offsetY;
		}

		/// <summary>単位行列。</summary>
		public static Matrix Identity
		{
			get { return new Matrix(); }
		}

		/// <summary>
		/// Callers always see the true diagonal; only the storage is shifted by 1, so new Matrix(1,
		/// 0, 0, 1, 0, 0) and default(Matrix) hold identical fields.
		/// </summary>
		public double M11 { get { return _m11Delta + 1.0; } set { _m11Delta = value - 1.0; } }
		public double M12 { get { return _m12; } set { _m12 = value; } }
		public double M21 { get { return _m21; } set { _m21 = value; } }
		public double M22 { get { return _m22Delta + 1.0; } set { _m22Delta = value - 1.0; } }
		public double OffsetX { get { return _offsetX; } set { _offsetX = value; } }
		public double OffsetY { get { return _offsetY; } set { _offsetY = value; } }

		private double Determinant
		{
			// A determinant of 0 means the linear part collapses the plane, so Invert refuses it.
			get { return M11 * M22 - M12 * M21; }
		}

		public void SetIdentity()
		{
			this = new Matrix();
		}

		/// <summary>
		/// 2 つの変換を合成します（先に a、次に b を適用する変換）。
		/// </summary>
		public static Matrix Multiply(Matrix a, Matrix b)
		{
			// A point is multiplied by a first and then by b. Example: a translates by (10, 0) and
			// b scales by 2, which gives M11 = 2 and OffsetX = 20, so (1, 0) maps to (22, 0), the
			// same as moving to (11, 0) and then doubling.
			return new Matrix(
				a.M11 * b.M11 + a.M12 * b.M21,
				a.M11 * b.M12 + a.M12 * b.M22,
				a.M21 * b.M11 + a.M22 * b.M21,
				a.M21 * b.M12 + a.M22 * b.M22,
				a.OffsetX * b.M11 + a.OffsetY * b.M21 + b.OffsetX,
				a.OffsetX * b.M12 + a.OffsetY * b.M22 + b.OffsetY);
		}

		public static Matrix operator *(Matrix a, Matrix b)
		{
			return Multiply(a, b);
		}

		private void Append(Matrix matrix)
		{
			this = Multiply(this, matrix);
		}

		public void Translate(double offsetX, double offsetY)
		{
			// Multiply with a pure translation leaves M11 through M22 unchanged and adds to the
			// offsets, so adding in place is the same as appending.
			_offsetX += offsetX;
			_offsetY += offsetY;
		}

		public void Scale(double scaleX, double scaleY)
		{
			Append(new Matrix(scaleX, 0, 0, scaleY, 0, 0));
		}

		/// <summary>
		/// 原点を中心に指定角度（度）回転します。
		/// </summary>
		public void Rotate(double angle)
		{
			RotateAt(angle, 0, 0);
		}

		/// <summary>
		/// 指定点を中心に指定角度（度）回転します。
		/// </summary>
		public void RotateAt(double angle, double centerX, double centerY)
		{
			// In C# the % operator keeps the sign, so -450 becomes -90 with the same cos and sin.
			// The offsets keep the center fixed: for 90 degrees about (1, 0), cos ≈ 0 and sin = 1
			// give dx = 1 and dy = -1, so (1, 0) stays put and (2, 0) maps to (1, 1).
			double radian = (angle % 360.0) * Math.PI / 180.0;
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			double dx = centerX * (1.0 - cos) + centerY * sin;
			double dy = centerY * (1.0 - cos) - centerX * sin;
			Append(new Matrix(cos, sin, -sin, cos, dx, dy));
		}

		/// <summary>
		/// 指定角度（度）の傾斜を追加します。
		/// </summary>
		public void Skew(double skewX, double skewY)
		{
			double tanX = Math.Tan((skewX % 360.0) * Math.PI / 180.0);
			double tanY = Math.Tan((skewY % 360.0) * Math.PI / 180.0);
			// tanX goes into M21, so x' = x + y·tanX, and tanY into M12 shifts y by x. At 45
			// degrees the tangent is 1, so a skew in X maps (0, 1) to (1, 1).
			Append(new Matrix(1.0, tanY, tanX, 1.0, 0, 0));
		}

		/// <summary>
		/// 逆行列に置き換えます。
		/// </summary>
		/// <exception cref="InvalidOperationException">行列式が 0 で逆行列が存在しない場合。</exception>
		public void Invert()
		{
			double det = Determinant;
			// NaN is checked separately because comparisons with NaN are false. Example: scale (2,
			// 4) with offset (10, 20) has det 8 and inverts to M11 = 0.5, M22 = 0.25 and offset
			// (-5, -5), which maps (10, 20) back to (0, 0).
			if (det == 0.0 || double.IsNaN(det))
			{
				throw new InvalidOperationException("Matrix is not invertible.");
			}
			double m11 = M22 / det;
			double m12 = -M12 / det;
			double m21 = -M21 / det;
			double m22 = M11 / det;
			double offsetX = (M21 * OffsetY - M22 * OffsetX) / det;
			double offsetY = (M12 * OffsetX - M11 * OffsetY) / det;
			this = new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

		public PointD Transform(PointD point)
		{
			return new PointD(
				point.X * M11 + point.Y * M21 + _offsetX,
				point.X * M12 + point.Y * M22 + _offsetY);
		}

		/// <summary>
		/// 点の配列を、その場で変換します。
		/// </summary>
		public void Transform(PointD[] points)
		{
			if (points == null)
			{
				return;
			}
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = Transform(points[i]);
			}
		}

		/// <summary>
		/// サイズをベクトルとして変換します（平行移動は適用しません）。
		/// </summary>
		public SizeD Transform(SizeD size)
		{
			return new SizeD(
				size.Width * M11 + size.Height * M21,
				size.Width * M12 + size.Height * M22);
		}

		/// <summary>
		/// 矩形の 4 隅を変換し、それらを囲む矩形を返します。
		/// </summary>
		public RectD Transform(RectD rect)
		{
			// The bounds of the four mapped corners can exceed the rectangle; a 10x10 square
			// rotated 45 degrees gives a box about 14.14 wide.
			PointD[] corners = new PointD[] { rect.TopLeft, rect.TopRight, rect.BottomLeft, rect.BottomRight };
			Transform(corners);
			double left = corners[0].X, right = corners[0].X, top = corners[0].Y, bottom = corners[0].Y;
			for (int i = 1; i < corners.Length; i++)
			{
				left = Math.Min(left, corners[i].X);
				right = Math.Max(right, corners[i].X);
				top = Math.Min(top, corners[i].Y);
				bottom = Math.Max(bottom, corners[i].Y);
			}
			return RectD.FromLTRB(left, top, right, bottom);
		}

		public static bool operator ==(Matrix a, Matrix b)
		{
			// Compares the stored fields, so matrices built from the same arguments compare equal.
			return a._m11Delta == b._m11Delta && a._m12 == b._m12 && a._m21 == b._m21 && a._m22Delta == b._m22Delta
				&& a._offsetX == b._offsetX && a._offsetY == b._offsetY;
		}

		public static bool operator !=(Matrix a, Matrix b) { return !(a == b); }

		public override bool Equals(object obj)
		{
			return (obj is Matrix) && this == (Matrix)obj;
		}

		public override int GetHashCode()
		{
			return M11.GetHashCode() ^ M12.GetHashCode() ^ M21.GetHashCode() ^ M22.GetHashCode() ^ _offsetX.GetHashCode() ^ _offsetY.GetHashCode();
		}

		public override string ToString()
		{
			// Formats with the current culture, so the number format, including the decimal
			// separator, follows the user's locale.
			return string.Format(CultureInfo.CurrentCulture, "{0},{1},{2},{3},{4},{5}", M11, M12, M21, M22, _offsetX, _offsetY);
		}
	}
}
