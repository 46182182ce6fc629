/*
 * Resolves file extensions and dialog filters for the current product type, decides which format a
 * document path uses, and loads and saves Document objects through BinaryFormatter or
 * SoapFormatter. A binder limits which types those formatters may create. Loading opens the file
 * in LoadDocumentFile and picks a reader from GetFormatType. That reader either deserializes
 * directly or, for extensions recognised by IsFriendFileType, converts the file through
 * FileConverter, and it closes the stream it was given. Saving serializes to a temporary file
 * first and then swaps it into place with a backup. The other helpers classify paths as documents,
 * images or other-format files, build folder, share and executable paths, and add an access rule
 * to a file.
 */
using System;
using System.IO;
using System.Text;
using System.Security.AccessControl;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Library.ExpressionParser;
using EvvoDex.Library.Database;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Template.Common;
using EvvoDex.Template.FileConverters;
using Bcd = EvvoDex.Core.Parts.Barcode.BarcodeDataCore;
using Frm = EvvoDex.Library.Barcode.Fx20.Barcode.FrmCell;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Library.Image;

namespace EvvoDex.Template.Documents
{
    /// <summary>
    /// ファイル操作に関するクラスです。
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// ラベル作成で現在使用している文書ファイルの形式
        /// </summary>
        public static FileFormatType FormatType
        {
            // Reads the setting on every access, so a changed setting takes effect on the next
            // call.
            get
            {
                return Settings.Default.Document_FileFormat;
            }
        }

