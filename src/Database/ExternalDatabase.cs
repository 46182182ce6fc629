/*
 * Holds the settings for one external data source (Excel, Access, CSV, TXT, Oracle or SQL Server),
 * builds a connection string for its kind and opens it, through OLE DB for Oracle and ODBC for the
 * rest. Open must run before CreateDataSet or the listing methods, since they work on the
 * connection fields it fills. Each fill replaces the shared _dataSet, which GetRecordsCount,
 * GetFieldNames and GetFieldDatas then read, until Close clears it. CSV and TXT report success
 * from Open without any connection. Settings are carried by Clone and, apart from the password and
 * path values, by versioned custom serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Diagnostics;
using System.Runtime.Serialization;
using Microsoft.Win32; 
using System.IO;
using EvvoDex.Template.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// Serialization goes through GetObjectData and the protected constructor, not field by field,
    /// so a new setting is saved only if both are given a matching key.
    /// </summary>
    [Serializable]
    public class ExternalDatabase : ISerializable
    {
        #region ■ Fields ■
        /// <summary>
        /// データベースの種類
        /// </summary>
        [Serializable]
        public enum DbKinds
        {
            /// <summary>MS-Excel Pro 8.0 File</summary>
            Excel,
            /// <summary>MS-Access Pro 8.0 File</summary>
            Access,
            /// <summary> CSV ファイル</summary>
            Csv,
            /// <summary> TXT ファイル</summary>
            Txt,
            /// <summary>Oracle PL/SQL</summary>
            Oracle,
            /// <summary>MS-SQL Server</summary>
            MsSqlServer,
            /// <summary>データベースなし</summary>
            Nothing
        }

        /// <summary>
        /// Picks the branch in Open, CreateDataSet, GetTableNames and Close; Nothing makes the
        /// first three return false and Close skip the connection.
        /// </summary>
        private DbKinds _dbKind			= DbKinds.Nothing;          // ﾃﾞｰﾀﾍﾞｰｽ種類
        private string	_serverName		= string.Empty;             // ｻｰﾊﾞｰ名
        private string	_databaseName	= string.Empty;             // ﾃﾞｰﾀﾍﾞｰｽ名
        private string	_tableName		= string.Empty;             // ﾃｰﾌﾞﾙ名
        private string	_userId			= string.Empty;             // ﾕｰｻﾞｰID
        /// <summary>
        /// DataBaseOpen masks it in the log, but the connection strings built from it carry it as
        /// plain text.
        /// </summary>
        private string	_passWord		= string.Empty;             // ﾊﾟｽﾜｰﾄﾞ		
        /// <summary>
        /// Written only by the DriverName_MsAccess getter, which recomputes it on every read.
        /// </summary>
        private string _driverName_MsAccess	
                        = string.Empty;											// ODBC のドライバー名（Access)
        /// <summary>
        /// Like _relativeDBPath and _pathType, this is copied by the copy constructor but not
        /// written by GetObjectData, so a deserialized object keeps the field's initial value.
        /// </summary>
        private string _currentPath     = string.Empty;                 // フルパス時のファイルパス 
        private string _relativeDBPath  = string.Empty;                 // 相対パス＋ファイル名
        /// <summary>
        /// Written only by the DriverName_MsExcel getter, which recomputes it on every read.
        /// </summary>
        private string _driverName_MsExcel
                        = string.Empty;											// ODBC のドライバー名（Excel)

        private bool _isTrustedConnection;		                        // 信頼された接続を使うか
        /// <summary>
        /// Set true by the PassWord setter for any non-empty value and not cleared there; unlike
        /// the password, it is serialized.
        /// </summary>
        private bool _passWordSet;                                      // パスワードが設定されているか

        private PATH_TYPE _pathType;                                    // ファイルパスの種類


        /// <summary>
        /// Used for every connected kind except Oracle, which uses _connOleDb; DataBaseOpen makes a
        /// new object on each call and Close does not set either back to null.
        /// </summary>
        private OdbcConnection _connOdbc;			// オブジェクト参照:ODBCｺﾈｸｼｮﾝ
        private OleDbConnection _connOleDb;		// オブジェクト参照:OleDBｺﾈｸｼｮﾝ
        private OdbcDataAdapter _dataAdapterOdbc;	// オブジェクト参照:ODBC Dataアダプター
        private OleDbDataAdapter _dataAdapterOleDb;	// オブジェクト参照:OleDB Dataアダプター
        /// <summary>
        /// Result of the latest fill by CreateDataSet, GetDatabaseNames or the SQL Server and
        /// Oracle table listings; the count and field readers always look at its first table.
        /// </summary>
        private DataSet _dataSet;                 // オブジェクト参照:DataSet

        #endregion

        #region ■ property ■
        /// <summary>
        /// データベースの種類を設定／取得
        /// </summary>
        public DbKinds DbKind
        {
            set { _dbKind = value; }
            get { return _dbKind; }
        }

        /// <summary>
        /// サーバー名を設定／取得
        /// </summary>
        public string ServerName
        {
            set { _serverName = value; }
            get { return _serverName; }
        }

        /// <summary>
        /// データベース名を設定／取得
        /// </summary>
        public string DatabaseName
        {
            set { _databaseName = value; }
            get { return _databaseName; }
        }

        /// <summary>
        /// テーブル名を設定／取得
        /// </summary>
        public string TableName
        {
            set { _tableName = value; }
            get { return _tableName; }
        }

        /// <summary>
        /// 信頼された接続を使うかを設定／取得
        /// </summary>
        public bool IsTrustedConnection
        {
            set { _isTrustedConnection = value; }
            get { return _isTrustedConnection; }
        }

        /// <summary>
        /// DbKindからオブジェクトが使用されているか否か
        /// </summary>
        public bool isUsed
        {
            // Only the Nothing kind counts as unused; CSV and TXT count as used though they never
            // open a connection.
            get
            {
                if (this.DbKind == ExternalDatabase.DbKinds.Nothing)   // データベース使わないためﾌｧｲﾙのみ
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// ユーザーIDを設定／取得
        /// </summary>
        public string UserId
        {
            set { _userId = value; }
            get { return _userId; }
        }

        /// <summary>
        /// パスワードを設定／取得
        /// </summary>
        public string PassWord
        {
            set
            {
                // Assigning null or an empty string leaves PassWordSet as it was, so once any
                // password has been given the flag stays true unless PassWordSet is set directly.
                _passWord = value;
                if (!string.IsNullOrEmpty(_passWord))
                    PassWordSet = true;
            }
            get { return _passWord; }
        }

        public bool PassWordSet
        {
            set { _passWordSet = value; }
            get { return _passWordSet; }
        }

        /// <summary>
        /// ファイルパスの種類
        /// </summary>
        public PATH_TYPE PathType
        {
            get { return _pathType; }
            set { _pathType = value; }
        }

        /// <summary>
        /// フルパス時のファイルパス
        /// </summary>
        public string CurrentPath
        {
            get { return _currentPath; }
            set { _currentPath = value; }
        }

        /// <summary>
        /// 相対パス＋ファイル名
        /// </summary>
        public string RelativeDBPath
        {
            get { return _relativeDBPath; }
            set { _relativeDBPath = value; }
        }


        /// <summary>
        /// ODBC　のドライバー名（MS-ACCESS)
        /// </summary>
        public string DriverName_MsAccess
        {
            get
            {
                // Queried from the registry on every read, with the extension of DatabaseName used
                // to choose among matching drivers; an empty result means no installed driver name
                // starts with the keyword.
                _driverName_MsAccess = this.GetOdbcDriverName("Microsoft Access Driver", this._databaseName);
                return _driverName_MsAccess;
            }
        }

        /// <summary>
        /// ODBC のドライバー名（MS-EXCEL)
        /// </summary>
        public string DriverName_MsExcel
        {
            get
            {
                // Same registry lookup as DriverName_MsAccess, with the Excel keyword.
                _driverName_MsExcel = this.GetOdbcDriverName("Microsoft Excel Driver", this._databaseName);
                return _driverName_MsExcel;
            }
        }
        #endregion

        #region ■ Constructor ■
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public ExternalDatabase()
        {
            _dbKind			= DbKinds.Nothing;		// ﾃﾞｰﾀﾍﾞｰｽ種類
            _serverName		= string.Empty;			// ｻｰﾊﾞｰ名
            _databaseName	= string.Empty;			// ﾃﾞｰﾀﾍﾞｰｽ名
            _tableName		= string.Empty;			// ﾃｰﾌﾞﾙ名
            _isTrustedConnection = false;			// 信頼された接続を使うか
            _userId			= string.Empty;			// ﾕｰｻﾞｰID
            _passWord		= string.Empty;			// ﾊﾟｽﾜｰﾄﾞ
            _pathType       = PATH_TYPE.FULL;
            _currentPath    = string.Empty;
            _relativeDBPath = string.Empty;
            _passWordSet    = false;

        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">ExternalDatabaseのインスタンス</param>
        public ExternalDatabase(ExternalDatabase source)
        {
            // Connections, adapters and driver names are not copied, so the copy has to call Open
            // itself before it can query anything.
            _dbKind = source.DbKind;			// ﾃﾞｰﾀﾍﾞｰｽ種類
            _serverName = source._serverName;	// ｻｰﾊﾞｰ名			
            _databaseName = source._databaseName;		// ﾃﾞｰﾀﾍﾞｰｽ名
            _tableName = source._tableName;		// ﾃｰﾌﾞﾙ名
            _isTrustedConnection = source._isTrustedConnection;	// 信頼された接続を使うか
            _userId = source._userId;			// ﾕｰｻﾞｰID
            _passWord = source._passWord;		// ﾊﾟｽﾜｰﾄﾞ	
            // Only the reference is copied, so both objects share one DataSet: Close on either
            // clears its tables for both, while a new fill replaces it in one only.
            _dataSet = source._dataSet;			// DataSetﾃｰﾌﾞﾙ
            _pathType = source._pathType;
            _currentPath = source._currentPath;
            _relativeDBPath = source._relativeDBPath;
            _passWordSet = source._passWordSet;
        }

        /// <summary>
        /// ExternalDatabase のコピーを作成します。
        /// </summary>
        /// <returns>作成されたコピー</returns>
        public ExternalDatabase Clone()
        {
            return new ExternalDatabase(this);
        }

        /// <summary>
        /// Written into each stream under ExternalDatabase_Version; the deserializing constructor
        /// reads the settings only when the stored version is at least 1.0.
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        /// <summary>
        /// A stream with a version below 1.0 leaves every setting at its initial value. PassWord is
        /// never read from the stream, so a restored object has an empty password, while
        /// PassWordSet can still say one was set.
        /// </summary>
        protected ExternalDatabase(SerializationInfo info, StreamingContext context)
        {
            Version version =
                (Version)info.GetValue("ExternalDatabase_Version", typeof(Version));
            if (version >= new Version(1, 0))
            {
                this.DbKind =
                    (DbKinds)info.GetValue("DbKind", typeof(DbKinds));
                this.ServerName =
                    (string)info.GetValue("ServerName", typeof(string));
                this.DatabaseName =
                    (string)info.GetValue("DatabaseName", typeof(string));
                this.TableName =
                    (string)info.GetValue("TableName", typeof(string));
                this.IsTrustedConnection =
                    (bool)info.GetValue("IsTrustedConnection", typeof(bool));
                this.UserId =
                    (string)info.GetValue("UserId", typeof(string));
                // GetValue throws when the stream has no PassWordSet entry; such a stream is
                // treated as having no password.
                try
                {
                    this.PassWordSet = (bool)info.GetValue("PassWordSet", typeof(bool));
                }
                catch
                {
                    this.PassWordSet = false;
                }
            }
        }

        [System.Security.Permissions.SecurityPermission(
                    System.Security.Permissions.SecurityAction.LinkDemand,
                    Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match those read by the deserializing constructor; apart from
            // PassWordSet, a missing key makes GetValue throw there.
            info.AddValue("ExternalDatabase_Version", this.CurrentVersion);

            info.AddValue("DbKind", this.DbKind);
            info.AddValue("ServerName", this.ServerName);
            info.AddValue("DatabaseName", this.DatabaseName);
            info.AddValue("TableName", this.TableName);
            info.AddValue("IsTrustedConnection", this.IsTrustedConnection);
            info.AddValue("UserId", this.UserId);
            // Only the flag is saved; the password, the path settings and the data set are left
            // out.
            info.AddValue("PassWordSet", this.PassWordSet);
        }


        #endregion

        #region ■ Properties ■
        #endregion
        #region ■ Methods ■
        #region ﾃﾞｰﾀﾍﾞｰｽｵｰﾌﾟﾝ処理 Open
        /// <summary>
        /// ﾃﾞｰﾀﾍﾞｰｽに接続
        /// </summary>
        /// <returns>true:成功  false：失敗</returns>
        public bool Open()
        {
            // retFlag stays false for a kind with no branch, and the chosen builder fills
            // sqlConnection through ref before DataBaseOpen uses it.
            bool retFlag = false;
            string sqlConnection = string.Empty;

            try
            {
                if (this.DbKind == DbKinds.Nothing)
                    return false;

                // Each builder only formats a string and returns true when it succeeds; the actual
                // connect happens later in DataBaseOpen.
                if (this.DbKind == DbKinds.MsSqlServer)
                {
                    retFlag = SqlOpenCmd(ref sqlConnection);
                }

                else if (this.DbKind == DbKinds.Oracle)
                {
                    retFlag = this.OracleOpenCmd(ref sqlConnection);
                }

                else if (this.DbKind == DbKinds.Access)
                {
                    retFlag = this.AccessOpenCmd(ref sqlConnection);
                }

                else if (this.DbKind == DbKinds.Excel)
                {
                    retFlag = this.ExcelOpenCmd(ref sqlConnection);
                }

                else if (this.DbKind == DbKinds.Csv || this.DbKind == DbKinds.Txt)
                {
                    // CSV and TXT have no connection to open, so success is reported at once and
                    // Close later finds nothing to close for them.
                    return true;
                }
            }
            catch
            {
                return false;
            }

            if (retFlag)
            {
                // Reached only for the four connected kinds; DataBaseOpen's result becomes Open's
                // result.
                retFlag = this.DataBaseOpen(sqlConnection);
            }

            return retFlag;
        }

        /// <summary>
        /// Creates a new connection object on every call and then opens it; a failure to open is
        /// logged and returned as false, and the unopened object stays in the field.
        /// </summary>
        private bool DataBaseOpen(string sqlConnection)
        {
            try
            {
                // Masks each occurrence of the password text in the logged copy only: with
                // password sa and server sales, the logged Server= value reads ****les. The string
                // given to the connection is unchanged.
                string logConnection = string.IsNullOrEmpty(this.PassWord)
                    ? sqlConnection
                    : sqlConnection.Replace(this.PassWord, "****");

                // Logged at the Error trace level even on the normal path.
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase() DataBaseOpen()\r\n{0}\r\n{1}"
                    , "【 _dbKind 】 is " + this._dbKind
                    , "【 sqlConnection 】 is \r\n  " + logConnection
                );
                
                // The Oracle string uses the MSDAORA OLE DB provider syntax and so needs
                // OleDbConnection; every other kind is built as an ODBC Driver= string.
                if (this.DbKind == DbKinds.Oracle)
                {
                    // Mono's OleDbConnection throws in its constructor, and the half-made object
                    // then throws again from its finalizer and ends the process: none is made there.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        throw new NotSupportedException("OleDb is not implemented in Mono.");
                    }
                    this._connOleDb = new OleDbConnection();
                    this._connOleDb.ConnectionString = sqlConnection;
                    this._connOleDb.Open();
                }
                else
                {
                    this._connOdbc = new OdbcConnection();
                    this._connOdbc.ConnectionString = sqlConnection;
                    this._connOdbc.Open();
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: DataBaseOpen() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Example: driver Microsoft Excel Driver (*.xls) and DatabaseName book.xls give
        /// Driver={Microsoft Excel Driver (*.xls)};DBQ=book.xls, with no user or password for
        /// Excel.
        /// </summary>
        private bool ExcelOpenCmd(ref string sqlConnection)
        {
            try
            {
                // Reading the property queries the registry; an exception from that lookup is
                // caught below, logged and returned as false.
                string strDriverName = this.DriverName_MsExcel;
                // An empty driver name returns false with no log line, so Open fails without
                // reaching DataBaseOpen.
                if (string.IsNullOrEmpty(strDriverName))
                {
                    return false;
                }
                // {{ and }} are escaped braces in string.Format, so the driver name ends up inside
                // one pair of braces.
                string strFormat = @"Driver={{{0}}};DBQ={1}";
                sqlConnection = string.Format(strFormat, strDriverName, this.DatabaseName);
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: ExcelOpenCmd() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        private bool AccessOpenCmd(ref string sqlConnection)
        {
            try
            {
                string strDriverName = this.DriverName_MsAccess;
                if (string.IsNullOrEmpty(strDriverName))
                {
                    return false;
                }
                // Same shape as the Excel string plus Uid and Pwd, inserted exactly as given; an
                // empty UserId gives Uid=;.
                string strFormat = @"Driver={{{0}}};DBQ={1};Uid={2};Pwd={3};";
                sqlConnection = string.Format(strFormat,
                                                strDriverName, this.DatabaseName, this.UserId, this.PassWord);
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: AccessOpenCmd() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        private bool OracleOpenCmd(ref string sqlConnection)
        {
            try
            {
                // ServerName serves as the Data Source; DatabaseName plays no part for Oracle.
                string strFormat = "Provider=MSDAORA;Data Source={0};User Id={1};Password={2};";
                sqlConnection = string.Format(strFormat, this.ServerName, this.UserId, this.PassWord);
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: OracleOpenCmd() Error!!!{0}", e.Message);
                return false;
            }
            return true;
        }

        private bool SqlOpenCmd(ref string sqlConnection)
        {
            try
            {
                // A trusted connection leaves UserId and PassWord out; otherwise both go in.
                // Neither string names DatabaseName, which SqlDataSet and GetSqlDBTable select
                // with a USE statement instead.
                if (this.IsTrustedConnection == true)
                {
                    string strFormat = @"Driver={{SQL Server}};Server={0};Trusted_Connection=yes;";
                    sqlConnection = string.Format(strFormat, this.ServerName);
                }
                else
                {
                    string strFormat = @"Driver={{SQL Server}};Server={0};Uid={1};Pwd={2};";
                    sqlConnection = string.Format(strFormat, this.ServerName, this.UserId, this.PassWord);
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "SqlOpen() DataBaseOpen() Error!!! {0}", e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// ODBC のドライバー名を取得する
        /// </summary>
        /// <param name="strKeyWord">ドライバーを検索するキーワード</param>
        /// <param name="strFilePath">接続するファイルのパス</param>
        /// <returns>見つかったドライバ名</returns>
        public string GetOdbcDriverName(string strKeyWord, string strFilePath)
        {
            string strDriverName = string.Empty;

            // ファイルの拡張子を取得
            string fileEx = System.IO.Path.GetExtension(strFilePath);

            // 登録されているドライバーの一覧を取得する
            RegistryKey reg
                = Registry.LocalMachine.OpenSubKey(@"Software\Odbc\Odbcinst.ini\ODBC Drivers", false);
            //  レジストリードライバ名称一覧取得
            string[] driverNames = reg.GetValueNames();

            // 指定されたキーワードで始まるものを探す
            for (int i = 0; i < driverNames.Length; i++)
            {
                try
                {
                    // キーワード文字列分対象文字列の文字数が大きいか
                    if (driverNames[i].Length <= strKeyWord.Length)
                    {
                        continue;
                    }

                    // 先頭のキーワード文字列長分の文字列だけを取得
                    string dName = driverNames[i].Substring(0, strKeyWord.Length);

                    // 大文字小文字を無視してキーワードと比較する
                    if (String.Compare(strKeyWord, dName, true) == 0)
                    {
                        // まずは一致するドライバー名を設定
                        strDriverName = driverNames[i];

                        // 拡張子がなければ最初に一致したドライバーで確定
                        if (string.IsNullOrEmpty(fileEx))
                        {
                            break;
                        }

                        // 探したドライバ名にファイル拡張子を含めば確定
                        if (strDriverName.IndexOf("*" + fileEx) > 0)
                        {
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure on one name is logged and the scan moves on to the next.
                    CreateDebug.WriteLine(TraceLevel.Error, "GetOdbcDriverName() Error!!! {0}", e.Message);
                }
            }

            return strDriverName;
        }
        #endregion
        #region DataSet作成処理　CreateDataSet
        /// <summary>
        /// データセットを作成する
        /// </summary>
        /// <param name="bOneLine">先頭1行のみ取得するか</param>
        /// <returns>true:成功  false：失敗</returns>
        public bool CreateDataSet(bool bOneLine)
        {
            // Builds the SELECT text for the kind, then ApplyDataSet runs it on the connection
            // from Open and stores the rows in _dataSet.
            bool retFlag = false;
            string strSelectSQL = string.Empty;
            try
            {
                if (DbKind == DbKinds.Nothing)
                    return false;

                if (this.DbKind == DbKinds.MsSqlServer)
                {
                    retFlag = this.SqlDataSet(bOneLine, ref strSelectSQL);
                }
                else if (this.DbKind == DbKinds.Oracle)
                {
                    retFlag = this.OracleDataSet(bOneLine, ref strSelectSQL);
                }
                else if (this.DbKind == DbKinds.Access)
                {
                    retFlag = this.AccessDataSet(bOneLine, ref strSelectSQL);
                }
                else if (this.DbKind == DbKinds.Excel)
                {
                    retFlag = this.ExcelDataSet(bOneLine, ref strSelectSQL);

                }

                // For CSV and TXT no branch sets retFlag, so nothing is filled yet true is
                // returned; false comes only from the Nothing kind or an exception, such as a fill
                // on a connection that was never opened.
                if (retFlag)
                {
                    this.ApplyDataSet(strSelectSQL);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// データセットを適用する
        /// </summary>
        /// <param name="dataSet">SELECT文</param>
        private void ApplyDataSet(string dataSet)
        {
            // Uses the OLE DB connection for Oracle and the ODBC one otherwise, the same split as
            // DataBaseOpen. The new DataSet replaces the old one before Fill, so a failed fill
            // leaves an empty DataSet, not the previous rows.
            if (DbKind == DbKinds.Oracle)
            {
                this._dataAdapterOleDb = new OleDbDataAdapter(dataSet, _connOleDb);
                this._dataSet = new DataSet();
                this._dataAdapterOleDb.Fill(this._dataSet);
            }
            else
            {
                this._dataAdapterOdbc = new OdbcDataAdapter(dataSet, _connOdbc);
                this._dataSet = new DataSet();
                this._dataAdapterOdbc.Fill(this._dataSet);
            }
        }

        /// <summary>
        /// 識別子を角かっこで囲む
        /// </summary>
        /// <param name="name">識別子</param>
        /// <returns>囲んだ識別子</returns>
        private static string QuoteName(string name)
        {
            // Doubles each closing bracket so the name stays a single bracketed identifier: a]b
            // becomes [a]]b], and null becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        private bool ExcelDataSet(Boolean bOneLine, ref string strSelectSQL)
        {
            try
            {
                if (bOneLine)
                {
                    // The sheet name goes inside brackets as given, so Sheet1$ from
                    // GetExcelDBTable gives select TOP 1 * from [Sheet1$]; TOP 1 keeps only the
                    // first row.
                    strSelectSQL = string.Format("select TOP 1 * from [{0}]", this.TableName);
                }
                else
                {
                    strSelectSQL = string.Format("select * from [{0}]", this.TableName);
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: ExcelDataSet() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        private bool AccessDataSet(Boolean bOneLine, ref string strSelectSQL)
        {
            try
            {
                if (bOneLine)
                {
                    // QuoteName escapes any bracket in the table name; TOP 1 keeps only the first
                    // row in one-line mode.
                    strSelectSQL = string.Format("select TOP 1 * from {0}", QuoteName(this.TableName));
                }
                else
                {
                    strSelectSQL = string.Format("select * from {0}", QuoteName(this.TableName));
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: AccessDataSet() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }

        private bool OracleDataSet(Boolean bOneLine, ref string strSelectSQL)
        {
            try
            {
                if (bOneLine)
                {
                    // This condition keeps only the first row, so in one-line mode Oracle returns
                    // the columns with one record.
                    strSelectSQL = string.Format("select * from {0} where rownum <= 1", this.TableName);
                }
                else
                {
                    // The table name is inserted without quoting, unlike the Access and SQL Server
                    // queries.
                    strSelectSQL = string.Format("select * from {0}", this.TableName);
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: OracleDataSet() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }


        private bool SqlDataSet(Boolean bOneLine, ref string strSelectSQL)
        {
            try
            {
                if (bOneLine)
                {
                    // Example: DatabaseName Shop and TableName Items give USE [Shop];select TOP 1
                    // * from [Items]. The USE switch stays in effect on the connection for later
                    // commands.
                    strSelectSQL = string.Format(
                        "USE {0};select TOP 1 * from {1}", QuoteName(this.DatabaseName), QuoteName(this.TableName));
                }
                else
                {
                    strSelectSQL = string.Format("USE {0};select * from {1}", QuoteName(this.DatabaseName), QuoteName(this.TableName));
                }
                // Logged at the Error trace level on every successful build.
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: SqlDataSet()  {0}",
                    "【 strSelectSQL 】 is", strSelectSQL
                    );
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error,
                    "ExternalDatabase:: SqlDataSet() Error!!! {0}", e.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region データベースの種類判定　GetDatabaseNames / GetTableNames
        /// <summary>
        /// データベース名の一覧を取得する(MsSqlServerのみ)
        /// </summary>
        /// <param name="names">データベース名称一覧</param>
        /// <returns>true:成功  false：失敗</returns>
        public bool GetDatabaseNames(List<string> names)
        {
            // The list is cleared first, so on a false return it may be empty or hold the names
            // read before the failure.
            names.Clear();

            string strSelectSQL = string.Empty;

            try
            {
                if (DbKind == DbKinds.Nothing)
                    return false;

                // Only SQL Server is handled; every other kind returns false. The fill replaces
                // _dataSet, so rows loaded by an earlier CreateDataSet are gone afterwards.
                if (this.DbKind == DbKinds.MsSqlServer)
                {
                    strSelectSQL = string.Format("select * from sysdatabases");	// DB
                    this._dataAdapterOdbc = new OdbcDataAdapter(strSelectSQL, this._connOdbc);
                    this._dataSet = new DataSet();
                    this._dataAdapterOdbc.Fill(this._dataSet);
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

            // GetRecordsCount gives -1 when the fill produced no table, so both no table and no
            // rows end here with false.
            int dataCount = this.GetRecordsCount();
            if (dataCount < 1)
            {
                return false;
            }

            DataRow dataRow1;

            for (int i = 0; i < dataCount; i++)
            {
                try
                {
                    dataRow1 = _dataSet.Tables[0].Rows[i];
                    // Column 0 of each sysdatabases row is taken as the database name.
                    names.Add(dataRow1[0].ToString());
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// テーブル名の一覧を取得する
        /// </summary>
        /// <param name="names">テーブル名称一覧</param>
        /// <returns>true:成功  false：失敗</returns>
        public bool GetTableNames(List<string> names)
        {
            names.Clear();
            string strSelectSQL = string.Empty;

            try
            {
                if (this.DbKind == DbKinds.Nothing)
                    return false;

                // The helpers' own results are ignored, so true comes back even when a helper
                // found nothing, and also for CSV and TXT, which add no names; false comes only
                // from the Nothing kind or a helper that throws.
                if (this.DbKind == DbKinds.MsSqlServer)
                {
                    GetSqlDBTable(names, ref strSelectSQL);
                }
                else if (this.DbKind == DbKinds.Oracle)
                {
                    GetOracleDBTable(names, ref strSelectSQL);
                }
                else if (this.DbKind == DbKinds.Access)
                {
                    GetAccessDBTable(names);
                }
                else if (this.DbKind == DbKinds.Excel)
                {
                    GetExcelDBTable(names);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        private bool GetExcelDBTable (List<string> names)
        {
            // The schema rows are read by position: column 2 as the table name and column 3 as its
            // type, with both SYSTEM TABLE and TABLE rows considered.
            DataTable dt = this._connOdbc.GetSchema("Tables");
            int Count = dt.Rows.Count;
            if (Count < 1)
            {
                return false;
            }
            for (int i = 0; i < Count; i++)
            {
                if ((string)dt.Rows[i][3] == "SYSTEM TABLE" || (string)dt.Rows[i][3] == "TABLE")
                {
                    string item = (string)dt.Rows[i][2];
                    // Keeps names ending in $, such as Sheet1$, or in $ followed by a quote, such
                    // as 'My Sheet$'; all other names are dropped. An empty name makes Substring
                    // throw, which GetTableNames turns into false.
                    if (item.Substring(item.Length - 1, 1) == "$")
                    {
                        names.Add(item);
                    }
                    else if (item.Substring(item.Length - 1, 1) == "'" && item.Substring(item.Length - 2, 1) == "$")
                    {
                        names.Add(item);
                    }
                }
            }
            return true;
        }

        private bool GetAccessDBTable(List<string> names)
        {
            // Takes TABLE rows from the Tables schema and VIEW rows from the Views schema, using
            // the same column positions as GetExcelDBTable, so system tables are left out.
            DataTable dt1 = this._connOdbc.GetSchema("Tables");
            int Count = dt1.Rows.Count;
            if (Count > 0)
            {
                for (int i = 0; i < Count; i++)
                {
                    if ((string)dt1.Rows[i][3] == "TABLE")
                    {
                        string item = (string)dt1.Rows[i][2];
                        names.Add(item);
                    }
                }
            }

            DataTable dt2 = this._connOdbc.GetSchema("Views");
            Count = dt2.Rows.Count;
            if (Count > 0)
            {
                for (int i = 0; i < Count; i++)
                {
                    if ((string)dt2.Rows[i][3] == "VIEW")
                    {
                        string item = (string)dt2.Rows[i][2];
                        names.Add(item);
                    }
                }
            }

            if (names.Count < 1)
            {
                return false;
            }
            return true;
        }

        private bool GetOracleDBTable(List<string> names, ref string strSelectSQL)
        {
            // user_tables lists only tables owned by the connected user, so views and other users'
            // tables are not included; the fill replaces _dataSet.
            strSelectSQL = string.Format("select table_name from user_tables");
            this._dataAdapterOleDb = new OleDbDataAdapter(strSelectSQL, this._connOleDb);
            this._dataSet = new DataSet();
            this._dataAdapterOleDb.Fill(this._dataSet);

            int dataCount = this.GetRecordsCount();
            if (dataCount < 1)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: GetOracleDBTable() Error 1  {0}",
                    "GetRecordsCount() < 1"
                    );
                return false;
            }

            DataRow dataRow1;

            for (int i = 0; i < dataCount; i++)
            {
                try
                {
                    dataRow1 = this._dataSet.Tables[0].Rows[i];
                    names.Add(dataRow1[0].ToString());
                }
                catch (Exception e)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: GetOracleDBTable() Error 2  {0}",
                        e.Message
                        );
                    // Names added before the failure stay in the list.
                    return false;
                }
            }
            return true;

        }

        private bool GetSqlDBTable(List<string> names, ref string strSelectSQL)
        {
            // The USE prefix leaves the connection switched to DatabaseName after this call, and
            // the fill replaces _dataSet.
            strSelectSQL = string.Format("USE {0};select NAME from sysobjects WHERE xtype = 'u' OR xtype = 'v' ", QuoteName(this.DatabaseName));    // テーブル＋ビューのみを取得する
            this._dataAdapterOdbc = new OdbcDataAdapter(strSelectSQL, this._connOdbc);
            this._dataSet = new DataSet();
            this._dataAdapterOdbc.Fill(this._dataSet);

            int dataCount = this.GetRecordsCount();
            if (dataCount < 1)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: GetSqlDBTable() Error 1  {0}",
                    "GetRecordsCount() < 1"
                    );
                return false;
            }

            DataRow dataRow1;

            for (int i = 0; i < dataCount; i++)
            {
                try
                {
                    dataRow1 = this._dataSet.Tables[0].Rows[i];
                    names.Add(dataRow1[0].ToString());
                }
                catch(Exception e)
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: GetSqlDBTable() Error 2  {0}",
                        e.Message
                        );
                    return false;
                }
            }
            return true;
        }
        
        #endregion
        #region フィールド名／データ処理　GetFieldNames/GetFieldDatas
        /// <summary>
        /// Fixed-width result returned by the field readers on failure: Settings.Default.DBMaxCount
        /// empty strings, with no image flag after them.
        /// </summary>
        public ArrayList CreateBlankList()
        {
            ArrayList returnValue = new ArrayList();
            for (int i = 0; i < Settings.Default.DBMaxCount; i++)
            {
                returnValue.Add(string.Empty);
            }
            return returnValue;
        }

        /// <summary>
        /// Always returns DBMaxCount entries: with DBMaxCount 5 and 3 columns, three captions then
        /// two empty strings; with 7 columns, the last two are dropped. A column with no caption
        /// set reports its column name.
        /// </summary>
        public ArrayList GetFieldNames()
        {
            ArrayList returnValue = new ArrayList();

            //列数を超えた分は空文字を入れる
            try
            {
                for (int i = 0; i < Settings.Default.DBMaxCount; i++)
                {
                    if (i < _dataSet.Tables[0].Columns.Count)
                        returnValue.Add(_dataSet.Tables[0].Columns[i].Caption);
                    else
                        returnValue.Add(string.Empty);
                }
            }
            catch
            {
                // With no data set or no table, the first access throws and the blank list is
                // returned instead.
                return this.CreateBlankList();
            }

            return returnValue;
        }
        //フィールドデータ取得
        //戻り値の長さがDbMaxCount領域とする
        /// <summary>
        /// フィールドデータ取得処理
        /// </summary>
        /// <param name="recNo">レコード番号</param>
        /// <returns>ﾌｨｰﾙﾄﾞデータ配列</returns>
        /// <remarks>
        /// ArrayListで返します、extTableの要素にbyte配列があった場合はTrue
        /// </remarks>
        public ArrayList GetFieldDatas(int recNo)
        {
            DataRow row1 = null;
            bool isImage = false;

            // On success the list holds DBMaxCount values plus one trailing bool saying whether
            // any column held a byte array. Example: DBMaxCount 3 and a row of 1 and a byte array
            // give "1", the array, "", true.
            ArrayList returnValue = new ArrayList();
            try
            {
                // An out-of-range recNo or a missing data set throws here and yields the blank
                // list.
                row1 = this._dataSet.Tables[0].Rows[recNo];

                for (int i = 0; i < Settings.Default.DBMaxCount; i++)
                {
                    if (i < row1.Table.Columns.Count)
                    {
                        if (row1[i].GetType() == typeof(byte[]))
                        {
                            returnValue.Add(row1[i]);
                            isImage = true;
                        }
                        else
                            returnValue.Add(row1[i].ToString());
                    }
                    else
                        returnValue.Add(string.Empty);
                }
            }
            catch
            {
                return this.CreateBlankList();
            }
            finally
            {
                // The finally block also runs on the failure path but acts on returnValue, not on
                // the blank list actually returned, so a failed call gives DBMaxCount entries with
                // no trailing flag.
                if (returnValue.Count == Settings.Default.DBMaxCount)
                {
                    returnValue.Add(isImage);
                }
            }
            return returnValue;
        }
        #endregion
        #region データベースクローズ　Close
        public void Close()
        {
            if (_dataSet != null)
            {
                try
                {
                    // Clear empties the tables of a DataSet that a copy made by Clone may share,
                    // before this object drops its reference.
                    this._dataSet.Clear();
                    this._dataSet = null;
                }
                catch
                {
                }

            }
            try
            {
                // DbKind must be the same as at Open, since it picks which connection field is
                // closed; CSV, TXT and Nothing close nothing. Closing a connection that was never
                // created throws, and that is logged here rather than passed on.
                if (this.DbKind == DbKinds.MsSqlServer)
                {
                    this._connOdbc.Close();
                }
                else if (this.DbKind == DbKinds.Oracle)
                {
                    this._connOleDb.Close();
                }
                else if (this.DbKind == DbKinds.Access)
                {
                    this._connOdbc.Close();
                }
                else if (this.DbKind == DbKinds.Excel)
                {
                    this._connOdbc.Close();
                }
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "ExternalDatabase:: Close() Error!!! {0}{1}", this.DbKind.ToString(),
                    e.Message);
            }
        }
        #endregion                       

        #region GetRecordsCount GetColumnsCount 

        /// <summary>
        /// レコード数を取得する
        /// </summary>
        /// <returns>レコード数</returns>
        public int GetRecordsCount()
        {
            // -1 means no data set or no table, and 0 means a table with no rows, so callers test
            // for less than 1 to cover both.
            int retFlag = -1;

            try
            {
                retFlag = this._dataSet.Tables[0].Rows.Count;
            }
            catch
            {
                return -1;
            }

            return retFlag;
        }

        /// <summary>
        /// カラム数を取得する
        /// </summary>
        /// <returns>カラム数</returns>
        public int GetColumnsCount()
        {
            // Same -1 convention as GetRecordsCount, counting the columns of the first table.
            int retFlag = -1;

            try
            {
                retFlag = this._dataSet.Tables[0].Columns.Count;
            }
            catch
            {
                return -1;
            }

            return retFlag;
        }

        #endregion

        #region その他 IsNeedImageCheck

        /// <summary>
        /// 画像データチェックが必要か否か
        /// </summary>
        /// <returns>true:必要  false：不要</returns>
        internal bool IsNeedImageCheck()
        {
            // True only for Access, Oracle and MsSqlServer; the other four kinds give false.
            if (this.DbKind == DbKinds.Txt || this.DbKind == DbKinds.Csv ||
                this.DbKind == DbKinds.Excel || this.DbKind == DbKinds.Nothing)
            {
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
