using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// Win32 の SIZE 構造体（GetTextExtentPoint32 の結果）です。
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SIZE
	{
		public int cx;
		public int cy;
	}
}
