/*
 * A modal dialog asks for a new page name of up to 32 characters. OK stays disabled until the
 * trimmed text is non-empty. When OK is clicked, the name is compared with every page name in the
 * Document given to the constructor. A match shows a warning and keeps the dialog open; otherwise
 * the dialog returns DialogResult.OK. The caller then reads PageName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
    public class TabRename : Form
    {
        #region デザイナ
        private System.ComponentModel.IContainer components = null;
        private Button buttonCancel;
        private Button buttonOK;
        private TextBox name;
        public Panel panel3;
        public Panel panel4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.name = new TextBox();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            Label label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(8, 14);
            label1.Name = "label1";
            label1.Size = new Size(45, 12);
            label1.TabIndex = 8;
            label1.Text = "名前(&N)";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(284, 50);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 21);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(203, 50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 21);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // name
            // 
            this.name.Location = new Point(62, 11);
            this.name.MaxLength = 32;
            this.name.Name = "name";
            this.name.Size = new Size(291, 19);
            this.name.TabIndex = 9;
            this.name.TextChanged += new EventHandler(this.name_TextChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Location = new Point(10, 44);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(350, 1);
            this.panel3.TabIndex = 50;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.FromArgb(157, 157, 161);
            this.panel4.Location = new Point(10, 43);
            this.panel4.Margin = new Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(350, 1);
            this.panel4.TabIndex = 49;
            // 
            // TabRename
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(367, 76);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.name);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabRename";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "フォーム名の変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// 新しいページ名を取得・設定します
        /// </summary>
        public string PageName
        {
            get
            {
                return name.Text;
            }

            set
            {
                // Setting this raises TextChanged, which updates whether OK is enabled.
                name.Text = value;
            }
        }

        private Template.Documents.Document document;
        
        public TabRename(Template.Documents.Document _document)
        {
            InitializeComponent();
            document = _document;
            UtilityResource.SetIcon(this);		//Icon
        }

        /// <summary>
        /// OKボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A duplicate keeps the dialog open so the user can edit the name.
            if (RepetitionCheck())
            {
                MessageBox.Show("同じフォーム名が存在しています。\r\n名前を変更してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 同じ名前がすでの存在するかのチェック
        /// </summary>
        /// <returns></returns>
        private bool RepetitionCheck()
        {
            // The comparison is exact and uses the untrimmed text, so "Page1 " does not match
            // "Page1". Leaving a page's current name unchanged counts as a duplicate.
            for (int i = 0; i < document.Pages.Count; i++)
            {
                if (document.Pages[i].Name == PageName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// キャンセルボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// テキストボックスに空が入っていないか確認し、決定ボタンを作動させます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void name_TextChanged(object sender, EventArgs e)
        {
            //空が入っていないか確認
            string tmp = name.Text.Trim();

            // Whitespace-only input such as "   " trims to empty and keeps OK disabled.
            if (tmp == string.Empty)
            {
                buttonOK.Enabled = false;
            }
            else
            {
                buttonOK.Enabled = true;
            }
        }
    }
}
