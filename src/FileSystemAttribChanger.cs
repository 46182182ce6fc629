/*
 * Sets or clears the read-only attribute of a document file. It returns without acting on an empty
 * path, a missing file, or a file whose extension equals the LabelPro1 document extension.
 * DOC_ATTRIB values other than READ and READWRITE change nothing.
 */
using System;
using System.IO;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    /// <summary>
    /// ファイルシステムの属性を変更する
    /// </summary>
    public class FileSystemAttribChanger : FileSystemAttrib
    {
        /// <summary>
        /// Docによる属性変更
        /// </summary>
        public void SetAttribToDoc(string docPathName, DOC_ATTRIB attrib)
        {
            // PathName is stored before the checks, so it keeps the given value even when the
            // method returns early.
            PathName = docPathName;

            if (string.IsNullOrEmpty(PathName)) { return; }

            if (false == File.Exists(PathName)) { return; }

            string ext = Path.GetExtension(PathName);

            if (ext == Resources.LabelPro1_Document_Ext) { return; }

            try
            {
                FileAttributes fileAttributes = File.GetAttributes(this.PathName);

                if (attrib == DOC_ATTRIB.READ)
                {
                    //  読み取り専用にする
                    File.SetAttributes(this.PathName, fileAttributes | FileAttributes.ReadOnly);
                }
                else if (attrib == DOC_ATTRIB.READWRITE)
                {
                    //  読み取り専用フラグを削除
                    unchecked
                    {
                        // Clears only the ReadOnly bit and keeps every other attribute. For
                        // example, ReadOnly|Archive becomes Archive.
                        fileAttributes = fileAttributes & (FileAttributes)~(int)FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(PathName, fileAttributes);
                }
            }
            catch (System.UnauthorizedAccessException uex)
            {
                // A permission error goes back to the caller, while the path errors below are
                // ignored.
                throw uex;
            }
            catch (ArgumentException)
            {
                //  ファイルが見つからないので何もしない
            }
            catch (PathTooLongException)
            {
                //  ファイルが見つからないので何もしない
            }
            catch (NotSupportedException)
            {
                //  ファイルが見つからないので何もしない
            }
        }
    }
}
