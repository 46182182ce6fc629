/*
 * Plain value struct of mode, eccLevel and cellSize whose constructor assigns each argument
 * directly, without validation.
 */
namespace EvvoDex.Template.FileConverters
{
	/// <summary>
	/// CFT_QrInfo의 요약 설명입니다.
	/// </summary>
	public struct CFT_QrInfo
	{
		public int mode;
		public int eccLevel;
		public double cellSize;

		public CFT_QrInfo(int imode, int ieccLevel, double icellSize)
		{
			mode = imode;
			eccLevel = ieccLevel;
			cellSize = icellSize;
		}
	}
}
