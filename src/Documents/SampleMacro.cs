namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// マクロの見本です (MainForm の別名 Macro が指します)。
    /// </summary>
    public static class SampleMacro
    {
    }
}
