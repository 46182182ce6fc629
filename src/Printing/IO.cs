/*
 * Reads and writes a CustomSettingInfo as XML in a file beside a document. The file has the
 * document's directory and base name with the extension from Files.GetPrintDocExtension.
 * Deserialize falls back to the object given to the constructor when no file exists, and Selealize
 * overwrites the file and then sets user access rules on it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using EvvoDex.Template.Documents;
using System.Security.AccessControl;
using System.Security.Principal;

namespace EvvoDex.Template.Printing
{
	/// <summary>
	///  Print Custom ファイルを読み書きするクラスです
	/// </summary>

	public class IO
	{
		private string filePath;

		public string Path
		{
			get { return filePath; }
			set { filePath = value; }
		}

		//ファイル拡張子  '.***'
		private string fileExtention = Files.GetPrintDocExtension();
	

        private CustomSettingInfo labelCustom;
		/// <summary>
		/// ドキュメントのパスから Custom ファイルのパスを決定します
		/// </summary> 
        public IO(CustomSettingInfo _labelCustom, string docFilePath )
        {
            labelCustom = _labelCustom;
            string dir = System.IO.Path.GetDirectoryName(docFilePath);
            string file = System.IO.Path.GetFileNameWithoutExtension(docFilePath);

            // For example, a document "dir/report.doc" maps to "dir/report" plus the print
            // document extension.
            Path = System.IO.Path.Combine(dir, file + fileExtention);
        }


        public CustomSettingInfo Deserialize()
		{
			try
			{
				if (File.Exists(filePath))
				{
					using (FileStream fs = new FileStream(filePath, FileMode.Open))
					{
						System.Xml.Serialization.XmlSerializer xs = new XmlSerializer(typeof(CustomSettingInfo));
						labelCustom = (CustomSettingInfo)xs.Deserialize(fs);
					}
				}
                // When no file exists, this is still the object passed to the constructor;
                // otherwise it is the one just read, which also replaces the stored object.
                return labelCustom;
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "IO::Deserialize()Error!!! {0} ", ex.Message);
                // Callers receive null on any read or parse error; the message is only logged.
                return null;
			}
		}

		/// <summary>
		///  CustomSettingInfoオブジェクトからCustomファイルを生成します
		/// </summary>        
		public void Selealize()
		{
			try
			{
				if (File.Exists(Path))
				{
					// Any existing file is deleted first, so a failed write afterwards leaves no
					// file behind.
					File.Delete(Path);
				}
                labelCustom.PrintVersion = "1.3.3.0";

				//FileStreamオブジェクトを作成 
				using (FileStream fs = new FileStream(filePath, FileMode.Create))
				{
                    //シリアライズ
					// XmlSerializer オブジェクトを作成
					System.Xml.Serialization.XmlSerializer xs = new XmlSerializer(typeof(CustomSettingInfo));
					// シリアル化 
					xs.Serialize(fs, labelCustom);
				}

				// A false result is turned into an exception so that it reaches the catch block,
				// where it is logged and thrown to the caller.
				if (Files.SetUsersAccessRule(filePath) == false)
				{
					throw new Exception();
				}
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "IO::Selealize()Error!!! {0} ", ex.Message);
				throw ex;
			}
		}
	}
}
