/*
 * Dialog for choosing a database file and storing its location in a shared DBPathInfo, either as a
 * full path or as a path relative to DBPathInfo.CurrentPath. Load copies CurrentPath, FullPath and
 * PathType into the controls. The Browse button and the relative-path check box fill the text box
 * and keep relativePath up to date. OK recomputes relativePath, validates it through
 * CheckListForPath and CheckPathValue, then writes DbPath, FullPath and PathType back into the
 * same DBPathInfo object. Validation in PathExist changes the process-wide current directory and
 * may append a file name to DBPathInfo.CurrentPath. The BInnerDB and BDiffInportDB properties
 * switch between the relative-path controls and the key-name drop-down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Web;
using EvvoDex.Core.Common;

namespace EvvoDex.Template
{
    /// <summary>
    /// DBパス情報指定フォーム
    /// </summary>
    public class DBPathRegistForm : Form
    {
        /// <summary>
        /// ドライブが異なる旨のメッセージ
        /// </summary>
        private const string diffDriveMsg
            = "カレントドライブと入力されたドライブが違う場合は相対パスを指定できません。";

        /// <summary>
        /// 指定したパスにファイルが存在しない旨のメッセージ
        /// </summary>
        private const string pathNotExistMsg
            = "指定されたパスにファイルがありません。";

        /// <summary>
        /// パス長が長すぎる旨のメッセージ
        /// </summary>
        private const string pathLengthMsg
            = "指定されたパス長が制限オーバーです。";

        /// <summary>
        /// 相対パス、絶対パスの異常組み合わせ指定メッセージ
        /// </summary>
        private const string combDisAgreeMsg
            = "入力されたパス情報が不正、または相対パス、絶対パスの組み合わせが不正です。";

        /// <summary>
        /// サブフォーム生成用のエレメント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// パス情報入力テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox dbPathTextBox;

        /// <summary>
        /// パス説明ラベル
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// ファイル参照ボタン
        /// </summary>
        private System.Windows.Forms.Button referenceButton;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// OKボタン
        /// </summary>
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// 相対パスを保存するかどうかのチェックボタン
        /// </summary>
        private System.Windows.Forms.CheckBox registRelativePathCheckBox;

        /// <summary>
        /// フォーム区切り
        /// </summary>
        public System.Windows.Forms.Panel panel3;

        /// <summary>
        /// フォーム区切り
        /// </summary>
        public System.Windows.Forms.Panel panel4;

        /// <summary>
        /// 現在のカレントパスを表示するテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox currentPathTextBox;

        /// <summary>
        /// Drop-down of key item names, visible only while BDiffInportDB is true;
        /// dbPathComboBox_SetItems fills it, and OK copies its selected index into SelectKeyIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox KeyNamecomboBox;

        /// <summary>
        /// Prompt label that is shown and hidden together with KeyNamecomboBox.
        /// </summary>
        private System.Windows.Forms.Label KeyNameText;

        /// <summary>
        /// カレントパス説明ラベル
        /// </summary>
        private System.Windows.Forms.Label CurrentPathLabel;

        /// <summary>
        /// DBパス情報クラス
        /// </summary>
        private DBPathInfo dbPathInfo;

        /// <summary>
        /// DBの種類（内部DBか外部DBか<br/>
        ///          取込みたい時にファイルが存在していると</br>
        ///          上書きするかしないかのようなダイアログが表示されるので、</br>
        ///		     それ回避するために更新できないようにする
        /// </summary>
        private bool bInnerDB = false;

        /// <summary>
        /// 別名のファイルでデータベースを取込むかのフラグ
        /// </summary>
        private bool bDiffInportDB = false;

        /// <summary>
        /// フォーム状態の破壊
        /// </summary>
        /// <param name="disposing">ブール値</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not on finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.dbPathTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.referenceButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.registRelativePathCheckBox = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.currentPathTextBox = new System.Windows.Forms.TextBox();
            this.CurrentPathLabel = new System.Windows.Forms.Label();
            this.KeyNamecomboBox = new System.Windows.Forms.ComboBox();
            this.KeyNameText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dbPathTextBox
            // 
            this.dbPathTextBox.Location = new System.Drawing.Point(95, 12);
            this.dbPathTextBox.Name = "dbPathTextBox";
            this.dbPathTextBox.Size = new System.Drawing.Size(266, 19);
            this.dbPathTextBox.TabIndex = 4;
            this.dbPathTextBox.TextChanged += new System.EventHandler(this.dbPathTextBox_TextChanged);
            this.dbPathTextBox.Enter += new System.EventHandler(this.dbPathTextBox_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "ファイルパス(&F) ：";
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(367, 10);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(75, 21);
            this.referenceButton.TabIndex = 3;
            this.referenceButton.Text = "参照(&R)";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(367, 82);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 21);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(286, 82);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 21);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // registRelativePathCheckBox
            // 
            this.registRelativePathCheckBox.AutoSize = true;
            this.registRelativePathCheckBox.Location = new System.Drawing.Point(14, 37);
            this.registRelativePathCheckBox.Name = "registRelativePathCheckBox";
            this.registRelativePathCheckBox.Size = new System.Drawing.Size(197, 16);
            this.registRelativePathCheckBox.TabIndex = 5;
            this.registRelativePathCheckBox.Text = "ドキュメントからの位置を記憶する(&M)";
            this.registRelativePathCheckBox.UseVisualStyleBackColor = true;
            this.registRelativePathCheckBox.CheckedChanged += new System.EventHandler(this.registRelativePathCheckBox_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(9, 78);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(438, 1);
            this.panel3.TabIndex = 50;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Location = new System.Drawing.Point(9, 77);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(438, 1);
            this.panel4.TabIndex = 49;
            // 
            // currentPathTextBox
            // 
            this.currentPathTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.currentPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.currentPathTextBox.Location = new System.Drawing.Point(79, 59);
            this.currentPathTextBox.Name = "currentPathTextBox";
            this.currentPathTextBox.Size = new System.Drawing.Size(363, 12);
            this.currentPathTextBox.TabIndex = 51;
            this.currentPathTextBox.Text = "";
            this.currentPathTextBox.ReadOnly = true;
            // 
            // CurrentPathLabel
            // 
            this.CurrentPathLabel.BackColor = System.Drawing.SystemColors.Control;
            this.CurrentPathLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CurrentPathLabel.Location = new System.Drawing.Point(12, 59);
            this.CurrentPathLabel.Name = "CurrentPathLabel";
            this.CurrentPathLabel.Size = new System.Drawing.Size(67, 12);
            this.CurrentPathLabel.Text = Properties.Resources.CurrentPathString;
            this.CurrentPathLabel.Visible = true;
            // 
            // KeyNamecomboBox
            // 
            this.KeyNamecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeyNamecomboBox.FormattingEnabled = true;
            this.KeyNamecomboBox.Location = new System.Drawing.Point(240, 37);
            this.KeyNamecomboBox.Name = "KeyNamecomboBox";
            this.KeyNamecomboBox.Size = new System.Drawing.Size(121, 20);
            this.KeyNamecomboBox.TabIndex = 52;
            this.KeyNamecomboBox.Visible = false;
            // 
            // KeyNameText
            // 
            this.KeyNameText.AutoSize = true;
            this.KeyNameText.Location = new System.Drawing.Point(42, 44);
            this.KeyNameText.Name = "KeyNameText";
            this.KeyNameText.Size = new System.Drawing.Size(180, 12);
            this.KeyNameText.TabIndex = 53;
            this.KeyNameText.Text = "キーとなる項目名を選択してください。";
            this.KeyNameText.Visible = false;
            // 
            // DBPathRegistForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(454, 109);
            this.Controls.Add(this.KeyNameText);
            this.Controls.Add(this.KeyNamecomboBox);
            this.Controls.Add(this.CurrentPathLabel);
            this.Controls.Add(this.currentPathTextBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.registRelativePathCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.referenceButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dbPathTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBPathRegistForm";
            this.Text = "データベース参照";
            this.Load += new System.EventHandler(this.DBPathRegistForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 内部/外部 DB判定用プロパティ
        /// true/内部　false/外部
        /// </summary>
		public bool BInnerDB
		{
			get { return bInnerDB; }
			set 
			{
				bInnerDB = value;
				// True hides the relative-path check box and the current-path display; false shows
				// them again. If set before the form is shown, the Load handler later reassigns
				// these same three Visible properties from UserSettings.
				this.registRelativePathCheckBox.Visible = bInnerDB ? false : true;
				this.currentPathTextBox.Visible = bInnerDB ? false : true;
				this.CurrentPathLabel.Visible = bInnerDB ? false : true;
			}
		}

        /// <summary>
        /// 別名でデータベースを取込むフラグ
        /// true/取込む　false/取込まない
        /// </summary>
        public bool BDiffInportDB
        {
            get { return bDiffInportDB; }
            set
            {
                bDiffInportDB = value;
                // Importing under another name hides the relative-path controls and shows the key
                // selection instead; false reverses both.
                this.registRelativePathCheckBox.Visible = bDiffInportDB ? false : true;
                this.currentPathTextBox.Visible = bDiffInportDB ? false : true;
                this.CurrentPathLabel.Visible = bDiffInportDB ? false : true;
                this.KeyNameText.Visible = bDiffInportDB;
                this.KeyNamecomboBox.Visible = bDiffInportDB;
            }
        }

        /// <summary>
        /// -1 means no key chosen; on OK it takes KeyNamecomboBox.SelectedIndex, which is also -1
        /// when nothing is selected.
        /// </summary>
        private int selectKeyIndex = -1;

        public int SelectKeyIndex
        {
            get { return selectKeyIndex; }
            set { selectKeyIndex = value; }
        }

        /// <summary>
        /// 処理結果の種類を限定する列挙型
        /// </summary>
        private enum CHECK_RESULT
        {
            /// <summary>
            /// エラーなし
            /// </summary>
            NONE,

            /// <summary>
            /// カレントドライブと指定したドライブが違います
            /// </summary>
            DIFF_DRIVE,

            /// <summary>
            /// パス文字列が多すぎます
            /// </summary>
            PATH_LENGTH_OVER,

            /// <summary>
            /// 指定したパスにファイルがありません
            /// </summary>
            NOT_EXIST_PATH,

            /// <summary>
            /// 相対パスチェックと絶対パスチェックの
            /// 組み合わせが不正です
            /// </summary>
            COMBINATION_DISAGREEMENT
        }

        /// <summary>
        /// Private classification used by GetPathType and PathTypeCheck; it is separate from
        /// DBPathInfo.PATH_TYPE, which is what OK stores.
        /// </summary>
        private enum PATH_TYPE
        {
            /// <summary>
            /// 絶対パス
            /// </summary>
            FULL,

            /// <summary>
            /// 相対パス
            /// </summary>
            RELATIVE,

            /// <summary>
            /// 不正なパス情報
            /// </summary>
            ILIGAL
        }

        /// <summary>
        /// DBパス
        /// </summary>
        private string currentDrv = string.Empty;

        /// <summary>
        /// フルパス一時保管場所
        /// </summary>
        private string fullPathTemp = string.Empty;

        /// <summary>
        /// 相対パス情報
        /// </summary>
        private string relativePath = string.Empty;

        /// <summary>
        /// DBパス情報でフォーム初期化
        /// </summary>
        /// <param name="_dbPathInfo">DBパス情報</param>
        public DBPathRegistForm(DBPathInfo _dbPathInfo)
        {
            this.InitializeComponent();
            // The caller's DBPathInfo is kept by reference, so OK and PathExist change the
            // caller's object directly.
            this.dbPathInfo = _dbPathInfo;
            UtilityResource.SetIcon(this);
        }

        /// <summary>
        /// 相対パス保存チェック
        /// </summary>
        /// <param name="sender">チェック処理を呼ぶもの</param>
        /// <param name="e">イベントオブジェクト</param>
        private void registRelativePathCheckBox_CheckedChanged(
            object sender,
            EventArgs e)
        {
            // With no path entered there is nothing to validate, so toggling the box is simply
            // accepted.
            if (this.dbPathTextBox.Text == string.Empty)
            {
                return;
            }
            try
            {
                // Unchecking needs no validation. The programmatic uncheck below re-enters this
                // handler and leaves here.
                if (!this.registRelativePathCheckBox.Checked)
                {
                    return;
                }
                if (!CheckDriveForRelative())
                {
                    // On a drive mismatch only the warning is shown and the box stays checked; OK
                    // runs the drive check again.
                    ErrorMessage(true,
                        CHECK_RESULT.DIFF_DRIVE);
                    return;
                }
                if (!PathExist())
                {
                    // The box is cleared before the warning. That re-raises CheckedChanged, which
                    // returns early because the box is now unchecked.
                    this.registRelativePathCheckBox.Checked = false;
                    ErrorMessage(true,
                        CHECK_RESULT.NOT_EXIST_PATH);
                }
            }
            catch (Exception tex)
            {
                MessageBox.Show(
                    tex.ToString(),
                    Properties.Resources.Message_Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            return;
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msg">表示するメッセージ</param>
        /// <param name="title">表示するタイトル</param>
        private void MessageShow(string msg, string title)
        {
            MessageBox.Show(
                  msg,
                  title,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">OKボタン押下により呼ばれたもの</param>
        /// <param name="e">イベントオブジェクト</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool ret = false;
            // relativePath is recomputed from the current text so that a hand-typed path is
            // validated and saved, not a stale Browse result.
            relativePath = ChangeRelativePath(
                this.dbPathTextBox.Text);
            // ret starts false and becomes true only when CheckPathValue reports NONE; otherwise a
            // warning is shown and the dialog stays open.
            CheckListForPath(ref ret);
            if (ret)
            {
                if (this.registRelativePathCheckBox.Checked)
                {
                    // If the conversion failed and gave an empty string, the previous DbPath is
                    // kept while FullPath and PathType are still updated.
                    if (relativePath != string.Empty)
                    {
                        dbPathInfo.DbPath = relativePath;
                    }
                    dbPathInfo.FullPath = this.dbPathTextBox.Text;
                    dbPathInfo.PathType = DBPathInfo.PATH_TYPE.RELACTIVE;
                }
                else
                {
                    // In full-path mode DbPath and FullPath both receive the entered text
                    // unchanged.
                    dbPathInfo.DbPath =
                        dbPathInfo.FullPath =
                            this.dbPathTextBox.Text;
                    dbPathInfo.PathType = DBPathInfo.PATH_TYPE.FULL;
                }
                // The key index is copied even when the drop-down is hidden, in which case it is
                // normally -1.
                this.SelectKeyIndex = this.KeyNamecomboBox.SelectedIndex;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }


        /// <summary>
        /// OKボタン押下時のパスチェック
        /// </summary>
        /// <param name="ret">チェック結果</param>
        private void CheckListForPath(ref bool ret)
        {
            CHECK_RESULT result = CHECK_RESULT.NONE;

            result = CheckPathValue();

            if (result == CHECK_RESULT.NONE)
            {
                ret = true;
                return;
            }
            // ErrorMessage always returns false, so ret stays false on every failure path.
            ret = ErrorMessage(ret, result);
        }
        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="ret">真偽値</param>
        /// <param name="result">チェック結果</param>
        /// <returns>真偽値</returns>
        private bool ErrorMessage(bool ret, CHECK_RESULT result)
        {
            string msg = string.Empty;
            // NONE has no case and would show an empty message; callers pass only failure results.
            switch (result)
            {
                case CHECK_RESULT.DIFF_DRIVE:
                    msg = diffDriveMsg;
                    break;
                case CHECK_RESULT.NOT_EXIST_PATH:
                    msg = pathNotExistMsg;
                    break;
                case CHECK_RESULT.PATH_LENGTH_OVER:
                    msg = pathLengthMsg;
                    break;
                case CHECK_RESULT.COMBINATION_DISAGREEMENT:
                    msg = combDisAgreeMsg;
                    break;
            }
            ret = false;
            MessageShow(msg, Properties.Resources.Message_Warning);
            return ret;
        }
        /// <summary>
        /// パス情報チェック
        /// </summary>
        /// <returns>結果</returns>
        private CHECK_RESULT CheckPathValue()
        {
            CHECK_RESULT result = CHECK_RESULT.NONE;
            if (this.dbPathTextBox.Text == string.Empty)
            {
                // Empty text counts as valid here; the OK button is disabled while the text is
                // empty, so OK does not reach this with empty input.
                return CHECK_RESULT.NONE;
            }
            // Existence is checked first. In relative mode PathExist resolves relativePath, which
            // okButton_Click has just recomputed.
            if (!PathExist())
            {
                return CHECK_RESULT.NOT_EXIST_PATH;
            }
            if (registRelativePathCheckBox.Checked)
            {
                // The drive check applies only when a relative path is to be stored.
                if (!CheckDriveForRelative())
                {
                    return CHECK_RESULT.DIFF_DRIVE;
                }
            }
            return result;
        }

        /// <summary>
        /// パス情報確認処理
        /// </summary>
        /// <returns>ブール真偽値</returns>
        private bool PathTypeCheck()
        {
            PATH_TYPE pt = GetPathType();

            // Rejects text that Path.GetFullPath cannot parse.
            if (pt == PATH_TYPE.ILIGAL)
            {
                return false;
            }
            // In relative mode the type must be RELATIVE; in full mode any type except RELATIVE is
            // accepted.
            if (this.registRelativePathCheckBox.Checked)
            {
                if (pt != PATH_TYPE.RELATIVE)
                {
                    return false;
                }
            }
            else
            {
                if (pt == PATH_TYPE.RELATIVE)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// パスの種類取得
        /// </summary>
        /// <returns></returns>
        private PATH_TYPE GetPathType()
        {
            string fullPath = string.Empty;

            try
            {
                // GetFullPath resolves relative text against the current directory, so any text it
                // accepts is classed as FULL and any text that throws is classed as ILIGAL.
                fullPath = Path.GetFullPath(dbPathTextBox.Text);
            }
            catch (Exception)
            {
                return PATH_TYPE.ILIGAL;
            }
            return PATH_TYPE.FULL;
        }

        /// <summary>
        /// ドライブの取得
        /// </summary>
        /// <returns>真偽値</returns>
        private bool CheckDriveForRelative()
        {
            // In full-path mode the drive does not matter, so this passes.
            if (!registRelativePathCheckBox.Checked)
            {
                return true;
            }
            string newRoot = string.Empty;
            string currentRoot = string.Empty;

            try
            {
                // Compares path roots. For example, "D:\data\a.mdb" has root "D:\" and CurrentPath
                // "C:\docs\r.doc" has root "C:\", so the result is false. A path that GetPathRoot
                // rejects also gives false.
                newRoot = Path.GetPathRoot(this.dbPathTextBox.Text);
                currentRoot = Path.GetPathRoot(dbPathInfo.CurrentPath);
            }

            catch
            {
                return false;
            }
            if (newRoot == currentRoot)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// パス長をチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckPathLength()
        {
            return true;
        }

        /// <summary>
        /// パスが存在するかの確認
        /// </summary>
        /// <returns>真偽値</returns>
        private bool PathExist()
        {
            string checkpath = string.Empty;
            try
            {
                // If the last segment of CurrentPath has no dot, it is treated as a folder and
                // "dummy.txt" is appended, so that GetDirectoryName returns the folder itself:
                // "C:\docs" becomes "C:\docs\dummy.txt", and the directory is "C:\docs". This
                // suffix stays in DBPathInfo.CurrentPath.
                string ext = Path.GetFileName(dbPathInfo.CurrentPath);
                if (ext != null || ext != string.Empty)
                {
                    string[] dumpArray = ext.Split(new char[] { '.' });
                    if (dumpArray.Length < 2)
                    {
                        dbPathInfo.CurrentPath += Path.DirectorySeparatorChar + "dummy.txt";
                    }
                }
                string cdir = Path.GetDirectoryName(dbPathInfo.CurrentPath);
                // The process-wide current directory is set to the document folder, so the
                // GetFullPath calls below resolve relative paths against it; this lasts beyond
                // this method.
                Environment.CurrentDirectory = cdir;

                if (this.registRelativePathCheckBox.Checked)
                {
                    // Uses the freshly converted path when there is one, otherwise the previously
                    // stored DbPath.
                    if (relativePath != string.Empty)
                    {
                        checkpath = Path.GetFullPath(relativePath);
                    }
                    else
                    {
                        checkpath = Path.GetFullPath(dbPathInfo.DbPath);
                    }
                }
                else
                {
                    // In full-path mode the entered text is tested as typed, against the current
                    // directory set above.
                    checkpath = dbPathTextBox.Text;
                }
            }
            catch (Exception)
            {
            }
            // If anything above threw, checkpath stays empty and File.Exists returns false, so an
            // exception counts as a missing file.
            return File.Exists(checkpath);
        }

        /// <summary>
        /// 禁止されている文字列が入力されていないか確認
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool CheckInvalidPathAddr()
        {
            char[] cha = Path.GetInvalidFileNameChars();

            // Returns false at the first invalid file-name character found in DbPath, and true if
            // none are present.
            foreach(char ch in cha)
            {
                if (dbPathInfo.DbPath.Contains(ch.ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// キャンセルボタン押下
        /// 全ての処理を実行しないでフォームを閉じる処理
        /// </summary>
        /// <param name="sender">閉じるイベントに持つオブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes without changing dbPathInfo.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// 参照ボタン押下
        /// </summary>
        /// <param name="sender">参照ボタンに持つオブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog select_file = new OpenFileDialog();

            // ダイアログの設定を行う
            select_file.Title = Properties.Resources.DialogImportDatabaseTitle;
            select_file.Filter =
                Properties.Resources.DialogImportDatabaseFilter;
            // 初期ディレクトリにパスがセットされていればパスを入れる
            if (this.dbPathTextBox.Text != string.Empty)
            {
                // This first assignment is always replaced by one of the three branches below: the
                // file's folder, the folder itself, or the current directory.
                select_file.InitialDirectory = this.dbPathTextBox.Text;

                if (File.Exists(this.dbPathTextBox.Text))
                {
                    //ファイルが存在すればそのファイルのあるディレクトリを出力する
                    select_file.InitialDirectory =
                        Path.GetDirectoryName(this.dbPathTextBox.Text);
                }
                else if (Directory.Exists(this.dbPathTextBox.Text))
                {
                    //存在しないファイル名でもディレクトリがあっていたらそれを出力する
                    select_file.InitialDirectory = this.dbPathTextBox.Text;
                }
                else
                {
                    //どちらでもなければカレントディレクトリを出力する
                    select_file.InitialDirectory = Directory.GetCurrentDirectory();
                }
            }

            // ファイル名にカレントディレクトリを表示する
            select_file.RestoreDirectory = true;
            try
            {
                // ダイアログを表示する
                if (select_file.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises TextChanged, which enables OK; fullPathTemp keeps a
                    // copy of the chosen file name.
                    fullPathTemp = this.dbPathTextBox.Text = select_file.FileName;
                    if (registRelativePathCheckBox.Checked)
                    {
                        // On a drive mismatch the box is cleared and the method returns before
                        // relativePath is updated; OK recomputes it anyway.
                        if(!CheckDriveForRelative())
                        {
                            MessageShow(diffDriveMsg,
            Properties.Resources.Message_Warning);
                            registRelativePathCheckBox.Checked = false;
                            return;
                        }
                    }
                    relativePath = ChangeRelativePath(
                        this.dbPathTextBox.Text);
                }
            }
            catch
            {
                // Any exception from showing the dialog or converting the path is reported as a
                // missing-file warning.
                MessageShow(pathNotExistMsg,
    Properties.Resources.Message_Warning);
            }
        }

        /// <summary>
        /// 相対パスに変換する処理
        /// </summary>
        /// <param name="fullPath">フルパスに相対を変換</param>
        /// <returns>相対パス文字列</returns>
        public string ChangeRelativePath(string fullPath)
        {
            // CurrentPath is used as the base URI. Without an extension, a resource file name is
            // appended so that the URI base is the folder and not its parent.
            string checker = dbPathInfo.CurrentPath;

            string extends = Path.GetExtension(checker);
            if (extends == string.Empty)
            {
                checker += Properties.Resources.DummyTextNameString;
            }
            string relativePath = string.Empty;
            try
            {
                // Example: base "C:\docs\r.doc" and fullPath "C:\docs\db\a.mdb" give "db/a.mdb",
                // which becomes "db\a.mdb". For "C:\data\a.mdb" the result is "..\data\a.mdb".
                System.Uri curDirUri = new System.Uri(checker);
                //  ファイル1のフルパスを引数にしてUriをつくる
                System.Uri file1Uri = new System.Uri(
                    curDirUri, fullPath);
                //  Relativeを取得する
                relativePath = curDirUri.MakeRelativeUri(
                    file1Uri).ToString();

                // MakeRelativeUri returns an escaped URI string, so escapes such as %20 are
                // decoded back to characters and the slashes become the platform separator.
                relativePath = Uri.UnescapeDataString(
                    relativePath).Replace('/', Path.DirectorySeparatorChar);
            }
            catch
            {
            }
            // An empty string means the conversion threw; okButton_Click then keeps the old
            // DbPath.
            return relativePath;
        }

        /// <summary>
        /// 相対パス保存ボタンを表示するか表示しないか
        /// </summary>
        /// <param name="sender">フォームロードに呼ばれたもの</param>
        /// <param name="e">イベントオブジェクト</param>
        private void DBPathRegistForm_Load(object sender, EventArgs e)
        {
            // The path text is filled before the check box, so setting Checked to true for a
            // stored relative path raises CheckedChanged with a non-empty path and runs the drive
            // and existence checks.
            this.currentPathTextBox.Text =
                    dbPathInfo.CurrentPath;
            this.dbPathTextBox.Text =
                    this.dbPathInfo.FullPath;
            this.registRelativePathCheckBox.Checked =
                (this.dbPathInfo.PathType == DBPathInfo.PATH_TYPE.RELACTIVE) ? true : false;
            // When the ReferenceDBSetting user option is on, the relative-path controls are hidden
            // regardless of the path type just loaded.
            this.registRelativePathCheckBox.Visible =
                UserSettings.Current.ReferenceDBSetting ? false : true;
            this.currentPathTextBox.Visible =
                UserSettings.Current.ReferenceDBSetting ? false : true;
            this.CurrentPathLabel.Visible =
                UserSettings.Current.ReferenceDBSetting ? false : true;
            
        }

        /// <summary>
        /// DBパス情報が変わった時にOKの活性・非活性
        /// </summary>
        /// <param name="sender">入力がい変わった時に呼ばれたもの</param>
        /// <param name="e">イベントオブジェクト</param>
        private void dbPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled exactly while the path text is non-empty.
            if (this.dbPathTextBox.Text != string.Empty)
            {
                this.okButton.Enabled = true;
            }
            else
            {
                this.okButton.Enabled = false;
            }
        }

        public void dbPathComboBox_SetItems(List<string> items)
        {
            // Items are appended to any existing entries. The list must contain at least one
            // element, because items[0] is read; with the DropDownList style, setting Text selects
            // a matching item.
            this.KeyNamecomboBox.Items.AddRange(items.ToArray());
            if (items[0] != string.Empty)
            {
                this.KeyNamecomboBox.Text = items[0];
            }
        }

        private void dbPathTextBox_Enter(object sender, EventArgs e)
        {
            // Selecting all text on focus lets typing replace the whole path.
            this.dbPathTextBox.SelectAll();
        }

    }
}
