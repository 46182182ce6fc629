/*
 * Holds login and permission state for a card and checks a user ID and password against it.
 * Callers supply the ID table with SetDBTable and, optionally, a password table with SetPassTable.
 * The user ID and password column names come from CCollection. Certificate sends the fixed admin
 * ID to a comparison with Adps and every other ID to a lookup in those tables. A successful login
 * records loginUser, which GetLoginUserIndex later matches, and sets IsAuthorityManagement.
 * SetCardToolSetting switches into management mode and ClearManagement resets it, while
 * GetObjectData and the protected constructor save and restore the settings but not the tables or
 * the logged-in user.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using System.Windows.Forms;
using System.Data;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Authority
{
    /// <summary>
    /// ログイン認証
    /// 作成日　2007/3/27
    /// </summary>
    [Serializable]
    public class AuthorityManagement : ObjectBase
    {
        /// <summary>
        /// Caption looked up by GetConvertLoginIndex; unlike the ID and password columns, it is
        /// fixed here rather than taken from CCollection.
        /// </summary>
        private const string cardConvertID = "ID";   // 供給元ID
        /// <summary>
        /// Certificate compares the entered ID with this by exact, case-sensitive string equality,
        /// so any other ID, including a differently cased one, goes through the table lookup.
        /// </summary>
        private const string adminUser = "admin";    // パーミッションユーザー
        private bool initialWait;                    // 印刷待ち 2009/12/2

        #region privet 変数
        private RepColumn rColumn = RepColumn.None;                 // カードに設定されている置換カラム
        /// <summary>
        /// When true, only dbTable supplies passwords; when false, LimitUserCertificate lets a
        /// matching row in passTable override the dbTable value. SetCardToolSetting and
        /// ClearManagement both set it to false.
        /// </summary>
        private bool useDBPass = true;			       	      	   // パスワードはDBにあるか、カードにあるか
        private DataTable dbTable;		       	      	           // 登録しているID一覧表
        private DataTable passTable;		               	       // 登録してるパスワード一覧表
        /// <summary>
        /// Kept in step with passTable by SetPassTable, but the PassDBExist setter and
        /// deserialization can change it alone, so GetUserPassFromCardPass checks both the flag and
        /// the table.
        /// </summary>
        private bool passDBExist = false;                           // パスワードファイルがあるか
        private ColumnCollection cCollection = new ColumnCollection();// カラム情報格納クラス
        /// <summary>
        /// Set only by a successful Certificate call and cleared by ClearManagement; it is not
        /// serialized, so a deserialized instance starts with no logged-in user.
        /// </summary>
        private string loginUser = string.Empty;                    // ログインユーザー
        #endregion

        #region Public プロパティ
        //ツールバー起動時のプロパティ2009/12/2
        public bool InitialWait
        {
            get { return initialWait; }
            set { initialWait = value; }
        }

        /// <summary>
        /// 置換カラム
        /// </summary>
        public RepColumn RColumn
        {
            get { return rColumn; }
            set { rColumn = value; }
        }

        /// <summary>
        /// 登録しているID一覧表
        /// </summary>
        /// <param name="db"></param>
        public void SetDBTable(DataTable db)
        {
            dbTable = db;
        }
        internal DataTable GetDBTable()
        {
            return dbTable;
        }

        /// <summary>
        /// 登録してるパスワード一覧表
        /// </summary>
        public void SetPassTable(DataTable passDB)
        {
            passTable = passDB;
            // A null table clears the flag, so GetUserPassFromCardPass then returns null and
            // normal-user logins fall back to the dbTable password.
            if (passDB != null)
            {
                passDBExist = true;
            }
            else
            {
                passDBExist = false;
            }
        }
        internal DataTable GetPassDBTable()
        {
            return passTable;
        }

        /// <summary>
        /// パスワードはDBにあるか、カードにあるか
        /// </summary>
        public bool UseDBPass
        {
            get { return useDBPass; }
            set { useDBPass = value; }
        }

        /// <summary>
        /// カードにパスワードファイルがあるか
        /// </summary>
        public bool PassDBExist
        {
            get { return passDBExist; }
            set { passDBExist = value; }
        }

        /// <summary>
        /// カラム情報
        /// </summary>
        public ColumnCollection CCollection
        {
            get { return cCollection; }
            set { cCollection = value; }
        }

        public string LoginUser
        {
            get { return loginUser; }
        }

        // --------------パーミッションに使用する---------------------
        private bool _managementmode = false;
        /// <summary>
        /// 使用モード(パーミッションを使っているかどうか)
        /// </summary>
        public bool ManagementMode
        {
            get { return _managementmode; }
            set
            {
                if (value != _managementmode)
                {
                    _managementmode = value;
                }
            }
        }

        private bool _isauthoritymanagement = true;
        /// <summary>
        /// サプライヤーでログインした場合
        /// </summary>
        public bool IsAuthorityManagement
        {
            get
            {
                // Outside management mode this always reports true and overwrites the stored
                // value, so a false stored earlier, for example by a normal-user login, is lost
                // once ManagementMode is off.
                if (ManagementMode == false) 
                {
                    _isauthoritymanagement = true;
                }
                return _isauthoritymanagement;
            }

            set
            {
                if (value != _isauthoritymanagement)
                {
                    _isauthoritymanagement = value;
                }
            }
        }

        private string _adminpass = string.Empty;    // 供給元パスワード
        /// <summary>
        /// 供給元パスワード
        /// </summary>
        public String Adps
        {
            get { return _adminpass; }

            set
            {
                if (value != _adminpass)
                {
                    _adminpass = value;
                }
            }
        }

        /// <summary>
        /// Array form of the editable columns used only for serialization: GetObjectData refills it
        /// from EditableColumns before saving, and the deserialization constructor rebuilds
        /// EditableColumns from it.
        /// </summary>
        private string[] _editcolumn = null;
        /// <summary>
        /// 編集可能カラム
        /// </summary>
        public string[] EditColumn
        {
            get { return _editcolumn; }

            set
            {
                if (value != _editcolumn)
                {
                    _editcolumn = value;
                }
            }
        }

        private string[] _fixTextEditable;      // 編集可能な固定テキスト
        /// <summary>
        /// 編集可能な固定テキスト
        /// </summary>
        public String[] FixTextEditable
        {
            get { return _fixTextEditable; }
            set { _fixTextEditable = value; }
        }

        private List<string> editableFixedText = new List<string>();   // 編集可能な固定テキスト
        /// <summary>
        /// 編集可能な固定テキスト
        /// </summary>
        public List<string> EditableFixedText
        {
            get { return editableFixedText; }
            set { editableFixedText = value; }
        }

        private List<string> dbColmns = new List<string>();   // DBカラム
        /// <summary>
        /// DBカラム
        /// </summary>
        public List<string> DbColmns
        {
            get { return dbColmns; }
            set { dbColmns = value; }
        }

        /// <summary>
        /// Working list of editable columns; edits here reach the saved data only through the copy
        /// into EditColumn in GetObjectData.
        /// </summary>
        private List<string> editableColumns = new List<string>();   // 編集可能カラム
        /// <summary>
        /// 編集可能カラム
        /// </summary>
        public List<string> EditableColumns
        {
            get { return editableColumns; }
            set { editableColumns = value; }
        }
        /// <summary>
        /// 使用モード(パーミッションを使っているかどうか)
        /// </summary>
        public bool IsManegementMode
        {
            get { return _managementmode; }
        }

        /// <summary>
        /// 編集可能な固定テキストがあるか
        /// </summary>
        public bool BFixTextEditable
        {
            get
            {
                return this.bFixTextEditable;
            }
            set
            {
                this.bFixTextEditable = value;
            }
        }
        private bool bFixTextEditable;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AuthorityManagement()
        {
            cCollection = new ColumnCollection();
        }
        #endregion

        #region serialize デリアライズ
        /// <summary>
        /// デリアライズ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected AuthorityManagement(SerializationInfo info, StreamingContext context)
        {
            // Fields are read only when the stored version is 1.0 or later; otherwise the values
            // from the field initializers remain.
            Version version = (Version)info.GetValue("Authority_Version", typeof(Version));
            if (version >= new Version(1, 0))
            {
                ManagementMode = (bool)info.GetValue("ManagementMode", typeof(bool));
                Adps = (string)info.GetValue("Adps", typeof(String));
                UseDBPass = (bool)info.GetValue("UseDBPass", typeof(bool));
                PassDBExist = (bool)info.GetValue("PassDBExist", typeof(bool));

                BFixTextEditable = (bool)info.GetValue("BFixTextEditable", typeof(bool));
                EditColumn = (String[])info.GetValue("EditColumn", typeof(String[]));
                FixTextEditable = (String[])info.GetValue("FixTextEditable", typeof(String[]));

                // A missing or unreadable CCollection entry falls back to an empty
                // ColumnCollection instead of failing the whole load; the entries above have no
                // such fallback.
                try
                {
                    CCollection = (ColumnCollection)info.GetValue("CCollection", typeof(ColumnCollection));
                }
                catch
                {
                    CCollection = new ColumnCollection();
                }
            }
            // EditableColumns becomes a new list copied from EditColumn. dbTable, passTable,
            // loginUser, RColumn, InitialWait, EditableFixedText and DbColmns are not stored, so
            // after loading they hold their initial values until set again.
            EditableColumns = new List<string>(EditColumn);
        }
        #endregion

        #region HardCopyセーブ
        /// <summary>
        /// HardCopyセーブ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(
              System.Security.Permissions.SecurityAction.LinkDemand,
              Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Copying the list into a fresh array makes the saved EditColumn match EditableColumns
            // exactly; for example, a list of "A" and "B" saves as a two-element array. It also
            // replaces the EditColumn value on the live object.
            EditColumn = new string[EditableColumns.Count];
            EditableColumns.CopyTo(EditColumn);

            // Key names and types written here must match the ones the deserialization constructor
            // reads; a renamed key makes GetValue throw when older data is loaded.
            info.AddValue("Authority_Version", this.CurrentVersion);
            info.AddValue("ManagementMode", ManagementMode);
            info.AddValue("UseDBPass", UseDBPass);
            info.AddValue("PassDBExist", PassDBExist);
            info.AddValue("Adps", Adps);

            info.AddValue("EditColumn", EditColumn);
            info.AddValue("BFixTextEditable", BFixTextEditable);
            info.AddValue("FixTextEditable", FixTextEditable);

            info.AddValue("CCollection", CCollection);
        }
        #endregion

        #region 認証
        /// <summary>
        /// 認証
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userPass"></param>
        /// <returns></returns>
        internal bool Certificate(string userID, string userPass)
        {
            // Dispatches on the ID alone: the admin ID never consults the tables, and no other ID
            // is compared with Adps. Either path changes loginUser and IsAuthorityManagement only
            // on success, so a failed attempt leaves the previous login state in place.
            bool success = false;
            //供給元ログイン
            if (userID == adminUser)
            {
                success = AdminUserCertificate(userID, userPass);
            }
            //通常ログイン
            else
            {
                success = LimitUserCertificate(userID, userPass);
            }

            return success;
        }
        #endregion

        #region 供給元認証
        /// <summary>
        /// 供給元認証
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userPass"></param>
        /// <returns></returns>
        private bool AdminUserCertificate(string userID, string userPass)
        {
            //供給元パスワード確認
            if (userPass == Adps)
            {
                // An admin login sets IsAuthorityManagement to true, the opposite of a normal-user
                // login, and records the admin ID as loginUser.
                IsAuthorityManagement = true;
                loginUser = userID;
                return true;
            }
            return false;
        }
        #endregion

        #region 通常ログイン認証
        /// <summary>
        ///  通常ログインのパスワードを照合する
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userPass"></param>
        /// <returns></returns>
        private bool LimitUserCertificate(string userID, string userPass)
        {
            // Fixed password accepted for a user whose stored password is empty, which includes
            // every user when the ID table has no password column.
            string inputPass = "00000"; // パスワードは最初"00000"

            string userPassString = string.Empty;

            // The result has three cases: null when the ID column or the user is missing; empty
            // when the table has no password column or the cell is empty; otherwise the stored
            // cell text. For example, user "U1" in a table without a password column gives an
            // empty string.
            userPassString = GetUserPassFromDB(userID);
            // The card password table is consulted only when card passwords are in use and the
            // user already exists in dbTable, so a user present only in passTable still fails. A
            // row found in passTable replaces the dbTable value, even with an empty string.
            if (!UseDBPass && userPassString != null)
            {
                string cardPass = GetUserPassFromCardPass(userID);
                if (cardPass != null)
                {
                    userPassString = cardPass;
                }
            }

            // パスワードが取れたか
            if (userPassString != null)
            {
                // パスワードはデータベースにあるか?
                if (userPassString == string.Empty)
                {
                    // An empty stored password means only the fixed initial password is accepted;
                    // any other input returns false here without reaching the exact comparison
                    // below.
                    if (userPass == inputPass)
                    {
                        IsAuthorityManagement = false;
                        loginUser = userID;
                        return true;
                    }
                    return false;
                }
                // パスワード照合
                if (userPassString == userPass)
                {
                    // Exact, case-sensitive comparison with the stored text. A normal-user login
                    // sets IsAuthorityManagement to false, which takes effect only while
                    // ManagementMode is on, because the getter forces true otherwise.
                    IsAuthorityManagement = false;
                    loginUser = userID;
                    return true;
                }
            }
            // Reached when no password could be found for the ID, or when the non-empty stored
            // password did not match.
            return false;
        }
        #endregion

        /* 非公開メソッド */

        #region カードからパスワードを取得する
        /// <summary>
        /// カードから残したパスワードを取得する
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private string GetUserPassFromCardPass(string userID)
        {
            // パスワード情報はあるかどうか
            if (!PassDBExist)
            {
                // Returning null tells LimitUserCertificate to keep the dbTable password.
                return null;
            }

            // テーブル作成
            if (passTable != null)
            {
                // Column 0 of each row holds the user ID and column 1 the password. The first
                // matching row wins, and a row with fewer than two columns throws
                // IndexOutOfRangeException.
                for (int i = 0; i < passTable.Rows.Count; i++)
                {
                    if (passTable.Rows[i].ItemArray[0].ToString() == userID)
                    {
                        return passTable.Rows[i].ItemArray[1].ToString();
                    }
                }
            }

            return null;
        }
        #endregion

        #region 入力されたユーザーIDに対応するパスワードをデータベースから取得
        /// <summary>
        /// 入力されたユーザーIDに対応するパスワードをデータベースから取得
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserPassFromDB(string userID)
        {
            // Both indexes start at -1 to mean not found. The ID column must be found, but a
            // missing password column is allowed and yields an empty password. dbTable must have
            // been set with SetDBTable, since it is used here without a null check.
            int iIDColumn = -1;
            int iPassColumn = -1;
            //db列名の取得
            string idcolumnName = CCollection.GetColumnName(ColumnAttrib.UserID);
            string passcolumnName = CCollection.GetColumnName(ColumnAttrib.Pass); 

            // Matches on Caption across all columns from 0, and when several captions match, the
            // last one wins. Because of the else-if, a column whose caption equals both names
            // counts only as the ID column.
            for (int i = 0; i < dbTable.Columns.Count; i++)
            {
                if (dbTable.Columns[i].Caption == idcolumnName)
                {
                    iIDColumn = i;
                }
                else if (dbTable.Columns[i].Caption == passcolumnName)
                {
                    iPassColumn = i;
                }
            }
            if (iIDColumn < 0)
            {
                return null;
            }
            for (int i = 0; i < dbTable.Rows.Count; i++)
            {
                if (dbTable.Rows[i].ItemArray[iIDColumn].ToString() == userID)
                {
                    // The first row with the ID decides. Cell values are compared as text, so a
                    // numeric ID of 1 matches the input "1".
                    return iPassColumn < 0 ? string.Empty : dbTable.Rows[i].ItemArray[iPassColumn].ToString();
                }
            }

            return null;
        }
        #endregion

        #region パスワードに対応するカラムを指定
        /// <summary>
        /// パスワードに対応するカラムを指定
        /// </summary>
        /// <param name="passColumn">パスワードに対応するカラム</param>
        internal void SetPassColumn(string passColumn)
        {
            if (CCollection != null)
            {
                CCollection.SetPassColumn(passColumn);
            }
        }
        #endregion

        #region ユーザーコードのカラムを指定
        /// <summary>
        /// ユーザーコードのカラムを指定
        /// </summary>
        /// <param name="idColumn">ユーザーコードに対応するカラム</param>
        internal void SetIDColumn(string idColumn)
        {
            if (CCollection != null)
            {
                CCollection.SetIDColumn(idColumn);
            }
        }
        #endregion

        #region 置換カラムを指定
        /// <summary>
        /// 置換カラムを指定
        /// </summary>
        internal void SetRepColumn()
        {
            if (CCollection != null)
            {
                CCollection.SetRepColumn();
            }
        }
        #endregion

        #region カラム情報をCollectionクラスにセットする
        /// <summary>
        /// カラム情報をCollectionクラスにセットする
        /// </summary>
        /// <param name="csList"></param>
        internal void SetColumns(List<ColumnSetting> csList)
        {
            if (CCollection != null)
            {
                CCollection.SetColumns(csList);
            }
        }
        #endregion

        #region カードにログインしているユーザが存在するかチェック
        /// <summary>
        /// カードにログインしているユーザが存在するかチェック
        /// </summary>
        internal int GetLoginUserIndex()
        {
            // Returns 0 when there is no table, which is also the index of the first row, and -1
            // when loginUser is not found.
            int i = 0;
            if (dbTable == null)
            {
                return i;
            }
            //db列名の取得
            string colmnName = CCollection.GetColumnName(ColumnAttrib.UserID);
            //indexを取得
            for (int col = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; col < dbTable.Columns.Count; col++)
            {
                if (dbTable.Columns[col].Caption == colmnName)
                {
                    i = col;
                    break;
                }
            }
            // If no caption matches the user ID column name, i is still 0 and column 0 is compared
            // instead. Before any login loginUser is empty, so this finds the first row whose cell
            // text is empty.
            for (int j = 0; j < dbTable.Rows.Count; j++)
            {
                if (dbTable.Rows[j].ItemArray[i].ToString() == loginUser)
                {
                    return j;
                }
            }
            return -1;
        }
        #endregion

        #region ユーザーコードに対応するカラム名を取得
        /// <summary>
        /// ユーザーコードに対応するカラム名を取得
        /// </summary>
        internal string GetIdColumnName()
        {
            string dbmateColumn = string.Empty;
            dbmateColumn = CCollection.GetColumnName( ColumnAttrib.UserID);
            return dbmateColumn;           
        }
        #endregion

        #region アクセスビューの確認
        /// <summary>
        /// アクセスビューの確認
        /// </summary>
        /// <returns></returns>
        internal bool IsCheckRepresentation()
        {
            return CCollection.IsCheckRepresentation();
        }
        #endregion

        #region 表示カラムを返す
        /// <summary>
        /// 表示カラムを返す
        /// </summary>
        internal List<string> GetVisibleColumns()
        {
            return CCollection.GetColumnNames(ColumnType.VIEW);
        }
        #endregion

        #region 編集可能カラムを返す
        /// <summary>
        /// 編集可能カラムを返す
        /// </summary>
        internal List<string> GetEditableColumns()
        {
            return CCollection.GetColumnNames(ColumnType.EDIT);
        }
        #endregion  

        #region カードツールを切ったときの処理
        /// <summary>
        /// カードツールを切ったときの処理
        /// </summary>
        internal void RemoveRepColumn()
        {
            CCollection.RemoveRepColumn();
        }
        #endregion

        #region ユーザーID取得
        /// <summary>
        /// ユーザーID取得
        /// </summary>
        /// <param name="repIndex"></param>
        /// <returns></returns>
        internal string GetIdColumnData(int repIndex)
        {
            //db列名の取得
            string loginColumn = CCollection.GetColumnName(ColumnAttrib.UserID);

            // Returns an empty string both when the user ID column is absent and when repIndex is
            // outside the rows, so an empty result does not show which case occurred. dbTable must
            // be set.
            for (int i = 0; i < dbTable.Columns.Count; i++)
            {
                if (dbTable.Columns[i].Caption == loginColumn)
                {
                    string repValue = string.Empty;
                    // Any exception from the row lookup, such as an out-of-range repIndex, is
                    // swallowed and leaves repValue empty.
                    try
                    {
                        repValue = dbTable.Rows[repIndex].ItemArray[i].ToString();
                    }
                    catch
                    {
                    }
                    return repValue;
                }
            }
            return string.Empty;
        }
        #endregion

        #region カードツールがあるときの処理
        /// <summary>
        /// カードツールがあるときの処理
        /// </summary>
        internal void SetCardToolSetting()
        {
            // Adps is read from passTable, so SetPassTable must have been called before this.
            // Setting UseDBPass to false makes later normal-user logins prefer passTable
            // passwords, and the ID and password column names are fixed to the names in Resources.
            ManagementMode = true;
            Adps = GetAdminPassFromCard();
            SetIDColumn(Resources.LoginIDColumnName);
            SetPassColumn(Resources.LoginPassColumnName);
            UseDBPass = false;
        }

        /// <summary>
        /// カードから供給元パスワードを取得する
        /// </summary>
        private string GetAdminPassFromCard()
        {
            // Scans every row without stopping, so the last row whose first column equals
            // Resources.adminName supplies the password, and null means no such row. A row without
            // a second column leaves the value from any earlier match.
            string Pass = null;
            //CSV
            for (int i = 0; i < passTable.Rows.Count; i++)
            {
                if (passTable.Rows[i].ItemArray[0].ToString() == Resources.adminName)
                {
                    try
                    {
                        Pass = passTable.Rows[i].ItemArray[1].ToString();
                    }
                    catch
                    {
                    }
                }
            }
            return Pass;
        }
        #endregion

        #region パーミッション情報をクリアする
        /// <summary>
        /// パーミッション情報をクリアする
        /// </summary>
        internal void ClearManagement()
        {
            // Resets login and permission state. UseDBPass becomes false rather than its initial
            // true, and dbTable, passTable, RColumn and BFixTextEditable are left as they are.
            // IsAuthorityManagement is set after ManagementMode is cleared, but the getter would
            // report true either way.
            UseDBPass = false;
            PassDBExist = false;
            CCollection = new ColumnCollection();
            loginUser = string.Empty;
            ManagementMode = false;
            IsAuthorityManagement = true;
            Adps = string.Empty;
            EditColumn = null;
            FixTextEditable = null;
            EditableFixedText = new List<string>();
            DbColmns = new List<string>();
            EditableColumns = new List<string>();
            InitialWait = false;  // 印刷待ち 2009/12/2
        }
        #endregion

        #region Idリストに対応する表示リストを返す
        /// <summary>
        /// Idリストに対応する表示リストを返す
        /// </summary>
        /// <param name="clients"></param>
        /// <returns></returns>
        internal List<string> GetClientList(List<string> clients)
        {
            // Returns one comma-joined string of view columns per matching row, in row order, with
            // duplicate strings dropped. The list is empty when there is no table or no ID
            // matches.
            List<string> added = new List<string>();

            if (dbTable == null)
            {
                return added;
            }
            //Idカラムのインデックスを取得
            int iLogin = GetLoginIndex();
            //表示カラムのインデックスを取得
            List<int> iViews = GetViewIndex();

            // Each row is compared with every requested ID, so an ID listed twice builds the same
            // string twice, and the Contains check then drops the copy.
            for (int i = 0; i < dbTable.Rows.Count; i++)
            {
                foreach (string Id in clients)
                {
                    if (dbTable.Rows[i].ItemArray[iLogin].ToString() == Id)
                    {
                        //検索ヒット行のViewに表示するカラムのみ取り出す
                        string show = string.Empty;

                        List<string> showItem = new List<string>();
                        
                        for (int j = 0; j < iViews.Count; j++)
                        {
                            //3カラム(ID・色番号)を足して0始まりのdbに対応
                            showItem.Add(dbTable.Rows[i].ItemArray[iViews[j] + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].ToString());
                        }

                        // Example: view indexes 0 and 2 read the cells at DataColumnFirstIndex + 0
                        // and + 2, and cells "X" and "Z" give "X,Z".
                        string key = ",";
                        show = string.Join(key, showItem.ToArray());
                        // Two different rows with the same view values produce one entry, so the
                        // result can be shorter than the number of matching rows.
                        if (!added.Contains(show))
                        {
                            added.Add(show);
                        }
                    }
                }
            }
            return added;
        }
        #endregion

        #region ビューをONにしたカラムのインデックスを取得
        /// <summary>
        /// ビューをONにしたカラムのインデックスを取得
        /// </summary>
        /// <returns></returns>
        private List<int> GetViewIndex()
        {
            return CCollection.GetViewIndex();
        }
        #endregion

        #region ログインIDのカラムインデックスを返す
        /// <summary>
        /// ログインIDのカラムインデックスを返す
        /// </summary>
        internal int GetLoginIndex()
        {
            // Returns 0 both when there is no table and when no caption matches, so 0 also serves
            // as the fallback column; the search skips columns before DataColumnFirstIndex.
            if (dbTable == null)
            {
                return 0;
            }
            //indexを取得
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; i < dbTable.Columns.Count; i++)
            {
                // Uses CCollection.GetLoginColumn, not the UserID column name that
                // GetUserPassFromDB and GetLoginUserIndex use.
                if (dbTable.Columns[i].Caption == CCollection.GetLoginColumn())
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion

        #region IDに対応する行インデックスを取得
        /// <summary>
        /// IDに対応する行インデックスを取得
        /// </summary>
        internal int GetRowIndex(string id)
        {
            // dbTable must be set, because GetLoginIndex tolerates null but the loop below does
            // not. Returns -1 when no row's text in the login column equals id.
            int idColumn = GetLoginIndex();
            for (int i = 0; i < dbTable.Rows.Count; i++)
            {
                if (dbTable.Rows[i].ItemArray[idColumn].ToString() == id)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region パスワードに対応するカラム名を取得
        /// <summary>
        /// パスワードに対応するカラム名を取得
        /// </summary>
        internal string GetPassColumnName()
        {
            string dbmateColumn = string.Empty;
            dbmateColumn = CCollection.GetColumnName(ColumnAttrib.Pass);
            return dbmateColumn;
        }
        #endregion

        #region コレクションクラスに指定されたカラム名を取得できるか
        /// <summary>
        /// コレクションクラスに指定されたカラム名を取得できるか
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        internal bool ColumnUsingCheck(string columnName)
        {
            // Outside management mode, both this check and UpdateColumn below report false without
            // consulting CCollection, so column renames are not passed to it then.
            if (ManagementMode == false)
            {
                return false;
            }
            return CCollection.ColumnUsingCheck(columnName);
        }
        #endregion

        #region カラム改名に対応するテーブルプロパティ
        /// <summary>
        /// カラム改名に対応するテーブルプロパティ
        /// </summary>
        /// <param name="columnName_old"></param>
        /// <param name="pcolumnName_new"></param>
        /// <returns></returns>
        internal bool UpdateColumn(string columnName_old, string pcolumnName_new)
        {
            if (ManagementMode == false)
            {
                return false;
            }
            return CCollection.UpdateColumn(columnName_old, pcolumnName_new);
        }
        #endregion

        #region 変換IDのカラムインデックスを取得
        /// <summary>
        /// 変換IDのカラムインデックスを取得
        /// </summary>
        internal int GetConvertLoginIndex()
        {
            // Same search as GetLoginIndex but for the fixed cardConvertID caption, with 0 as the
            // fallback when there is no table or no match.
            if (dbTable == null)
            {
                return 0;
            }
            //indexを取得
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; i < dbTable.Columns.Count; i++)
            {
                if (dbTable.Columns[i].Caption == cardConvertID)
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion

        #region ユーザーコードに対応するインデックスを取得
        /// <summary>
        /// ユーザーコードに対応するインデックスを取得
        /// </summary>
        internal int GetIDColmnIndex()
        {
            int index = 0;
            // Adds DataColumnFirstIndex to the position CCollection reports, the same offset
            // GetClientList adds to view indexes.
            index = CCollection.GetColumnIndex(ColumnAttrib.UserID) + EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex;
            return index;
        }

        /// <summary>
        /// ユーザーコードに対応するインデックスを取得
        /// </summary>
        internal int GetIDColmnIndex(string colName)
        {
            // Same search as GetConvertLoginIndex but for the caption given in colName; 0 is
            // returned when there is no table or no column matches.
            if (dbTable == null)
            {
                return 0;
            }
            //indexを取得
            for (int i = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex; i < dbTable.Columns.Count; i++)
            {
                if (dbTable.Columns[i].Caption == colName)
                {
                    return i;
                }
            }

            return 0;
        }
        #endregion
    }
}
