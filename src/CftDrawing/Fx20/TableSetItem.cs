using System;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// カラーテーブルのセット（差し込みカラーテーブル 5 組のどれか）を表します。
	/// </summary>
	/// <remarks>名前がカラーテーブルとともに保存されるため、変更しないでください。</remarks>
	[Serializable]
	public enum TableSetItem
	{
		_a,
		_b,
		_c,
		_d,
		_e,
	}
}
