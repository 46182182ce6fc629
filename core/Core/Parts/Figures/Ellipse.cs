using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 境界に内接する楕円です。
	/// </summary>
	[Serializable]
	public class Ellipse : Figure
	{
		/// <summary>
		/// Ellipse クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Ellipse()
		{
		}

		/// <summary>
		/// 指定した楕円のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Ellipse(Ellipse source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Ellipse(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Ellipse(this);
		}

		/// <summary>
		/// 楕円を描きます。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			drawing.DrawEllipse(fill, stroke, this.Bounds);
		}
	}
}
