/*
 * Option panel for the grid's style, color and interval, with its controls built in the designer
 * part. Initialize loads them from Settings.Default, while SetUI loads them from
 * UserSettings.Current and also fills the style list and the interval range.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Library.Controls;
using EvvoDex.Template.Properties;


namespace EvvoDex.Template.Option
{
    public partial class GridControl : UserControl, EnvInterface
    {
        /// <summary>
        /// Style index that Initialize selects. When the combo box has too few items, the setter
        /// throws and index 0 is used instead.
        /// </summary>
        private const int gridIndex = 2;
        public GridControl()
        {
            this.InitializeComponent();
        }

        #region 初期化

        public void Initialize()
		{
			Core.Common.Color c = Settings.Default.GridColor;
			// Keeps the stored alpha, whereas SetUI builds an opaque color from RGB alone.
			gridColor.Color = System.Drawing.Color.FromArgb( c.A, c.R, c.G, c.B );
			gridColor.Refresh();

            try
            {
                gridStyle.SelectedIndex = gridIndex;				// スタイル
            }
            catch
            {
                gridStyle.SelectedIndex = 0;                        // スタイル
            }
			
			gridInterval.Value = (decimal)Settings.Default.GridInterval; // 間隔
		}

		#endregion

		#region UI設定
        public void SetUI()
        {
            //Grid Support
            gridStyle.SetDefaultItems();
            gridStyle.Value = UserSettings.Current.GridStyle;

			Core.Common.Color c = UserSettings.Current.GridColor;
			gridColor.Color = System.Drawing.Color.FromArgb( c.R, c.G, c.B );

            // Minimum and Maximum are set before Value, because NumericUpDown rejects a Value
            // outside its range.
            gridInterval.Minimum = Convert.ToDecimal(UserSettings.Current.GridIntervalMinimum);
            gridInterval.Maximum = Convert.ToDecimal(UserSettings.Current.GridIntervalMaximum);
            gridInterval.Value = Convert.ToDecimal(UserSettings.Current.GridInterval);
		}

        #endregion
    }
}
