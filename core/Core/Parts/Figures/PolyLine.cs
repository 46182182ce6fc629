using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Parts.Figures
{
	/// <summary>
	/// 折れ線 (閉じれば多角形) です。
	/// </summary>
	[Serializable]
	public class PolyLine : PointBase
	{
		/// <summary>
		/// PolyLine クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PolyLine()
		{
		}

		/// <summary>
		/// 指定した折れ線のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected PolyLine(PolyLine source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected PolyLine(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new PolyLine(this);
		}
	}
}
