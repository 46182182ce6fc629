/*
 * Stores one zero-based page position that a numbering frame reads, and carries that position
 * through copying and binary serialization. Clone creates a blank instance and fills it through
 * Copy. The serialization constructor and GetObjectData must use the same key so that a saved
 * position can be read back.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 番号枠が数えるページ (ラベル) の位置です。
	/// </summary>
	[Serializable]
	public class FramePages : ISerializable
	{
		private int _pageIndex = 0;

		/// <summary>
		/// 最初のページを指す新しいインスタンスを初期化します。
		/// </summary>
		public FramePages()
		{
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected FramePages(SerializationInfo info, StreamingContext context)
		{
			_pageIndex = info.GetInt32("FramePages_PageIndex");
		}

		/// <summary>
		/// 現在のページの位置 (0 から) を取得または設定します。
		/// </summary>
		public int PageIndex
		{
			get { return _pageIndex; }
			// No range check is made here. A negative value is stored as given, and
			// NumberFrame.Text then falls back to the first number.
			set { _pageIndex = value; }
		}

		/// <summary>
		/// 指定したインスタンスの内容を写します。
		/// </summary>
		public void Copy(FramePages source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			_pageIndex = source._pageIndex;
		}

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public FramePages Clone()
		{
			FramePages pages = new FramePages();
			pages.Copy(this);
			return pages;
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Must match the key read in the serialization constructor. If the key is missing on
			// load, GetInt32 throws a SerializationException.
			info.AddValue("FramePages_PageIndex", _pageIndex);
		}
	}
}
