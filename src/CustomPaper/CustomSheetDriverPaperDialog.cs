/*
 * Lists the paper sizes reported by the current printer driver and returns the chosen one as a
 * FormalPaper in millimetres. The Load handler fills the list from the PrintManager's
 * PrinterSettings and keeps only sizes inside the Documents.Paper limits. OK, Enter or a
 * double-click copies the selection into _paper, and the Paper property hands it back after
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Printing;

namespace EvvoDex.Template
{
    /// <summary>
    /// プリンタードライバーの用紙サイズからカスタム用紙のサイズを選ぶダイアログ
    /// </summary>
    public class CustomSheetDriverPaperDialog : Form
    {
        private PrintManager _printManager;
        private FormalPaper _paper;
        private Label labelPrinter;
        private ListBox paperList;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="printManager">印刷管理クラス（選択中のプリンター）</param>
        public CustomSheetDriverPaperDialog(PrintManager printManager)
        {
            this._printManager = printManager;
            this.InitializeComponent();
            this.Load += new EventHandler(this.CustomSheetDriverPaperDialog_Load);
        }

        /// <summary>
        /// 選ばれた用紙サイズ（mm）
        /// </summary>
        public FormalPaper Paper
        {
            // This returns a copy of the struct. If the dialog closed without OK, its fields are
            // still at their default values.
            get { return this._paper; }
        }

        private void InitializeComponent()
        {
            this.labelPrinter = new Label();
            this.paperList = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelPrinter.Location = new Point(12, 9);
            this.labelPrinter.Size = new Size(300, 18);
            this.paperList.Location = new Point(12, 30);
            this.paperList.Size = new Size(300, 220);
            this.paperList.DoubleClick += new EventHandler(this.buttonOK_Click);
            this.buttonOK.Location = new Point(156, 258);
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(237, 258);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 293);
            this.Controls.Add(this.labelPrinter);
            this.Controls.Add(this.paperList);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ドライバー用紙サイズ";
            this.ResumeLayout(false);
        }

        private void CustomSheetDriverPaperDialog_Load(object sender, EventArgs e)
        {
            PrinterSettings settings = this._printManager.PrinterSettings;
            this.labelPrinter.Text = "プリンター：" + settings.PrinterName;
            foreach (PaperSize size in settings.PaperSizes)
            {
                // 用紙の幅・長さの範囲（Documents.Paper）に収まるサイズだけを出す
                double width = Math.Round(UnitTypeConverter.ToValue(UnitType.Mm, UnitType.Inch, size.Width / 100.0), 1);
                double height = Math.Round(UnitTypeConverter.ToValue(UnitType.Mm, UnitType.Inch, size.Height / 100.0), 1);
                // Driver sizes are in hundredths of an inch. For example, 827 x 1169 divided by
                // 100 is 8.27 x 11.69 inches, which converts and rounds to 210.1 x 296.9 mm, and
                // these rounded values are what the limits are checked against.
                if (width >= Documents.Paper.PaperWidthMinimum && width <= Documents.Paper.PaperWidthMaximum
                    && height >= Documents.Paper.PaperLengthMinimum && height <= Documents.Paper.PaperLengthMaximum)
                {
                    this.paperList.Items.Add(new DriverPaper(size));
                }
            }
            // Preselecting the first entry lets OK work at once. With no fitting sizes the list
            // stays empty, and OK does nothing.
            if (this.paperList.Items.Count > 0)
            {
                this.paperList.SelectedIndex = 0;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DriverPaper selected = this.paperList.SelectedItem as DriverPaper;
            if (selected == null)
            {
                return;
            }
            PaperSize size = selected.Size;
            // ドライバーの用紙サイズは 1/100 インチ
            this._paper.name = size.PaperName;
            this._paper.unit = UnitType.Mm;
            this._paper.width = Math.Round(UnitTypeConverter.ToValue(UnitType.Mm, UnitType.Inch, size.Width / 100.0), 1);
            this._paper.height = Math.Round(UnitTypeConverter.ToValue(UnitType.Mm, UnitType.Inch, size.Height / 100.0), 1);
            // RawKind becomes the identifier. The margins and micromargin are not set here and
            // stay at zero.
            this._paper.id = size.RawKind;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 一覧に表示するドライバー用紙
        /// </summary>
        private class DriverPaper
        {
            public PaperSize Size;

            public DriverPaper(PaperSize size)
            {
                this.Size = size;
            }

            public override string ToString()
            {
                // Multiplying by 0.254 applies the same hundredths-of-an-inch to mm conversion,
                // formatted to one decimal place.
                return string.Format("{0} ({1:0.0} x {2:0.0} mm)", Size.PaperName, Size.Width * 0.254, Size.Height * 0.254);
            }
        }
    }
}
