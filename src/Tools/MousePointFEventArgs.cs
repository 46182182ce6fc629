using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// PointFを追加したMouseEventArgsクラス
	/// </summary>
	public class MousePointFEventArgs : MouseEventArgs
	{
		/// <summary>
		/// Pointを取得します
		/// </summary>
		public PointF Location => this._location;

		/// <summary>
		/// Xを取得します
		/// </summary>
		public new float X => this._location.X;

		/// <summary>
		/// Yを取得します
		/// </summary>
		public new float Y => this._location.Y;

		/// <summary>
		/// 指定したパラメータを持つMousePointFEventArgsクラスのインスタンスを初期化します
		/// </summary>
		/// <param name="button"></param>
		/// <param name="clicks"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="delta"></param>
		public MousePointFEventArgs(MouseButtons button, int clicks, float x, float y, int delta) : base(button, clicks, Convert.ToInt32(x), Convert.ToInt32(y), delta)
		{
			// The base receives Convert.ToInt32 values, which round half to even, so 2.5 gives 2.
			// The X and Y here return the unrounded floats.
			_location.X = x;
			_location.Y = y;
		}

		PointF _location = PointF.Empty;
	}
}
