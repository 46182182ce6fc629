/*
 * A straight segment built on PointBase, where the start is the first point and the end is the
 * last point. Both setters first pad the list to at least two points. On an empty list the getters
 * return PointD.Empty. Closed is fixed at false, so PointBase's logic for closing never adds a
 * point to a line.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 線分です。始点は最初の点、終点は最後の点です。
	/// </summary>
	[Serializable]
	public class Line : PointBase
	{
		/// <summary>
		/// Line クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Line()
		{
		}

		/// <summary>
		/// 指定した線分のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Line(Line source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Line(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// 線分は閉じません。
		/// </summary>
		[Browsable(false)]
		public override bool Closed
		{
			get { return false; }
			// Ignoring the setter means the base never appends a closing point to a line.
			set { }
		}

		/// <summary>
		/// 始点を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual PointD StartPoint
		{
			get { return this.Points.Count > 0 ? this.Points[0] : PointD.Empty; }
			set
			{
				BeginUpdate();
				this.EnsurePoints();
				// After EnsurePoints at least two points exist, so index 0 and LastIndex are
				// different points.
				this.Points[0] = value;
				EndUpdate(true);
			}
		}

		/// <summary>
		/// 終点を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual PointD EndPoint
		{
			get { return this.Points.Count > 0 ? this.Points[this.Points.LastIndex] : PointD.Empty; }
			set
			{
				BeginUpdate();
				this.EnsurePoints();
				this.Points[this.Points.LastIndex] = value;
				EndUpdate(true);
			}
		}

		private void EnsurePoints()
		{
			// An empty list becomes two Empty points, and a single point P becomes P, P, so
			// setting one end leaves the other end where it was.
			while (this.Points.Count < 2)
			{
				this.Points.Add(this.Points.Count > 0 ? this.Points[0] : PointD.Empty);
			}
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Line(this);
		}
	}
}
