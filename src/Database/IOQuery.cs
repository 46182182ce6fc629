/*
 * Stores a document's query collection as an XML file next to that document. The constructor takes
 * the collection and the document path, and derives the query file path from it. Deserialize
 * replaces the held collection with the file's contents when the file exists. Selealize writes the
 * held collection back, so a read followed by a write saves what was loaded.
 */
using System.IO;
using System.Xml.Serialization;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// クエリー管理ファイルの読み取り・書込みを行う
    /// </summary>
    public class IOQuery
    {
        #region フィールド
        //  ファイルパス
        private string filePath;
        //  クエリのリスト
        private QueryCollection queryCollection;
        #endregion

        #region プロパティ
        /// <summary>
        /// クエリーファイルのパス
        /// </summary>
        public string Path
        {
            // Path and filePath are the same field; Deserialize and Selealize use both names
            // interchangeably.
            get { return filePath; }
            set { filePath = value; }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOQuery(QueryCollection _query,string docFilePath)
        {
            queryCollection = _query;
            string dir = System.IO.Path.GetDirectoryName(docFilePath);
            string ffile = System.IO.Path.GetFileNameWithoutExtension(docFilePath);

            // Keeps the document's directory and base name and only swaps the extension, so
            // "dir/name.ext" becomes "dir/name" plus the configured query file extension.
            this.Path = System.IO.Path.Combine(dir, ffile + Settings.Default.QueryFile_Extension);
        }
        #endregion

        #region 外部アクセス
        /// <summary>
        /// デシリアライズ（ファイルの読み込み）
        /// </summary>
        public QueryCollection Deserialize()
        {
            try
            {
                // When no file exists, the collection passed to the constructor is returned
                // unchanged.
                if (File.Exists(filePath))
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(QueryCollection));
                        // Overwrites the held collection, so a later Selealize writes back the
                        // loaded data.
                        queryCollection = (QueryCollection)xmlSerializer.Deserialize(fileStream);
                    }

                }
                return queryCollection;
            }
            catch
            {
                // Any read or XML error is reported to the caller as null, not as an exception.
                return null;
            }
        }

        /// <summary>
        /// シリアライズ（ファイルの書込み）
        /// </summary>
        public void Selealize()
        {
            //  Pathにファイルがあったらそのファイルを削除する
            if (File.Exists(Path))
            {
                // The existing file is removed before a new one is written. Errors here and in
                // writing are not caught and reach the caller.
                File.Delete(Path);
            }

            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                // xmlの書き出し
                XmlSerializer serializer = new XmlSerializer(typeof(QueryCollection));
                serializer.Serialize(fs, this.queryCollection);
            }
        }
        #endregion
    }
}
