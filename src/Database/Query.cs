/*
 * Names a query and keeps its ordered list of QueryCondition entries. Clone builds a new Query
 * with the same name and a new list holding each condition's own Clone result in the same order,
 * so adding or removing conditions on the copy leaves the source list untouched.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Database
{
	/// <summary>
	/// Queryのコピー
	/// </summary>
	[Serializable()]
	public class Query
	{
		#region メンバ変数
		private string queryName = string.Empty;
		private List<QueryCondition> condition = new List<QueryCondition>();
		#endregion

		#region プロパティ
		public string Name
		{
			get { return queryName; }
			set { queryName = value; }
		}

		public List<QueryCondition> Condition
		{
			get { return condition; }
			set { condition = value; }
		}
		#endregion
		#region Constructor
		public Query()
		{
		}
		#endregion

		internal Query Clone()
		{
			return new Query()
			{
				Name = this.Name,
				Condition = this.CloneCondition()
			};
		}

		private List<QueryCondition> CloneCondition()
		{
			List<QueryCondition> cloneData = new List<QueryCondition>();
			foreach (QueryCondition condition in this.Condition)
			{
				cloneData.Add(condition.Clone());
			}
			return cloneData;
		}

	}
}
