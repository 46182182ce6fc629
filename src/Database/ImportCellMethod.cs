/*
 * A small modal dialog that asks how to insert a cell: shift the existing cells right or down. OK
 * converts the checked radio button into a CELL_IMPORT_ID value, stores it as an int in the public
 * importMethod field, and closes with DialogResult.OK. Cancel closes through its DialogResult and
 * leaves importMethod at its default of LEFT. The caller reads importMethod after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// セルの挿入方法を選ぶダイアログです。
    /// </summary>
    public class ImportCellMethod : Form
    {
        /// <summary>
        /// 挿入方法です。LEFTは新しいセルを左に置き右へずらす、TOPは上に置き下へずらす。
        /// </summary>
        public enum CELL_IMPORT_ID
        {
            LEFT,
            TOP
        }

        /// <summary>
        /// 選んだ挿入方法(CELL_IMPORT_IDの値)
        /// </summary>
        public int importMethod = (int)CELL_IMPORT_ID.LEFT;

        /// <summary>
        /// rightRadioButton (shift right) maps to LEFT and downRadioButton (shift down) maps to
        /// TOP.
        /// </summary>
        private RadioButton rightRadioButton = new RadioButton();
        private RadioButton downRadioButton = new RadioButton();

        public ImportCellMethod()
        {
            this.Name = "ImportCellMethod";
            this.Text = "セルの挿入";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(220, 110);

            this.rightRadioButton.Name = "rightRadioButton";
            this.rightRadioButton.Text = "右方向にシフト(&I)";
            this.rightRadioButton.AutoSize = true;
            this.rightRadioButton.Location = new Point(20, 14);
            // Checked at start, so OK without a change gives LEFT.
            this.rightRadioButton.Checked = true;
            this.downRadioButton.Name = "downRadioButton";
            this.downRadioButton.Text = "下方向にシフト(&D)";
            this.downRadioButton.AutoSize = true;
            this.downRadioButton.Location = new Point(20, 40);

            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Location = new Point(20, 76);
            okButton.Click += new EventHandler(this.okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "キャンセル";
            cancelButton.Location = new Point(115, 76);
            // Closes the modal dialog without a handler, so importMethod is not touched.
            cancelButton.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.rightRadioButton);
            this.Controls.Add(this.downRadioButton);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            UtilityResource.SetIcon(this);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With downRadioButton checked the value becomes (int)TOP, which is 1; otherwise it is
            // (int)LEFT, which is 0.
            this.importMethod = (int)(this.rightRadioButton.Checked ? CELL_IMPORT_ID.LEFT : CELL_IMPORT_ID.TOP);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
