using System;
using System.Diagnostics;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// コアライブラリのトレース出力先を提供します。
	/// </summary>
	public static class Trace
	{
		/// <summary>コアライブラリのトレースソース（名前 "EvvoDex.Core"）。</summary>
		public static readonly TraceSource Core = new TraceSource("EvvoDex.Core", SourceLevels.Warning);
	}
}
