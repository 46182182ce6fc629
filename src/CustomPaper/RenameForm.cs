/*
 * Asks how to resolve a name clash when a custom paper or group is registered. The caller sets
 * PaperNameChange, Papers and CustomName before showing the form. CustomName also records the
 * original name, which the Load handler puts in the message and the overwrite button restores.
 * Each button checks the text box, sets a DialogResult and closes, and the caller then reads the
 * final name from CustomName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    /// <summary>
    /// 登録済みのカスタム用紙（またはグループ）と名前が重なったときに、上書きか名前の変更かを選ぶダイアログ
    /// </summary>
    /// <remarks>
    /// 結果 OK:元の名前で上書き Yes:入力した名前で追加 Retry:入力した名前で上書き（グループのみ） Cancel:中止
    /// </remarks>
    public class RenameForm : Form
    {
        private Paper _paper;
        private List<Paper> _papers = new List<Paper>();
        private bool _paperNameChange = true;
        private string _orgName = string.Empty;
        private Label labelMessage;
        private TextBox textName;
        private Button buttonOverwrite;
        private Button buttonRename;
        private Button buttonRenameOverwrite;
        private Button buttonCancel;

        /// <summary>
        /// グループ名の重複用
        /// </summary>
        public RenameForm()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.RenameForm_Load);
        }

        /// <summary>
        /// 用紙名の重複用
        /// </summary>
        /// <param name="paper">登録しようとしている用紙</param>
        public RenameForm(Paper paper)
            : this()
        {
            // Only this constructor sets _paper, which IsExistName uses to limit paper name checks
            // to the group of the paper being added.
            this._paper = paper;
        }

        /// <summary>
        /// 登録済みのカスタム用紙
        /// </summary>
        public List<Paper> Papers
        {
            get { return this._papers; }
            set { this._papers = value; }
        }

        /// <summary>
        /// true:用紙名 false:グループ名 を変更する
        /// </summary>
        public bool PaperNameChange
        {
            get { return this._paperNameChange; }
            set { this._paperNameChange = value; }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string CustomName
        {
            get { return this.textName.Text; }
            set
            {
                // Set this before the form loads, because RenameForm_Load builds the message from
                // _orgName.
                this._orgName = value;
                this.textName.Text = value;
            }
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.textName = new TextBox();
            this.buttonOverwrite = new Button();
            this.buttonRename = new Button();
            this.buttonRenameOverwrite = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 9);
            this.labelMessage.Size = new Size(400, 36);
            this.textName.Location = new Point(12, 50);
            this.textName.Size = new Size(400, 19);
            this.textName.MaxLength = 64;
            this.buttonOverwrite.Location = new Point(12, 82);
            this.buttonOverwrite.Size = new Size(90, 23);
            this.buttonOverwrite.Text = "上書き(&O)";
            this.buttonOverwrite.Click += new EventHandler(this.buttonOverwrite_Click);
            this.buttonRename.Location = new Point(108, 82);
            this.buttonRename.Size = new Size(110, 23);
            this.buttonRename.Text = "名前を変更(&R)";
            this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
            this.buttonRenameOverwrite.Location = new Point(224, 82);
            this.buttonRenameOverwrite.Size = new Size(110, 23);
            this.buttonRenameOverwrite.Text = "指定名で上書き(&W)";
            this.buttonRenameOverwrite.Click += new EventHandler(this.buttonRenameOverwrite_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(340, 82);
            this.buttonCancel.Size = new Size(72, 23);
            this.buttonCancel.Text = "キャンセル";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(424, 117);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.buttonOverwrite);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonRenameOverwrite);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "名前の重複";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void RenameForm_Load(object sender, EventArgs e)
        {
            if (this._paperNameChange)
            {
                this.labelMessage.Text = "同じ名前の用紙「" + this._orgName + "」が登録されています。\r\n上書きするか、名前を変更してください。";
            }
            else
            {
                this.labelMessage.Text = "同じ名前のグループ「" + this._orgName + "」が登録されています。\r\n上書きするか、名前を変更してください。";
            }
            // 指定名での上書きはグループだけ
            this.buttonRenameOverwrite.Visible = !this._paperNameChange;
        }

        private void buttonOverwrite_Click(object sender, EventArgs e)
        {
            // The original name is put back so that CustomName returns it even if the user edited
            // the box.
            this.textName.Text = this._orgName;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            // The trimmed text is checked for emptiness and against registered names. Either
            // failure shows a warning and keeps the dialog open.
            string name = this.textName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show("名前を入力してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.IsExistName(name))
            {
                MessageBox.Show("「" + name + "」は既に登録されています。別の名前を入力してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.textName.Text = name;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void buttonRenameOverwrite_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here. A name that already exists is accepted, and the
            // Retry result asks the caller to overwrite under it.
            string name = this.textName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show("名前を入力してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.textName.Text = name;
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        /// <summary>
        /// 名前が登録済みか（用紙名は同じグループ内、グループ名は全体で比べる）
        /// </summary>
        private bool IsExistName(string name)
        {
            // Names are compared exactly and case-sensitively. In paper mode, a clash needs the
            // same ProductName and, when _paper is set, the same GroupName: a registered paper A
            // in group G1 does not block adding A to G2. Without _paper, a ProductName match in
            // any group counts.
            foreach (Paper paper in this._papers)
            {
                if (this._paperNameChange)
                {
                    if (paper.ProductName == name && (this._paper == null || paper.GroupName == this._paper.GroupName))
                    {
                        return true;
                    }
                }
                else if (paper.GroupName == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
