/*
 * Filters a DataTable by a list of query conditions by moving rows between tables, then returns
 * the passing rows sorted. The constructor makes a working table (MakeDataTable) holding every
 * source row, plus two empty tables with the same schema. QueryStart applies each condition in
 * order through DoDataQuery, and DataBaseAdd moves each hit from the working table into
 * ReturnDataTable. Between conditions, an AND or OR switch reshapes the working set. DataBaseSort
 * then copies the result into SortDataTable ordered by Column2; QueryColumCount must be set before
 * QueryStart.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// DBクエリ処理用クラス
    /// </summary>
    public class QueryFunc
    {
		#region 定義
		/// <summary>
		/// クエリ用データクラス
		/// </summary>
        protected Query query;
        /// <summary>
        /// Source table. It is only copied and cloned, never changed.
        /// </summary>
        private DataTable dataTable;
		/// <summary>
		/// クエリを通過した値を格納します
		/// </summary>
        private DataTable _ReturnDataTable;
		/// <summary>
		/// 作業用データテーブル
		/// </summary>
        private DataTable _MakeDataTable;
		/// <summary>
		/// ソートした、DataTableを格納します。
		/// </summary>
        private DataTable _SortDataTable;
        /// <summary>
        /// Number of leading working-table columns searched for a condition's target column. At
        /// zero no condition matches, and it must not exceed the column count.
        /// </summary>
        public int _queryColumCount;

        #endregion

		#region プロパティ

		/// <summary>
		/// クエリを通過した値を取得/設定します。
		/// </summary>
		public DataTable ReturnDataTable
        {
            get { return _ReturnDataTable; }
            set { _ReturnDataTable = value; }
        }
		/// <summary>
		/// 作業用データベースを取得/設定します
		/// </summary>
		public DataTable MakeDataTable
        {
            get { return _MakeDataTable; }
            set { _MakeDataTable = value; }
        }
		/// <summary>
		/// ソートしたDataTableを取得/設定します
		/// </summary>
        public DataTable SortDataTable
        {
            get { return _SortDataTable; }
            set { _SortDataTable = value; }
        }
        public int QueryColumCount
        {
            get { return _queryColumCount; }
            set { _queryColumCount = value; }
        }
		#endregion

		#region
		/// <summary>
		/// コンストラクタ
		/// </summary>
        public QueryFunc()
        {
        }

		/// <summary>
		/// 引数付きコンストラクタ
		/// </summary>
        public QueryFunc(Query _query, DataTable _dataTable)
        {
            this.query = _query;
            this.dataTable = _dataTable;

            // These fresh tables are replaced by copies right after.
            this.ReturnDataTable = new DataTable();
            this.MakeDataTable = new DataTable();

            this.ReturnDataTable = dataTable.Copy();
            this.MakeDataTable = dataTable.Copy();
            this.SortDataTable = dataTable.Copy();

            // Clearing rows keeps the schema, so rows can later be added by ItemArray.
            // MakeDataTable keeps all source rows as the starting working set.
            this.ReturnDataTable.Rows.Clear();
            this.SortDataTable.Rows.Clear();
        }
		#endregion

        /// <summary>
        /// クエリー処理を開始するメソッド
        /// </summary>
        internal DataTable QueryStart()
        {
            // Rows an AND condition took out of the working set, kept for a later OR.
            DataTable dropped = this.dataTable.Clone();
            //and and orの切り替え処理用
            for (int queryCount = 0; queryCount < this.query.Condition.Count; queryCount++)//クエリ条件回分実施
            {
                //比較対象カラム
                string queryColumn = this.query.Condition[queryCount].TargetColumns;
                //日付変換用
                string conditionDate = string.Empty;
                string DBGetData = string.Empty;
                //and or切り替え処理
                if (queryCount != 0)
                {
                    // The first condition's kind is never read. For AND, the rows kept so far
                    // become the new working set and the result is emptied, so this condition
                    // narrows them, and the unmatched rows go to dropped. For OR, the working set
                    // takes dropped back, so it holds every row not yet matched and the result
                    // grows.
                    if (this.query.Condition[queryCount].ConditionKindIndex == 0)//AND条件の場合
                    {
                        // Example with rows A, B, C, D. Condition 0 matches A and B, giving result
                        // {A, B} and working set {C, D}. An AND condition matching B and C puts
                        // {C, D} into dropped, searches {A, B}, and leaves result {B} with working
                        // set {A}. A following OR matching D searches {A, C, D} and gives result
                        // {B, D}.
                        dropped.Merge(this.MakeDataTable);
                        this.MakeDataTable = this.ReturnDataTable.Copy();
                        this.ReturnDataTable.Rows.Clear();
                        //詳しくは↓
                        //http://www.atmarkit.co.jp/fdotnet/dotnettips/321copyshallowdeep/copyshallowdeep.html
                        //Clone は Master/Details 構造の DataSet にある、子テーブルのリレーション構造を含 む、すべての構成をコピーするのに対し、
                        //Copy は子テーブルがあっても、リレーション構成はコピー対象にならない。
                    }
                    else
                    {
                        this.MakeDataTable.Merge(dropped);
                        dropped.Rows.Clear();
                    }
                }
                //ここで、大文字のみでデータベースを検索するようにする。
                bool flag = false;

                // CaseSensitivityItem[1] keeps case; any other setting uppercases both the keyword
                // and each cell before comparing.
                if (this.query.Condition[queryCount].CaseSensitivity != QueryDefine.CaseSensitivityItem[1])
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                conditionDate = CovertDataString(this.query.Condition[queryCount].Word, flag);

                //条件に固定カラムを登録した場合は「受注番号」で判断した仕組みがなくなる。ただ単にカラム名で判断するようにした変更
                for (int j = 0; j < this.QueryColumCount; j++)
                {
                    // Because of the break, only the first matching column among the first
                    // QueryColumCount is searched. If none matches, no row moves; under AND the
                    // result was just emptied, so it stays empty.
                    if (PrintCommonMethod.RejectColmunHeader(this.MakeDataTable.Columns[j].Caption).Trim() == queryColumn)
                    {
                        //クエリ用テーブルがなくなる時まで
                        for (int i = 0; i < this.MakeDataTable.Columns[j].Table.Rows.Count; i++)
                        {
                            DBGetData = CovertDataString(this.MakeDataTable.Rows[i][j].ToString(), flag);
                            // DoDataQuery returns i - 1 when it moved row i, so the i++ revisits
                            // the same position, which now holds the next row. The row count is
                            // read afresh on each pass as rows leave.
                            i = DoDataQuery(i, queryCount, DBGetData, conditionDate);
                        }
                        break;
                    }
                }
            }
            // Rows are appended to SortDataTable, which the constructor emptied.
            this.DataBaseSort();

            return this.SortDataTable;
        }

        /// <summary>
        /// 日本語判定処理
        /// </summary>
        private static bool IsKatakana(string str)
        {
            // The anchors and * make it match a string made wholly of Katakana-block characters,
            // and also the empty string.
            Regex r = new Regex(@"^\p{IsKatakana}*$");
            return r.IsMatch(str);
        }

        /// <summary>
        /// 受け取ったデータに対し大文字　小文字の判定を行い必要に応じ変換します。
        /// </summary>
        protected string CovertDataString(string data, bool distingush)
        {
            string rtn = data;
            if (distingush == false)
            {
                // Uppercasing uses the current culture.
                rtn = data.ToUpper();
            }
            return rtn;
        }

        /// <summary>
        /// Returns the row index from which the caller continues: unchanged when row RowCont stays,
        /// one less when it was moved. ConditionIndex values 0 to 6 mean equal, contains, does not
        /// contain, greater, greater or equal, less or equal, and less; any other value moves
        /// nothing.
        /// </summary>
        public int DoDataQuery(int RowCont, int queryCount, string DBData, string KeyWord)
        {
            //is / 等しい
            long intDBData;
            long intConditionDate;
            if (this.query.Condition[queryCount].ConditionIndex == 0)
            {
                if (DBData == KeyWord)
                {
                    RowCont = DataBaseAdd(RowCont);
                }
            }//is 含む
            else if (this.query.Condition[queryCount].ConditionIndex == 1)
            {
                if (DBData.Contains(KeyWord))
                {
                    RowCont = DataBaseAdd(RowCont);
                }
            }//含まない
            else if (this.query.Condition[queryCount].ConditionIndex == 2)
            {
                // Unlike "contains", "does not contain" never passes an empty cell.
                if (DBData != string.Empty)//空白じゃなかったらだめ。 
                {
                    if (DBData.Contains(KeyWord) == false)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                }

            }//より大きい
            else if (this.query.Condition[queryCount].ConditionIndex == 3)
            {

                // Values compare as long only when both parse; otherwise both are parsed as dates,
                // and a failure is logged while the row stays in the working set. Example: "20"
                // against "3" is compared numerically, so 20 > 3 is a hit, which string order
                // would not give.
                if (long.TryParse(DBData, out intDBData) && long.TryParse(KeyWord, out intConditionDate))
                {
                    if (intDBData > intConditionDate)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(DBData);
                        System.DateTime d2 = System.DateTime.Parse(KeyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult > 0)
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>]");
                        Trace.Template.TraceData(TraceEventType.Warning, 0, e);
                        Console.WriteLine(e.Message);
                    }
                }


            } //以上
            else if (this.query.Condition[queryCount].ConditionIndex == 4)
            {

                if (long.TryParse(DBData, out intDBData) && long.TryParse(KeyWord, out intConditionDate))
                {
                    if (intDBData >= intConditionDate)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(DBData);
                        System.DateTime d2 = System.DateTime.Parse(KeyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult >= 0)
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [>=]");
                        Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }

            }//以下
            else if (this.query.Condition[queryCount].ConditionIndex == 5)
            {

                if (long.TryParse(DBData, out intDBData) && long.TryParse(KeyWord, out intConditionDate))
                {
                    if (intDBData <= intConditionDate)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(DBData);
                        System.DateTime d2 = System.DateTime.Parse(KeyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult <= 0)
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [<=]");
                        Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }

            }
            else if (this.query.Condition[queryCount].ConditionIndex == 6)
            {

                if (long.TryParse(DBData, out intDBData) && long.TryParse(KeyWord, out intConditionDate))
                {
                    if (intDBData < intConditionDate)
                    {
                        RowCont = DataBaseAdd(RowCont);
                    }
                }
                else
                {
                    //日付型の処理
                    try
                    {
                        System.DateTime d1 = System.DateTime.Parse(DBData);
                        System.DateTime d2 = System.DateTime.Parse(KeyWord);
                        int compareResult = d1.CompareTo(d2);
                        if (compareResult < 0)
                        {
                            RowCont = DataBaseAdd(RowCont);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ERROR_QueryF DateTime.Parse [<]");
                        Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                        Console.WriteLine(ex.Message);
                    }
                }
            }

            return RowCont;
        }//DoDataQuery

		/// <summary>
		/// DataTableに対し検索を行い、登録判定処理ならDataTableに登録します
		/// </summary>
		/// <param name="rowCount">検索した行を指定</param>
        public int DataBaseAdd(int rowCount)
        {
            // Copies the values by ItemArray, so a new row is added to ReturnDataTable. The two
            // tables need the same column layout, which the constructor's copies provide.
            this.ReturnDataTable.Rows.Add(this.MakeDataTable.Rows[rowCount].ItemArray);
            this.MakeDataTable.Rows.RemoveAt(rowCount);
            // The decrement relies on RemoveAt taking the row out of the collection, whatever its
            // row state.
            rowCount--;
            // Example: a hit at row 2 returns 1, the loop's i++ makes it 2 again, and the row
            // formerly at 3 is checked there.
            return rowCount;
        }

        public void DataBaseSort()
        {
            try
            {
                // An empty filter takes every row, and the sort needs a column named Column2. On
                // an exception the error is logged, and any rows added before it stay in
                // SortDataTable.
                DataRow[] rw = ReturnDataTable.Select("", "Column2 ASC");
                foreach (DataRow rw2 in rw)//列からでーたテーブルの行を格納します
                {
                    this.SortDataTable.Rows.Add(rw2.ItemArray);	//格納
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "QueryFunc DataBaseSort() Error {0}", e.Message);
            }
        }
    }
}
