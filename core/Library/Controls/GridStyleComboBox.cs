/*
 * Shows a fixed-choice list of GridStyles values, drawing each item as a small pattern sample
 * followed by a label. SetDefaultItems fills the list, and Value converts the selection to and
 * from the enum. Because the constructor turns on owner drawing, OnMeasureItem and OnDrawItem
 * handle all item sizing and painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GridStyles = EvvoDex.Core.Common.GridStyles;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// グリッドの種類選択コンボボックス（種類を見本と名前で表示する）
    /// </summary>
    public class GridStyleComboBox : ComboBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GridStyleComboBox()
        {
            // OwnerDrawVariable makes the box ask OnMeasureItem for each item's height and leaves
            // all item painting to OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// グリッドの種類の一覧を設定します。
        /// </summary>
        public void SetDefaultItems()
        {
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                foreach (GridStyles style in Enum.GetValues(typeof(GridStyles)))
                {
                    // Boxed enum values compare by value, so two names that share a value are
                    // listed once.
                    if (!this.Items.Contains(style))
                    {
                        this.Items.Add(style);
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>選択されているグリッドの種類</summary>
        public GridStyles Value
        {
            get
            {
                if (this.SelectedItem is GridStyles)
                {
                    return (GridStyles)this.SelectedItem;
                }
                // With no selection, the enum's zero value is returned.
                return default(GridStyles);
            }
            set
            {
                // IndexOf gives -1 for a value that is not in the list, which clears the
                // selection, so fill the list with SetDefaultItems before setting this.
                this.SelectedIndex = this.Items.IndexOf(value);
            }
        }

        private static string GetText(GridStyles style)
        {
            switch (style)
            {
                case GridStyles.Lines: return "線";
                case GridStyles.Crosses: return "十字";
                case GridStyles.Points: return "点";
            }
            // Styles without a fixed label show their enum name.
            return style.ToString();
        }

        /// <summary>
        /// 項目の高さ
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Keeps the default height unless one line of the font plus 2 pixels needs more.
            e.ItemHeight = Math.Max(e.ItemHeight, this.Font.Height + 2);
            base.OnMeasureItem(e);
        }

        /// <summary>
        /// グリッドの見本と名前を描画します。
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the closed box has no selection, and then only the background and
            // the focus rectangle are drawn.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                GridStyles style = (GridStyles)this.Items[e.Index];
                Rectangle sample = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 32, e.Bounds.Height - 4);
                using (Pen pen = new Pen(e.ForeColor))
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    const int step = 8;
                    // Points lie every 8 pixels from the sample's corner up to and including its
                    // edges. A 32-by-16 sample (item 20 high, inset 2) gets x at 0, 8, 16, 24 and
                    // 32 and y at 0, 8 and 16.
                    for (int x = sample.Left; x <= sample.Right; x += step)
                    {
                        for (int y = sample.Top; y <= sample.Bottom; y += step)
                        {
                            switch (style)
                            {
                                case GridStyles.Lines:
                                    e.Graphics.DrawLine(pen, x, sample.Top, x, sample.Bottom);
                                    e.Graphics.DrawLine(pen, sample.Left, y, sample.Right, y);
                                    break;
                                case GridStyles.Crosses:
                                    e.Graphics.DrawLine(pen, x - 2, y, x + 2, y);
                                    e.Graphics.DrawLine(pen, x, y - 2, x, y + 2);
                                    break;
                                // Points, and any style not named above, draw a one-pixel dot at
                                // each lattice point.
                                default:
                                    e.Graphics.FillRectangle(brush, x, y, 1, 1);
                                    break;
                            }
                        }
                    }
                }
                // The text starts 6 pixels right of the sample and fills the rest of the item.
                Rectangle textRect = new Rectangle(sample.Right + 6, e.Bounds.Top, e.Bounds.Right - sample.Right - 6, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, GetText(style), e.Font, textRect, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
