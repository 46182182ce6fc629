/*
 * Holds the list of Paper entries carried by a custom paper export or import file.
 */
using System.Collections.Generic;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.CustomPaper
{
    /// <summary>
    /// カスタム用紙のエクスポート・インポートファイルの内容
    /// </summary>
    public class CustomPaperIOInfo
    {
        private List<Paper> customPaperList = new List<Paper>();

        /// <summary>
        /// カスタム用紙（1つのグループ）
        /// </summary>
        public List<Paper> CustomPaperList
        {
            get { return customPaperList; }
            // The setter replaces the list object itself, not its contents.
            set { customPaperList = value; }
        }
    }
}
