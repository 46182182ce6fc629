/*
 * Holds PointD values in a serializable collection and copies them out into a new array on
 * request.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 点（PointD）の集合です。
	/// </summary>
	[Serializable]
	public class PointCollection : CollectionBase<PointD>
	{
		public PointCollection()
		{
		}

		protected PointCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// 点を配列にコピーして返します。
		/// </summary>
		public PointD[] ToArray()
		{
			// The array is sized to Count and filled from index 0, so an empty collection yields a
			// zero-length array.
			PointD[] points = new PointD[this.Count];
			this.CopyTo(points, 0);
			return points;
		}
	}
}
