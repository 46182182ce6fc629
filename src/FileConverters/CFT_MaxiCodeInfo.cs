/*
 * Plain value struct pairing eccLevel with moduleWidth; its constructor assigns both arguments
 * unchanged.
 */
namespace EvvoDex.Template.FileConverters
{
	/// <summary>
	/// CFT_MaxiCodeInfo의 요약 설명입니다.
	/// </summary>
	public struct CFT_MaxiCodeInfo
	{
		public int eccLevel;
		public double moduleWidth;

		public CFT_MaxiCodeInfo(int ieccLevel, double imoduleWidth)
		{
			eccLevel = ieccLevel;
			moduleWidth = imoduleWidth;
		}
	}
}
