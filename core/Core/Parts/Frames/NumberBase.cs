using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 印刷のたびに値が変わる番号類 (番号、日付) の枠の基本クラスです。
	/// </summary>
	[Serializable]
	public class NumberBase : FrameBase
	{
		/// <summary>
		/// NumberBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public NumberBase()
		{
		}

		/// <summary>
		/// 指定した枠のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected NumberBase(NumberBase source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected NumberBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// 印字する文字列を取得します。
		/// </summary>
		[Browsable(false)]
		public virtual string Text
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// 印字する文字列を内部要素へ渡してから描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			PartsBase internalParts = this.InternalParts;
			if (internalParts != null)
			{
				internalParts.Data = this.Text;
			}
			base.Render(drawingObject);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new NumberBase(this);
		}
	}
}
