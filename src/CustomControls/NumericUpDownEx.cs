using System;
using System.Windows.Forms;

namespace EvvoDex.Template.CustomControls
{
	/// <summary>
	/// 数値入力コントロール（色編集ダイアログ用）
	/// </summary>
	internal class NumericUpDownEx : NumericUpDown
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NumericUpDownEx()
		{
		}
	}
}
