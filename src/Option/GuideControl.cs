/*
 * Shows the guide line's style and color: SetUI loads both from UserSettings.Current, while
 * Initialize takes the color from application settings and selects the first style.
 */
using System.Windows.Forms;

namespace EvvoDex.Template.Option
{
	/// <summary>
	/// ガイド表示設定
	/// </summary>
	public partial class GuideControl : UserControl, EnvInterface
	{
		public GuideControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 初期値に戻す
		/// </summary>
		public void Initialize()
		{
			EvvoDex.Core.Common.Color defaultColor = EvvoDex.Template.Properties.Settings.Default.GuideColor;
			guideColor.Color = System.Drawing.Color.FromArgb(defaultColor.A, defaultColor.R, defaultColor.G, defaultColor.B);
			guideColor.Refresh();
			guideStyle.SelectedIndex = 0;
		}

		/// <summary>
		/// 設定値を画面に反映
		/// </summary>
		public void SetUI()
		{
			guideStyle.SetDefaultItems();
			guideStyle.Value = UserSettings.Current.GuideStyle;
			EvvoDex.Core.Common.Color color = UserSettings.Current.GuideColor;
			// Only red, green and blue are passed, so the color shown is always fully opaque,
			// whereas Initialize keeps the stored alpha.
			guideColor.Color = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
		}
	}
}