        /// <summary>
        /// 文書ファイルの拡張子を返します。
        /// </summary>
        public static string GetDocExtension()
        {
            // Only the four listed product types map to an extension; any other value of
            // Program.pType falls through the switch and returns the empty string. The value is
            // compared elsewhere with an upper-cased Path.GetExtension result, so it must include
            // the leading dot to match.
            string ext = string.Empty;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ext = Settings.Default.Document_LFileExtension;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ext = Settings.Default.Document_CFileExtension;
                    break;
            }
            return ext;
        }

        /// <summary>
        /// 文書印刷ファイルの拡張子を返します。
        /// </summary>
        public static string GetPrintDocExtension()
        {
            // Same product mapping as GetDocExtension but for the print file extension; unlisted
            // product types yield the empty string.
            string ext = string.Empty;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    ext = Settings.Default.Document_LPrintFile_Extension;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    ext = Settings.Default.Document_CPrintFile_Extension;
                    break;
            }
            return ext;
        }

        /// <summary>
        /// SAVEダイアログのフィルターを返します。
        /// </summary>
        public static string GetSaveFilter()
        {
            // Label products and card products get different filter strings; an empty filter is
            // returned for any other product type.
            string saveFilter = string.Empty;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    saveFilter = Resources.DialogSaveLDocumentFilter;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    saveFilter = Resources.DialogSaveCDocumentFilter;
                    break;
            }
            return saveFilter;
        }

        /// <summary>
        /// OPENダイアログのフィルターを返します。
        /// </summary>
        public static string GetOpenFilter()
        {
            // Mirrors GetSaveFilter for the open dialog, with the same empty result for unlisted
            // product types.
            string openFilter = string.Empty;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    openFilter = Resources.DialogOpenLDocumentFilter;
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    openFilter = Resources.DialogOpenCDocumentFilter;
                    break;
            }
            return openFilter;
        }

        /// <summary>
        /// ラベル作成ファイル形式を返します。
        /// </summary>
        /// <param name="pathName">ファイル名</param>
        public static FileFormatType GetFormatType(string pathName)
        {
            // Rejects null or empty input before any path call, then rejects any character from
            // Path.GetInvalidPathChars, so the later Path.GetExtension call only sees paths it
            // accepts.
            if (string.IsNullOrEmpty(pathName)) throw new ArgumentNullException();
            char[] invalidChars = Path.GetInvalidPathChars();
            foreach (char ch in invalidChars)
            {
                if (pathName.IndexOf(ch) >= 0) throw new ArgumentException();
            }

            string ext = Path.GetExtension(pathName);
            // A name without an extension cannot be classified and throws. Inside SaveDocumentFile
            // this lands in its general catch; from LoadDocumentFile it propagates to the caller.
            if (string.IsNullOrEmpty(ext)) throw new ArgumentException();

            string upperExt = ext.ToUpper();
            // Only the current product's document extension maps to the configured FormatType, and
            // every other extension, including the other-format ones, is reported as
            // OldFormatFile. With a document extension setting of ".ABC", "sample.abc" gives
            // ".ABC" and returns FormatType, while "sample.xyz" returns OldFormatFile. The
            // comparison is ordinal and case-sensitive against the setting value.
            if (upperExt.Equals(GetDocExtension())) return FormatType;
            return FileFormatType.OldFormatFile;
        }

        /// <summary>
        /// 他社製ファイル判別メソッド
        /// 受け取ったパスファイルが他社製ファイルならtrueを返却する。
        /// </summary>
        /// <param name="pathName">各社製ファイル名</param>
        public static bool IsFriendFileType(string pathName, ref int fType)
        {
            string ext = Path.GetExtension(pathName).ToUpper();
            List<string> Extensions = new List<string> { Resources.LabelPro1_Document_Ext,                  
                                                         Resources.ImageCreate2_Document_Ext,
                                                         Resources.ImageCreateDBL_Document_Ext};
            // fType becomes the zero-based position of the extension in this list, or -1 when it
            // is absent. OldFormatFileRead hands that index to FileConverter.Convert, so the list
            // order decides which value the converter receives.
            fType = Extensions.IndexOf(ext);

            return Extensions.Contains(ext);
        }

        /// <summary>
        /// 文書ファイルを読み込みます。
        /// </summary>
        /// <param name="path">読み込む文書ファイル</param>
        public static Document LoadDocumentFile(string pathName)
        {
            // For callers that need neither the error text nor group handling: the message is
            // discarded, and a null PropertyManager skips the group check in OldFormatFileRead.
            string resultMessage = string.Empty;
            return LoadDocumentFile(pathName, ref resultMessage, null);
        }
        /// <summary>
        /// 文書ファイルを読み込みます。
        /// </summary>
        /// <param name="path">読み込む文書ファイル</param>
        public static Document LoadDocumentFile(string pathName, ref string message, PropertyManager pManager)
        {
            FileStream fs = null;
            try
            {
                // FileShare.Read lets other readers open the file while this stream is open;
                // NewFormatFileRead relies on that when it reopens the same path for its SOAP
                // retry.
                fs = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                // An open failure is not rethrown: the exception text goes to message, the stream
                // stays null, no reader runs and the method returns null.
                message = ex.Message;
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
            }

            Document document = null;
            if (fs != null && fs.CanRead)
            {
                // The reader is chosen by extension alone, never by file content.
                FileFormatType ftType = GetFormatType(pathName);
                if (FileFormatType.OldFormatFile == ftType)
                {
                    // Both readers close fs in their finally blocks, so the stream must not be
                    // used after this branch.
                    document = OldFormatFileRead(pManager, pathName, fs, ref message);
                }
                else
                {
                    document = NewFormatFileRead(pManager, pathName, fs, ref message);
                }
            }

            if (document != null)
            {
                // DocumentData
                document.PathName = pathName;
                document.Name = Path.GetFileName(pathName);
                document.IsModified = false;
            }
            return document;
        }

        /// <summary>
        /// Tries BinaryFormatter first on the given stream. Any failure there, including a type
        /// rejected by DocumentBinder, falls back to a SoapFormatter on a second stream opened on
        /// the same path, because fs has already been read from. Only when the SOAP read also fails
        /// is the fixed error text set and null returned. Both streams are closed in finally.
        /// </summary>
        private static Document NewFormatFileRead(PropertyManager pManager, string pathName, FileStream fs, ref string message)
        {
            Document chainDoc = null;
            FileStream fs2 = null;
            // Cleared first so the caller's variable holds no earlier text after a successful
            // read; a successful SOAP fallback also leaves it empty.
            message = string.Empty;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new DocumentBinder();
                chainDoc = (Document)bf.Deserialize(fs);
            }
            catch
            {
                try
                {
                    fs2 = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // If the reopened stream cannot read, chainDoc stays null and message stays
                    // empty, so the caller receives null with no error text.
                    if (fs2 != null && fs2.CanRead)
                    {
                        SoapFormatter soapf = new SoapFormatter();
                        soapf.Binder = new DocumentBinder();
                        chainDoc = (Document)soapf.Deserialize(fs2);
                    }
                }
                catch (Exception ex)
                {
                    message = "このファイルを認識できません。\r\n\r\n作成したアプリケーションバージョンが異なるか、\r\n作成したアプリケーションが異なるか、\r\nファイルが壊れている可能性があります。\r\n\r\n最新のバージョンは、ノースウィンドホームページをご覧ください。";
                    Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                    if (chainDoc != null)
                    {
                        chainDoc.Dispose();
                        chainDoc = null;
                    }
                }
            }
            finally
            {
                if (fs != null) fs.Close();
                if (fs2 != null) fs2.Close();
            }
            
            return chainDoc;
        }

        /// <summary>
        /// Handles any file whose extension is not the current document extension. Extensions
        /// listed by IsFriendFileType are converted with FileConverter, and anything else is read
        /// as SOAP through DocumentBinder. FileConverterException codes map to resource messages,
        /// and any other exception reports a damaged file. fs is closed in finally on every path.
        /// </summary>
        private static Document OldFormatFileRead(PropertyManager pManager, string pathName, FileStream fs, ref string message)
        {
            Document document = null;
            try
            {
                int fromType = new int();
                if (IsFriendFileType(pathName, ref fromType))
                {
                    FileConverter cv = new FileConverter();
                    int pageCount = new int();
                    // The converter reads from the already-open stream; fromType is the list index
                    // from IsFriendFileType, so 0, 1 or 2 here because this branch runs only when
                    // the extension was found.
                    document = cv.Convert(fs, fromType, ref pageCount);

                    //文書内に存在しないグループIdが
                    //指定された場合にはプロパティに紙追加
                    if (pManager != null)
                    {
                        // Relies on the converted document having at least one page: the group
                        // name of the first page's paper decides whether the property view gets a
                        // group added.
                        if (!(pManager.CheckExistGroup(document.Pages[0].Paper.GroupName)))
                        {
                            pManager.CheckAddGroupView(true);
                        }
                    }
                }
                else
                {
                    SoapFormatter soapFm = new SoapFormatter();
                    soapFm.Binder = new DocumentBinder();
                    document = (Document)soapFm.Deserialize(fs);
                }
            }
            catch (FileConverterException cve)
            {
                // Each known code selects its own message; a code not listed leaves message
                // unchanged. Even NoError arrives as an exception and is handled as a failure, so
                // any document is discarded below and null is returned.
                switch (cve.errCode)
                {
                    // 正常終了（とりあえず処理）
                    case ErrorCode.NoError:
                        message = "ErrorCode.NoError thrown";
                        break;
                    // 不明
                    case ErrorCode.UnKnown:
                        message = Resources.Message_UnknownError;
                        break;
                    // フォームタイプがフリーだったので開く ことが できませんでした
                    case ErrorCode.FormType_Free:
                        message = Resources.Message_FormTypeFree;
                        break;
                    // フォームタイプがリピートだったので開く ことが できませんでした
                    case ErrorCode.FormType_Repeat:
                        message = Resources.Message_FormTypeRepeat;
                        break;
                    // URF2非対応のフォーマットの為開く ことが できませんでした
                    case ErrorCode.NotSupportFormat:
                        message = Resources.Message_NotSupportFormat;
                        break;
                    // 作成しているフォームのデザインと開くフォームのデザインが異なる為、開く ことが できませんでした
                    case ErrorCode.DifferentLabelDesign:
                        message = Resources.Message_DifferentLabelDesign;
                        break;
                }
                if (document != null)
                {
                    document.Dispose();
                    document = null;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a SOAP type rejection by DocumentBinder or a throw
                // from the group check after conversion, reports a damaged file and disposes a
                // document that was already produced.
                message = Resources.Message_DamagedFile;
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                if (document != null)
                {
                    document.Dispose();
                    document = null;
                }
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            return document;
        }

        /// <summary>
        /// 文書ファイルを保存します。
        /// </summary>
        /// <param name="path">保存するファイル名</param>
        /// <param name="document">保存する文書</param>
        public static bool SaveDocumentFile(string pathName, Document document)
        {
            // Both arguments are checked before any temporary file exists, so bad input throws
            // straight to the caller instead of reaching the error dialog below.
            if (string.IsNullOrEmpty(pathName)) throw new ArgumentNullException();
            if (document == null) throw new ArgumentNullException();

            bool result = true;
            // Both names are random files in the application's temporary folder. The document is
            // written to tempPath first, so a failed serialization never leaves the target half
            // written, and backupPath receives the previous target contents during the swap.
            string tempPath = Path.Combine(Folder.TemporaryFolderPath, Path.GetRandomFileName());
            string backupPath = Path.Combine(Folder.TemporaryFolderPath, Path.GetRandomFileName());

            try
            {
                // The serializer follows the extension: the current document extension gives the
                // configured FormatType, and anything else gives OldFormatFile, which is written
                // as SOAP. Saving under another extension therefore writes SOAP even when
                // FormatType is Binary. An unhandled format throws NotSupportedException and is
                // reported like any other save failure.
                FileFormatType ftType = GetFormatType(pathName);
                using (FileStream ts = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    switch (ftType)
                    {
                        case FileFormatType.NewFormatFile:
                            SoapFormatter soapf = new SoapFormatter();
                            soapf.Serialize(ts, document);
                            break;
                        case FileFormatType.Binary:
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.Serialize(ts, document);
                            break;
                        case FileFormatType.OldFormatFile:
                            SoapFormatter soapF = new SoapFormatter();
                            soapF.Serialize(ts, document);
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
                // For an existing target, File.Replace swaps the temporary file in and keeps the
                // old contents at backupPath in one call.
                if (File.Exists(pathName))
                {
                    try
                    {
                        File.Replace(tempPath, pathName, backupPath);
                    }
                    catch
                    {
                        // File.Replace can fail, for example when the files are on different
                        // volumes. The fallback copies the current target to backupPath, then
                        // overwrites the target with the temporary file.
                        File.Copy(pathName, backupPath, true);
                        try
                        {
                            File.Copy(tempPath, pathName, true);
                        }
                        catch
                        {
                            // If the overwrite failed, the backup is copied back over the target
                            // to restore the previous contents, and the throw sends control to the
                            // outer catch, which returns false.
                            File.Copy(backupPath, pathName, true);
                            throw new Exception();
                        }
                    }
                }
                else
                {
                    // A new target is created by moving the temporary file, so tempPath no longer
                    // exists afterwards.
                    File.Move(tempPath, pathName);
                }
            }
            catch (Exception ex)
            {
                // Every failure after the argument checks, whether format lookup, serialization or
                // the file swap, is logged, shown in a modal dialog and turned into a false
                // return; nothing is rethrown.
                Trace.Template.TraceData(TraceEventType.Warning, 0, ex);
                MessageBox.Show("デザインファイルの保存に失敗しました。", Resources.Message_Error,
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            finally
            {
                try
                {
                    // Cleanup runs on every path; File.Delete does not throw for a missing file,
                    // and any other delete error is swallowed so it cannot change the result.
                    File.Delete(tempPath);
                    File.Delete(backupPath);
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// 画像ファイルかどうかを調べる
        /// </summary>
        /// <param name="filePath">画像ファイルのパス</param>
        public static bool IsAcceptableFile(string filePath)
        {
            // Image files are accepted first; otherwise the extension decides. The current
            // document extension is always accepted, while other-format extensions count only for
            // the matching product line: LabelPro1_Document_Ext for label products,
            // ImageCreate2_Document_Ext and ImageCreateDBL_Document_Ext for card products. A card
            // product thus rejects the label extension even though IsFriendFileType recognises it.
            if (IsImageFile(filePath))
            {
                return true;
            }

            string ext = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(ext))
                return false;

            string upperExt = ext.ToUpper();
            // Compared case-sensitively with the setting, like GetFormatType and unlike
            // IsAtlanticFile.
            if (upperExt.Equals(GetDocExtension()))
                return true;
            switch (Program.pType)
            {
                case PRODUCT_TYPE.LABEL_CREATE_SE:
                case PRODUCT_TYPE.LABEL_CREATE_LITE:
                    if (upperExt.Equals(Resources.LabelPro1_Document_Ext))
                    {
                        return true;
                    }
                    break;
                case PRODUCT_TYPE.CARD_SE:
                case PRODUCT_TYPE.CARD_LITE:
                    if (upperExt.Equals(Resources.ImageCreate2_Document_Ext) ||
                        upperExt.Equals(Resources.ImageCreateDBL_Document_Ext))
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// 画像ファイルの判別を行います。
        /// </summary>
        /// <param name="filePath">画像ファイルのパス</param>
        public static bool IsImageFile(string filePath)
        {
            // The lite label product treats no file as an image, so IsAcceptableFile and
            // DocImageCombine see no images there.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                return false;

            // 拡張子を調べてみる
            string ext = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(ext))
                return false;

            // For the card SE product the special extension counts as an image before the decoder
            // list is consulted, whether or not any decoder claims it.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (CheckSpecialFile(filePath))
                {
                    return true;
                }
            }

            string upperExt = ext.ToUpper();
            // Decoder extension lists are upper-case patterns separated by semicolons, such as
            // "*.BMP;*.DIB;*.RLE", so the extension is reshaped to that form. "photo.jpg" gives
            // ".JPG", then "*.JPG", which matches an entry in the JPEG decoder's list.
            upperExt = "*" + upperExt;

            ImageCodecInfo[] info = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo dec in info)
            {
                string[] strDecExts = dec.FilenameExtension.Split(';');
                foreach (string extension in strDecExts)
                {
                    if ( extension == upperExt )
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 相対パスファイルパスを絶対パスファイルパスに変換します。
        /// </summary>
        /// <param name="relativePath">相対パスのファイルパス</param>
        /// <param name="currentPath">保存されているファイルのフルパス</param>
        public static string ChangeFullPath(string relativePath, string currentPath)
        {
            // 受け取ったパスが空だったらそのまま返して終了
            if (relativePath == string.Empty)
                return relativePath;

            // ローカル変数
            string fullPath = string.Empty;

            // Resolves relativePath against the saved file's full path by Uri rules, so the file
            // name in currentPath is replaced, not appended to: "C:\Docs\label.lbl" with
            // "img/a.png" gives "C:\Docs\img\a.png". Any exception, such as a currentPath that is
            // not absolute, is logged and yields the empty string.
            try
            {
                // フォルダに retFileName 足すと正式なフルパスになる
                Uri baseUri = new Uri(currentPath); // 長くなるのでローカル変数に展開。
                Uri full = new Uri(baseUri, relativePath); // 簡単に相対取得
                fullPath = full.LocalPath; // フルパスを返す
            }
            catch (Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files.cs ChangeFullPath() Error!!! {0} ", e.Message);
            }

            // 通常処理 or 例外処理 どちらにしろパスを返す
            return fullPath;

        }

        /// <summary>
        /// ユーザーフォルダ上の形式ファイルフォルダを削除します。
        /// </summary>
        public static bool DeleteFormFolder()
        {
            // Returns true both when the folder was deleted and when it was already absent.
            string folderPath = GetFormFolderPath();
            bool checkFlg = true;

            //ユーザーフォルダ上に形式ファイルフォルダが有る時
            if (Directory.Exists(folderPath))
            {
                try
                {
                    // Directory.Delete without the recursive flag fails on a non-empty folder, so
                    // such a folder is kept and false is returned.
                    Directory.Delete(folderPath);
                }
                catch
                {
                    checkFlg = false;
                }
            }

            return checkFlg;
        }

        /// <summary>
        /// 形式ファイル用のフォルダが存在するか確認し、無ければ作成します。
        /// </summary>
        /// <param name="folderName">CreateFormFolderメソッドの引数で受け取った値 or 形式ファイルフォルダ</param>
        /// <returns>戻り値がTrueの時　形式ファイル用のフォルダが存在する or 形式ファイル用のフォルダの作成成功</returns>
        public static bool CreateFormFolder(ref string folderName)
        {
            //引数をパスに格納
            folderName = GetFormFolderPath();

            // The caller's input value is discarded; on return the variable holds the folder path
            // even when creation failed.
            bool checkFlg = true;

            //ユーザーフォルダ上に形式ファイルフォルダが無い時
            if (!Directory.Exists(folderName))
            {
                //形式ファイルフォルダを作成
                try
                {
                    // CreateDirectory also creates any missing parent folders of the path.
                    Directory.CreateDirectory(folderName);
                }
                //作成失敗の時
                catch
                {
                    checkFlg = false;
                }
            }

            //形式ファイル用のフォルダが存在するか確認し、無ければ作成
            return checkFlg;
        }

        /// <summary>
        /// ユーザーフォルダ上に形式ファイルフォルダが有るか無いかに関係無くパスの生成を行います
        /// </summary>
        /// <returns>パスの生成</returns>
        public static string GetFormFolderPath()
        {
            string folderPath = string.Empty;
            //SpecialFolderの取得
            try
            {
                // If the lookup throws, the error is logged and folderPath stays empty, so the
                // result is a path with no drive that starts with a backslash.
                folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetFormFolderPath()Error!!! {0}", ex.Message);
            }

            // The subfolder is joined by plain concatenation with a backslash, so the result uses
            // Windows separators whatever the platform.
            folderPath += "\\Northwind Devices\\Sharing";

            return folderPath;
        }
        
        /// <summary>
        /// 共有アプリケーションファイル対象ファイルパスを返却します。
        /// </summary>
        /// <returns>共有アプリケーションファイル対象ファイルパスの生成</returns>
        public static string GetShareAppPath()
        {
            // Returns null only when reading the startup folder throws; otherwise a fixed
            // executable name is appended whether or not that file exists.
            string appPath = string.Empty;
            try
            {
                //共有アプリケーションファイルのパスを取得する
                appPath = Application.StartupPath;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetShareAppPath()Error!!! {0}", ex.Message);
                return null;
            }
            //共有アプリケーションファイル名をパスに格納
            appPath += "\\NetManager.exe";

            return appPath;
        }

        /// <summary>
        /// ネットワークフォルダのパス名を取得
        /// ここで返すのは親フォルダのパス名
        /// </summary>
        /// <param name="shareFolder"></param>
        /// <returns></returns>
        public static string GetNetPath(string shareFolder)
        {
            //対象目録が未設定の時
            if (string.IsNullOrEmpty(shareFolder))
            {
                return null;
            }

            string netPath = string.Empty;

            try
            {
                //ホスト名を取得
                string hostName = DnsManage.GetMyHostInfo();

                //自分のIPアドレスを取得
                DnsManage.GetMyIP(hostName);

                //ユーザー名を取得
                string userName = Environment.UserName;

                netPath = "\\\\" + hostName + "\\" + userName + "_NWDSharing";
            }
            catch
            {
                CreateDebug.WriteLine(TraceLevel.Error, "Files::GetNetPath()Error!!! {0}", "ArrayOver Exception.");
                return null;
            }
            return netPath;
        }

        /// <summary>
        /// 形式ファイルフォルダが存在するかどうか
        /// </summary>
        /// <returns></returns>
        public static bool IsExistFormFolder()
        {
            // Checks the same path GetFormFolderPath builds, including its fallback when the
            // application data folder cannot be resolved.
            string path = GetFormFolderPath();
            return Directory.Exists(path);
        }

        /// <summary>
        /// Usersグループにユーザーアクセス権を付与します
        /// </summary>
        /// <param name="fileName">アクセス権を付与したいファイル名</param>
        /// <returns>実行が成功した場合 true。それ以外の場合は、false。</returns>
        public static bool SetUsersAccessRule(string fileName)
        {
            try
            {
                // Grants FullControl to the "users" account as an allow rule; with
                // InheritanceFlags.None and PropagationFlags.None it applies to this file only.
                FileSystemAccessRule rule = new FileSystemAccessRule(new System.Security.Principal.NTAccount("users"),
                                                                     FileSystemRights.FullControl,
                                                                     InheritanceFlags.None,
                                                                     PropagationFlags.None,
                                                                     System.Security.AccessControl.AccessControlType.Allow);
                // The current ACL is read, the rule added and the whole ACL written back. A
                // failure at any step, such as a missing file or no right to change permissions,
                // returns false.
                FileSecurity security = File.GetAccessControl(fileName);

                security.AddAccessRule(rule);
                File.SetAccessControl(fileName, security);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono has no file ACLs: the file keeps the rights it was created with.
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 特殊な画像ファイルかどうかを確認する
        /// </summary>
        /// <param name="path"></param>
        /// <returns>trueで特殊な画像ファイル</returns>
        internal static bool CheckSpecialFile(string path)
        {
            // Exactly one extension counts, compared after upper-casing so case does not matter;
            // IsImageFile asks this only for the card SE product.
            string ext = Path.GetExtension(path).ToUpper();
            if (ext == ".LDT")
                return true;
            return false;
        }

        /// <summary>
        /// アトランティックファイルかどうかを確認する
        /// </summary>
        /// <param name="path"></param>
        /// <returns>trueでアトランティックファイル</returns>
        internal static bool IsAtlanticFile(string path)
        {
            // Unlike GetFormatType and IsAcceptableFile, this comparison ignores case, so ".abc"
            // and ".ABC" match alike. An unlisted product type gives an empty base extension,
            // which matches only paths with no extension.
            string baseExt = GetDocExtension();
            string fileExt = Path.GetExtension(path);
            if (string.Equals(baseExt, fileExt, StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// 各社フォーマットの対応の確認
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static bool IsSupportFile(string path)
        {
            // Other-format files are recognised here for every product type, unlike
            // IsAcceptableFile, which limits them by product.
            int fType = -1;
            if (IsFriendFileType(path, ref fType))
            {
                //NOTE:UF-BとIC-DBLファイルも対応
                return true;
            }
            //Atlanticファイル形式の確認
            return IsAtlanticFile(path);
        }

        /// <summary>
        /// 独立実装 
        /// 引数のパスが文書ファイルと画像ファイルの組み合わせの場合trueを返す
        /// </summary>
        /// <param name="pathNames"></param>
        /// <returns></returns>
        internal static bool DocImageCombine(string[] pathNames)
        {
            // The flags persist across iterations, so the document and the image may be different
            // paths, and the method returns as soon as both have been seen. An image path followed
            // by a document path returns true on the second path; an empty array, or images only,
            // returns false.
            bool isDoc = false;
            bool isImg = false;

            foreach(var path in pathNames)
            {
                if(IsAtlanticFile(path))
                {
                    isDoc = true;
                }
                if(IsImageFile(path))
                {
                    isImg = true;
                }
                if(isDoc && isImg)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文書ファイルと用紙ファイルに書かれる型だけを読み込みます。ほかの型を含むファイルは読み込みません。
        /// </summary>
        internal sealed class DocumentBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the requested name to a Type and rejects any that IsDocumentType does not
            /// allow by throwing SerializationException with the type name. In NewFormatFileRead
            /// that exception triggers the SOAP retry, which uses the same binder; in
            /// OldFormatFileRead it reports a damaged file.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null when the assembly or type cannot be found, and that is
                // rejected the same way as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsDocumentType(type))
                {
                    throw new SerializationException(typeName);
                }
                return type;
            }

            private static bool IsDocumentType(Type type)
            {
                // Arrays are judged by their element type, so Foo[] and Foo[][] are allowed
                // exactly when Foo is.
                if (type.IsArray)
                {
                    return IsDocumentType(type.GetElementType());
                }
                // Every generic argument must pass, and the generic type itself is then checked by
                // namespace below. List<Point> passes because Point is in System.Drawing and List
                // is in System.Collections.Generic; a dictionary whose value type comes from
                // another namespace fails.
                if (type.IsGenericType)
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsDocumentType(argument)) return false;
                    }
                }
                // A type with no namespace gets the empty string, which matches no rule and is
                // rejected. From System itself only value types, string, object and Version pass,
                // and DataTable is the one type allowed from System.Data. Otherwise the prefix
                // decides, so "System.Drawing" also covers System.Drawing.Imaging and
                // "System.Collections" covers System.Collections.Generic.
                string nameSpace = type.Namespace ?? string.Empty;
                return (nameSpace == "System" && (type.IsValueType || type == typeof(string) || type == typeof(object) || type == typeof(Version)))
                    || type == typeof(System.Data.DataTable)
                    || nameSpace.StartsWith("EvvoDex.") || nameSpace.StartsWith("System.Drawing") || nameSpace.StartsWith("System.Collections");
            }
        }
    }
}
