/*
 * Maps the product type in Program.pType to resource strings and builds per-user application data,
 * document and temporary folder paths. The folder names, history header and document extension all
 * come from those resource strings. Reading a path property creates each missing directory level.
 * Every product switch falls back to an empty string for a type it does not list. Temporary data
 * lives under the system temp folder in a company folder, split by the active document's GUID. The
 * three Clear methods delete files or folders at different depths of that tree and swallow any
 * exception.
 */
using System;
using System.IO;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
	public class Folder
	{
		public static string CompanyName
		{
			get { return Properties.Resources.CompanyName; }
		}

		public static string AppDataFolderName
		{
			get
			{
				return GetProductFolderName();
			}
		}

		/// <summary>
		/// An unlisted product type yields an empty name, so a path built from it ends at the
		/// company folder plus a trailing separator.
		/// </summary>
		private static string GetProductFolderName()
		{
			string ret = string.Empty;
			switch (Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					ret = Properties.Resources.ProductName_SE;
					break;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					ret = Properties.Resources.ProductName_LITE;
					break;
				case PRODUCT_TYPE.CARD_SE:
					ret = Properties.Resources.ProductName_Card_SE;
					break;
				case PRODUCT_TYPE.CARD_LITE:
					ret = Properties.Resources.ProductName_Card_LITE;
					break;
			}
			return ret;
		}
		public static string HistoryHeader
		{
			get { return GetHistoryName(); }
		}

		private static string GetHistoryName()
		{
			string ret = string.Empty;
			switch (Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
					ret = Properties.Resources.HistoryHeader_Label_SE;
					break;
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					ret = Properties.Resources.HistoryHeader_Label_LITE;
					break;
				case PRODUCT_TYPE.CARD_SE:
					ret = Properties.Resources.HistoryHeader_Card_SE;
					break;
				case PRODUCT_TYPE.CARD_LITE:
					ret = Properties.Resources.HistoryHeader_Card_LITE;
					break;
			}
			return ret;
		}
		public static string ProductCommonName
		{
			get { return GetProductCommonName(); }
		}

		/// <summary>
		/// Both label products share one folder name and both card products share another, while
		/// HistoryHeader and AppDataFolderName differ for all four types.
		/// </summary>
		private static string GetProductCommonName()
		{
			string ret = string.Empty;
			switch (Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					ret = Properties.Resources.DocumentFolderName;
					break;
				case PRODUCT_TYPE.CARD_SE:
				case PRODUCT_TYPE.CARD_LITE:
					ret = Properties.Resources.ImageCreateCustomFolder;
					break;
			}
			return ret;
		}

		public static string GetExtention()
		{
			string ret = string.Empty;
			switch (Program.pType)
			{
				case PRODUCT_TYPE.LABEL_CREATE_SE:
				case PRODUCT_TYPE.LABEL_CREATE_LITE:
					ret = Properties.Resources.LabelCreateDoc_Ext;
					break;
				case PRODUCT_TYPE.CARD_SE:
				case PRODUCT_TYPE.CARD_LITE:
					ret = Properties.Resources.ImageCreateDoc_Ext;
					break;
			}
			return ret;
		}

		public static string DocumentFolderName
		{
			get { return GetProductCommonName(); }
		}



		/// <summary>
		/// Resolves to ApplicationData\CompanyName\AppDataFolderName. Each missing level is
		/// created, so reading this property writes to disk and can throw IO exceptions.
		/// </summary>
		public static string UserAppDataPath
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				path = path + Path.DirectorySeparatorChar;
				path += CompanyName;
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				path = path + Path.DirectorySeparatorChar;
				path += AppDataFolderName;
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return path;
			}
		}

		/// <summary>
		/// Same layout as UserAppDataPath, except that the second level comes from
		/// UtilityResource.GetProductName() instead of AppDataFolderName.
		/// </summary>
		public static string CustomPaperPath
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				path = path + Path.DirectorySeparatorChar;
				path += CompanyName;
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				path = path + Path.DirectorySeparatorChar;
				path += UtilityResource.GetProductName();
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return path;
			}
		}

		/// <summary>
		/// Rooted in the user's Personal folder; the second level is the same name that
		/// ProductCommonName returns.
		/// </summary>
		public static string UserDocumentPath
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				path = path + Path.DirectorySeparatorChar;
				path += CompanyName;
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				path = path + Path.DirectorySeparatorChar;
				path += DocumentFolderName;
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return path;
			}
		}

		public static string TemporaryFolderPath
		{
			get
			{
				string pram = Path.Combine(Path.GetTempPath(), CompanyName);
				// With no active document, the bare temp\CompanyName path is returned without
				// being created, so callers cannot assume it exists.
				if (AppShareCommand.activeDoc == null)
				{
					return pram;
				}

				string guid = AppShareCommand.activeDoc.MyGuid.ToString();
				pram = Path.Combine(pram, guid);
				if (!Directory.Exists(pram))
				{
					Directory.CreateDirectory(pram);
				}
				pram = pram + Path.DirectorySeparatorChar;
				pram += AppDataFolderName;
				if (!Directory.Exists(pram))
				{
					Directory.CreateDirectory(pram);
				}
				return pram;
			}
		}

		public static string TemporaryImageFolderPath
		{
			get
			{
				// Builds on TemporaryFolderPath, so with no active document the image folder is
				// created directly under temp\CompanyName.
				string pram = Path.Combine(TemporaryFolderPath, "image");
				if (!Directory.Exists(pram))
				{
					Directory.CreateDirectory(pram);
				}
				return pram;
			}
		}

		public static void ClearTemporaryImageFolder()
		{
			// The path is read outside the try, so an error while creating the folder reaches the
			// caller, whereas deletion errors do not.
			string path = TemporaryImageFolderPath;
			try
			{
				foreach (string fileName in Directory.GetFiles(path, "*.*"))
				{
					FileInfo dir = new FileInfo(fileName);
					// FileInfo.Delete fails on a read-only file, so the attribute is cleared
					// first. Subdirectories are not touched, and the first failing file ends the
					// loop, leaving later files in place.
					if ((dir.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						dir.Attributes = FileAttributes.Normal;
					}
					dir.Delete();
				}
			}
			catch 
			{ }
		}

		public static void ClearTemporaryFolder()
		{
			try
			{
				// Removes only the active document's GUID folder, recursively; with no active
				// document, nothing is deleted.
				string pram = Path.Combine(Path.GetTempPath(), CompanyName);
				if (AppShareCommand.activeDoc == null)
				{
					return;
				}

				string guid = AppShareCommand.activeDoc.MyGuid.ToString();
				pram = Path.Combine(pram, guid);
				if (Directory.Exists(pram))
				{
					Directory.Delete(pram, true);
				}
			}
			catch { }
		}

        /// <summary>
        /// このアプリケーションが作ったTempフォルダをすべて削除します
        /// </summary>
        internal static void ClearAllTempFolder()
        {
            try
            {
                // Covers the GUID folders of every document at once.
                string pram = Path.Combine(Path.GetTempPath(), CompanyName);
                if (Directory.Exists(pram))
                {
                    Directory.Delete(pram, true);
                }
            }
            catch { }
        }

		/// <summary>
		/// Path.GetExtension keeps the leading dot, and the extension is upper-cased before
		/// comparing, so a match needs the resource values stored in that form; pathName must not
		/// be null. Besides the product's own extension, label products also accept the LabelPro1
		/// extension, and only CARD_SE accepts the two ImageCreate extensions; anything else
		/// returns false.
		/// </summary>
		internal static bool CheckFileExtention(string pathName)
		{
			string ext = Path.GetExtension(pathName);
			if (ext.ToUpper() == GetExtention())
			{
				return true;
			}
			else
			{
                if (ext.ToUpper()== Properties.Resources.LabelPro1_Document_Ext)
                {
                    if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || 
                        Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                    {
                        return true;
                    }
                }
                else if (ext.ToUpper() == Properties.Resources.ImageCreateDBL_Document_Ext ||
                        ext.ToUpper() == Properties.Resources.ImageCreate2_Document_Ext)
                {
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        return true;
                    }
                }
			}
			return false;
		}
	}
}
