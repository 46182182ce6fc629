/*
 * Holds the path information for one database entry: a path kind that defaults to FULL, a stored
 * DB path, a physical full path and a current path, each string starting empty. It is a plain data
 * holder. The properties read and write their fields directly, and no code here converts between
 * the paths or keeps them consistent with PathType.
 */
using System.Windows.Forms;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.Barcode;
using EvvoDex.Library.Database;
using EvvoDex.Library.Image;

namespace EvvoDex.Template
{
    /// <summary>
    /// DB格納用パス情報
    /// </summary>
    public class DBPathInfo
    {
        /// <summary>パス種類</summary>
        private PATH_TYPE pathType = PATH_TYPE.FULL;
        /// <summary>DB保存パス（絶対パス or 相対パス）</summary>
        private string dbPath = string.Empty;
        /// <summary>物理パス</summary>
        private string fullPath = string.Empty;
        /// <summary>パス</summary>
        private string currentPath = string.Empty;

        /// <summary>
        /// パス種類
        /// </summary>
        public enum PATH_TYPE
        {
            /// <summary>絶対パス</summary>
            FULL,
            /// <summary>相対パス</summary>
            RELACTIVE
        }


        #region - Properties -
        /// <summary>
        /// DB保存パス（絶対パス or 相対パス）
        /// </summary>
        public string DbPath
        {
            get { return this.dbPath; }
            // Any value is stored as given, including null in place of the empty default. Nothing
            // checks it against PathType or FullPath.
            set { this.dbPath = value; }
        }
        /// <summary>
        /// 物理パス
        /// </summary>
        public string FullPath
        {
            get { return this.fullPath; }
            // Setting the physical path does not update DbPath, so the two can differ.
            set { this.fullPath = value; }
        }
        /// <summary>
        /// パス種類
        /// </summary>
        public PATH_TYPE PathType
        {
            get { return this.pathType; }
            // Changing the kind leaves DbPath as it was, so DbPath keeps whatever absolute or
            // relative form it already had.
            set { this.pathType = value; }
        }
        /// <summary>
        /// カレントパス
        /// </summary>
        public string CurrentPath
        {
            get { return this.currentPath; }
            // Stored independently of the other paths and never used to resolve DbPath here.
            set { this.currentPath = value; }
        }
        #endregion
        #region - constructor -
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DBPathInfo()
        {
        }
        #endregion
    }
}
