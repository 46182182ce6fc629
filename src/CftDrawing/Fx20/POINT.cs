using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template.CftDrawing.Fx20
{
	/// <summary>
	/// Win32 の POINT 構造体（GetPath が返す点）です。
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct POINT
	{
		public int x;
		public int y;
	}
}
