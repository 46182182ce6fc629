/*
 * Saves and loads an XML-serialized CustomPaperIOInfo in a file placed next to a document and
 * named after it with a different extension. The constructor fixes both the path and the starting
 * data. Deserialize replaces that data from the file when the file exists, and Selealize writes
 * the current data back to the same path.
 */
using System.Xml.Serialization;
using EvvoDex.Template.CustomPaper;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.CustomPaper
{
    /// <summary>
    /// ・ハガキサイズ、封筒サイズ選択時の追加パラメータセーブ
    /// </summary>
    public class CustomPaperIO
    {
        /// <summary>
        /// セーブパス（プロパティ）
        /// </summary>
        private string filePath;
        /// <summary>
        /// Deserialize and Selealize both use this path, so assigning it redirects every later load
        /// and save.
        /// </summary>
        public string Path
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }
        /// <summary>
        /// ハガキサイズ、封筒サイズデータ
        /// </summary>
        private CustomPaperIOInfo cPaperInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_cPaperInfo">ハガキ、封筒設定情報</param>
        /// <param name="docFilePath">ルビル・ラベルファイルパス</param>
        public CustomPaperIO(CustomPaperIOInfo _cPaperInfo, string docFilePath)
        {
            cPaperInfo = _cPaperInfo;
            string targetPath = System.IO.Path.GetDirectoryName(docFilePath);
            string fileName = System.IO.Path.GetFileNameWithoutExtension(docFilePath);
            // Example: a document dir\sample.abc gives dir\sample followed by the extension taken
            // from the resources.
            this.Path = System.IO.Path.Combine(targetPath, fileName + Resources.customPaper_Extention);
        }

        /// <summary>
        /// デシリアライズ実行メソッド
        /// </summary>
        /// <returns>デシリアライズ後のハガキ、封筒設定情報オブジェクト</returns>
        public CustomPaperIOInfo Deserialize()
        {
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    using (System.IO.FileStream deserializeFile = new System.IO.FileStream(filePath, System.IO.FileMode.Open))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(CustomPaperIOInfo));
                        // A successful read replaces the object passed to the constructor, so a
                        // later Selealize writes the loaded data.
                        cPaperInfo = (CustomPaperIOInfo)serializer.Deserialize(deserializeFile);
                    }
                }
                // When no file exists, the object passed to the constructor is returned unchanged.
                return cPaperInfo;
            }
            catch
            {
                // Any failure while opening or parsing the file yields null, so callers must
                // handle null as well as the default data.
                return null;
            }
        }

        /// <summary>
        /// シリアライズ実行メソッド
        /// </summary>
        public void Selealize()
        {
            // An existing file is deleted first, then FileMode.Create writes a fresh file from
            // cPaperInfo.
            if (System.IO.File.Exists(this.Path))
            {
                System.IO.File.Delete(this.Path);
            }
            using (System.IO.FileStream serializeFile = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CustomPaperIOInfo));
                serializer.Serialize(serializeFile, cPaperInfo);
            }
        }
    }
}
