/*
 * Keeps process-wide static state shared by windows, documents and printing, together with helpers
 * that read it. The merge-data helpers read dbTable at CurrentRow, which is 0 when the table has
 * one row and realIndex otherwise; the field-name and row-data helpers start at
 * DataColumnFirstIndex. The part helpers look through a DataFrame to its internal part before
 * testing its type. Checkfiletype accepts extensions listed in fileTypeDic, SetImageData reads a
 * file into an ImageSourceParam, and SetImageStream loads the byte array that matches the current
 * image quality into a brush.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using FrameConfig = EvvoDex.Core.Parts.Frames.ConfigSettings;

namespace EvvoDex.Template.Common
{
    /// <summary>
    /// アプリケーション共通の状態と処理
    /// </summary>
    /// <remarks>
    /// Static state shared by the main window, the documents, the tools and the print code, and
    /// the small helpers several of them call.
    /// </remarks>
    public static class AppShareCommand
    {
        #region 共有状態

        /// <summary>差し込みレコードのインデックス（0 から）</summary>
        public static int realIndex = 0;

        /// <summary>変更フラグを立てない（内部処理による変更）</summary>
        public static bool isModifiedAvoidance = false;

        /// <summary>差し込みデータのテーブル</summary>
        public static DataTable dbTable = new DataTable();

        /// <summary>描画場面</summary>
        public static RenderScene scene;

        /// <summary>データベースのインポート画面が閉じられたか</summary>
        public static bool dbImportClose = false;

        /// <summary>固定用紙のインデックス</summary>
        public static int fixedPaperIndex = 0;

        /// <summary>カードの印刷面</summary>
        public static CARD_FORM_SELECT cardSelect;

        /// <summary>スレッド終了時に表示するメッセージ</summary>
        public static string thEndMessage = string.Empty;

        /// <summary>プレビュー中のレコードのインデックス</summary>
        public static int currentPreviewIndex = 0;

        /// <summary>アクティブなドキュメント</summary>
        public static Document activeDoc = null;

        /// <summary>表示中のドキュメント</summary>
        public static Document nowDoc = null;

        /// <summary>ビューの種類（シート／ラベル）</summary>
        public static ViewType vType;

        /// <summary>長尺用紙の縁なしオフセット</summary>
        public static double dLongPapOffset = 0;

        /// <summary>イメージの読み込みエラーがあったか</summary>
        public static bool imageErrorMsg = false;

        /// <summary>パーツの描画を止める</summary>
        public static bool partsRenderStop = false;

        /// <summary>メイン画面の描画を止める</summary>
        public static bool mainRenderStop = false;

        /// <summary>テキストをアウトラインで描画中</summary>
        public static bool bOutlineText = false;

        /// <summary>プロパティの初期化を行う</summary>
        public static bool bDoPropInit = true;

        /// <summary>ハンドルの描画を止める</summary>
        public static bool bHandleRenderStop = false;

        /// <summary>プレビューの呼び出し元</summary>
        public static PreviewFrom from;

        /// <summary>用紙読み込み中の変更</summary>
        public static bool readingModified = false;

        /// <summary>デモモード</summary>
        public static bool demoModeFlag = false;

        /// <summary>インポート中</summary>
        public static bool bIsInporting = false;

        /// <summary>
        /// 画像ファイルの拡張子（大文字、ドット付き）とファイル形式名
        /// </summary>
        public static Dictionary<string, string> fileTypeDic = new Dictionary<string, string>()
        {
            { ".BMP", "BMP" },
            { ".DIB", "BMP" },
            { ".JPG", "JPEG" },
            { ".JPEG", "JPEG" },
            { ".JPE", "JPEG" },
            { ".GIF", "GIF" },
            { ".PNG", "PNG" },
            { ".TIF", "TIFF" },
            { ".TIFF", "TIFF" },
            { ".WMF", "WMF" },
            { ".EMF", "EMF" },
        };
        #endregion

        #region 色

        /// <summary>
        /// ブラシが差し込みカラーテーブルを使うかを返します。
        /// </summary>
        /// <param name="brush">ブラシ</param>
        /// <returns>カラーテーブルを使う場合 true</returns>
        public static bool IsColorTableObj(Brush brush)
        {
            // A null brush matches none of the type tests and gives false, as does any brush type
            // not listed here.
            if (brush is SolidBrush)
            {
                return ((SolidBrush)brush).IsColorTable;
            }
            if (brush is HatchBrush)
            {
                HatchBrush hatch = (HatchBrush)brush;
                // A hatch counts if either its fore colour or its back colour comes from the
                // table.
                return hatch.ForeIsTable || hatch.BackIsTable;
            }
            if (brush is GradientBrush)
            {
                GradientBrush gradient = (GradientBrush)brush;
                // A gradient with no colour list counts as not using the table; otherwise one
                // table-bound stop is enough.
                if (gradient.Colors != null)
                {
                    foreach (GradientColor color in gradient.Colors)
                    {
                        if (color.IsColorTable)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// アクティブなドキュメントに差し込みカラーテーブルが設定されているかを返します。
        /// </summary>
        /// <returns>列が指定されたカラーテーブルがある場合 true</returns>
        public static bool DBColorCheck()
        {
            // A missing document, table set or table array means no table is bound, so false is
            // returned rather than an exception being thrown.
            if (activeDoc == null || activeDoc.ColorTables == null || activeDoc.ColorTables.ColorTable == null)
            {
                return false;
            }
            foreach (EvvoDex.Template.CftDrawing.Fx20.ColorTable table in activeDoc.ColorTables.ColorTable)
            {
                // A table counts only when it names a merge field; null entries and tables with an
                // empty Field are skipped, and the first match ends the scan.
                if (table != null && !string.IsNullOrEmpty(table.Field))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region パーツ

        /// <summary>
        /// 文字サイズに合わせて枠を拡大する部品の、現在の位置を中心位置として記録します。
        /// </summary>
        /// <param name="parts">部品（データ枠の場合は内部の部品）</param>
        public static void SetCenterPosition(PartsBase parts)
        {
            // Only one level of DataFrame is unwrapped; the three types below get their current
            // Bounds stored, and any other part is left unchanged.
            if (parts is DataFrame)
            {
                parts = ((DataFrame)parts).InternalParts;
            }
            if (parts is TextBaseAtl)
            {
                ((TextBaseAtl)parts).CenterPosition = parts.Bounds;
            }
            else if (parts is FieldBarcodeCft)
            {
                ((FieldBarcodeCft)parts).CenterPosition = parts.Bounds;
            }
            else if (parts is CftNumberFrame)
            {
                ((CftNumberFrame)parts).CenterPosition = parts.Bounds;
            }
        }

        /// <summary>
        /// ハンドルによるサイズ変更が制限されている部品（文字サイズに合わせて枠を拡大する部品）かを返します。
        /// </summary>
        /// <param name="parts">部品</param>
        /// <returns>制限されている場合 true</returns>
        public static bool IsExistHandleLimitter(PartsBase parts)
        {
            if (parts is DataFrame)
            {
                parts = ((DataFrame)parts).InternalParts;
            }
            // For text, CFT barcode and number parts, the answer is their FrameSizeToCharaSize
            // flag.
            if (parts is TextBaseAtl)
            {
                return ((TextBaseAtl)parts).FrameSizeToCharaSize;
            }
            if (parts is FieldBarcodeCft)
            {
                return ((FieldBarcodeCft)parts).FrameSizeToCharaSize;
            }
            if (parts is CftNumberFrame)
            {
                return ((CftNumberFrame)parts).FrameSizeToCharaSize;
            }
            // A group is limited when any member is, found by recursion, so nested groups and the
            // frames inside them are checked too; an empty group gives false.
            if (parts is GroupBase)
            {
                foreach (PartsBase child in ((GroupBase)parts).PartsList)
                {
                    if (IsExistHandleLimitter(child))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 用紙

        /// <summary>
        /// 用紙のラベル配置位置を返します。
        /// </summary>
        /// <param name="paper">用紙</param>
        /// <param name="horzPositions">横方向の位置（昇順、重複なし）を受け取るリスト</param>
        /// <returns>縦方向の位置（昇順、重複なし）</returns>
        public static List<double> GetLabelPosInfo(Paper paper, ref List<double> horzPositions)
        {
            // Each label can have several locations; every distinct X goes to horzPositions and
            // every distinct Y to the returned list.
            List<double> vertPositions = new List<double>();
            // A null list is replaced and an existing one is cleared, so the caller gets only this
            // paper's positions.
            if (horzPositions == null)
            {
                horzPositions = new List<double>();
            }
            horzPositions.Clear();
            foreach (SheetLabel label in paper.LabelList)
            {
                foreach (PointD location in label.Locations)
                {
                    // Duplicates are found by exact double equality, so 10.0 and 10.0000001 stay
                    // as two positions; e.g. locations (10,5), (40,5) and (10,20) give horizontal
                    // [10, 40] and vertical [5, 20].
                    if (!horzPositions.Contains(location.X))
                    {
                        horzPositions.Add(location.X);
                    }
                    if (!vertPositions.Contains(location.Y))
                    {
                        vertPositions.Add(location.Y);
                    }
                }
            }
            // Sorting after collection makes both lists ascending whatever order the labels are
            // listed in.
            horzPositions.Sort();
            vertPositions.Sort();
            return vertPositions;
        }
        #endregion

        #region 差し込みデータ

        /// <summary>
        /// 現在の差し込みレコードのフィールド名とデータを取得します。
        /// </summary>
        /// <param name="fieldDatas">データを受け取るリスト</param>
        /// <param name="fieldNames">フィールド名を受け取るリスト</param>
        public static void ChangeFieldData(ref ArrayList fieldDatas, ref ArrayList fieldNames)
        {
            // Uses CurrentRow, so it follows the one-row table produced when a single record is
            // selected.
            ChangeFieldData(CurrentRow, ref fieldDatas, ref fieldNames);
        }

        /// <summary>
        /// dbTable の中の現在の差し込みレコードの行。データ画面で行を選ぶと dbTable はその 1 行だけの表になる
        /// （FrameDataWindow.SetCurrentTable）ので、そのときは 0 です。
        /// </summary>
        private static int CurrentRow
        {
            // e.g. realIndex 4 with a one-row table reads row 0; with 10 rows it reads row 4.
            get { return (dbTable != null && dbTable.Rows.Count == 1) ? 0 : realIndex; }
        }

        /// <summary>
        /// 指定レコードのフィールド名とデータを取得します。
        /// </summary>
        /// <param name="index">レコードのインデックス</param>
        /// <param name="fieldDatas">データを受け取るリスト</param>
        /// <param name="fieldNames">フィールド名を受け取るリスト</param>
        public static void ChangeFieldData(int index, ref ArrayList fieldDatas, ref ArrayList fieldNames)
        {
            // New lists are always assigned, even when dbTable is null, so callers get empty lists
            // rather than null.
            fieldDatas = new ArrayList();
            fieldNames = new ArrayList();
            if (dbTable == null)
            {
                return;
            }
            // An index outside the rows still yields every field name, each paired with an empty
            // string, so the two lists stay the same length.
            bool hasRow = (index >= 0 && index < dbTable.Rows.Count);
            // Columns before DataColumnFirstIndex are skipped; e.g. with a first index of 2 and 5
            // columns, fields come from columns 2, 3 and 4.
            for (int col = FrameConfig.FrameTable.DataColumnFirstIndex; col < dbTable.Columns.Count; col++)
            {
                // The field name is the column title (Caption); ColumnName keeps the table's own name.
                fieldNames.Add(dbTable.Columns[col].Caption);
                // Convert.ToString turns a DBNull cell into an empty string.
                fieldDatas.Add(hasRow ? Convert.ToString(dbTable.Rows[index][col]) : string.Empty);
            }
        }

        /// <summary>
        /// 現在の差し込みレコードのデータ列の値を返します（マクロウィザードの 1 行データ。レコードがなければ空）。
        /// </summary>
        public static List<string> GetOneLineData()
        {
            List<string> oneLineData = new List<string>();
            int row = CurrentRow;
            // Unlike ChangeFieldData, a missing record gives an empty list rather than one empty
            // string per column.
            if (dbTable != null && row >= 0 && row < dbTable.Rows.Count)
            {
                for (int col = FrameConfig.FrameTable.DataColumnFirstIndex; col < dbTable.Columns.Count; col++)
                {
                    oneLineData.Add(Convert.ToString(dbTable.Rows[row][col]));
                }
            }
            return oneLineData;
        }

        /// <summary>
        /// 現在の差し込みレコードの指定列（列タイトル）の値を返します。
        /// </summary>
        /// <param name="columnName">列タイトル</param>
        /// <returns>値（列かレコードがない場合は空文字）</returns>
        public static string GetCellData(string columnName)
        {
            int row = CurrentRow;
            if (dbTable == null || row < 0 || row >= dbTable.Rows.Count)
            {
                return string.Empty;
            }
            // Matches on Caption, not ColumnName, across all columns, including those before
            // DataColumnFirstIndex; if captions repeat, the first match wins.
            foreach (DataColumn column in dbTable.Columns)
            {
                if (column.Caption == columnName)
                {
                    return Convert.ToString(dbTable.Rows[row][column]);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// セルに埋め込まれた画像の目印（"\0*ImageData[列][行]*"）を一時イメージフォルダのファイルパスに変換します。
        /// 目印でない値はそのままです。
        /// </summary>
        /// <param name="value">セルの値</param>
        public static void MakeImageDataPath(ref string value)
        {
            // Only values that start with a NUL character are treated as markers; null, empty and
            // ordinary text come back unchanged.
            if (string.IsNullOrEmpty(value) || value[0] != '\0')
            {
                return;
            }
            // "\0*ImageData[2][3]*" becomes "2_3.TMP", the name FieldImage loads embedded images
            // from.
            string work = value.Replace("\0*ImageData", "").Replace("*", "");
            // After stripping, the value has the form "[col][row]", and i is the position of the
            // first closing bracket.
            int i = work.IndexOf("]");
            // A value too short to hold a column, "][" and a row is left as it was.
            if (i < 1 || work.Length < i + 3)
            {
                return;
            }
            // e.g. "[12][345]" has i 3, giving column "12" from index 1 for 2 characters, and row
            // "345" from index 5 for 9 - 3 - 3 = 3 characters, which drops the final bracket.
            string col = work.Substring(1, i - 1);
            string row = work.Substring(i + 2, work.Length - i - 3);
            // The marker is replaced by a path in the temporary image folder; whether the file
            // exists is not checked here.
            value = Path.Combine(Folder.TemporaryImageFolderPath, string.Format("{0}_{1}{2}", col, row, ".TMP"));
        }
        #endregion

        #region 画像

        /// <summary>
        /// 対応している画像ファイルかを調べ、対応していない場合はメッセージを表示します。
        /// </summary>
        /// <param name="pathName">画像ファイル</param>
        /// <returns>対応している場合 true</returns>
        public static bool Checkfiletype(string pathName)
        {
            string ext = Path.GetExtension(pathName);
            // The extension is upper-cased before lookup, so ".jpg" and ".JPG" both pass; a name
            // with no extension fails.
            if (!string.IsNullOrEmpty(ext) && fileTypeDic.ContainsKey(ext.ToUpper()))
            {
                return true;
            }
            // The warning is shown here, so callers only need to stop when the result is false.
            MessageBox.Show("対応していないファイル形式です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// 画像ファイルを読み込み、イメージ情報（形式、元画像、表示用画像）を設定します。
        /// </summary>
        /// <param name="ip">イメージ情報</param>
        /// <param name="pathName">画像ファイル</param>
        public static void SetImageData(ImageSourceParam ip, string pathName)
        {
            string type = string.Empty;
            string ext = Path.GetExtension(pathName);
            // An extension missing from fileTypeDic leaves ip.FileType untouched, and TryGetValue
            // then sets type to null.
            if (fileTypeDic.TryGetValue(ext.ToUpper(), out type))
            {
                ip.FileType = type;
            }

            byte[] bytedata = null;
            byte[] bmpdata = null;
            try
            {
                // A read failure is swallowed; only for WMF is a second route tried, which may
                // fill bmpdata, ip and bytedata through its ref arguments, and for other types
                // bytedata stays null.
                bytedata = File.ReadAllBytes(pathName);
            }
            catch
            {
                if (type == "WMF")
                {
                    ImageSourceOperator.WMFImageOperation(pathName, ref bmpdata, ref ip, ref bytedata);
                }
            }

            bool bmpconvert = ImageSourceOperator.BmpConvertPossible(type);
            // bmpdata is null unless the WMF route filled it.
            if (bmpdata == null)
            {
                if (bmpconvert)
                {
                    try
                    {
                        // A failed conversion leaves AppBaseImage null, while OrgBaseImage still
                        // keeps the file bytes.
                        bmpdata = ImageSourceOperator.BmpConverter(bytedata);
                    }
                    catch (ImageOperationException) { }
                    ip.AppBaseImage = bmpdata;
                    ip.OrgBaseImage = bytedata;
                }
                else
                {
                    // Types that are not converted use the file bytes directly as the app image
                    // and keep no separate original.
                    ip.AppBaseImage = bytedata;
                    ip.OrgBaseImage = null;
                }
            }
            else if (!bmpconvert)
            {
                // When bmpdata came from the WMF route, AppBaseImage is not touched here;
                // OrgBaseImage is cleared only for types that are not converted.
                ip.OrgBaseImage = null;
            }
        }

        /// <summary>
        /// 表示品質に合ったイメージ（サムネイル／印刷用／元画像）をイメージブラシに読み込みます。
        /// </summary>
        /// <param name="ip">イメージ情報</param>
        /// <param name="brush">イメージブラシ</param>
        public static void SetImageStream(ImageSourceParam ip, ImageBrush brush)
        {
            byte[] data = null;
            // Low quality loads the thumbnail, Default the print image, and any other setting the
            // full app image.
            if (ImageSourceOperator.imageQuality == ThumbnailQuality.Low)
            {
                data = ip.ThumbImage;
            }
            else if (ImageSourceOperator.imageQuality == ThumbnailQuality.Default)
            {
                data = ip.PrintImage;
            }
            else
            {
                data = ip.AppBaseImage;
            }
            // A missing or empty array leaves the brush's current image as it was.
            if (data == null || data.Length == 0)
            {
                return;
            }
            // The stream is disposed as soon as Load returns, so Load must take what it needs
            // during the call.
            using (MemoryStream st = new MemoryStream(data))
            {
                brush.Source.Load(st);
            }
        }
        #endregion

        #region 製品

        /// <summary>
        /// デモモードかを判定します。ライセンスキーが見つからない場合はデモモードです。
        /// </summary>
        public static void CheckDemoMode()
        {
            // The flag is the inverse of ProtectKeys.Load, so demo mode is on whenever loading the
            // key fails.
            demoModeFlag = !ProtectKeys.Load();
        }
        #endregion
    }
}
