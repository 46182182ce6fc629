/*
 * Shows the values of the common DashStyle enum as a drop-down list, each drawn as a sample line
 * instead of text. The constructor turns on owner drawing, SetDefaultItems fills the items, and
 * Value reads or writes the selection as an enum value. OnDrawItem maps each item's name onto a
 * GDI+ pen dash style to paint it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DashStyle = EvvoDex.Core.Common.DashStyle;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// 線種選択コンボボックス（線種を線の見本で表示する）
    /// </summary>
    public class DashStyleComboBox : ComboBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DashStyleComboBox()
        {
            // OwnerDrawFixed makes the box call OnDrawItem for each item, so the sample lines
            // below replace the default text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // DropDownList blocks free typing, so the selection is either one of the items or
            // nothing.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 線種の一覧を設定します。
        /// </summary>
        public void SetDefaultItems()
        {
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
                {
                    // Enum.GetValues yields one entry per named member, so two names that share a
                    // value give the same boxed value twice; Contains keeps only the first.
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

        /// <summary>選択されている線種</summary>
        public DashStyle Value
        {
            get
            {
                if (this.SelectedItem is DashStyle)
                {
                    return (DashStyle)this.SelectedItem;
                }
                // With nothing selected the enum's zero value comes back, the same result as
                // selecting that value.
                return default(DashStyle);
            }
            set
            {
                // IndexOf gives -1 for a value not in the list (for example before SetDefaultItems
                // has run), and -1 clears the selection.
                this.SelectedIndex = this.Items.IndexOf(value);
            }
        }

        /// <summary>
        /// 線種を線の見本で描画します。
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the closed box has no selection; then only the background and focus
            // rectangle are drawn.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                System.Drawing.Drawing2D.DashStyle gdiStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                string name = this.Items[e.Index].ToString();
                // The enum member's name is looked up among the GDI+ DashStyle names; a name with
                // no counterpart there is drawn solid.
                if (Enum.IsDefined(typeof(System.Drawing.Drawing2D.DashStyle), name))
                {
                    gdiStyle = (System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), name);
                }
                using (Pen pen = new Pen(e.ForeColor, 2f))
                {
                    pen.DashStyle = gdiStyle;
                    // The 2-pixel line sits at the vertical middle, inset 4 pixels on each side;
                    // e.g. bounds Top 20, Height 15 give y = 27.
                    int y = e.Bounds.Top + e.Bounds.Height / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
