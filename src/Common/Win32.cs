/*
 * Declares managed mirrors of the Win32 LOGFONTW and ENUMLOGFONTW structures, with sequential
 * layout and Unicode strings, so native font records can be marshaled into fields.
 */
using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template.Common
{
	/// <summary>
	/// OTF フォント情報（OtfSupport.dll が返す ENUMLOGFONT の並び）を読むための Win32 構造体です。
	/// </summary>
	public static class Win32
	{
		/// <summary>
		/// LOGFONTW（92 バイト）。
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct LogFont
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// ByValTStr with SizeConst 32 marshals an inline buffer of 32 UTF-16 characters that
			/// includes the terminating null, so a face name holds at most 31 characters. The 64
			/// and 32 buffers below work the same way.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		/// <summary>
		/// ENUMLOGFONTW（LOGFONTW に完全名 64 文字とスタイル名 32 文字が続く 284 バイト）。
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct EnumLogFont
		{
			public LogFont elfLogFont;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
			public string elfFullName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string elfStyle;
		}
	}
}
