/*
 * Holds two integer counts and three double factors as a serializable value type. The constructor
 * is the only place that orders the counts; the properties read and write the fields directly.
 */
using System;


namespace EvvoDex.Template.Common
{
	[Serializable]
	public struct NameSpaceFactor
	{
		#region フィールド
		private int _count1;
		private int _count2;

		private double _factor0;
		private double _factor1;
		private double _factor2;
		#endregion

		#region プロパティ
		public int Count1
		{
			get
			{
				return this._count1;
			}
			set
			{
				this._count1 = value;
			}
		}

		public int Count2
		{
			get
			{
				return this._count2;
			}
			set
			{
				this._count2 = value;
			}
		}

		public double Factor0
		{
			get
			{
				return this._factor0;
			}
			set
			{
				this._factor0 = value;
			}
		}

		public double Factor1
		{
			get
			{
				return this._factor1;
			}
			set
			{
				this._factor1 = value;
			}
		}

		public double Factor2
		{
			get
			{
				return this._factor2;
			}
			set
			{
				this._factor2 = value;
			}
		}
		#endregion

		#region コンストラクタ
		public NameSpaceFactor(
			int count1, int count2,
			double factor0, double factor1, double factor2)
		{
			// Min and Max make Count1 <= Count2 after construction. For example, (9, 4, ...)
			// stores Count1 = 4 and Count2 = 9. The setters do not re-check this.
			this._count1 = Math.Min(count1, count2);
			this._count2 = Math.Max(count1, count2);

			this._factor0 = factor0;
			this._factor1 = factor1;
			this._factor2 = factor2;
		}
		#endregion
	}
}
