/*
 * Reads and writes lists of Paper sheet descriptions in two formats: a BinaryFormatter stream
 * holding a format string followed by the whole list, and a line-based text format of "Key =
 * v1,v2,..." entries. On load, a binary file beside the given path takes precedence over the text
 * file. Text lines are split into cells by loadTextFile, grouped into one block per GroupName
 * line, and each block becomes a Paper through the reading ParsePaperInfo overload. On save, the
 * writing ParsePaperInfo overload emits the same keys in the order the reader relies on, and
 * IsGridLabel chooses between the Fixed and Free label encodings. GetPaperIdentity and
 * GetPaperSizeType translate between the numeric size code in the SheetType line and
 * Paper.Identity.
 */
using EvvoDex.Core.Common;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace EvvoDex.Template.Documents {
    /// <summary>
    /// some static method for document list description file(*.paper)
    /// </summary>
    public static class PaperInfo
    {
        #region 用紙情報読み込み

        /// <summary>
        /// load paper list data
        /// </summary>
        /// <param name="pathName">the description file name</param>
        /// <param name="list">filled paper list</param>
        /// <returns>true if loaded from the text file, false otherwise</returns>
        /// <remarks>
        /// the file with the binary extension is tried first; if it does not exist the text file pathName is loaded.
        /// </remarks>
        public static bool LoadPaper(string pathName, List<Paper> list) {
            // Only the extension is swapped, using the binary extension from settings; when that
            // file exists the text file at pathName is never read.
            string pathNameBinary = Path.ChangeExtension(pathName, Properties.Settings.Default.PaperInfoFileExtensionBinary);
            if (File.Exists(pathNameBinary)) {
                //Binary
                string fileType = string.Empty;
                List<Paper> tmpList = new List<Paper>();

                using (FileStream fs = new FileStream(pathNameBinary, //呼び出すファイル名
                    FileMode.Open)) {    //FileMode.Open：ファイルが存在しない場合はエラー
                    try {
                        BinaryFormatter bf = new BinaryFormatter();
                        // The binder is assigned before either Deserialize call, so it governs
                        // type resolution for both objects read below.
                        bf.Binder = new Files.DocumentBinder();
                        // The stream must hold the format string first and the list second, the
                        // order SavePaper writes them; the string is read only to move past it and
                        // its content is not used.
                        fileType = (string)bf.Deserialize(fs);
                        tmpList = (List<Paper>)bf.Deserialize(fs);
                        // Papers are appended only after both objects were deserialized, so on a
                        // SerializationException the caller's list is left as it was.
                        foreach (Paper p in tmpList) {
                            list.Add(p);
                        }

                    } catch (SerializationException e) {
                        // Only SerializationException is handled here; exceptions from opening the
                        // file propagate to the caller.
                        Console.WriteLine("Failed to serialize. Reason: " + e.Message);

                    } finally {
                        fs.Close();
                    }
                }
                // The binary branch returns false whether or not deserialization succeeded; true
                // comes only from the text branch.
                return false;

            } else {
                // With neither file present nothing is added and false is returned.
                if (!File.Exists(pathName)) {
                    return false;
                }

                //Text
                string[] delimiters = { @"=", @"," };
                // Each element is one non-empty line split on "=" and "," with trimmed cells, so
                // "SheetSize = 210.00,297.00" arrives as ["SheetSize","210.00","297.00"].
                List<string[]> paperInfos = loadTextFile(pathName, delimiters);
                List<string[]> oneSheetInfos = new List<string[]>();

                //シート情報保存
                foreach (string[] paperInfo in paperInfos) {
                    // A GroupName line starts a new sheet: the block collected so far is parsed
                    // into a Paper first, then the new block begins with this line.
                    if (paperInfo[0] == "GroupName") {
                        if (oneSheetInfos.Count != 0) {
                            // 1回めでない場合
                            Paper tmpPaper = new Paper();
                            ParsePaperInfo(oneSheetInfos, tmpPaper);
                            list.Add(tmpPaper);
                            oneSheetInfos.Clear();
                            oneSheetInfos.Add(paperInfo);

                        } else {
                            // 1回めの場合
                            oneSheetInfos.Add(paperInfo);
                        }

                    } else {
                        // Lines seen before the first GroupName, such as the header lines
                        // SavePaper writes, are dropped because no block is open yet.
                        if (oneSheetInfos.Count != 0) {
                            //処理中のシート用紙情報
                            oneSheetInfos.Add(paperInfo);
                        }
                    }
                }
                // The last block has no following GroupName to close it, so it is parsed here; a
                // file with no GroupName line yields no papers but still returns true.
                if (oneSheetInfos.Count != 0) {
                    // 最終回
                    Paper tmpPaper = new Paper();
                    ParsePaperInfo(oneSheetInfos, tmpPaper);
                    list.Add(tmpPaper);
                    oneSheetInfos.Clear();
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the text file.
        /// </summary>
        /// <param name="pathName">Name of the path.</param>
        /// <param name="delimiters">The delimiters.</param>
        /// <returns>字列セルが引数(delimiters)制限はあるが多次元に格納されて返る。</returns>
        private static List<string[]> loadTextFile(string pathName, string[] delimiters) {
            List<string[]> complatedInfos = new List<string[]>();
            try {
                using (StreamReader sr = new StreamReader(pathName)) {
                    // Peek returns -1 at end of stream, so the loop also reads a final line that
                    // has no trailing newline.
                    while (sr.Peek() != -1) {
                        // シート用紙情報読み込み
                        string[] lineInfos = sr.ReadLine().Split(
                            delimiters, StringSplitOptions.RemoveEmptyEntries);
                        // RemoveEmptyEntries drops blank lines entirely and collapses adjacent
                        // delimiters, so "a,,b" yields two cells; a whitespace-only line still
                        // gives one cell, which trims to an empty key that no parser branch
                        // matches.
                        if (lineInfos.Length > 0 && lineInfos[0] != string.Empty) {
                            for (int i = 0; i < lineInfos.Length; i++) {
                                // Trimming happens after splitting, so spaces around "=" and ","
                                // in lines like "Key = a, b" do not reach the keys or values.
                                lineInfos[i] = lineInfos[i].Trim();
                            }
                            complatedInfos.Add(lineInfos);
                        }
                    }
                }
            } catch (Exception e) {
                // A read error is logged and the lines read before it are still returned, so a
                // partly read file yields partial papers rather than an exception.
                CreateDebug.WriteLine(TraceLevel.Error, "PaperInfo.LoadTextFile() Error. {0}", e.Message);
            }
            return complatedInfos;
        }

        /// <summary>
        /// Parses the lines of one sheet into the paper.
        /// </summary>
        /// <param name="paperInfos">the split lines of one sheet</param>
        /// <param name="paper">the paper to fill</param>
        private static void ParsePaperInfo(List<string[]> paperInfos, Paper paper) {
            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // sl is the label most recently opened by a Fixed or Free line; CDCaliber, Radius,
            // position and deco lines attach to it and are ignored while it is null.
            SheetLabel sl = null;
            // tmpPosY holds the values of the first line of a FixedHorzPos/FixedVertPos pair until
            // the second arrives; it is cleared only when a pair is consumed.
            List<double> tmpPosY = null;
            // Set only by a Margins line with exactly four values; otherwise defaults are filled
            // in after the loop.
            bool pageSetupFlag = false;
            foreach (string[] paperInfo in paperInfos) {
                // シート用紙情報書き込み
                if (paperInfo[0] == "GroupName") {
                    paper.GroupName = paperInfo[1];
                    // Resetting sl means label detail lines that come before the first Fixed or
                    // Free line of this sheet are ignored.
                    sl = null;

                } else if (paperInfo[0] == "CompanyName") {
                    paper.CompanyName = paperInfo[1];

                } else if (paperInfo[0] == "ProductName") {
                    paper.ProductName = paperInfo[1];

                } else if (paperInfo[0] == "SheetUse") {
                    paper.SheetUse = paperInfo[1];

                } else if (paperInfo[0] == "SheetSurfaces") {
                    if (!string.IsNullOrEmpty(paperInfo[1])) {
                        paper.SheetSurfaces = paperInfo[1];
                    }

                } else if (paperInfo[0] == "Custom") {
                    // Only the value 1 sets the Custom genre; any other value leaves SheetGenre
                    // unchanged.
                    if (Convert.ToInt32(paperInfo[1]) == 1) {
                        paper.SheetGenre = SheetGenre.Custom;
                    }

                } else if (paperInfo[0] == "SheetType") {
                    // Up to six fields follow the key, and missing trailing fields stay "0"; e.g.
                    // "SheetType = 0,1,3,0,2" leaves the sixth field as "0".
                    string[] Parameters = new string[] { "0", "0", "0", "0", "0", "0" };
                    for (int i = 1; i < paperInfo.Length; i++) {
                        Parameters[i - 1] = paperInfo[i];
                    }
                    // Enum.Parse accepts the numeric strings SavePaper writes, since it stores
                    // Unit as its integer value.
                    paper.Unit = (UnitType)Enum.Parse(typeof(UnitType), Parameters[0]);
                    paper.SurfacesType = (int)Enum.Parse(typeof(FormType), Parameters[1]);
                    // The third field is the size code that GetPaperIdentity maps to
                    // Paper.Identity, e.g. 3 gives JIS_A4.
                    paper.Identity = GetPaperIdentity(Convert.ToInt32(Parameters[2]));
                    // Any nonzero value means landscape.
                    paper.DefaultLandscape = Convert.ToInt32(Parameters[3]) == 0 ? false : true;
                    paper.SheetUseDetail = Convert.ToInt32(Parameters[4]);
                    // The sixth field is a bit mask in which a set bit makes the flag false: 0x01
                    // clears Reversible and 0x02 clears ReversiblePrint, so 0 means both true and
                    // 3 both false, matching the codes SavePaper writes.
                    paper.Reversible = (Convert.ToInt32(Parameters[5]) & 0x01) != 0 ? false : true;
                    paper.ReversiblePrint = (Convert.ToInt32(Parameters[5]) & 0x02) != 0 ? false : true;

                } else if (paperInfo[0] == "SheetSize") {
                    paper.Width = Convert.ToDouble(paperInfo[1].Replace(".", decimalSeparator));
                    paper.Length = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));

                } else if (paperInfo[0] == "SheetDeco") {
                    // A deco line carries type, start X and Y, end X and Y, and an optional
                    // seventh cell for the radius, which stays 0 when absent.
                    FormdataDeco deco = new FormdataDeco();
                    deco.type = Convert.ToInt32(paperInfo[1]);
                    deco.start.X = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                    deco.start.Y = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));
                    deco.end.X = Convert.ToDouble(paperInfo[4].Replace(".", decimalSeparator));
                    deco.end.Y = Convert.ToDouble(paperInfo[5].Replace(".", decimalSeparator));
                    deco.radius = 0;
                    if (paperInfo.Length > 6) {
                        deco.radius = Convert.ToDouble(paperInfo[6].Replace(".", decimalSeparator));
                    }

                    paper.Decos.Add(deco);
                } else if (paperInfo[0] == "Fixed") {
                    // A Fixed line opens a new label, adds it to the list before its fields are
                    // filled, and makes it the target of the following label detail lines.
                    sl = new SheetLabel();
                    paper.LabelList.Add(sl);
                    sl.Style = Convert.ToInt32(paperInfo[1]);
                    sl.Width = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                    sl.Length = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));

                } else if (paperInfo[0] == "CDCaliber") {
                    // CDCaliber and Radius apply only to the current label.
                    if (sl != null) {
                        sl.Caliber = Convert.ToDouble(paperInfo[1].Replace(".", decimalSeparator));
                    }
                } else if (paperInfo[0] == "Radius") {
                    if (sl != null) {
                        sl.Radius = Convert.ToDouble(paperInfo[1].Replace(".", decimalSeparator));
                    }

                } else if (paperInfo[0] == "FixedHorzPos") {
                    // The first of the two position lines is stored as is; when the second
                    // arrives, every value of one is combined with every value of the other.
                    if (sl != null) {
                        if (tmpPosY == null) {
                            tmpPosY = new List<double>();
                            for (int i = 1; i < paperInfo.Length; i++) {
                                tmpPosY.Add(Convert.ToDouble(paperInfo[i].Replace(".", decimalSeparator)));
                            }
                        } else {
                            // When FixedHorzPos is the second line of the pair, tmpPosY holds the
                            // vertical values and tmpPosX the horizontal ones; points are added
                            // row by row, Y outer and X inner.
                            List<double> tmpPosX = new List<double>();
                            for (int i = 1; i < paperInfo.Length; i++) {
                                tmpPosX.Add(Convert.ToDouble(paperInfo[i].Replace(".", decimalSeparator)));
                            }
                            foreach (double y in tmpPosY) {
                                double tmpY = y;
                                foreach (double x in tmpPosX) {
                                    double tmpX = x;
                                    PointD pp = new PointD(tmpX, tmpY);
                                    sl.Locations.Add(pp);
                                }
                            }
                            // Clearing lets a later pair of position lines start over.
                            tmpPosY = null;
                        }
                    }
                } else if (paperInfo[0] == "FixedVertPos") {
                    if (sl != null) {
                        if (tmpPosY == null) {
                            tmpPosY = new List<double>();
                            for (int i = 1; i < paperInfo.Length; i++) {
                                tmpPosY.Add(Convert.ToDouble(paperInfo[i].Replace(".", decimalSeparator)));
                            }
                        } else {
                            // Here tmpPosY holds the X values from a preceding FixedHorzPos line,
                            // the order SavePaper writes, and tmpPosVert the Y values; e.g.
                            // HorzPos 10,60 then VertPos 5,40 yields (10,5), (60,5), (10,40),
                            // (60,40), the same row-by-row order as the other branch.
                            List<double> tmpPosVert = new List<double>();
                            for (int i = 1; i < paperInfo.Length; i++) {
                                tmpPosVert.Add(Convert.ToDouble(paperInfo[i].Replace(".", decimalSeparator)));
                            }
                            foreach (double y in tmpPosVert) {
                                double tmpY = y;
                                foreach (double x in tmpPosY) {
                                    double tmpX = x;
                                    PointD pp = new PointD(tmpX, tmpY);
                                    sl.Locations.Add(pp);
                                }
                            }
                            tmpPosY = null;
                        }
                    }
                } else if (paperInfo[0] == "FixedDeco") {
                    // FixedDeco and FreeDeco both attach to whichever label is current, whether
                    // Fixed or Free opened it.
                    if (sl != null) {
                        FormdataDeco deco = new FormdataDeco();
                        deco.type = Convert.ToInt32(paperInfo[1]);
                        deco.start.X = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                        deco.start.Y = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));
                        deco.end.X = Convert.ToDouble(paperInfo[4].Replace(".", decimalSeparator));
                        deco.end.Y = Convert.ToDouble(paperInfo[5].Replace(".", decimalSeparator));
                        deco.radius = 0;
                        if (paperInfo.Length > 6) {
                            deco.radius = Convert.ToDouble(paperInfo[6].Replace(".", decimalSeparator));
                        }

                        sl.Decos.Add(deco);
                    }

                } else if (paperInfo[0] == "Free") {
                    // A Free label is built the same way as a Fixed one; its positions then come
                    // one point per FreePos line.
                    sl = new SheetLabel();
                    paper.LabelList.Add(sl);
                    sl.Style = Convert.ToInt32(paperInfo[1]);
                    sl.Width = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                    sl.Length = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));

                } else if (paperInfo[0] == "FreePos") {
                    if (sl != null) {
                        // Each FreePos line adds a single point with X in the second cell and Y in
                        // the third.
                        PointD pp = PointD.Empty;
                        pp.X = Convert.ToDouble(paperInfo[1].Replace(".", decimalSeparator));
                        pp.Y = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                        sl.Locations.Add(pp);
                    }

                } else if (paperInfo[0] == "FreeDeco") {
                    if (sl != null) {
                        FormdataDeco deco = new FormdataDeco();
                        deco.type = Convert.ToInt32(paperInfo[1]);
                        deco.start.X = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                        deco.start.Y = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));
                        deco.end.X = Convert.ToDouble(paperInfo[4].Replace(".", decimalSeparator));
                        deco.end.Y = Convert.ToDouble(paperInfo[5].Replace(".", decimalSeparator));
                        deco.radius = 0;
                        if (paperInfo.Length > 6) {
                            deco.radius = Convert.ToDouble(paperInfo[6].Replace(".", decimalSeparator));
                        }

                        sl.Decos.Add(deco);
                    }

                } else if (paperInfo[0] == "Margins" && paperInfo.Length == 5) {
                    // Indices 0 to 3 are left, top, right and bottom, matching the defaults below;
                    // a Margins line with another value count matches no branch and leaves the
                    // defaults to be applied.
                    paper.Margins[0] = Convert.ToDouble(paperInfo[1].Replace(".", decimalSeparator));
                    paper.Margins[1] = Convert.ToDouble(paperInfo[2].Replace(".", decimalSeparator));
                    paper.Margins[2] = Convert.ToDouble(paperInfo[3].Replace(".", decimalSeparator));
                    paper.Margins[3] = Convert.ToDouble(paperInfo[4].Replace(".", decimalSeparator));
                    pageSetupFlag = true;

                } else if (paperInfo[0] == "Edgeless") {
                    // Only the codes 0, 1 and 3 are recognised; any other value leaves Edgeless
                    // unchanged.
                    switch (paperInfo[1]) {
                        case "0":
                            paper.Edgeless = EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_NO;
                            break;
                        case "1":
                            paper.Edgeless = EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_YES;
                            break;
                        case "3":
                            paper.Edgeless = EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_YES_R;
                            break;
                    }

                }
            }

            // Defaults run after the loop, so they use the Unit from the SheetType line wherever
            // that line sits in the block; each setting is converted with
            // UnitTypeConverter.ToValue using paper.Unit and the configured MarginUnit.
            if (!pageSetupFlag) {
                paper.Margins[0] = UnitTypeConverter.ToValue(
                    paper.Unit, Properties.Settings.Default.MarginUnit, Properties.Settings.Default.MarginLeft_Default);
                paper.Margins[1] = UnitTypeConverter.ToValue(
                    paper.Unit, Properties.Settings.Default.MarginUnit, Properties.Settings.Default.MarginTop_Default);
                paper.Margins[2] = UnitTypeConverter.ToValue(
                    paper.Unit, Properties.Settings.Default.MarginUnit, Properties.Settings.Default.MarginRight_Default);
                paper.Margins[3] = UnitTypeConverter.ToValue(
                    paper.Unit, Properties.Settings.Default.MarginUnit, Properties.Settings.Default.MarginBottom_Default);
            }
        }

        /// <summary>
        /// Gets the paper identity.
        /// </summary>
        /// <param name="sizeType">紙サイズ</param>
        /// <returns>the paper identity, 0 if the size type is not mapped</returns>
        public static int GetPaperIdentity(int sizeType) {
            // Any code not listed below, such as 11 or 17, leaves the result at 0.
            int paperIdentity = 0;
            switch (sizeType) {
                case 0:
                    paperIdentity = (int)JIS.JIS_TABLOID;
                    break;

                case 1:
                    paperIdentity = (int)JIS.JIS_A3;
                    break;

                case 2:
                    paperIdentity = (int)JIS.JIS_B3;
                    break;

                case 3:
                    paperIdentity = (int)JIS.JIS_A4;
                    break;

                case 4:
                    paperIdentity = (int)JIS.JIS_A5wide;
                    break;

                case 5:
                    paperIdentity = (int)JIS.JIS_A5;
                    break;

                case 6:
                    paperIdentity = (int)JIS.JIS_B5;
                    break;

                case 7:
                    paperIdentity = (int)JIS.JIS_B6;
                    break;
                case 8:
                    paperIdentity = (int)JIS.JIS_B4;
                    break;
                case 9:
                    paperIdentity = (int)JIS.MM_200_300;
                    break;
                case 10:
                    paperIdentity = (int)JIS.NAGAO_SEAL;
                    break;
                // Code 16 maps into PrintPaperIndex rather than JIS; both enums share one int
                // space here.
                case 16:
                    paperIdentity = (int)PrintPaperIndex.NagaoSeal_420;
                    break;
                case 19:
                    paperIdentity = (int)JIS.JIS_NONE;
                    break;
            }

            return paperIdentity;
        }

        /// <summary>
        /// Gets the paper size type.
        /// </summary>
        /// <param name="identity">The identity.</param>
        /// <returns>the size type, 0 if the identity is not mapped</returns>
        public static int GetPaperSizeType(int identity) {
            // Inverse of GetPaperIdentity for the same thirteen codes; an identity not listed
            // returns 0, which GetPaperIdentity reads back as JIS_TABLOID.
            int sizeType = 0;
            switch (identity) {
                case (int)JIS.JIS_TABLOID:
                    sizeType = 0;
                    break;

                case (int)JIS.JIS_A3:
                    sizeType = 1;
                    break;

                case (int)JIS.JIS_B3:
                    sizeType = 2;
                    break;

                case (int)JIS.JIS_A4:
                    sizeType = 3;
                    break;

                case (int)JIS.JIS_A5wide:
                    sizeType = 4;
                    break;

                case (int)JIS.JIS_A5:
                    sizeType = 5;
                    break;

                case (int)JIS.JIS_B5:
                    sizeType = 6;
                    break;

                case (int)JIS.JIS_B6:
                    sizeType = 7;
                    break;
                case (int)JIS.JIS_B4:
                    sizeType = 8;
                    break;
                case (int)JIS.MM_200_300:
                    sizeType = 9;
                    break;
                case (int)JIS.NAGAO_SEAL:
                    sizeType = 10;
                    break;
                // C# forbids duplicate case constants, so this PrintPaperIndex value differs from
                // every JIS value in this switch.
                case (int)PrintPaperIndex.NagaoSeal_420:
                    sizeType = 16;
                    break;
                case (int)JIS.JIS_NONE:
                    sizeType = 19;
                    break;
            }

            return sizeType;
        }
        #endregion

        #region 用紙情報保存
        /// <summary>
        /// シートを保存
        /// </summary>
        /// <param name="pathName">フォームを保存するパス名</param>
        /// <param name="list">用紙リスト</param>
        /// <param name="header">好きに書いてもよいヘッダー部。アプリの説明とか、作った日とか</param>
        /// <param name="binaryFormat">Binary形式で出力するかどうか指定する</param>
        /// <returns>成功したら0、失敗したら-1を返す</returns>
        public static int SavePaper(string pathName, List<Paper> list, string[] header, bool binaryFormat) {
            // Stays 0 on success and becomes -1 only when a handled exception occurs; no byte
            // count is accumulated.
            int totalBytesWritten = 0;
            if (binaryFormat) {
                //ファイル形式（バージョン情報）
                string fileType = string.Empty;
                // Each header entry is followed by the fixed suffix, so header {"A","B"} gives "A"
                // + suffix + "B" + suffix; LoadPaper reads this string back without inspecting it.
                foreach (string type in header) {
                    fileType += type + "_printManager.LabelInfo.SheetNumIndex";
                }
                // FileMode.Create overwrites an existing file; the format string is serialized
                // before the list because LoadPaper deserializes them in that order.
                using (FileStream fs = new FileStream(pathName, FileMode.Create)) {
                    try {
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Serialize(fs, fileType);
                        bf.Serialize(fs, list);

                    } catch (SerializationException e) {
                        // Only SerializationException is caught; errors from creating the file
                        // propagate to the caller.
                        Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                        totalBytesWritten = -1;

                    } finally {
                        fs.Close();
                    }
                }

            } else {
                // Text layout is the header lines, one blank line, then each paper's lines
                // followed by a blank line; blank lines are skipped on load, and header lines are
                // dropped as long as none starts with GroupName.
                List<string> paperInfos = new List<string>();
                //シート情報他ヘッダー情報を保存
                foreach (string item in header) {
                    paperInfos.Add(item);
                }
                paperInfos.Add(@"");

                //シート用紙情報保存
                foreach (Paper paper in list) {
                    // The writing overload appends this paper's lines starting with GroupName,
                    // which is what lets the reader split papers apart.
                    ParsePaperInfo(paper, paperInfos);
                    //シート情報同士を1行空ける
                    paperInfos.Add(@"");
                }

                //シートテキスト出力
                string[] contents = new string[paperInfos.Count];
                paperInfos.CopyTo(contents);
                try {
                    // WriteAllLines creates or overwrites the file; any exception is reported by
                    // type name on the console and turns the result into -1.
                    File.WriteAllLines(pathName, contents);

                } catch (Exception e) {
                    Console.WriteLine(e.GetType().FullName + "の例外が発生しました。");
                    totalBytesWritten = -1;

                }
            }

            return totalBytesWritten;
        }

        /// <summary>
        /// Returns true if the label locations form a complete grid.
        /// </summary>
        private static bool IsGridLabel(SheetLabel sl) {
            // Collects distinct X and distinct Y values by exact double comparison and calls the
            // points a grid when their number equals the product of the two counts. E.g. (0,0),
            // (50,0), (0,30), (50,30) gives 2×2=4 and is a grid, while (0,0), (50,0), (0,30) gives
            // 4≠3 and is not; an empty list gives 0×0=0 and counts as a grid.
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            foreach (PointD pp in sl.Locations) {
                if (xs.IndexOf(pp.X) == -1)
                    xs.Add(pp.X);
                if (ys.IndexOf(pp.Y) == -1)
                    ys.Add(pp.Y);
            }
            return xs.Count * ys.Count == sl.Locations.Count;
        }

        /// <summary>
        /// Parses the paper info.
        /// </summary>
        /// <param name="paper">The paper.</param>
        /// <param name="paperInfos">The paper infos.</param>
        private static void ParsePaperInfo(Paper paper, List<string> paperInfos) {
            // Writes one paper as Key = value lines in the order the reading overload expects:
            // GroupName first, then sheet fields and sheet decos, each label followed at once by
            // its own detail lines, and Margins and Edgeless last.
            const string Dilimitor = ",";
            //シート情報
            string tmpStr = @"GroupName = ";
            tmpStr += paper.GroupName;
            paperInfos.Add(tmpStr);
            //会社名
            tmpStr = @"CompanyName = ";
            tmpStr += paper.CompanyName;
            paperInfos.Add(tmpStr);
            //発売元
            tmpStr = @"ProductName = ";
            tmpStr += paper.ProductName;
            paperInfos.Add(tmpStr);
            //純正用紙タイプ
            tmpStr = @"SheetUse = ";
            tmpStr += paper.SheetUse;
            paperInfos.Add(tmpStr);
            //めくり
            tmpStr = @"SheetSurfaces = ";
            tmpStr += paper.SheetSurfaces;
            paperInfos.Add(tmpStr);
            //同じgrouping keyで一つのシートにならなくする
            if (paper.SheetGenre == SheetGenre.Custom) {
                // When this line is omitted the reader leaves SheetGenre unchanged.
                tmpStr = "Custom = ";
                tmpStr += @"1";
                paperInfos.Add(tmpStr);
            }
            // Field order matches the reader's Parameters indices: unit, form type, size code,
            // landscape flag, detail, and an optional reversible code.
            tmpStr = @"SheetType = ";
            tmpStr += ((int)paper.Unit).ToString();
            tmpStr += Dilimitor;
            //Form Type
            tmpStr += paper.SurfacesType.ToString();
            tmpStr += Dilimitor;
            // The identity is stored as a size code; identities GetPaperSizeType does not list are
            // written as 0.
            tmpStr += PaperInfo.GetPaperSizeType(paper.Identity).ToString();
            tmpStr += Dilimitor;
            tmpStr += (paper.DefaultLandscape) ? "1" : "0";
            tmpStr += Dilimitor;
            tmpStr += paper.SheetUseDetail.ToString();
            // The reversible code is the mask the reader decodes with a set bit meaning false:
            // both flags true gives 0, Reversible false with ReversiblePrint true gives 1, the
            // reverse gives 2, and both false gives 3.
            string tmp = "0";
            if (!paper.Reversible && paper.ReversiblePrint) {
                tmp = "1";

            } else if (paper.Reversible && !paper.ReversiblePrint) {
                tmp = "2";

            } else if (!paper.Reversible && !paper.ReversiblePrint) {
                tmp = "3";

            }
            // The field can be left out at 0 because the reader pads missing SheetType fields with
            // "0".
            if (tmp != "0") {
                tmpStr += Dilimitor;
                tmpStr += tmp;
            }

            paperInfos.Add(tmpStr);

            tmpStr = @"SheetSize = ";
            // F2 with the invariant culture rounds to two decimals and uses ".", e.g. 210.004
            // becomes "210.00"; the reader converts "." back to the current separator.
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Width);
            tmpStr += Dilimitor;
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Length);
            paperInfos.Add(tmpStr);

            foreach (FormdataDeco deco in paper.Decos) {
                tmpStr = @"SheetDeco = ";
                tmpStr += deco.type.ToString();
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.start.X);
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.start.Y);
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.end.X);
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.end.Y);
                // Radius is written only when positive; the reader treats an absent seventh cell
                // as 0, so a negative radius reads back as 0.
                if (deco.radius > 0) {
                    tmpStr += Dilimitor;
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.radius);
                }

                paperInfos.Add(tmpStr);
            }

            foreach (SheetLabel sl in paper.LabelList) {
                // A label whose points form a complete grid is stored compactly as Fixed with two
                // position lines; any other is stored as Free with one FreePos line per point.
                bool isGrid = IsGridLabel(sl);
                tmpStr = isGrid ? @"Fixed = " : @"Free = ";
                tmpStr += sl.Style.ToString();
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", sl.Width);
                tmpStr += Dilimitor;
                tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", sl.Length);
                paperInfos.Add(tmpStr);
                if (!isGrid) {
                    foreach (PointD pp in sl.Locations) {
                        tmpStr = @"FreePos = ";
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", pp.X);
                        tmpStr += Dilimitor;
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", pp.Y);
                        paperInfos.Add(tmpStr);
                    }
                } else if (sl.Locations.Count > 0) {
                    List<double> tmpPosX = new List<double>();
                    List<double> tmpPosY = new List<double>();
                    // Distinct values keep first-seen order, and the reader rebuilds points row by
                    // row, so a grid's Locations may come back in a different order than they were
                    // stored.
                    foreach (PointD pp in sl.Locations) {
                        if (tmpPosX.IndexOf(pp.X) == -1)
                            tmpPosX.Add(pp.X);
                        if (tmpPosY.IndexOf(pp.Y) == -1)
                            tmpPosY.Add(pp.Y);
                    }
                    // Horizontal (X) values are written before vertical (Y) values; the reader
                    // pairs the two lines in either order.
                    tmpStr = @"FixedHorzPos = ";
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", tmpPosX[0]);
                    for (int i = 1; i < tmpPosX.Count; i++) {
                        tmpStr += Dilimitor;
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", tmpPosX[i]);
                    }
                    paperInfos.Add(tmpStr);

                    tmpStr = @"FixedVertPos = ";
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", tmpPosY[0]);
                    for (int i = 1; i < tmpPosY.Count; i++) {
                        tmpStr += Dilimitor;
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", tmpPosY[i]);
                    }
                    paperInfos.Add(tmpStr);
                }

                // Caliberが0なら書き込まない
                if (sl.Caliber != 0) {                   
                        // Caliber and Radius are written only when nonzero; when a line is absent
                        // the reader leaves that label value unchanged.
                        tmpStr = @"CDCaliber = ";
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", sl.Caliber);
                        paperInfos.Add(tmpStr);                   
                }

                // Radiusが0なら書き込まない
                if (sl.Radius != 0) {                    
                        tmpStr = @"Radius = ";
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", sl.Radius);
                        paperInfos.Add(tmpStr);                 
                }


                foreach (FormdataDeco deco in sl.Decos) {
                    // Label decos use the same field layout as sheet decos; the key follows the
                    // label's encoding, and the reader attaches them to the label just opened.
                    tmpStr = isGrid ? @"FixedDeco = " : @"FreeDeco = ";
                    tmpStr += deco.type.ToString();
                    tmpStr += Dilimitor;
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.start.X);
                    tmpStr += Dilimitor;
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.start.Y);
                    tmpStr += Dilimitor;
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.end.X);
                    tmpStr += Dilimitor;
                    tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.end.Y);
                    if (deco.radius > 0) {
                        tmpStr += Dilimitor;
                        tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", deco.radius);
                    }

                    paperInfos.Add(tmpStr);
                }
            }

            // Margins are written with exactly four values, so the reader does not fall back to
            // defaults for a saved paper.
            tmpStr = @"Margins = ";
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Margins[0]);
            tmpStr += Dilimitor;
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Margins[1]);
            tmpStr += Dilimitor;
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Margins[2]);
            tmpStr += Dilimitor;
            tmpStr += string.Format(CultureInfo.InvariantCulture, "{0:F2}", paper.Margins[3]);
            paperInfos.Add(tmpStr);

            // Codes 0, 1 and 3 match those the reader recognises; other values leave the line with
            // no value after "=".
            tmpStr = @"Edgeless = ";
            switch (paper.Edgeless) {
                case EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_NO:
                    tmpStr += "0";
                    break;
                case EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_YES:
                    tmpStr += "1";
                    break;
                case EvvoDex.Template.Common.EDGELESS.PAPER_EDGELESS_YES_R:
                    tmpStr += "3";
                    break;
            }
            paperInfos.Add(tmpStr);
        }
        #endregion
    }
}
