/*
 * Loads and saves one CommonSetting object as XML at the path that the object itself names in
 * CommonSettingFile. The Setting property must hold an object before either file method is called,
 * because both read their path from it. A successful Deserialize replaces that object with the
 * loaded copy. Failures are logged as warnings and returned as null or false instead of being
 * thrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// 共通設定ファイルの読み込み・保存
    /// </summary>
    public class CommonSettingIO
    {
        #region フィールド
        /// <summary>
        /// Supplies the file path and also holds the data that was read or is to be written. It
        /// stays null until it is assigned.
        /// </summary>
        private CommonSetting setting = null;
        #endregion

        #region プロパティ
        /// <summary>
        /// 共通設定
        /// </summary>
        public CommonSetting Setting
        {
            get { return this.setting; }
            set { this.setting = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 共通設定ファイルがあるか
        /// </summary>
        /// <returns>あればtrue</returns>
        public bool IsExistSettingFile()
        {
            // The null test runs first, so the path is read only when a setting exists. False
            // therefore means either that there is no setting or that there is no file.
            return this.setting != null && File.Exists(this.setting.CommonSettingFile);
        }

        /// <summary>
        /// 共通設定ファイルを読み込む
        /// </summary>
        /// <returns>共通設定（読み込めない場合はnull）</returns>
        public CommonSetting Deserialize()
        {
            try
            {
                // FileMode.Open throws if the file is missing, and the catch below turns that into
                // a null result. this.setting keeps its previous value in that case, because it is
                // assigned only after deserialization succeeds.
                using (FileStream fs = new FileStream(this.setting.CommonSettingFile, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(CommonSetting));
                    this.setting = (CommonSetting)ser.Deserialize(fs);
                    return this.setting;
                }
            }
            catch (Exception e)
            {
                // A null Setting also lands here, because reading CommonSettingFile throws inside
                // the try block.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "CommonSetting Deserialize Error!!! {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 共通設定ファイルに保存する
        /// </summary>
        /// <returns>成功/失敗</returns>
        public bool Selealize()
        {
            try
            {
                string fileName = this.setting.CommonSettingFile;
                // ディレクトリ生存チェック
                string dir = Path.GetDirectoryName(fileName);
                // The folder is created before the stream is opened, because FileMode.Create makes
                // the file but not its directory.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // FileMode.Create truncates any existing file, so the whole setting is rewritten
                // on every save.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(CommonSetting));
                    ser.Serialize(fs, this.setting);
                }
                // 共通設定は全ユーザーで共有するため、作成したファイルに権限を与える。
                return Files.SetUsersAccessRule(fileName);
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "CommonSetting Selealize Error!!! {0}", e.Message);
                return false;
            }
        }
        #endregion
    }
}
