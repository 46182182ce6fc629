/*
 * Lets the user choose an external data source (Excel, Access, Csv, Text, Oracle or SQL Server)
 * and a table, and writes every edit straight into the ExternalDatabase object given to the
 * constructor. The text box and radio handlers copy their values into that object, and MaskControl
 * then enables only the fields that suit the current DbKind and the data entered so far. The
 * browse buttons open file dialogs, or they connect and list databases or tables in
 * SelectDBTableForm. OK validates the input, opens the source, loads it with CreateDataSet and can
 * store the file path relative to CurrentPath before closing with DialogResult.OK. In DiffWindow
 * mode, colmunsNames must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using EvvoDex.Template.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Database
{
    public partial class SelectExDBForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key column picked in KeyNamecomboBox in DiffWindow mode. It stays empty until a
        /// selection is made.
        /// </summary>
        public string diffKeyName = string.Empty;
        #region 文言コンスタント
        /// <summary>
        /// メッセージ定数
        /// </summary>
        private const string diffDriveMsg = "カレントドライブと入力されたドライブが違う場合は相対パスを指定できません。";
        /// <summary>
        /// Warning texts that ErrorMessage picks by CHECK_RESULT value. NONE has no text.
        /// </summary>
        private const string pathNotExistMsg = "指定されたパスにファイルがありません。";
        private const string pathLengthMsg = "指定されたパス長が制限オーバーです。";
        private const string combDisAgreeMsg = "入力されたパス情報が不正、または相対パス、絶対パスの組み合わせが不正です。";
        #endregion

        #region 共通関数
        /// <summary>
        /// チェック結果列挙体
        /// </summary>
        private enum CHECK_RESULT
        {
            /// <summary>
            /// なし
            /// </summary>
            NONE,
            /// <summary>
            /// ドライブミスマッチ
            /// </summary>
            DIFF_DRIVE,
            /// <summary>
            /// パス長オーバー
            /// </summary>
            PATH_LENGTH_OVER,
            /// <summary>
            /// パス不正
            /// </summary>
            NOT_EXIST_PATH,
            /// <summary>
            /// 相対/絶対,拡張子組み合わせ不正
            /// </summary>
            COMBINATION_DISAGREEMENT
        }
        #endregion

        /// <summary>
        /// 外部データベースオブジェクト
        /// </summary>
        public ExternalDatabase _externalDatabase;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exdb">外部データベースオブジェクト</param>
        public SelectExDBForm(ExternalDatabase exdb,bool defflag,SelectExDBFormUI ui)
        {
            // The controls must exist before the code below sets their Checked, Visible and Text
            // values.
            this.InitializeComponent();
            UtilityResource.SetIcon(this);
            // Every handler writes into this object as soon as a field changes, so the caller's
            // object already holds the edits even if the dialog is cancelled.
            _externalDatabase = exdb;
            // The import box starts checked only when defflag is set and the product type is
            // CARD_SE. Every other case leaves it unchecked.
            if (defflag)
            {
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // Changing Checked to true raises innerDBUseCheckBox_CheckedChanged at once,
                    // before diffDBMode is assigned below. _externalDatabase is already set, so
                    // that handler's null guard passes.
                    this.innerDBUseCheckBox.Checked = true;
                }
                else
                {
                    this.innerDBUseCheckBox.Checked = false;
                }

            }
            else
            {
                this.innerDBUseCheckBox.Checked = false;
            }

            // The mode decides the layout. Normal shows the import checkbox, while DiffWindow
            // hides it, retitles the dialog and uses dbSettingGroupBox for the key-column picker.
            diffDBMode = ui;

            if (diffDBMode == SelectExDBFormUI.Normal)
            {
                this.innerDBUseCheckBox.Visible = true;
                this.dbSettingGroupBox.Text = "参照オプション";
                KeyNameText.Visible = false;
                KeyNamecomboBox.Visible = false;
            }
            else
            {
                this.Text = "データベース差分インポート";
                this.innerDBUseCheckBox.Visible = false;
                this.dbSettingGroupBox.Text = "キーとなる項目";
                KeyNameText.Visible = true;
                KeyNamecomboBox.Visible = true;
            }
        }
        #endregion

        #region 初期化

        private void SelectOleDBForm_Load(object sender, System.EventArgs e)
        {
            // Order matters here. SetDBInfo runs while _isInitialized is still false, so the
            // SelectedIndexChanged events raised by filling cbDbType do not write the combo index
            // back into DbKind. MaskControl then sets enabled states for the restored values, and
            // only after that do combo changes reach the object.
            SetDBInfo();

            MaskControl();

            //Form確認ボタン設定
            this.AcceptButton = this.buttonOK;
            // With CancelButton set, pressing Esc closes the dialog the same way as buttonCancel,
            // which carries DialogResult.Cancel from the designer.
            this.CancelButton = this.buttonCancel;

            this._isInitialized = true;
        }

        private void SetDBInfo()
        {
            // Each index assignment that changes the selection raises
            // cbDbType_SelectedIndexChanged. Before initialization that handler leaves DbKind
            // alone but blanks the five text boxes, which is why the boxes are filled only after
            // both assignments.
            cbDbType.SelectedIndex = 0;
            // A Nothing kind becomes Excel, so a blank object opens with the first combo entry.
            if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Nothing)
                _externalDatabase.DbKind = ExternalDatabase.DbKinds.Excel;

            // The enum's numeric value is used as the combo index, so the item order (Excel,
            // Access, Csv, Text, Oracle, Microsoft SQL Server) must match the DbKinds numbering.
            // cbDbType_SelectedIndexChanged relies on the same mapping in reverse.
            cbDbType.SelectedIndex = (int)_externalDatabase.DbKind;

            // Each assignment raises the matching TextChanged handler. That handler writes the
            // same value back into the object and, for the server and database names, runs
            // MaskControl again.
            tbServerName.Text = _externalDatabase.ServerName;

            // Only radioAuthTypeWindows has a handler. Because both radios share groupBox2,
            // checking one unchecks the other when it was set, so that single handler keeps
            // IsTrustedConnection in step.
            if (_externalDatabase.IsTrustedConnection)
                this.radioAuthTypeWindows.Checked = true;
            else
                this.radioAuthTypeUidPwd.Checked = true;

            tbUserId.Text = _externalDatabase.UserId;
            tbPassword.Text = _externalDatabase.PassWord;
            // tbDbName_TextChanged finds DatabaseName equal to the new text and reloads tbTblName
            // from TableName, so the stored table name survives this step.
            tbDbName.Text = _externalDatabase.DatabaseName;
            tbTblName.Text = _externalDatabase.TableName;

            // Read-only display of the path that ChangeRelativePath and PathExist measure relative
            // paths from.
            currentPathTextBox.Text = _externalDatabase.CurrentPath;

            // Diff import loads the key-column list and uses full paths only. The current-path
            // display is blanked, the relative box is left unchecked, and the PathType restore
            // below is skipped.
            if (diffDBMode == SelectExDBFormUI.DiffWindow)
            {
                this.dbPathComboBox_SetItems(colmunsNames);
                currentPathTextBox.Text = "";
                registRelativePathCheckBox.Checked = false;
                return;
            }

            // Checking the box raises registRelativePathCheckBox_CheckedChanged, which writes
            // PathType back. Unchecking an already clear box raises nothing, so PathType stays as
            // loaded.
            if (_externalDatabase.PathType == PATH_TYPE.RELACTIVE)
            {
                registRelativePathCheckBox.Checked = true;
                currentPathTextBox.Text = _externalDatabase.CurrentPath;
            }
            else
            {
                registRelativePathCheckBox.Checked = false;
            }

        }

        /// <summary>
        /// Column names for the key picker. They must be assigned and non-empty before a DiffWindow
        /// form loads, because dbPathComboBox_SetItems reads items[0].
        /// </summary>
        public List<string> colmunsNames;

        /// <summary>
        /// Appends the names to KeyNamecomboBox and, when the first name is not empty, sets the
        /// combo text to it so the first column becomes the default key. An empty list makes
        /// items[0] throw.
        /// </summary>
        public void dbPathComboBox_SetItems(List<string> items)
        {
            this.KeyNamecomboBox.Items.AddRange(items.ToArray());
            if (items[0] != string.Empty)
            {
                this.KeyNamecomboBox.Text = items[0];
            }
        }

        #endregion 初期化

        #region mcl1
        /// <summary>
        /// 接続テスト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            TestConnection();
        }

        /// <summary>
        /// Opens the connection only to report success or failure, using whatever the handlers have
        /// written into the object so far. Nothing is read, and Close runs after either message.
        /// </summary>
        private void TestConnection()
        {
            this.Cursor = Cursors.WaitCursor;
            bool ret = _externalDatabase.Open();
            this.Cursor = Cursors.Default;

            if (ret)
            {
                MessageBox.Show("データベースの接続に成功しました。",
                        Resources.MessageSubtitleInfo,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("データベースの接続に失敗しました。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
            }
            _externalDatabase.Close();
        }

        #endregion

        #region データベース名参照
        /// <summary>
        /// データベース参照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDBSelect_Click(object sender, EventArgs e)
        {
            // Browsing depends on the kind. SQL Server lists the databases on the server. Excel
            // and Access pick a file and go straight on to table selection. Text and Csv pick a
            // file only. Oracle has no branch, and OracleUiMask keeps this button disabled.
            if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.MsSqlServer)
            {
                SqlSelection();
                return;
            }
            else if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Excel ||
                        _externalDatabase.DbKind == ExternalDatabase.DbKinds.Access)
            {
                System.Windows.Forms.DialogResult ret = Excel_AccessConnection();
                // Table selection follows only when the dialog was confirmed and a file name is
                // present. By then tbDbName_TextChanged has stored the name in DatabaseName and,
                // if a different file replaced a previous one, cleared tbTblName.
                if (ret ==
                    System.Windows.Forms.DialogResult.OK &&
                    tbDbName.Text != string.Empty)
                {
                    //テーブル選択
                    OpenTableInfo();
                }
            }
            else if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Txt ||
                        _externalDatabase.DbKind == ExternalDatabase.DbKinds.Csv)
            {
                Txt_CsvConnection();
            }
        }

        /// <summary>
        /// Fills tbDbName only. Text and Csv offer no table to choose, and cancelling the dialog
        /// leaves the name unchanged.
        /// </summary>
        private void Txt_CsvConnection()
        {
            System.Windows.Forms.OpenFileDialog exdbOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            // RestoreDirectory makes the dialog put the process working directory back when it
            // closes.
            exdbOpenFileDialog.RestoreDirectory = true;

            if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Txt)
            {
                exdbOpenFileDialog.Filter = "データベース ファイル(*.TXT;)|*.TXT";  //Txt
            }
            else
            {
                exdbOpenFileDialog.Filter = "データベース ファイル(*.CSV;)|*.CSV";   //Csv
            }

            if (exdbOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbDbName.Text = exdbOpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Returns the dialog result so btnDBSelect_Click can decide whether to go on to table
        /// selection.
        /// </summary>
        private System.Windows.Forms.DialogResult Excel_AccessConnection()
        {
            System.Windows.Forms.OpenFileDialog exdbOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            exdbOpenFileDialog.RestoreDirectory = true;

            if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Excel)
            {
                exdbOpenFileDialog.Filter = "データベース ファイル(*.XLS;*.XLSX)|*.XLS;*.XLSX";
            }
            else
            {
                exdbOpenFileDialog.Filter = "データベース ファイル(*.MDB;*.ACCDB)|*.MDB;*.ACCDB";
            }

            System.Windows.Forms.DialogResult ret =
                exdbOpenFileDialog.ShowDialog();

            if (ret == System.Windows.Forms.DialogResult.OK)
            {
                tbDbName.Text = exdbOpenFileDialog.FileName;
            }
            return ret;
        }

        /// <summary>
        /// Connects with the current server and credentials, shows the sorted database names in
        /// SelectDBTableForm, and writes the chosen name to tbDbName. It returns false after a
        /// warning if connecting or listing fails, and true otherwise, even when the list dialog is
        /// cancelled.
        /// </summary>
        private bool SqlSelection()
        {
            bool ret = false;
            try
            {
                // The finally restores the normal cursor even if Open throws.
                this.Cursor = Cursors.WaitCursor;
                ret = _externalDatabase.Open();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            if (ret == false)
            {
                MessageBox.Show("指定されたデータベースに接続出来ません。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                return false;
            }

            List<string> databases = new List<string>();
            ret = _externalDatabase.GetDatabaseNames(databases);
            if (ret == false)
            {
                MessageBox.Show("デーベース情報の取得に失敗しました。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                return false;
            }

            //閉じるのが遅いのでここで一旦閉じる
            _externalDatabase.Close();
            databases.Sort();

            SelectDBTableForm tableForm =
                new SelectDBTableForm("データベース選択", "データベース一覧(&T)");
            tableForm.tableList = databases;
            DialogResult tableResult = tableForm.ShowDialog();

            if (tableResult == System.Windows.Forms.DialogResult.OK)
            {
                tbDbName.Text = tableForm.TableName;
            }
            return ret;
        }
        #endregion

        #region テーブル名参照

        private void btnTableSelct_Click(object sender, EventArgs e)
        {
            OpenTableInfo();
        }

        /// <summary>
        /// Used by the table browse button and by the Excel/Access path of btnDBSelect_Click. It
        /// checks the file extension against the kind, stores tbDbName in DatabaseName, connects,
        /// reads and sorts the table names, closes, and lets the user pick one. It returns false
        /// with a warning at the first failure, and true once the list was shown, whether or not a
        /// table was chosen.
        /// </summary>
        private bool OpenTableInfo()
        {
            //データベースの拡張子からサーバータイプとの整合性をチェック
            string extension = Path.GetExtension(tbDbName.Text).ToUpper();
            // The extension is compared upper-cased: for Excel, "Book.xlsx" gives ".XLSX" and
            // passes, while "Book.csv" fails. Only Excel and Access are checked, so SQL Server and
            // Oracle names go straight to Open.
            if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Excel)
            {
                if (extension != ".XLS" && extension != ".XLSX")
                {
                    MessageBox.Show("指定されたデータベース名とサーバーの種類が一致しません。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
            }
            else if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Access)
            {
                if (extension != ".MDB" &&
                    extension != ".MDBX" &&
                    extension != ".ACCDB")
                {
                    MessageBox.Show("指定されたデータベース名とサーバーの種類が一致しません。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
            }

            bool ret = false;
            _externalDatabase.DatabaseName = tbDbName.Text;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                ret = _externalDatabase.Open();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            if (ret == false)
            {
                // A failed Access connection to a file that does exist gets a password hint;
                // tbPassword is the only credential AccessUiMask enables. A missing file, or any
                // other kind, gets the plain message.
                if (_externalDatabase.DbKind == ExternalDatabase.DbKinds.Access &&
                    System.IO.File.Exists(tbDbName.Text))
                {
                    MessageBox.Show("指定されたデータベースに接続出来ません。パスワードの設定を確認してください。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                MessageBox.Show("指定されたデータベースに接続出来ません。",
                    Resources.Message_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            List<string> tables = new List<string>();
            ret = _externalDatabase.GetTableNames(tables);
            if (ret == false)
            {
                MessageBox.Show("テーブル情報の取得に失敗しました。",
                    Resources.Message_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            //閉じるのが遅いのでここで一旦閉じる
            _externalDatabase.Close();
            // Open and GetTableNames can both succeed while returning no tables, and this message
            // points the user to the user ID and password.
            if (tables.Count <= 0)
            {
                MessageBox.Show("テーブル情報が取得できません。ユーザID、パスワードを確認してください。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                return false;
            }

            tables.Sort();

            SelectDBTableForm tableForm = new SelectDBTableForm();
            tableForm.tableList = tables;
            DialogResult tableResult = tableForm.ShowDialog();

            if (tableResult == System.Windows.Forms.DialogResult.OK)
            {
                tbTblName.Text = tableForm.TableName;
            }
            // True even when the list dialog is cancelled.
            return true;
        }
        #endregion

        #region DB制御

        /// <summary>
        /// DB種別の変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before Load finishes, combo changes come from SetDBInfo itself, so DbKind is left as
            // loaded. Afterwards the index is parsed as a numeric enum string, so index 4 becomes
            // "4" and the DbKinds value 4. If parsing throws, DbKind becomes Nothing.
            if (this._isInitialized)
            {
                try
                {
                    _externalDatabase.DbKind =
                        (ExternalDatabase.DbKinds)System.Enum.Parse(
                                    typeof(ExternalDatabase.DbKinds),
                                    cbDbType.SelectedIndex.ToString());
                }
                catch
                {
                    _externalDatabase.DbKind = ExternalDatabase.DbKinds.Nothing;
                }
            }

            // The fields are blanked on every kind change. Each blanking that changes text raises
            // its handler, so after Load a type change also empties ServerName, UserId, PassWord,
            // DatabaseName and TableName in the object. Clearing tbDbName already clears tbTblName
            // through tbDbName_TextChanged.
            tbServerName.Text = string.Empty;
            tbUserId.Text = string.Empty;
            tbPassword.Text = string.Empty;
            tbDbName.Text = string.Empty;
            tbTblName.Text = string.Empty;

            // Runs after the fields are empty, so buttons that need a server or file name start
            // out disabled for the new kind.
            MaskControl();
        }

        /// <summary>
        /// DB サーバーによる表示制御
        /// </summary>
        private void MaskControl()
        {
            // Each listed kind sets the enabled state of all server, authentication, file, table,
            // test and browse controls. An unlisted kind, such as Nothing, changes nothing except
            // the label sync.
            switch (_externalDatabase.DbKind)
            {
                case ExternalDatabase.DbKinds.MsSqlServer:
                    SqlUiMask();
                    break;

                case ExternalDatabase.DbKinds.Oracle:
                    OracleUiMask();
                    break;

                case ExternalDatabase.DbKinds.Excel:
                    ExcelUiMask();
                    break;

                case ExternalDatabase.DbKinds.Access:
                    AccessUiMask();
                    break;

                case ExternalDatabase.DbKinds.Csv:
                    CsvUiMask();
                    break;

                case ExternalDatabase.DbKinds.Txt:
                    TxtUiMask();
                    break;

                default:
                    break;
            }

            //ラベルの制御
            LabelControlMask();
        }

        /// <summary>
        /// Each label takes the enabled state of the field beside it, so this must run after the
        /// per-kind mask has set those fields.
        /// </summary>
        private void LabelControlMask()
        {
            label1.Enabled = tbServerName.Enabled;
            label2.Enabled = tbUserId.Enabled;
            label3.Enabled = tbPassword.Enabled;
            label6.Enabled = cbDbType.Enabled;
            lblDbName.Enabled = tbDbName.Enabled;
            lblTblName.Enabled = tbTblName.Enabled;
        }

        /// <summary>
        /// A Text file needs only a file name. Server, credential and table fields, the connection
        /// test and the table browse button stay disabled, and the relative-path controls follow
        /// SetRelativeUi.
        /// </summary>
        private void TxtUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = false;
            radioAuthTypeWindows.Enabled = false;
            radioAuthTypeUidPwd.Enabled = false;
            tbUserId.Enabled = false;
            tbPassword.Enabled = false;
            // DB選択ボタン
            tbDbName.Enabled = true;
            btnDBSelect.Enabled = true;
            // テーブル選択ボタン
            tbTblName.Enabled = false;
            btnTest.Enabled = false;
            btnTableSelct.Enabled = false;
            // テーブル情報のファイルを使うかボタン
            btnTableSelct.Enabled = false;

            SetRelativeUi();
        }

        /// <summary>
        /// Same layout as TxtUiMask.
        /// </summary>
        private void CsvUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = false;
            radioAuthTypeWindows.Enabled = false;
            radioAuthTypeUidPwd.Enabled = false;
            tbUserId.Enabled = false;
            tbPassword.Enabled = false;
            // DB選択ボタン
            tbDbName.Enabled = true;
            btnDBSelect.Enabled = true;
            // テーブル選択ボタン
            tbTblName.Enabled = false;
            btnTest.Enabled = false;
            btnTableSelct.Enabled = false;
            // テーブル情報のファイルを使うかボタン
            btnTableSelct.Enabled = false;

            SetRelativeUi();
        }

        /// <summary>
        /// Excel needs a file and a table name. The table browse button turns on only once tbDbName
        /// has text, and because tbDbName_TextChanged calls MaskControl, it updates while the user
        /// types.
        /// </summary>
        private void ExcelUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = false;
            radioAuthTypeWindows.Enabled = false;
            radioAuthTypeUidPwd.Enabled = false;
            tbUserId.Enabled = false;
            tbPassword.Enabled = false;
            // DB選択ボタン
            tbDbName.Enabled = true;
            btnDBSelect.Enabled = true;
            // テーブル選択ボタン
            tbTblName.Enabled = true;
            btnTest.Enabled = false;
            btnTableSelct.Enabled = false;
            // テーブル情報のファイルを使うかボタン
            if (tbDbName.Text.Length > 0)
            {
                btnTableSelct.Enabled = true;
            }

            SetRelativeUi();
        }

        /// <summary>
        /// Same as Excel except that tbPassword stays enabled.
        /// </summary>
        private void AccessUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = false;
            radioAuthTypeWindows.Enabled = false;
            radioAuthTypeUidPwd.Enabled = false;
            tbUserId.Enabled = false;
            tbPassword.Enabled = true;
            // DB選択ボタン
            tbDbName.Enabled = true;
            btnDBSelect.Enabled = true;
            // テーブル選択ボタン
            tbTblName.Enabled = true;
            btnTest.Enabled = false;
            btnTableSelct.Enabled = false;
            // テーブル情報のファイルを使うかボタン
            if (tbDbName.Text.Length > 0)
            {
                btnTableSelct.Enabled = true;
            }

            SetRelativeUi();
        }

        /// <summary>
        /// Oracle uses a user ID and password only, so the radios are forced to that choice and
        /// locked. If the Windows radio was checked, its handler now sets IsTrustedConnection to
        /// false. There is no database name or file browse, the test and table browse buttons wait
        /// for a server name, and relative storage is disabled.
        /// </summary>
        private void OracleUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = true;
            radioAuthTypeUidPwd.Checked = true;
            radioAuthTypeWindows.Checked = false;
            radioAuthTypeWindows.Enabled = false;
            radioAuthTypeUidPwd.Enabled = false;
            tbUserId.Enabled = true;
            tbPassword.Enabled = true;

            // DB選択ボタン
            tbDbName.Enabled = false;
            btnDBSelect.Enabled = false;
            // テーブル選択ボタン
            tbTblName.Enabled = true;
            btnTableSelct.Enabled = false;
            btnTest.Enabled = false;

            if (tbServerName.Text.Length > 0)
            {
                btnTest.Enabled = true;
                btnTableSelct.Enabled = true;
            }

            this.SetRelativeUiDisable();
        }

        /// <summary>
        /// SQL Server enables both authentication choices and all credentials. Buttons unlock in
        /// stages: the test and database browse buttons need a server name, and table browse also
        /// needs a database name. For example, server "srv" with an empty database turns on the
        /// test and database browse buttons but leaves table browse off.
        /// </summary>
        private void SqlUiMask()
        {
            // サーバー情報
            tbServerName.Enabled = true;
            radioAuthTypeWindows.Enabled = true;
            radioAuthTypeUidPwd.Enabled = true;
            tbUserId.Enabled = true;
            tbPassword.Enabled = true;

            // DB選択ボタン
            tbDbName.Enabled = true;
            tbTblName.Enabled = true;
            btnDBSelect.Enabled = false;
            btnTableSelct.Enabled = false;
            btnTest.Enabled = false;

            // テーブル情報のファイルを使うかボタン
            if (tbServerName.Text.Length > 0)
            {
                btnTest.Enabled = true;
                btnDBSelect.Enabled = true;
                if (tbDbName.Text.Length > 0)
                {
                    btnTableSelct.Enabled = true;
                }
            }

            this.SetRelativeUiDisable();
        }

        /// <summary>
        /// Server kinds have no file path to store relatively, so the checkbox and the current-path
        /// display are turned off.
        /// </summary>
        private void SetRelativeUiDisable()
        {
            this.registRelativePathCheckBox.Enabled = false;
            this.CurrentPathLabel.Enabled = false;
            this.currentPathTextBox.Enabled = false;
        }

        /// <summary>
        /// File kinds allow relative storage only in Normal mode, and only when the data is
        /// referenced rather than imported. This must agree with innerDBUseCheckBox_CheckedChanged,
        /// which sets the same three controls.
        /// </summary>
        private void SetRelativeUi()
        {
            if (this.diffDBMode == SelectExDBFormUI.Normal)
            {
                if (this.innerDBUseCheckBox.Checked == false)
                {
                    this.registRelativePathCheckBox.Enabled = true;
                    this.CurrentPathLabel.Enabled = true;
                    this.currentPathTextBox.Enabled = true;
                }
                else
                {
                    this.registRelativePathCheckBox.Enabled = false;
                    this.CurrentPathLabel.Enabled = false;
                    this.currentPathTextBox.Enabled = false;
                }
            }
            else
            {
                this.registRelativePathCheckBox.Enabled = false;
                this.CurrentPathLabel.Enabled = false;
                this.currentPathTextBox.Enabled = false;
            }
        }

        /// <summary>
        /// サーバー認証変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioAuthTypeWindows_CheckedChanged(object sender,
            EventArgs e)
        {
            _externalDatabase.IsTrustedConnection = radioAuthTypeWindows.Checked;
        }

        private void tbServerName_TextChanged(object sender, EventArgs e)
        {
            _externalDatabase.ServerName = tbServerName.Text;
            // MaskControl runs again on each keystroke, so the test and browse buttons follow
            // whether a server name exists.
            MaskControl();
        }

        private void tbUserId_TextChanged(object sender, EventArgs e)
        {
            _externalDatabase.UserId = tbUserId.Text;
        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            _externalDatabase.PassWord = tbPassword.Text;
        }

        private void tbDbName_TextChanged(object sender, EventArgs e)
        {
            //データベース名が変更されたらテーブル名をクリアする
            if (_externalDatabase.DatabaseName != string.Empty)
            {
                if (_externalDatabase.DatabaseName != tbDbName.Text)
                {
                    tbTblName.Text = string.Empty;
                }
                else
                {
                    tbTblName.Text = _externalDatabase.TableName;
                }
            }
            // Stored only after the comparison above, which needs the previous value.
            _externalDatabase.DatabaseName = tbDbName.Text;
            MaskControl();
        }

        private void tbTblName_TextChanged(object sender, EventArgs e)
        {
            _externalDatabase.TableName = tbTblName.Text;
        }
        #endregion

        #region OK, Cancel

        /// <summary>
        /// False until SelectOleDBForm_Load finishes. Only cbDbType_SelectedIndexChanged reads it.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// 確認ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //データベース、テーブル名チェック

            //「キャンセル」ボタンと異なって”OK”ボタンには
            //DialogResult値を指定しないことが望ましい。

            //ダイアログを閉じる直前にDialogResultを代入することは、「キャンセル」
            //機能の実現を難しくするだけであり、一般的ではないのでその設定が
            //どこにも見うけられない場合はしないように。

            //ダイアログの終了を外部から取り消す方法は、
            //[ダイアログ名].DialogResult = System.Windows.Forms.DialogResult.None;
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            bool connMode = false;

            // Any early return below leaves DialogResult at None, so the dialog stays open for the
            // user to correct the input.
            if (CheckInsertData() == false)
            {
                return;
            }

            //データベース接続チェック、スキーマ情報を取得
            try
            {
                // ConnectCheck sets the wait cursor but does not reset it. This finally resets it
                // and closes the connection again, whatever happened.
                connMode = ConnectCheck();
                if (connMode == false)
                {
                    return;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                _externalDatabase.Close();
            }

            // The import choice is saved to user settings only in Normal mode, where the checkbox
            // is visible.
            if (this.diffDBMode == SelectExDBFormUI.Normal)
            {
                UserSettings.Current.ReferenceDBSetting = this.innerDBUseCheckBox.Checked;
            }
            
            // For referenced data with PathType RELACTIVE, the path is rewritten relative to
            // CurrentPath and then verified; on failure, the relative path is dropped and the
            // dialog stays open. Imported data always records a full path.
            if (this.innerDBUseCheckBox.Checked == false)
            {
                if (_externalDatabase.PathType == PATH_TYPE.RELACTIVE)
                {
                    _externalDatabase.RelativeDBPath = ChangeRelativePath(tbDbName.Text);
                    if (CheckRelativePath(_externalDatabase.RelativeDBPath) == false)
                    {
                        _externalDatabase.RelativeDBPath = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                _externalDatabase.RelativeDBPath = string.Empty;
                _externalDatabase.PathType = PATH_TYPE.FULL;
            }

            //Close フォームが閉じられ、フォーム オブジェクトが破棄されない状態でコピーバックしているため２回目は存在ない反映ができない
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Checks run in order and only the first problem is reported: the server name when its box
        /// is enabled (SQL Server, Oracle), the database name for every kind except Oracle, and the
        /// table name when its box is enabled (all kinds except Text and Csv).
        /// </summary>
        private bool CheckInsertData()
        {
            bool retVal = true;

            if (tbServerName.Enabled == true &&
                tbServerName.Text.Length == 0)
            {
                MessageBox.Show("接続サーバー名が設定されていません。",
                    Resources.Message_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                retVal = false;
            }
            else if (tbDbName.Text.Length == 0 &&
                _externalDatabase.DbKind != ExternalDatabase.DbKinds.Oracle)
            {
                MessageBox.Show("データベース名が設定されていません。",
                    Resources.Message_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                retVal = false;
            }
            else if (tbTblName.Enabled == true && tbTblName.Text.Length == 0)
            {
                MessageBox.Show("テーブル名が設定されていません。",
                    Resources.Message_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Opens the source and runs CreateDataSet(true) as a final check that data can be read.
        /// Either failure shows a warning and returns false, and the finally closes the connection
        /// in every case.
        /// </summary>
        private bool ConnectCheck()
        {
            bool ret = false;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                ret = _externalDatabase.Open();
                if (ret == false)
                {
                    MessageBox.Show("指定されたデータベースに接続出来ません。",
                                Resources.Message_Warning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return false;
                }

                ret = _externalDatabase.CreateDataSet(true);
                if (ret == false)
                {
                    MessageBox.Show("指定されたデーベースからデータが取得出来ません。",
                        Resources.Message_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

            }
            finally
            {
                _externalDatabase.Close();
            }
            return ret;
        }

        /// <summary>
        /// Set once in the constructor. Normal or DiffWindow decides the layout and whether
        /// relative paths and the import setting apply.
        /// </summary>
        private Common.SelectExDBFormUI diffDBMode;

        private void KeyNamecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the public diffKeyName in step with the combo selection.
            this.diffKeyName = this.KeyNamecomboBox.SelectedItem.ToString();
        }
        #endregion

        private void innerDBUseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Returns when no ExternalDatabase was given.
            if (this._externalDatabase == null)
            {
                return;
            }

            // In DiffWindow mode the checkbox is hidden, and the relative-path controls stay as
            // SetRelativeUi left them.
            if (this.diffDBMode == SelectExDBFormUI.DiffWindow)
            {
                return;
            }

            if (this.innerDBUseCheckBox.Checked)
            {
                //データベースを取り込む
                this.registRelativePathCheckBox.Enabled = false;
                this.CurrentPathLabel.Enabled = false;
                this.currentPathTextBox.Enabled = false;
            }
            else
            {
                // Unchecking turns relative storage back on only for file kinds. SQL Server and
                // Oracle keep it off, matching SetRelativeUiDisable.
                if(_externalDatabase.DbKind == ExternalDatabase.DbKinds.MsSqlServer || 
                    _externalDatabase.DbKind == ExternalDatabase.DbKinds.Oracle)
                {
                    this.registRelativePathCheckBox.Enabled = false;
                    this.CurrentPathLabel.Enabled = false;
                    this.currentPathTextBox.Enabled = false;
                }
                else
                {
                    //データベースを参照する
                    this.registRelativePathCheckBox.Enabled = true;
                    this.CurrentPathLabel.Enabled = true;
                    this.currentPathTextBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 相対パスで記録チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void registRelativePathCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Apart from the import branch in buttonOK_Click, this is the only place in the form
            // that sets PathType. PathExist failing in CheckRelativePath unchecks the box, which
            // sets PathType back to FULL.
            if (registRelativePathCheckBox.Checked)
                _externalDatabase.PathType = PATH_TYPE.RELACTIVE;
            else
                _externalDatabase.PathType = PATH_TYPE.FULL;

        }
        /// <summary>
        /// 相対パス取得
        /// </summary>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        private bool CheckRelativePath(string relativePath)
        {
            // Only checked, file-based relative storage is tested; in every other case the path
            // passes. The drive is compared first, and then PathExist resolves the stored relative
            // path and confirms that the file exists. Any exception is shown in full and counts as
            // a failure.
            bool ret = false;
            try
            {

                if ((registRelativePathCheckBox.Checked == true) &&
                    (_externalDatabase.DbKind != ExternalDatabase.DbKinds.MsSqlServer) &&
                     (_externalDatabase.DbKind != ExternalDatabase.DbKinds.Oracle)
                )
                {
                    if (CheckDriveForRelative() == false)
                    {
                        ErrorMessage(false, CHECK_RESULT.DIFF_DRIVE);
                        return ret;
                    }

                    //カレントパスの取得も行うため、ステップ実行
                    if (PathExist() == false)
                    {
                        // Unchecking raises registRelativePathCheckBox_CheckedChanged, so PathType
                        // becomes FULL. The next OK press then keeps the full path and skips this
                        // check.
                        registRelativePathCheckBox.Checked = false;
                        ErrorMessage(false, CHECK_RESULT.NOT_EXIST_PATH);
                        return ret;
                    }
                }
                ret = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(),
                    Resources.Message_Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return ret;
        }

        /// <summary>
        /// 相対パスに変換
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <returns>相対パス</returns>
        public string ChangeRelativePath(String fullPath)
        {

            // Computes the path through URIs. MakeRelativeUri works from the folder holding the
            // base's last segment, so a CurrentPath without an extension gets
            // Resources.DummyTextNameString appended first. For example, base "C:\work\doc.x" and
            // "C:\data\My File.xls" give "../data/My%20File.xls", which becomes "..\data\My
            // File.xls" on Windows. Any failure returns an empty string.
            String basePath = _externalDatabase.CurrentPath;

            String extention = Path.GetExtension(basePath);
            if (extention == String.Empty)
            {
                basePath += Resources.DummyTextNameString;
            }


            string newPath = string.Empty;
            try
            {
                System.Uri baseUri = new System.Uri(basePath);
                // An absolute fullPath replaces the base, while a relative one is resolved against
                // the base first.
                System.Uri newUri = new System.Uri(baseUri, fullPath);
                System.Uri relativeUri = baseUri.MakeRelativeUri(newUri);

                newPath = relativeUri.ToString();
                // The relative URI string is percent-encoded, for example a space becomes "%20".
                // Decoding restores the real file name before the separators are changed to
                // the system path separator.
                newPath = System.Uri.UnescapeDataString(newPath);
                newPath = newPath.Replace('/', Path.DirectorySeparatorChar);
            }
            catch
            {
                //Do nothing
            }
            return newPath;
        }

        //相対パスのドライブ判定
        private bool CheckDriveForRelative()
        {
            // Passes at once when relative storage is off or the kind is a server. Otherwise it
            // compares Path.GetPathRoot of both paths as strings: "D:\data\a.xls" against
            // "C:\work\doc.x" gives "D:\" and "C:\", a mismatch. A path that makes GetPathRoot
            // throw also counts as a mismatch.
            if ((registRelativePathCheckBox.Checked == false) ||
                _externalDatabase.DbKind == ExternalDatabase.DbKinds.MsSqlServer ||
                _externalDatabase.DbKind == ExternalDatabase.DbKinds.Oracle)
                return true;

            string driveDB = string.Empty;
            string driveCurrent = string.Empty;
            try
            {
                driveDB = Path.GetPathRoot(tbDbName.Text);
                driveCurrent = Path.GetPathRoot(_externalDatabase.CurrentPath);
            }
            catch
            {
                return false;
            }

            // 相対パスは同じドライブでないと指定不可
            if (driveDB == driveCurrent)
                return true;

            return false;
        }
        //相対パスの場合、実行フォルダを変更してからデータベース名のフルパスを確認＆取得
        private bool PathExist()
        {
            // Changes shared state. A CurrentPath whose file name has no dot gets "dummy.txt"
            // appended in the object itself, and the process working directory moves to its folder
            // so GetFullPath can resolve RelativeDBPath. For example, "C:\work" becomes
            // "C:\work\dummy.txt", and "..\data\a.xls" then resolves to "C:\data\a.xls". Errors
            // are swallowed; the path then stays empty, and File.Exists returns false for it.
            string dbNameFullPath = string.Empty;
            try
            {
                //カレントファイルを代入する。カレントパスに拡張子がない場合はdummy.txtを付加して、フォルダをカレントにする
                string currentExtension = Path.GetFileName(_externalDatabase.CurrentPath);
                if (currentExtension != null)
                {
                    string[] extPath = currentExtension.Split('.');
                    if (extPath.Length < 2)
                    {
                        _externalDatabase.CurrentPath += Path.DirectorySeparatorChar + "dummy.txt";
                    }
                }

                string dir = Path.GetDirectoryName(_externalDatabase.CurrentPath);
                Environment.CurrentDirectory = dir;

                // The else branch uses the full path from the box. CheckRelativePath calls this
                // only when the first branch applies.
                if ((registRelativePathCheckBox.Checked == true) &&
                    (_externalDatabase.DbKind != ExternalDatabase.DbKinds.MsSqlServer) &&
                     (_externalDatabase.DbKind != ExternalDatabase.DbKinds.Oracle))
                    dbNameFullPath = Path.GetFullPath(_externalDatabase.RelativeDBPath);
                else
                    dbNameFullPath = tbDbName.Text;
            }
            catch (Exception)
            {
            }

            return File.Exists(dbNameFullPath);
        }

        // メッセージ表示
        private bool ErrorMessage(bool ret, CHECK_RESULT result)
        {
            // Looks up the message for result and shows it as a warning. It always returns false,
            // whatever ret was passed, and NONE maps to an empty message.
            string msg_txt = string.Empty;
            switch (result)
            {
                case CHECK_RESULT.DIFF_DRIVE:
                    msg_txt = diffDriveMsg;
                    break;
                case CHECK_RESULT.NOT_EXIST_PATH:
                    msg_txt = pathNotExistMsg;
                    break;
                case CHECK_RESULT.PATH_LENGTH_OVER:
                    msg_txt = pathLengthMsg;
                    break;
                case CHECK_RESULT.COMBINATION_DISAGREEMENT:
                    msg_txt = combDisAgreeMsg;
                    break;
            }

            ret = false;
            MessageShow(msg_txt, Resources.Message_Warning);
            return ret;
        }

        private void MessageShow(string msg, string title)
        {
            // Every message shown through this helper uses the warning icon and a single OK
            // button.
            MessageBox.Show(msg,
                        title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
        }
    }
}
