namespace EvvoDex.Template
{
    /// <summary>
    /// トレースクラス
    /// </summary>
    public class Trace
    {
        /// <summary>
        /// Templateライブラリのトレースソース
        /// </summary>
        public static System.Diagnostics.TraceSource Template = new System.Diagnostics.TraceSource("Template_TraceSource", System.Diagnostics.SourceLevels.Warning);
    }
}
