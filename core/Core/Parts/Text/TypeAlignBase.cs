using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// 枠の形に沿って文字を並べるパーツの基本クラスです。
	/// </summary>
	[Serializable]
	public class TypeAlignBase : TextBase
	{
		/// <summary>
		/// TypeAlignBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TypeAlignBase()
		{
		}

		/// <summary>
		/// 指定したパーツのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected TypeAlignBase(TypeAlignBase source)
			: base(source)
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected TypeAlignBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// ハンドル操作によるリサイズです。操作前のパーツ (src) を基準に、指定した境界にします。
		/// </summary>
		/// <param name="handle">操作したハンドル (HandleTypes の値)。</param>
		/// <param name="src">操作前のパーツ。</param>
		/// <param name="bounds">新しい境界。</param>
		/// <param name="modifiers">押されている修飾キー (Keys の値)。</param>
		public virtual void Resize(uint handle, PartsBase src, RectD bounds, int modifiers)
		{
			if (src == null)
			{
				throw new ArgumentNullException("src");
			}
			this.Bounds = bounds;
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new TypeAlignBase(this);
		}
	}
}
