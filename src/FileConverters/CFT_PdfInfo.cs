/*
 * Plain value struct holding mode, moduleWidth and symbolRatio. Its constructor copies all three
 * arguments unchanged, with no range checks.
 */
namespace EvvoDex.Template.FileConverters
{
	/// <summary>
	/// CFT_PdfInfo의 요약 설명입니다.
	/// </summary>
	public struct CFT_PdfInfo
	{
		public int mode;
		public double moduleWidth;
		public double symbolRatio;

		public CFT_PdfInfo(int imode, double imoduleWidth, double isymbolRatio)
		{
			mode = imode;
			moduleWidth = imoduleWidth;
			symbolRatio = isymbolRatio;
		}
	}
}
