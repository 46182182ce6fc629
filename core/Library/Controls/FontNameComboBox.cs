/*
 * Lists the font family names installed on the machine and exposes the choice as a plain string.
 * SetDefaultItems fills the items. FontName either selects a matching item or, when the box allows
 * typing, shows a name that is not in the list.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// フォント名選択コンボボックス
    /// </summary>
    public class FontNameComboBox : ComboBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FontNameComboBox()
        {
        }

        /// <summary>
        /// インストールされているフォント名を一覧に設定します。
        /// </summary>
        public void SetDefaultItems()
        {
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                // The collection is disposed once the loop ends; only the family names are kept as
                // items, and a name seen twice is added once.
                using (InstalledFontCollection fonts = new InstalledFontCollection())
                {
                    foreach (FontFamily family in fonts.Families)
                    {
                        if (!this.Items.Contains(family.Name))
                        {
                            this.Items.Add(family.Name);
                        }
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// 選択されているフォント名
        /// </summary>
        /// <remarks>一覧にない名前を設定した場合は、その名前を文字列として表示します。</remarks>
        public string FontName
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    return this.SelectedItem.ToString();
                }
                // With no item selected the typed text is returned, which can be empty or a name
                // that is not installed.
                return this.Text;
            }
            set
            {
                // Null skips the search; FindStringExact gives -1 when no item matches.
                int index = (value == null) ? -1 : this.FindStringExact(value);
                if (index >= 0)
                {
                    this.SelectedIndex = index;
                }
                else
                {
                    this.SelectedIndex = -1;
                    // A DropDownList box cannot show text outside its items, so there an unmatched
                    // name only leaves nothing selected.
                    if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                    {
                        this.Text = value ?? string.Empty;
                    }
                }
            }
        }
    }
}
