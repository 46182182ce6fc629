/*
 * Chooses per-product resources from Program.pType, which each method reads on every call: a
 * form's icon and title, a background bitmap, a settings value and the product name. Most methods
 * switch over the same four PRODUCT_TYPE values, but an unmatched type is handled differently in
 * each: the form is left unchanged, the label SE image is used, or null or string.Empty is
 * returned.
 */
using System.Windows.Forms;

namespace EvvoDex.Template
{
	public static class UtilityResource
	{
		/// <summary>
		/// 共通画面アイコンの設定
		/// </summary>
		/// <param name="form">設定フォーム</param>
		public static void SetIcon(Form form)
		{
			// Unknown types leave the form's current icon in place.
			switch(Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					form.Icon = Properties.Resources.LabelCreate_SE;
					break;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					form.Icon = Properties.Resources.LabelCreate_Lite;
					break;
                case PRODUCT_TYPE.CARD_SE:
                    form.Icon = Properties.Resources.ImageCreate_SE;
                    break;
                case PRODUCT_TYPE.CARD_LITE:
                    form.Icon = Properties.Resources.ImageCreate_Lite;
                    break;
				default:
					break;

			}
		}

		/// <summary>
		/// バーコードサンプルのビットマップを取得
		/// </summary>
		/// <returns></returns>
		public static System.Drawing.Bitmap GetBarcodeSample()
		{
			// Does not look at Program.pType: the label SE sample image is returned for every
			// product.
			return new System.Drawing.Bitmap(Properties.Resources.LabelCreateSE_SP);
		}

		/// <summary>
		/// バックグラウンドメッセージのビットマップを取得
		/// </summary>
		/// <returns>バックグラウンドメッセージのビットマップ</returns>
		public static System.Drawing.Bitmap GetBackGroundImage()
		{
			//製品リソースのバックグラウンド
			switch(Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					// Each call builds a new Bitmap from the resource, so the caller owns it and
					// should dispose it.
					return new System.Drawing.Bitmap(Properties.Resources.LabelCreateSE_SP);
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					return new System.Drawing.Bitmap(Properties.Resources.LabelCreateLITE_SP);
				case PRODUCT_TYPE.CARD_SE:
                    return new System.Drawing.Bitmap(Properties.Resources.ImageCreateSE_SP);
				case PRODUCT_TYPE.CARD_LITE:
                    return new System.Drawing.Bitmap(Properties.Resources.ImageCreateLITE_SP);
				default:
					// An unmatched type falls back to the same image as LABEL_CREATE_SE.
					return new System.Drawing.Bitmap(Properties.Resources.LabelCreateSE_SP);
			}
		}

		/// <summary>
		/// タイトル設定
		/// </summary>
		/// <param name="form">タイトルを設定する画面</param>
		public static void SetTitle(Form form)
		{
			switch(Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					// Uses the same resource strings as GetProductName, so the window title and
					// the product name match for each type.
					form.Text = Properties.Resources.ProductName_SE;
					break;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					form.Text = Properties.Resources.ProductName_LITE;
					break;
				case PRODUCT_TYPE.CARD_SE:
					form.Text = Properties.Resources.ProductName_Card_SE;
					break;
				case PRODUCT_TYPE.CARD_LITE:
					form.Text = Properties.Resources.ProductName_Card_LITE;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 製品キーを取得
		/// </summary>
		/// <returns>製品キー</returns>
		public static string GetRegKey()
		{
			switch(Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					return Properties.Settings.Default.RegKey_LabelSE;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					return Properties.Settings.Default.RegKey_LabelLITE;
				case PRODUCT_TYPE.CARD_SE:
					return Properties.Settings.Default.RegKey_ImageCreateSE;
				case PRODUCT_TYPE.CARD_LITE:
					return Properties.Settings.Default.RegKey_ImageCreateLITE;
				default:
					// Null, not string.Empty, for an unmatched type, so callers must check before
					// using the key.
					return null;
			}
		}
		/// <summary>
		/// 製品名取得
		/// </summary>
		/// <returns>製品名</returns>
		public static string GetProductName()
		{
			string prodactName	= string.Empty;

			switch(Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					prodactName	=  Properties.Resources.ProductName_SE;
					break;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					prodactName	= Properties.Resources.ProductName_LITE;
					break;
				case PRODUCT_TYPE.CARD_SE:
					prodactName	= Properties.Resources.ProductName_Card_SE;
					break;
				case PRODUCT_TYPE.CARD_LITE:
					prodactName	= Properties.Resources.ProductName_Card_LITE;
					break;
				default:
					break;
			}
			// Stays string.Empty for an unmatched type.
			return prodactName;
		}
		
	}
}
