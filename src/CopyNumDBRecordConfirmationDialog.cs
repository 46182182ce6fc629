/*
 * Builds a small modal confirmation form in code, with a fixed message, a checkbox and a single OK
 * button. Closing through that button by click, Enter or Esc runs okButton_Click, which records
 * the checkbox in UserSettings.Current before the form closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    /// <summary>
    /// レコードごとの部数指定を使うときの確認ダイアログです。
    /// </summary>
    public class CopyNumDBRecordConfirmationDialog : Form
    {
        private CheckBox messageHiddenCheckBox = new CheckBox();

        public CopyNumDBRecordConfirmationDialog()
        {
            this.Name = "CopyNumDBRecordConfirmationDialog";
            this.Text = "確認";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(296, 107);

            Label label1 = new Label();
            label1.AutoSize = true;
            label1.Location = new Point(12, 18);
            label1.Text = "レコードごとの部数指定で印刷します。";
            this.messageHiddenCheckBox.Name = "messageHiddenCheckBox";
            this.messageHiddenCheckBox.AutoSize = true;
            this.messageHiddenCheckBox.Location = new Point(30, 42);
            this.messageHiddenCheckBox.Text = "今後、この確認メッセージを表示しない(&N)";
            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Location = new Point(103, 73);
            okButton.Size = new Size(107, 21);
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += new System.EventHandler(this.okButton_Click);

            this.Controls.Add(label1);
            this.Controls.Add(this.messageHiddenCheckBox);
            this.Controls.Add(okButton);
            this.AcceptButton = okButton;
            // Because OK is also the cancel button, pressing Esc clicks it, so the checkbox state
            // is saved even when the dialog is dismissed that way.
            this.CancelButton = okButton;
            UtilityResource.SetIcon(this);
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.messageHiddenCheckBox.Checked)
            {
                // True is written to PerRecordPrintMsgShow only when the box is checked. An
                // unchecked box leaves the stored value as it was.
                UserSettings.Current.PerRecordPrintMsgShow = true;
            }
            Close();
        }
    }
}
