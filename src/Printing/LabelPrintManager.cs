/*
 * The label-printing print manager. DoPrint loads the print data into the base class and opens
 * PrintDialogEX set up from the edited document. After OK or Retry it saves PrintCustomInfo under
 * the document's path. Other helpers check that the chosen paper exists on the printer, turn
 * per-record copy counts into a clamped list, cut a preview table down to one record, and apply
 * loaded print settings back to a document and its pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// ラベル印刷の印刷管理クラス。印刷設定画面(PrintDialogEX)を表示して印刷します。
    /// </summary>
    public class LabelPrintManager : PrintManager
    {
        /// <summary>
        /// 印刷設定画面を表示する
        /// </summary>
        /// <param name="document">印刷用に複製したドキュメント</param>
        /// <param name="frameTable">印刷に使うフレームテーブル</param>
        /// <param name="framePages">ナンバリングのページ情報</param>
        /// <param name="printReqList">レコードごとの印刷要否</param>
        /// <param name="printOption">印刷オプション</param>
        /// <param name="tabIndex">編集中のフォームの位置</param>
        /// <param name="colNames">データの項目名</param>
        /// <param name="orgDocument">編集中のドキュメント</param>
        /// <param name="material">印刷の要求</param>
        /// <returns>OK:印刷 Retry:適用 Cancel:キャンセル</returns>
        public DialogResult DoPrint(Document document, FrameTable frameTable, FramePages framePages, List<bool> printReqList,
            PrintOption printOption, int tabIndex, List<string> colNames, Document orgDocument, PrintMaterial material)
        {
            // This must run before the dialog is built, because the dialog receives this manager
            // and reads the data set here.
            this.SetPrintData(document, frameTable, framePages, printReqList, printOption);
            this.PrintCustomInfo.CurrentIndex = tabIndex;

            DialogResult result;
            using (PrintDialogEX dialog = new PrintDialogEX(this, material))
            {
                dialog.Doc = orgDocument;
                // A null RepList is replaced by an empty list, so the dialog never receives null.
                dialog.RepList = this.RepList ?? new List<int>();
                // The user UI is limited only in the CARD_SE edition, when the document is in
                // management mode and IsAuthorityManagement is false.
                dialog.LimitUserUI = Program.pType == PRODUCT_TYPE.CARD_SE && orgDocument.Authority.ManagementMode
                    && !orgDocument.Authority.IsAuthorityManagement;
                dialog.SetDBColmuns(colNames);
                dialog.SetDataTable(frameTable.DataTable);
                dialog.SetEnableForDataSelectCheckBox();
                dialog.PreviewButtonEnable(this.PreviewButtonEnable);
                dialog.SetPrintTurn();
                // The result is copied to a local so the dialog can be disposed before settings
                // are saved.
                result = dialog.ShowDialog();
            }

            // 印刷・適用した設定はドキュメントの印刷設定ファイルに保存する
            if ((result == DialogResult.OK || result == DialogResult.Retry) && !string.IsNullOrEmpty(orgDocument.PathName))
            {
                try
                {
                    // Any exception while saving only shows a warning, so the dialog's result is
                    // still returned.
                    new IO(this.PrintCustomInfo, orgDocument.PathName).Selealize();
                }
                catch
                {
                    MessageBox.Show("印刷設定を保存できませんでした。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return result;
        }

        /// <summary>
        /// 用紙がプリンターの用紙に収まるか確認する
        /// </summary>
        /// <returns>印刷を続けるならtrue</returns>
        public bool PaperSizeCheck()
        {
            // ActivePaper is used first, then the first page's paper. With neither, the check
            // passes because there is nothing to compare.
            Paper paper = this.ActivePaper;
            if (paper == null && this.PrintingDocument != null && this.PrintingDocument.Pages.Count > 0)
            {
                paper = this.PrintingDocument.Pages[0].Paper;
            }
            if (paper == null)
            {
                return true;
            }
            // A non-null match means the printer has paper of this size, so printing continues
            // without asking.
            if (this.FindPaperSize(paper) != null)
            {
                return true;
            }
            // プリンターに同じ大きさの用紙が無い場合は、用紙の大きさで印刷してよいか確認する
            return MessageBox.Show("選択されたプリンターには「" + paper.ProductName + "」と同じ大きさの用紙がありません。\r\n用紙の大きさを指定して印刷しますか？",
                "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// レコードごとの部数を部数リストにまとめる
        /// </summary>
        /// <param name="sheetNumList">これまでの部数リスト（null可）</param>
        /// <param name="showMsg">部数が変わったレコードがあればtrue</param>
        /// <param name="copiesTemp">レコードごとに指定された部数</param>
        /// <returns>レコードごとの部数</returns>
        public List<uint> MargeCopies(List<uint> sheetNumList, out bool showMsg, List<int> copiesTemp)
        {
            // The result always has one entry per copiesTemp item, whatever the old list's length.
            showMsg = false;
            List<uint> result = new List<uint>();
            for (int i = 0; i < copiesTemp.Count; i++)
            {
                // Clamps to 0..9999: -3 becomes 0 and 12000 becomes 9999.
                uint copies = (uint)Math.Max(0, Math.Min(copiesTemp[i], 9999));
                // Only records that the old list also covers can set showMsg; new records never
                // do.
                if (sheetNumList != null && i < sheetNumList.Count && sheetNumList[i] != copies)
                {
                    showMsg = true;
                }
                result.Add(copies);
            }
            return result;
        }

        /// <summary>
        /// プレビュー用テーブルを指定のレコードだけにする
        /// </summary>
        /// <param name="previewFrame">プレビュー用テーブル</param>
        /// <param name="realIndex">残すレコードの位置</param>
        public void RemakeNowRecordDB(FrameTable previewFrame, int realIndex)
        {
            int removeCount = 0;
            DataRowCollection rows = previewFrame.DataTable.Rows;
            // Rows are removed from the end so RemoveAt does not shift rows not yet visited.
            // Example: 5 rows with realIndex 2 keeps row 2 and removes 4 rows; an out-of-range
            // index removes every row.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                if (i != realIndex)
                {
                    rows.RemoveAt(i);
                    removeCount++;
                }
            }
            this.PreviewRemoveCount = removeCount;
        }

        /// <summary>
        /// 読み込んだ印刷設定をドキュメントに反映する
        /// </summary>
        /// <param name="document">ドキュメント</param>
        public void RefrectPrintCustomInfo(Document document)
        {
            CustomSettingInfo info = this.PrintCustomInfo;
            // The stored integer is cast straight to PRINT_TURN_TYPE, and SheetNumIndex is kept on
            // the document as text.
            document.PtType = (Document.PRINT_TURN_TYPE)info.PrintPerFormat;
            document.RecordPrintColmun = info.RecordPrintColmun;
            document.SheetNumIndex = info.SheetNumIndex.ToString();
            for (int i = 0; i < document.Pages.Count; i++)
            {
                Page page = document.Pages[i];
                // FormSelect 0 prints every page and 2 prints only pages named in SelectedForms.
                // Any other value prints only the page at CurrentIndex.
                if (info.FormSelect == 0)
                {
                    page.BPrint = true;
                }
                else if (info.FormSelect == 2)
                {
                    page.BPrint = info.SelectedForms.Contains(page.Name);
                }
                else
                {
                    page.BPrint = (i == info.CurrentIndex);
                }
            }
        }
    }
}
