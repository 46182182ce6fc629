using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 枠の既定値です。
	/// </summary>
	public static class ConfigSettings
	{
		/// <summary>
		/// FrameBase の既定値です。
		/// </summary>
		public static class FrameBase
		{
			/// <summary>
			/// 枠線の既定のペン (毎回新しいインスタンス) を取得します。
			/// </summary>
			public static Pen DefaultPen
			{
				get
				{
					Pen pen = new Pen(Brushes.Black, UnitType.Point, 0.5);
					pen.DashStyle = DashStyle.Dash;
					return pen;
				}
			}
		}

		/// <summary>
		/// FrameTable の既定値です。
		/// </summary>
		public static class FrameTable
		{
			/// <summary>
			/// 先頭の制御列 (印刷対象、ID、部数) の数です。
			/// </summary>
			public const int ControlColumns = 3;

			/// <summary>
			/// 最初のデータ列の位置です。
			/// </summary>
			public const int DataColumnFirstIndex = ControlColumns;

			/// <summary>
			/// 印刷対象列の位置です。
			/// </summary>
			public const int PrintTargetColumnIndex = 0;

			/// <summary>
			/// ID 列の位置です。
			/// </summary>
			public const int IdColumnIndex = 1;

			/// <summary>
			/// 部数列の位置です。
			/// </summary>
			public const int CopiesColumnIndex = 2;
		}
	}
}
