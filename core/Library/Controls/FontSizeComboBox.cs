/*
 * Offers a list of point sizes but treats the entered text as the value. FontSizes replaces the
 * items while keeping what was typed, and SetDefaultItems loads a private copy of the standard
 * sizes. FontSize parses the text and gives 0 when it is not a number.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvvoDex.Library.Controls
{
    /// <summary>
    /// フォントサイズ選択コンボボックス
    /// </summary>
    public class FontSizeComboBox : ComboBox
    {
        /// <summary>標準のフォントサイズ一覧（ポイント）</summary>
        private static readonly double[] DefaultSizes = new double[] {
            8, 9, 10, 10.5, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        private double[] _fontSizes = new double[0];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FontSizeComboBox()
        {
        }

        /// <summary>
        /// 標準のフォントサイズを一覧に設定します。
        /// </summary>
        public void SetDefaultItems()
        {
            // The clone keeps the shared static array from being changed through the array that
            // the FontSizes getter hands out.
            this.FontSizes = (double[])DefaultSizes.Clone();
        }

        /// <summary>
        /// 一覧に表示するフォントサイズ
        /// </summary>
        public double[] FontSizes
        {
            get { return this._fontSizes; }
            set
            {
                // Null becomes an empty list; the text is saved first because clearing the items
                // can reset it.
                this._fontSizes = value ?? new double[0];
                string text = this.Text;
                this.BeginUpdate();
                try
                {
                    this.Items.Clear();
                    foreach (double size in this._fontSizes)
                    {
                        this.Items.Add(size);
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
                // Puts back text that clearing removed, e.g. a typed 13 that is not in the list; a
                // DropDownList box cannot hold such text, so it is skipped there.
                if (this.DropDownStyle != ComboBoxStyle.DropDownList && this.Text != text)
                {
                    this.Text = text;
                }
            }
        }

        /// <summary>
        /// 入力されているフォントサイズ（解釈できない場合は 0）
        /// </summary>
        public double FontSize
        {
            get
            {
                double size;
                // TryParse and the setter's ToString both use the current culture, so a size
                // written through FontSize reads back the same; empty or non-numeric text gives 0.
                if (double.TryParse(this.Text, out size))
                {
                    return size;
                }
                return 0;
            }
            set
            {
                this.Text = value.ToString();
            }
        }
    }
}
