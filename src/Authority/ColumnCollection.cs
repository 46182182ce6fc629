/*
 * Keeps an ordered list of Column entries, each with a ColumnAttrib role and View/Edit flags.
 * SetColumns appends the plain entries from settings with role None. SetIDColumn, SetPassColumn
 * and SetRepColumn then give roles to entries, either re-tagging the first entry with a matching
 * name or appending a new one at the end. Every lookup scans front to back and stops at the first
 * match, so when entries share a name or role, the earliest one wins. Names are compared with
 * exact, case-sensitive string equality throughout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// アクセス権限の項目を格納するコレクションクラス
    /// </summary>
    [Serializable()]
    public class ColumnCollection : CollectionBase<Column>
    {
        private const int loginColumns = 2;
        private SerializationInfo info;
        private StreamingContext context;

        public ColumnCollection()
        {
        }

        /// <summary>
        /// 逆シリアル化用のコンストラクタ
        /// </summary>
        /// <param name="_info">SerializationInfo(SoapHttpClientProtocol参照)</param>
        /// <param name="_context">StreamingContext(SoapHttpClientProtocol参照)</param>
        public ColumnCollection(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            this.info = _info;
            this.context = _context;
        }
        /// <summary>
        /// IDのカラム指定
        /// </summary>
        /// <param name="idColumn">指定カラム名称</param>
        /// <remarks>指定カラムが無い場合はリストの末尾に追加</remarks> 
        internal void SetIDColumn(string idColumn)
        {
            // A name that differs only in letter case does not match, so it is appended as a new
            // column.
            Column column = GetColumn(idColumn);
            if (column == null)
            {
                // The new UserID entry goes to the end of the list, after the columns loaded by
                // SetColumns.
                this.Add(idColumn, ColumnAttrib.UserID);
            }
            else
            {
                // The existing entry keeps its View and Edit flags; only its role is replaced, so
                // a role it held before, such as Pass, is lost.
                column.Attrib = ColumnAttrib.UserID;
            }
        }

        /// <summary>
        /// カラムをすべて削除する
        /// </summary>
        internal void CancellationAttrib()
        {
            // Removes every column, not only the role assignments, so View/Edit and login lookups
            // find nothing until SetColumns runs again.
            this.Clear();
        }

        /// <summary>
        /// Representation列の追加
        /// </summary>
        internal void SetRepColumn()
        {
            // FindColumn re-tags a matching entry as Representation, so an existing column with
            // this name loses its previous role even though nothing is appended.
            if (!this.FindColumn(Resources.Representation1))
            {
                this.Add(Resources.Representation1, ColumnAttrib.Representation);
            }
            // Each name is checked on its own, so after this call the first entry with each of the
            // two names carries the Representation role.
            if (!this.FindColumn(Resources.Representation2))
            {
                this.Add(Resources.Representation2, ColumnAttrib.Representation);
            }
        }

        #region private メソッド
        /// <summary>
        /// Returns true at the first entry whose name matches and, as a side effect, sets that
        /// entry's role to Representation; later entries with the same name are left unchanged.
        /// </summary>
        private bool FindColumn(string columnName)
        {
            foreach (Column column in this)
            {
                if (column.Name == columnName)
                {
                    column.Attrib = ColumnAttrib.Representation;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// パスワードのカラム指定
        /// </summary>
        /// <param name="passColumn">指定カラム名称</param>
        /// <remarks>指定カラムが無い場合はリストの末尾に追加</remarks>
        internal void SetPassColumn(string passColumn)
        {
            // Follows the same lookup-or-append rule as SetIDColumn: an existing entry keeps its
            // View/Edit flags and only its role becomes Pass.
            Column column = GetColumn(passColumn);
            if (column == null)
            {
                this.Add(passColumn, ColumnAttrib.Pass);
            }
            else
            {
                column.Attrib = ColumnAttrib.Pass;
            }
        }

        /// <summary>
        /// カラムの追加
        /// </summary>
        /// <param name="columnName">追加するカラム名</param>
        /// <param name="attrib">追加するカラムのアクセス属性</param>
        private void Add(string columnName, ColumnAttrib attrib)
        {
            // Sets only the name and the role; View and Edit are not assigned here.
            Column temp = new Column();
            temp.Name = columnName;
            temp.Attrib = attrib;
            // The argument is a Column, so this resolves to the base collection's Add(Column) and
            // not to this overload.
            this.Add(temp);
        }

        //指定名称のカラムを取得する
        private Column GetColumn(string columnName)
        {
            // Returns the first entry with an exactly equal name, or null when none matches or the
            // list is empty.
            foreach (Column temp in this)
            {
                if (temp.Name == columnName)
                {
                    return temp;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// カラムに設定情報を代入する
        /// </summary>
        /// <param name="csArray">設定情報</param>
        internal void SetColumns(List<ColumnSetting> csArray)
        {
            // Each setting appends a new entry even if that name already exists, so calling
            // SetColumns twice without clearing duplicates every column.
            for (int i = 0; i < csArray.Count; i++)
            {
                this.Add(csArray[i].name, ColumnAttrib.None);
                // The entry just appended is read back at index Count - 1 so that its View and
                // Edit flags can be set.
                Column temp = this[this.Count - 1];
                temp.View = csArray[i].view;
                temp.Edit = csArray[i].edit;
            }
        }

        /// <summary>
        /// 指定したアクセス属性のカラム名を取得する
        /// </summary>
        /// <param name="attrib">アクセス属性</param>
        /// <returns>カラム名 無し:null</returns>
        internal string GetColumnName(ColumnAttrib attrib)
        {
            // Only the first entry with the role is reported; a second entry with the same role is
            // never returned.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == attrib)
                {
                    return this[i].Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Edit/Viewの設定がされているカラム名のリストを取得する
        /// </summary>
        /// <param name="type">取得するカラムタイプ</param>
        /// <returns>取得結果</returns>
        internal List<string> GetColumnNames(ColumnType type)
        {
            List<string> returnValue = new List<string>();

            // A type other than VIEW or EDIT matches neither branch and gives an empty list. Names
            // keep list order; for example, View set on entries 0 and 2 returns those two names in
            // that order.
            for (int i = 0; i < this.Count; i++)
            {
                if (type == ColumnType.VIEW) //VIEW表示設定要求
                {
                    if (this[i].View == true) //VIEW表示設定されている場合
                    {
                        returnValue.Add(this[i].Name);
                    }
                }

                if (type == ColumnType.EDIT) //EDIT表示設定要求
                {
                    if (this[i].Edit == true) //EDIT表示設定されている場合
                    {
                        returnValue.Add(this[i].Name);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 表現座席番号のチェックボックスに
        /// チェックされているかどうか調べる
        /// </summary>
        /// <returns>チェックがされていればTrue</returns>
        internal bool IsCheckRepresentation()
        {
            // GetColumnName stops at the first Representation entry, so the result is true
            // whenever at least one exists.
            string repColumnName = GetColumnName(ColumnAttrib.Representation);

            //カラムのアクセス属性に表現座席番号が一つでも存在すればチェックがされていると判断する
            if (repColumnName == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 表現座席番号のカラムを取り除く
        /// </summary>
        internal void RemoveRepColumn()
        {
            // The loop walks from the end so that RemoveAt shifts only entries already checked. A
            // forward loop would skip the entry that follows each removed one.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].Attrib == ColumnAttrib.Representation)
                {
                    this.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// アクセス属性が無指定の最初のカラム名を取得する
        /// </summary>
        /// <returns>カラム名 無し:null</returns>
        internal string GetLoginColumn()
        {
            // Returns the first entry still at role None, meaning a column from SetColumns that no
            // Set...Column method has re-tagged.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == ColumnAttrib.None)
                {
                    return this[i].Name;
                }
            }
            return null;
        }

        /// <summary>
        /// View設定されているカラムのインデックスを取得する
        /// </summary>
        /// <returns>インデックスのリスト</returns>
        internal List<int> GetViewIndex()
        {
            List<int> returnValue = new List<int>();
            // Collects positions, not names. For example, View set on entries 1 and 3 gives [1,
            // 3]. These positions shift when RemoveRepColumn removes earlier entries.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].View)
                {
                    returnValue.Add(i);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// columnNameが存在するかチェックする
        /// </summary>
        internal bool ColumnUsingCheck(string columnName)
        {
            // Uses the same exact-match scan as GetColumn but returns only presence, and unlike
            // FindColumn it changes nothing.
            foreach (Column temp in this)
            {
                if (temp.Name == columnName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 名称変更処理
        /// </summary>
        /// <param name="columnName_old">変更前の名称</param>
        /// <param name="columnName_new">変更後の名称</param>
        /// <returns>true:登録情報の更新要求あり false:登録情報の更新要求無し</returns>
        internal bool UpdateColumn(string columnName_old, string columnName_new)
        {
            // Equal names report that no update is needed and leave the list unchanged.
            if (columnName_old == columnName_new)
            {
                return false;
            }
            // Only the first entry with the old name is renamed, and its role decides the return
            // value.
            foreach (Column temp in this)
            {
                if (temp.Name == columnName_old)
                {
                    temp.Name = columnName_new;
                    // For a None entry the result is true only when both Edit and View are set.
                    // For example, Edit true and View false returns false, although the rename has
                    // already happened.
                    if (temp.Attrib == ColumnAttrib.None) //メイン切り替えカラム
                    {
                        if (temp.Edit && temp.View) //editとview設定されている場合
                        {
                            return true;
                        }
                        else //editかviewどちらかが未設定の場合
                        {
                            return false;
                        }
                    }
                    else //他のアクセス権限属性
                    {
                        // Any role other than None reports true.
                        return true;
                    }
                }
            }
            // When the old name is not found, nothing is renamed and false is returned.
            return false;
        }

        /// <summary>
        /// カラムのアクセス属性のインデックスを取得する
        /// </summary>
        /// <param name="attrib">アクセス属性</param>
        /// <returns>インデックス 無し:0</returns>
        internal int GetColumnIndex(ColumnAttrib attrib)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Attrib == attrib)
                {
                    return i;
                }
            }
            // Returns 0 when no entry has the role, so a result of 0 means either the first entry
            // or no match; GetColumnName tells these apart.
            return 0;
        }
    }
}
