/*
 * A button that opens a drop-down colour picker: a grid of swatches, optionally buttons for
 * choosing a colour table, and a button that opens the full colour dialog. Each click builds a new
 * drop-down from the Colors property, or else the user palette file, then the default palette
 * file, then eight built-in colours. Picking a swatch, a dialog colour or a table closes the
 * drop-down, stores the choice, repaints and raises ColorChanged. The button stays Checked while
 * its drop-down is open, and its face shows either the colour swatch or the table name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Parts;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// 色選択ボタン
    /// </summary>
    /// <remarks>
    /// 押すと色の一覧（Colors を ListSize の列数で並べたもの）をドロップダウン表示します。
    /// CanSelectTable が true で SelectTableButtonVisible も true のときは、差し込みカラーテーブルの組も選べます。
    /// 色かテーブルが選ばれると ColorChanged が発生します。
    /// </remarks>
    public class ColorPickerButton : CheckBox
    {
        /// <summary>
        /// Color.Empty means nothing chosen yet; the face then shows only the arrow.
        /// </summary>
        private Color _color = Color.Empty;
        private Color[] _colors;
        /// <summary>
        /// Columns by rows; with AutoHeight the row count is recomputed from the number of colours
        /// each time the drop-down opens.
        /// </summary>
        private Size _listSize = new Size(8, 5);
        private bool _autoHeight = true;
        private bool _canSelectTable;
        /// <summary>
        /// True when the last choice was a colour table; the face then shows the table name instead
        /// of the colour.
        /// </summary>
        private bool _isColorTable;
        private int _tableSet;
        private bool _selectTableButtonVisible = true;
        private string _userFilePath = string.Empty;
        private string _defaultFilePath = string.Empty;
        /// <summary>
        /// The open drop-down or null; it is replaced on each click and cleared when it closes.
        /// </summary>
        private ToolStripDropDown _dropDown;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorPickerButton()
        {
            // Clicks do not toggle Checked; it is set only while the drop-down is open, which
            // draws the button as pressed.
            this.AutoCheck = false;
            this.Appearance = Appearance.Button;
        }

        #region プロパティ

        /// <summary>選択されている色</summary>
        public Color Color
        {
            get { return this._color; }
            set
            {
                this._color = value;
                this.Invalidate();
            }
        }

        /// <summary>一覧に表示する色（null のときはパレットファイルから読み込む）</summary>
        [DefaultValue(null)]
        public Color[] Colors
        {
            get { return this._colors; }
            // Setting this does not repaint; it is read when the drop-down is next built.
            set { this._colors = value; }
        }

        /// <summary>一覧の列数と行数</summary>
        public Size ListSize
        {
            get { return this._listSize; }
            set { this._listSize = value; }
        }

        /// <summary>行数を色の数から決めるかどうか</summary>
        public bool AutoHeight
        {
            get { return this._autoHeight; }
            set { this._autoHeight = value; }
        }

        /// <summary>差し込みカラーテーブルを選択できるかどうか</summary>
        public bool CanSelectTable
        {
            get { return this._canSelectTable; }
            set { this._canSelectTable = value; }
        }

        /// <summary>差し込みカラーテーブルが選ばれているかどうか</summary>
        public bool IsColorTable
        {
            get { return this._isColorTable; }
            set
            {
                // Setting IsColorTable or TableSet from code does not raise ColorChanged; only
                // choices made in the drop-down do.
                this._isColorTable = value;
                this.Invalidate();
            }
        }

        /// <summary>選ばれている差し込みカラーテーブルの組（COLORTABLE の値）</summary>
        public int TableSet
        {
            get { return this._tableSet; }
            set
            {
                this._tableSet = value;
                this.Invalidate();
            }
        }

        /// <summary>差し込みカラーテーブルの選択ボタンを表示するかどうか</summary>
        public bool SelectTableButtonVisible
        {
            get { return this._selectTableButtonVisible; }
            set { this._selectTableButtonVisible = value; }
        }

        /// <summary>ユーザーのパレットファイル</summary>
        public string UserFilePath
        {
            get { return this._userFilePath; }
            // Null is stored as an empty string, which ColorPaletteFile.Read treats as no file.
            set { this._userFilePath = value ?? string.Empty; }
        }

        /// <summary>標準のパレットファイル</summary>
        public string DefaultFilePath
        {
            get { return this._defaultFilePath; }
            set { this._defaultFilePath = value ?? string.Empty; }
        }

        #endregion

        #region イベント

        /// <summary>色またはカラーテーブルが選ばれたときに発生します。</summary>
        public event EventHandler ColorChanged;

        /// <summary>ColorChanged イベントを発生させます。</summary>
        protected virtual void OnColorChanged(EventArgs e)
        {
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, e);
            }
        }

        #endregion

        #region ドロップダウン

        /// <summary>
        /// クリックでドロップダウンを開きます。
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.ShowDropDown();
        }

        private void ShowDropDown()
        {
            Color[] colors = this.GetDisplayColors();
            Size listSize = this._listSize;
            if (this._autoHeight && listSize.Width > 0)
            {
                // Rounds up: with 10 colours and 8 columns the grid gets (10 + 7) / 8 = 2 rows.
                listSize.Height = (colors.Length + listSize.Width - 1) / listSize.Width;
            }

            // The grid marks the swatch whose ARGB matches the current colour.
            ColorGrid grid = new ColorGrid(colors, listSize, this._color);
            grid.ColorSelected += delegate(object sender, EventArgs args)
            {
                this.SelectColor(grid.SelectedColor);
            };

            // 色の一覧、カラーテーブルのボタン、「その他の色」ボタンを縦に並べる
            const int margin = 2;
            Panel panel = new Panel();
            panel.BackColor = SystemColors.Window;
            panel.Font = this.Font;
            // ボタンの高さは文字に合わせる（日本語の代替フォントは背が高い）
            int buttonHeight;
            using (Button probe = new Button())
            {
                probe.Font = this.Font;
                probe.Text = "その他の色...";
                // Measures a button with the longest label to size every drop-down button, never
                // lower than 22 pixels.
                buttonHeight = Math.Max(22, probe.GetPreferredSize(Size.Empty).Height);
            }
            grid.Location = new Point(margin, margin);
            panel.Controls.Add(grid);
            // The panel is at least 120 pixels wide even for a narrow grid; an 8-column grid is 8
            // * 18 + 1 = 145 wide.
            int width = Math.Max(grid.Width, 120);
            int y = grid.Bottom + margin;

            if (this._canSelectTable && this._selectTableButtonVisible)
            {
                int[] sets = TableSets();
                int columns = 2;
                // Two buttons per row with a margin between them, e.g. (145 - 2) / 2 = 71 pixels
                // each.
                int buttonWidth = (width - margin * (columns - 1)) / columns;
                for (int i = 0; i < sets.Length; i++)
                {
                    Button button = new Button();
                    button.Text = TableText(sets[i]);
                    // The table value is kept in Tag and read back from the sender, so each button
                    // selects its own set rather than the loop variable.
                    button.Tag = sets[i];
                    button.BackColor = SystemColors.Control;
                    button.Bounds = new Rectangle(margin + (i % columns) * (buttonWidth + margin),
                                                  y + (i / columns) * (buttonHeight + margin), buttonWidth, buttonHeight);
                    button.Click += delegate(object sender, EventArgs args)
                    {
                        this.SelectTable((int)((Button)sender).Tag);
                    };
                    panel.Controls.Add(button);
                }
                // Moves past all button rows, rounding up, so three tables take two rows.
                y += ((sets.Length + columns - 1) / columns) * (buttonHeight + margin);
            }

            Button other = new Button();
            other.Text = "その他の色...";
            other.BackColor = SystemColors.Control;
            other.Bounds = new Rectangle(margin, y, width, buttonHeight);
            other.Click += delegate(object sender, EventArgs args)
            {
                // The drop-down is closed first so the dialog is shown on its own; cancelling it
                // leaves the colour as it was.
                this.CloseDropDown();
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = this._color;
                    dialog.FullOpen = true;
                    if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        this.SelectColor(dialog.Color);
                    }
                }
            };
            panel.Controls.Add(other);
            // The panel height ends a margin below the bottom button.
            panel.Size = new Size(width + margin * 2, other.Bottom + margin);

            ToolStripControlHost host = new ToolStripControlHost(panel);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = true;
            host.Size = panel.Size;

            this._dropDown = new ToolStripDropDown();
            this._dropDown.Padding = Padding.Empty;
            this._dropDown.Items.Add(host);
            this._dropDown.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs args)
            {
                // Unchecking here covers every way the drop-down closes, including a selection,
                // which closes it through CloseDropDown.
                this.Checked = false;
                ToolStripDropDown closed = (ToolStripDropDown)sender;
                // Clears the field only when it still refers to this drop-down, so a late Closed
                // event from an older one does not lose the reference to a newer one.
                if (this._dropDown == closed)
                {
                    this._dropDown = null;
                }
                // 閉じたドロップダウンは破棄しない（Mono は閉じた後も次のクリックまでキーボードの捕捉先として使う）
            };
            this.Checked = true;
            // Shown just below the button, aligned with its left edge.
            this._dropDown.Show(this, new Point(0, this.Height));
        }

        private void CloseDropDown()
        {
            if (this._dropDown != null)
            {
                // Close raises Closed, which unchecks the button and clears the field.
                this._dropDown.Close();
            }
        }

        /// <summary>色を選択します。</summary>
        private void SelectColor(Color color)
        {
            this.CloseDropDown();
            this._color = color;
            // Choosing a colour also leaves table mode.
            this._isColorTable = false;
            this.Invalidate();
            this.OnColorChanged(EventArgs.Empty);
        }

        /// <summary>差し込みカラーテーブルを選択します。</summary>
        private void SelectTable(int set)
        {
            this.CloseDropDown();
            // The stored colour is kept, so Color still holds the last colour chosen while a table
            // is selected.
            this._isColorTable = true;
            this._tableSet = set;
            this.Invalidate();
            this.OnColorChanged(EventArgs.Empty);
        }

        /// <summary>一覧に表示する色を取得します。</summary>
        private Color[] GetDisplayColors()
        {
            if (this._colors != null)
            {
                return this._colors;
            }
            Color[] colors;
            Size size;
            // Falls back from the user file to the default file; the size read from a file is not
            // used here, since ListSize decides the layout.
            if (ColorPaletteFile.Read(this._userFilePath, out colors, out size) ||
                ColorPaletteFile.Read(this._defaultFilePath, out colors, out size))
            {
                return colors;
            }
            return new Color[] { Color.Black, Color.White, Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta };
        }

        private static string TableText(int set)
        {
            // Shows the set value plus one, so set 0 is labelled as table 1.
            return "テーブル" + (set + 1).ToString();
        }

        /// <summary>差し込みカラーテーブルの組の一覧（COLORTABLE に定義された値）</summary>
        private static int[] TableSets()
        {
            // Every public static field of COLORTABLE becomes one table button, ordered by
            // ascending value rather than by declaration.
            System.Reflection.FieldInfo[] fields = typeof(COLORTABLE).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            int[] sets = new int[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                sets[i] = Convert.ToInt32(fields[i].GetValue(null));
            }
            Array.Sort(sets);
            return sets;
        }

        #endregion

        /// <summary>
        /// 開いているドロップダウンも破棄します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this._dropDown != null)
            {
                // The field is cleared before disposing so nothing later finds a disposed
                // drop-down there.
                ToolStripDropDown dropDown = this._dropDown;
                this._dropDown = null;
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 描画

        /// <summary>
        /// ボタン面に選択中の色（またはテーブル名）を描画します。
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle rect = this.ClientRectangle;
            rect.Inflate(-5, -5);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            Graphics g = pevent.Graphics;
            if (this._isColorTable)
            {
                TextRenderer.DrawText(g, TableText(this._tableSet), this.Font, rect,
                    this.Enabled ? this.ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }
            // Leaves 12 pixels on the right for the arrow; a 65-wide area gives a 53-wide swatch.
            Rectangle swatch = new Rectangle(rect.X, rect.Y, rect.Width - 12, rect.Height);
            if (!this._color.IsEmpty && swatch.Width > 0)
            {
                using (Brush brush = new SolidBrush(this.Enabled ? this._color : SystemColors.Control))
                {
                    g.FillRectangle(brush, swatch);
                }
                g.DrawRectangle(SystemPens.ControlDark, swatch);
            }
            // ドロップダウンの印
            int cx = rect.Right - 5;
            int cy = rect.Y + rect.Height / 2;
            // A small downward triangle centred 5 pixels in from the right edge of the inner area.
            Point[] arrow = new Point[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) };
            g.FillPolygon(this.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
        }

        #endregion

        #region 色の一覧

        /// <summary>
        /// ドロップダウン内の色の一覧
        /// </summary>
        private class ColorGrid : Control
        {
            /// <summary>
            /// Each swatch occupies an 18-pixel square cell; the control is one pixel larger than
            /// its cells so the last outlines fit.
            /// </summary>
            private const int Cell = 18;
            private readonly Color[] _colors;
            private readonly Size _listSize;
            private int _selected = -1;
            private int _hot = -1;

            public ColorGrid(Color[] colors, Size listSize, Color current)
            {
                this._colors = colors;
                // Both dimensions are at least 1, so the column count used as a divisor and the
                // control size are never zero.
                this._listSize = new Size(Math.Max(1, listSize.Width), Math.Max(1, listSize.Height));
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
                this.Size = new Size(this._listSize.Width * Cell + 1, this._listSize.Height * Cell + 1);
                this.Margin = Padding.Empty;
                // Only the first colour whose ARGB matches the current colour is marked selected;
                // none is when nothing matches.
                for (int i = 0; i < colors.Length; i++)
                {
                    if (colors[i].ToArgb() == current.ToArgb())
                    {
                        this._selected = i;
                        break;
                    }
                }
            }

            public event EventHandler ColorSelected;

            public Color SelectedColor
            {
                get { return this._selected >= 0 ? this._colors[this._selected] : Color.Empty; }
            }

            private int IndexAt(Point p)
            {
                // Integer division truncates toward zero, so -5 would give cell 0; the explicit
                // negative checks exclude it. At (40, 20) with 8 columns the index is 1 * 8 + 2 =
                // 10.
                int x = p.X / Cell;
                int y = p.Y / Cell;
                if (p.X < 0 || p.Y < 0 || x >= this._listSize.Width || y >= this._listSize.Height)
                {
                    return -1;
                }
                int index = y * this._listSize.Width + x;
                // Cells past the last colour in a partly filled row return -1.
                return index < this._colors.Length ? index : -1;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int index = this.IndexAt(e.Location);
                // Repaints only when the hovered cell changes.
                if (index != this._hot)
                {
                    this._hot = index;
                    this.Invalidate();
                }
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                this._hot = -1;
                this.Invalidate();
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = this.IndexAt(e.Location);
                // Selection happens on left-button release over a colour; the owning button then
                // reads SelectedColor.
                if (e.Button == MouseButtons.Left && index >= 0)
                {
                    this._selected = index;
                    if (this.ColorSelected != null)
                    {
                        this.ColorSelected(this, EventArgs.Empty);
                    }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.Clear(SystemColors.Window);
                for (int i = 0; i < this._colors.Length; i++)
                {
                    int x = (i % this._listSize.Width) * Cell;
                    int y = (i / this._listSize.Width) * Cell;
                    // Colours beyond the row count, possible when AutoHeight is off, are neither
                    // drawn nor selectable.
                    if (y >= this._listSize.Height * Cell)
                    {
                        break;
                    }
                    // The swatch is inset 3 pixels in its cell, 13 pixels square; the ring at
                    // inset 1 surrounds it.
                    Rectangle cell = new Rectangle(x + 3, y + 3, Cell - 5, Cell - 5);
                    using (Brush brush = new SolidBrush(this._colors[i]))
                    {
                        g.FillRectangle(brush, cell);
                    }
                    g.DrawRectangle(Pens.Gray, cell);
                    if (i == this._selected || i == this._hot)
                    {
                        Rectangle ring = new Rectangle(x + 1, y + 1, Cell - 1, Cell - 1);
                        // The selected colour gets a black ring, a hovered one the system
                        // highlight; selection wins when both apply.
                        g.DrawRectangle(i == this._selected ? Pens.Black : SystemPens.Highlight, ring);
                    }
                }
            }
        }

        #endregion
    }
}
