/*
 * Asks for three existing files, a form template and two Access databases, and returns their paths
 * to the caller through FormPath, DbPath and PassPath. On load it pre-fills the two database boxes
 * from fixed locations on the system drive when those files exist, and each browse button fills
 * its own box from a file dialog. OK checks that all three boxes are filled and that each file
 * exists. On failure it warns and sets the cancel flag, which FormClosing turns into a cancelled
 * close so the dialog stays open.
 */
using System;

using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 名刺発行支援ツールインポートフォーム
    /// </summary>
    public partial class CardToolImportForm : Form
    {
        #region 定数
        /// <summary>
        /// 名刺発行支援ツールデータベースの初期パス
        /// </summary>
        private const string bussinessCardPath
            = @"\Documents and Settings\All Users\Documents\BizcardICP\BusinessCard.mdb";
        /// <summary>
        /// 名刺発行支援ツールユーザーデータベースの初期パス
        /// </summary>
        private const string usersPath
            = @"\Documents and Settings\All Users\Documents\BizcardICP\Users.MDB";
        #endregion

        #region 変数
        /// <summary>
        /// キャンセルしたかどうか
        /// </summary>
        private bool cancel = false;
        /// <summary>
        /// ユーザーパスワードのパス
        /// </summary>
        private string passPath = string.Empty;
        /// <summary>
        /// 名刺データベースのパス
        /// </summary>
        private string dbPath = string.Empty;
        /// <summary>
        /// テンプレートファイルのパス
        /// </summary>
        private string formPath = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// ユーザーパスワードのパスを受け渡しするプロパティ
        /// </summary>
        public string PassPath
        {
            // Written only by okButton_Click after both checks pass, so a caller should read it
            // after ShowDialog returns OK; until then it holds the caller's value or an empty
            // string.
            get { return passPath; }
            set { passPath = value; }
        }
        /// <summary>
        /// 名刺データベースのパスを受け渡しするプロパティ
        /// </summary>
        public string DbPath
        {
            get { return dbPath; }
            set { dbPath = value; }
        }
        /// <summary>
        /// テンプレートファイルのパスを受け渡しするプロパティ
        /// </summary>
        public string FormPath
        {
            get { return formPath; }
            set { formPath = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CardToolImportForm()
        {
            InitializeComponent();

            // Without this hook the OK button's DialogResult would always close the dialog, even
            // when validation failed.
            this.FormClosing += new FormClosingEventHandler(CardToolImportForm_FormClosing);
            UtilityResource.SetIcon(this);
        }
        /// <summary>
        /// 閉じる際に終了する条件をクリアして終了を取りやめる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardToolImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The OK button's DialogResult closes the modal dialog after its Click handler
            // returns, so this reads the flag that handler just set; true blocks the close.
            e.Cancel = cancel;
            // Reset so that a later close, such as the Cancel button or the Escape key, is not
            // blocked by an earlier failed OK.
            cancel = false;
        }
        #endregion

        #region ボタン押下イベント
        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (InputCheck())
            {
                if (IsFileExist())
                {
                    // The properties are copied only here, so after a cancelled dialog they keep
                    // their previous values.
                    this.FormPath = formPathTextBox.Text;
                    this.PassPath = passTextBox.Text;
                    this.DbPath = dbPathTextBox.Text;

                    this.cancel = false;
                }
                else
                {
                    MessageBox.Show("存在しないパスが設定されています。",
                        "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // FormClosing reads this and cancels the close that the button's DialogResult
                    // triggers.
                    this.cancel = true;
                    return;
                }
            }
            else
            {
                MessageBox.Show("入力されていない項目があります。",
                    "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cancel = true;

                return;
            }
        }
        /// <summary>
        /// 入力が合っているかチェック
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            // Whitespace-only text counts as filled here and is left to the existence check.
            if (formPathTextBox.Text != string.Empty
                && dbPathTextBox.Text != string.Empty
                && passTextBox.Text != string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// パスにファイルが存在しているかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsFileExist()
        {
            // Checks the form file, then the database file, then the user file, and stops at the
            // first one that is missing; the result is true only when all three exist.
            bool isExist = System.IO.File.Exists(formPathTextBox.Text);
            if (isExist)
            {
                // フォームが存在した場合、次のパスが存在しているかどうか
                isExist = System.IO.File.Exists(dbPathTextBox.Text);
            }
            if (isExist)
            {
                // データベースのパスが存在した場合、次のパスが存在しているかどうか
                isExist = System.IO.File.Exists(passTextBox.Text);
            }

            return isExist;
        }
        /// <summary>
        /// パス登録（参照）ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void registButton_Clicked(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            // ボタン情報を取得
            Button cl = (Button)sender;
            // パスを取得するためのダイアログ
            OpenFileDialog ofd = new OpenFileDialog();
            
            // Only the form button gets the template filter; both database buttons share the
            // Access filter.
            if (cl == formRegistButton)
            {
                // フォームテンプレートの拡張子フィルタを適用する
                ofd.Filter = Properties.Resources.IddFileExtentionFilter;
            }
            else
            {
                // Access拡張子フィルタを適用する
                ofd.Filter = Properties.Resources.AccessDBFileExtentionFilter;
            }
            // Makes the dialog restore the current directory when it closes, so browsing does not
            // change the working directory for later relative paths.
            ofd.RestoreDirectory = true;

            DialogResult result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                // On a cancelled dialog filePath stays empty, and the matching box below is set to
                // that empty string.
                filePath = ofd.FileName;
            }

            // The sender is compared by reference with the three browse buttons, which are the
            // only controls wired to this handler.
            if (cl == formRegistButton)
            {
                formPathTextBox.Text = filePath;
            }
            else if (cl == dbRegistButton)
            {
                dbPathTextBox.Text = filePath;
            }
            else if (cl == passRegistButton)
            {
                passTextBox.Text = filePath;
            }
        }
        #endregion

        #region コントロール関係
        /// <summary>
        /// 開始時に行う動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardToolImportForm_Load(object sender, EventArgs e)
        {
            SetBussinessCard();
        }
        /// <summary>
        /// 名刺発行支援ツールのデータベースを含むフォルダを探す
        /// その後それぞれのデータベースのパスが存在すればそのまま入力する
        /// </summary>
        private void SetBussinessCard()
        {
            // C:\ パスの取得
            string drivePath = Environment.GetEnvironmentVariable("SystemDrive");
            // SystemDrive has no trailing backslash and each constant begins with one, so "C:"
            // yields C:\Documents and Settings\All Users\Documents\BizcardICP\BusinessCard.mdb.
            string cardPath = drivePath + bussinessCardPath;
            string userPath = drivePath + usersPath;

            // A box is filled only when its file is there, and the form template box is never
            // pre-filled.
            if (System.IO.File.Exists(cardPath))
            {
                dbPathTextBox.Text = cardPath;
            }

            if ( System.IO.File.Exists(userPath))
            {
                passTextBox.Text = userPath;
            }
        }
        #endregion
    }
}
