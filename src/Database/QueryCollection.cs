/*
 * Keeps a document's queries together with the name of the selected query. It has a public
 * parameterless constructor and public read-write properties, which is what XmlSerializer needs
 * when IOQuery reads and writes it. Name lookups scan the list in order and return the first
 * match. AddQuery does not check for duplicate names. Clone makes a deep copy through each query's
 * own Clone.
 */
using System;
using System.Collections.Generic;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// クエリコレクションクラス
    /// </summary>
    [Serializable()]
    public class QueryCollection
    {
        #region フィールド
        //  選択したクエリの名前
        private string _selectQueryName;
        //  ドキュメントにセットされているクエリのリスト
        private List<Query> queryList = new List<Query>();
        #endregion

        #region プロパティ
        /// <summary>
        /// クエリのリスト
        /// </summary>
        public List<Query> QueryList
        {
            get { return queryList; }
            set { queryList = value; }
        }

        /// <summary>
        /// クエリのリストのカウント
        /// </summary>
        public int QueryListCount
        {
            // Computed from the list and not stored, so it always matches the current contents.
            get { return QueryList.Count; }
        }

        /// <summary>
        /// 現在選択しているクエリの名前
        /// </summary>
        public string SelectQueryName
        {
            get { return _selectQueryName; }
            set { _selectQueryName = value; }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public QueryCollection()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        protected QueryCollection(QueryCollection source)
        {
            // The selected name is copied as is, and every query is cloned, so changes to the copy
            // do not reach the source.
            _selectQueryName = source._selectQueryName;
            foreach (Query query in source.QueryList)
            {
                QueryList.Add(query.Clone());
            }
        }
        #endregion

        #region 外部アクセス
        public QueryCollection Clone()
        {
            return new QueryCollection(this);
        }

        /// <summary>
        /// 指定されたクエリの取得
        /// </summary>
        internal Query GetQuery(string queryName)
        {
            // A linear scan by exact name; with duplicate names only the first is found, and no
            // match returns null.
            for (int i = 0; i < queryList.Count; ++i)
            {
                if (queryList[i].Name == queryName) { return queryList[i]; }
            }
            return null;
        }

        /// <summary>
        /// クエリが存在するかをチェックします
        /// </summary>
        internal QueryDefine.QueryCollectionError IsExistQuery(string queryName)
        {
            if (this.GetQuery(queryName) == null)
            {
                return QueryDefine.QueryCollectionError.Not_Exist;
            }
            return QueryDefine.QueryCollectionError.Exist;
        }

        /// <summary>
        /// 指定されたクエリの名前を変更
        /// </summary>
        internal void ChangeQueryName(int index)
        {
            // Appends "2" to the name, so "Sales" becomes "Sales2". The result is not checked for
            // uniqueness, and an index out of range throws.
            this.QueryList[index].Name = this.QueryList[index].Name + "2";
        }

        /// <summary>
        /// 指定クエリの定数のキーを取得
        /// </summary>
        internal int GetConditionIndex(QueryDefine.QueryData queryData, object obj)
        {
            // Any queryData other than Condition or Kind returns 0. Otherwise the result is
            // whatever IndexOf returns for obj's string form. A null obj throws when ToString is
            // called.
            int i = 0;
            if (queryData == QueryDefine.QueryData.Condition)
            {
                i = QueryDefine.ConditionItem.IndexOf(obj.ToString());

            }
            else if (queryData == QueryDefine.QueryData.Kind)
            {
                i = QueryDefine.ConditionKind.IndexOf(obj.ToString());
            }
            return i;
        }

        /// <summary>
        /// クエリ名のリストを取得
        /// </summary>
        internal List<string> GetQueryNames()
        {
            List<string> QueryNameList = new List<string>();
            for (int i = 0; i < QueryList.Count; i++)
            {
                QueryNameList.Add(this.queryList[i].Name);
            }
            return QueryNameList;
        }

        /// <summary>
        /// 指定されたクエリを削除
        /// </summary>
        internal void DeleateQuery(string DelQuery)
        {
            // Only the first query with the given name is removed. For an unknown name, GetQuery
            // returns null and Remove is asked to remove null.
            Query delQuery = GetQuery(DelQuery);
            this.QueryList.Remove(delQuery);
        }

        /// <summary>
        /// クエリの追加
        /// </summary>
        internal void AddQuery(Query addQuery)
        {
            this.QueryList.Add(addQuery);
        }

        /// <summary>
        /// テーブルのフィールド名変更
        /// </summary>
        internal void RefreshQueryTarget(string oldName, string newName)
        {
            // Every condition of every query whose target column equals oldName exactly is
            // renamed, so queries keep working after a table field is renamed.
            for (int i = 0; i < QueryList.Count; i++)
            {
                for (int j = 0; j < QueryList[i].Condition.Count; j++)
                {
                    if (QueryList[i].Condition[j].TargetColumns == oldName)
                    {
                        QueryList[i].Condition[j].TargetColumns = newName;
                    }
                }
            }
        }
        #endregion
    }
}
