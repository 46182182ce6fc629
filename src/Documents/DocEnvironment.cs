/*
 * Serializable holder for two per-document user settings: the print resolution, kept as a string
 * that defaults to "600", and the name of the printer last used, which defaults to empty. Both
 * setters store whatever is assigned, with no check on format or null.
 */
using System;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// ドキュメントフォルダ内にあるユーザー環境情報を管理します。
    /// </summary>
    [Serializable]
    public class DocEnvironment
    {
        /// <summary>
        /// 600Dpi
        /// </summary>
        private const string DEFAULT_DPI = "600";

        /// <summary>
        /// 解像度
        /// </summary>
        private string resulution = DEFAULT_DPI;

        /// <summary>
        /// 解像度
        /// </summary>
        public string Resulution
        {
            get
            {
                return resulution;
            }
            set
            {
                resulution = value;
            }
        }

        /// <summary>
        /// 直近に使用していたプリンタ名
        /// </summary>
        private string printerName = string.Empty;

        /// <summary>
        /// 直近に使用していたプリンタ名
        /// </summary>
        public string PrinterName
        {
            get
            {
                return printerName;
            }
            set
            {
                printerName = value;
            }
        }
    }
}
