/*
 * Runs the main form's print and print-preview flows. Each flow checks the printers, clones the
 * document, data table and pages so output works on copies, builds per-row print flags, and hands
 * everything to the print manager. Afterwards it copies printer-edited data back and restores the
 * form's controls and shared render state. OnFilePrint and OnFilePrintPreview both go through
 * BeforePrintAct and then PrintNumAdjustment. Both switch AppShareCommand.scene to Default before
 * working and back to RenderLabel at the end. A preview ending in OpenPrint chains into
 * OnFilePrint and one ending in Continue calls preview again; for the card product with virtual
 * duplex, OnFilePrint calls itself once more for the second side, guarded by the roopIn field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    public partial class MainForm : Form
    {
        #region ***************** PRIVATE/PROTECTED ROUTINES ***************

        /// <summary>
        /// 現在ドキュメントと置き換点
        /// </summary>
        /// <param name="outputDoc">現在のドキュメント</param>
        /// <param name="prePathName">置き換え点以前のパス</param>
        /// <param name="convFlag">コンバートフラグ</param>
        private void ReplaceDocument(Document outputDoc, string prePathName, bool convFlag)
        {
            // convFlag picks which binder replacement runs; the converted-document path and the
            // plain path both end with the same item refresh.
            if (convFlag)
            {
                binder.ReplaceConvDoc(outputDoc, prePathName);
            }
            else
            {
                binder.ReplaceDoc(outputDoc, prePathName);
            }

            // Runs after either binder call, so the displayed item reflects the document that was
            // just put in place.
            this.DocItemUpdate(outputDoc);
        }

        /// <summary>
        /// ImageCreate2 もしくは TemplateDBL のドキュメントを変換する
        /// </summary>
        /// <remarks>ImageCreate2 もしくは TemplateDBL の古いドキュメントを選択した場合に
        /// 総称形式のドキュメントへの変換処理を実行する</remarks>
        private void ImageCreateConvert()
        {
            // 変更対象のファイルの拡張子をチェック
            string ext = System.IO.Path.GetExtension(_document.PathName).ToUpper();
            // Only a document whose uppercased extension equals one of the two legacy resource
            // extensions is changed; any other extension leaves PathName and Name untouched.
            if (ext == Resources.ImageCreate2_Document_Ext || ext == Resources.ImageCreateDBL_Document_Ext)
            {
                // 名前用ローカル変数
                string tmpName = string.Empty;
                // 保存パス用ローカル変数
                string tmpPath = _document.PathName.Remove(
                                                  _document.PathName.Length - Resources.ImageCreateDBL_Document_Ext.Length,
                                                  Resources.ImageCreateDBL_Document_Ext.Length);

                // 拡張子の表記と名前の文字列が一致してたら変更
                if (_document.Name.Contains(Resources.ImageCreate2_Document_Ext)
                    || _document.Name.Contains(Resources.ImageCreateDBL_Document_Ext))
                {
                    // Trims from the end of the name as many characters as the DBL extension
                    // resource holds. If the name contains neither extension text, tmpName stays
                    // empty and Name is set to an empty string below.
                    tmpName = _document.Name.Remove(
                                  _document.Name.Length - Resources.ImageCreateDBL_Document_Ext.Length,
                                  Resources.ImageCreateDBL_Document_Ext.Length);
                }

                // The new path is the old one with the trailing extension-length characters
                // removed, so the document then points at the same location without the legacy
                // suffix.
                _document.PathName = tmpPath;
                _document.Name = tmpName;
            }
        }

        /// <summary>
        /// LabelPro1 のドキュメントを変換する
        /// </summary>
        /// <remarks>LabelPro1 の古いドキュメントを選択した場合に
        /// 総称形式のドキュメントへの変換処理を実行する</remarks>
        private void LabelPro1Convert()
        {
            // 変更対象のファイルの拡張子をチェック
            string ext = System.IO.Path.GetExtension(_document.PathName).ToUpper();
            // Same conversion as for the ImageCreate formats but for the single LabelPro1
            // extension; any other extension leaves the document unchanged.
            if (ext == Resources.LabelPro1_Document_Ext)
            {
                // 名前用ローカル変数
                string tmpName = string.Empty;
                // 保存パス用ローカル変数
                string tmpPath = _document.PathName.Remove(
                                                  _document.PathName.Length - Resources.LabelPro1_Document_Ext.Length,
                                                  Resources.LabelPro1_Document_Ext.Length);

                // 拡張子の表記と名前の文字列が一致してたら変更
                if (_document.Name.Contains(Resources.LabelPro1_Document_Ext))
                {
                    // Trimmed by the LabelPro1 extension length. If the name does not contain that
                    // extension text, tmpName stays empty and Name becomes empty below.
                    tmpName = _document.Name.Remove(
                                  _document.Name.Length - Resources.LabelPro1_Document_Ext.Length,
                                  Resources.LabelPro1_Document_Ext.Length);
                }

                // Path and name are both written only inside the extension check, so a
                // non-matching document keeps its previous values.
                _document.PathName = tmpPath;
                _document.Name = tmpName;
            }
        }

        /// <summary>
        /// 差し込みパスが問題ないか判定する
        /// </summary>
        private bool CheckDrive(string path)
        {
            // パスのルートを取得する
            string strPath = string.Empty;
            //GetPathRootで例外が発生する場合あり
            try
            {
                // GetPathRoot can throw for malformed paths; the empty catch leaves strPath empty,
                // and the method then returns false.
                strPath = System.IO.Path.GetPathRoot(path);
            }
            catch (Exception)
            {
            }

            // 差し込みデータのドライブを取得する
            string reDrive = this.GetRelativeDrive();

            // The path must share its root with the merge data file; for example, a path under C:\
            // checked against data under D:\ gives different roots and fails here.
            if (strPath != reDrive)
            {
                return false;
            }

            // Reached only when both roots are equal, so this rejects the case where both are
            // empty, such as two relative paths or two unreadable ones.
            if (strPath == string.Empty || reDrive == string.Empty)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// 差し込みデータファイルのドライブを返す
        /// </summary>
        private string GetRelativeDrive()
        {
            string relPath = string.Empty;
            //GetPathRootで例外が発生する場合あり
            try
            {
                // The root of FrameDataFullPath is read here; if that throws, the empty string is
                // returned and CheckDrive then fails.
                relPath = System.IO.Path.GetPathRoot(_document.FrameDataFullPath);
            }
            catch (Exception)
            {
            }

            return relPath;
        }

        /// <summary>
        /// プリンターが参照できるか判定する
        /// </summary>
        private bool CheckPrinterState()
        {
            // プリンタードライバー確認
            if (PrintDialogAction.GetInstalledPrinter().Count == 0)
            {
                // With no printer driver installed at all, printing is refused without offering a
                // fallback.
                MessageBox.Show("プリンタードライバーがインストールされていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // 使用しているプリンタが存在するか確認
            if (!_printManager.IsExistPrinter())
            {
                // The configured printer is missing. On OK the print settings are reset to
                // defaults, a fresh print manager is built and the system default printer name is
                // copied into the custom settings. On Cancel, printing stops.
                if (MessageBox.Show("印刷設定ファイルに登録されているプリンターがありません。初期値で起動します。", "警告",
                   MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // 初期値に変更
                    basePrintSetting = new CustomSettingInfo();
                    // basePrintSetting is replaced first so that MakePDInstance hands the new
                    // default settings object to the new manager.
                    MakePDInstance();
                    _printManager.PrinterSettings = new PrinterSettings();
                    // The DoPreview handler is attached to the freshly created manager and its
                    // fresh PrinterSettings.
                    _printManager.DoPreview += new EventHandler(_printManager_DoPreview);
                    // 印刷カスタム情報の看板プリンター名称に存在する印刷プリンターの名称設定する
                    _printManager.PrintCustomInfo.PrinterName = _printManager.PrinterSettings.PrinterName;

                    return true;
                }

                return false;
            }

            // Even a known printer may deny access; that is reported and printing is refused.
            if (!_printManager.CanPrinterAccess())
            {
                MessageBox.Show("プリンターにアクセスできません。セキュリティを確認してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 印刷実行時のアクション
        /// </summary>
        /// <param name="state">印刷実行前のプレビューを有効にするかどうか</param>
        /// <returns>印刷処理成功：true、印刷処理失敗：false</returns>
        public virtual bool OnFilePrint(bool state)
        {
            // Stored on the form so that MakePDInstance passes it to each print manager it creates
            // during this print.
            this.previewButtonEnable = state;

            // Delegates with a new, empty request; MakePrintReqList then decides the row flags
            // from that request's From and Mode values.
            return OnFilePrint(new PrintMaterial());
        }

        /// <summary>
        /// 印刷実行時のアクション
        /// </summary>
        /// <param name="material">印刷の要求</param>
        /// <returns>印刷処理成功：true、印刷処理失敗：false</returns>
        public virtual bool OnFilePrint(PrintMaterial material)
        {
            // ret becomes true only after the dialog returned OK and the page count adjustment
            // passed, and it can be reset to false if PrintAct throws.
            bool ret = false;

            // 元値記憶
            bool originalDoUndo = _toolManager.DoUndo;

            // ファームが読み込み専用フォームである場合
            if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.IsManegementMode && !_document.Authority.IsAuthorityManagement)
            {
                // For the card product in management mode without management authority, undo is
                // switched off while printing. The early returns below restore it directly, and
                // the finally restores it under the same condition.
                _toolManager.DoUndo = false;
            }
            // プレビューから開始するためにモードを切り替える
            AppShareCommand.scene = RenderScene.Default;

            #region 印刷を中止するケース

            // ユーザー権限テーブル設定
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // Only the card product refreshes the authority table, and it does so before the
                // printer and data checks that follow.
                this.SetDBToAuthority();
            }
            // 印刷システムの状態判断
            if (!this.CheckPrinterState())
            {
                // This returns before the try block, so the controls are still enabled; undo and
                // the scene are set back here.
                _toolManager.DoUndo = originalDoUndo;
                AppShareCommand.scene = RenderScene.RenderLabel;
                return false;
            }
            // 名刺管理用のデータウィンドウに有効データがない場合
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // The data checks run only when the grid holds more than one row, counting one
                // extra when a query has executed. For example, one row plus an executed query
                // gives 2 and triggers them.
                if (_dataWindow.dataGridView1.Rows.Count + (_dataWindow.QueryExecute ? 1 : 0) > 1)
                {
                    bool ret1 = false;
                    // Three checks run in order and stop at the first failure; any failure
                    // restores undo and the scene and aborts printing before the controls are
                    // disabled.
                    ret1 = _dataWindow.CheckCopyNumDBRecord();
                    if (ret1)
                    {
                        ret1 = _dataWindow.CheckTargetCombination();
                    }
                    if (ret1)
                    {
                        ret1 = _dataWindow.CheckPrintInfotCombination();
                    }
                    if (!ret1)
                    {
                        _toolManager.DoUndo = originalDoUndo;
                        AppShareCommand.scene = RenderScene.RenderLabel;
                        return false;
                    }
                }
            }

            #endregion

            bool isChange = true;
            // Empty parts are removed before BeforePrintAct clones the document, so the printing
            // copy does not carry them.
            _toolManager.DeleteEmptyParts(ref isChange);

            Document printingDocument = null;
            FrameTable frameTable = null;
            FramePages framePages = null;
            List<bool> printReqList = new List<bool>();
            PrintOption printOption = new PrintOption();

            // 印刷ボタンコントロールの状態を無効にする
            this.PrintingCtrlEnable(false);

            // 処理結果を表す変数について、初期値をキャンセルででもしておく
            DialogResult printResult = DialogResult.Cancel;

            // From here on, a finally re-enables the print controls, disposes the clones,
            // refreshes properties and resets the scene, including for every return inside the
            // try.
            try
            {
                #region 印刷処理前の準備

                // 通常印刷開始
                this.MakePDInstance();

                // 印刷処理前の処理
                this.BeforePrintAct
                    (out printingDocument, out frameTable, out framePages, out printReqList, out printOption, material);

                // BExistForms is true only for a printing copy with more than one page.
                basePrintSetting.BExistForms = printingDocument.Pages.Count > 1 ? true : false;
                _printManager.PrintCustomInfo.CurrentIndex = tabControl.SelectedIndex;
                if (_dataWindow.GridView.ColumnCount != 0)
                {
                    _dataWindow.ColmunsNameList();
                }

                _printManager.HisSetting = commonSetting;

                // Paper size is applied to the manager that MakePDInstance just created, since
                // that call replaced _printManager.
                this.PaperSizeSetting();

                // 印刷オプションを設定
                printOption.PrintMode = PrintMode.Normal;

                // リピート名称リスト
                List<string> repList = _document.RCollection.GetRepList(_document.Authority.LoginUser);
                // 名刺管理クラスの場合
                if (Program.pType == PRODUCT_TYPE.CARD_SE && repList.Count != 0)
                {
                    // ファームが読み込み権限でない場合
                    if (_document.Authority.ManagementMode && !_document.Authority.IsAuthorityManagement)
                    {
                        // For a management-mode user without management authority, the manager
                        // gets the sorted row indices of each repeat name plus the logged-in
                        // user's own index. For example, names at rows 5 and 2 with the user at
                        // row 3 give [2, 3, 5].
                        List<int> repIndexList = new List<int>();
                        for (int i = 0; i < repList.Count; i++)
                        {
                            int index = _document.Authority.GetRowIndex(repList[i]);
                            repIndexList.Add(index);
                        }

                        // 自分をリストに追加する
                        repIndexList.Add(_document.Authority.GetLoginUserIndex());
                        repIndexList.Sort();

                        _printManager.RepList = repIndexList;
                    }
                }

                // データベースに接続して、括弧の中身を置き換え
                // 名刺管理クラスの場合
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    // The database merge runs only outside management mode or with management
                    // authority, and then only when the reference-database user setting is on.
                    if (!_document.Authority.ManagementMode || _document.Authority.IsAuthorityManagement)
                    {
                        // 印刷対象設定
                        if (UserSettings.Current.ReferenceDBSetting)
                        {
                            _dataWindow.MargePrintFromDB();
                        }
                    }
                }

                #endregion

                #region 印刷処理

                // DoPrint gets its own fresh clone of the data window table. Any exception here,
                // such as a failing clone, is shown as a clone error and ends printing with false,
                // still passing through the outer finally.
                try
                {
                    // 印刷要求
                    printResult = _printManager.DoPrint
                        (printingDocument, _dataWindow.Table.Clone(), framePages
                            , printReqList, printOption, tabControl.SelectedIndex, _dataWindow.ColmunsName, _document, material);
                }
                catch
                {
                    // キャンセルにする
                    printResult = DialogResult.Cancel;

                    MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // OK and Retry both refresh the data window. Events are detached during the
                // refresh and reattached in the inner finally whether or not the refresh throws.
                if (printResult == DialogResult.OK || printResult == DialogResult.Retry)
                {
                    try
                    {
                        _dataWindow.DetachEvent();
                        _dataWindow.MyRefresh();
                    }
                    catch
                    {
                        // イベントをはずし忘れて分けのわからない
                        // 例外がたくさん発生することがあるので
                        // 外れていないイベントは必ずここで外す
                    }
                    finally
                    {
                        // トラック付きの場合、印刷ウィンドウで行が変化する可能性がある
                        _dataWindow.AttachEvent();
                    }
                }

                // Only OK goes on to real output; Retry and Cancel fall to the else branch and
                // leave ret false.
                if (printResult == DialogResult.OK)
                {
                    // プリンダセッテイングが設定されていない場合代用えをとる
                    if (_printManager.DefaultPageSettings.PrinterSettings.PrinterName == String.Empty)
                    {
                        // When the page settings carry no printer name, fresh printer settings are
                        // created; if the custom settings name a printer, that name is used
                        // instead of the default.
                        _printManager.PrinterSettings = new PrinterSettings();
                        _printManager.DoPreview += new EventHandler(_printManager_DoPreview);
                        if (_printManager.PrintCustomInfo.PrinterName != String.Empty)
                        {
                            _printManager.PrinterSettings.PrinterName = _printManager.PrintCustomInfo.PrinterName;
                        }
                    }
                    // デバイスモード無しの機種はここで初期化しておく
                    _printManager.DevMemConstruct();
                    _printManager.PropatyDevmodeSet();

                    // 印刷枚数調整
                    bool adjusted = this.PrintNumAdjustment(printingDocument, printOption);

                    // A failed count adjustment returns false here; the outer finally still
                    // restores the form state.
                    if (!adjusted)
                    {
                        return false;
                    }

                    // 印刷前、メインフォームの各ボタンは稼動停止してから画像書き出しをする
                    _printManager.BeforePrintAction(true);
                    // When printing to file, no side is chosen and PrintAct is not called here,
                    // yet ret is still true.
                    ret = true;
                    if (!_printManager.PrinterSettings.PrintToFile)
                    {
                        try
                        {
                            // For the card product with real duplex back printing, PrintNum is
                            // halved with integer division and printing starts from the front. For
                            // example, 10 sheets become 5 and 7 become 3.
                            if (Program.pType == PRODUCT_TYPE.CARD_SE)
                            {
                                // 裏面印刷フラグが有効、かつ、仮想両面してない場合
                                if (_printManager.PrintCustomInfo.BackPrintMsg && !_printManager.PrintCustomInfo.VirtualDuplicate)
                                {
                                    // 印刷枚数を１／２にする
                                    _printManager.PrintNum /= 2;
                                    // 表面から印刷する
                                    _printManager.SetPrintSide(CARD_FORM_SELECT.SURFACE, true);
                                }
                                else if (_printManager.PrintCustomInfo.VirtualDuplicate)   // 仮想両面の場合
                                {
                                    // The first side is the opposite of CardFormSelectEnum:
                                    // SURFACE selects BACK, and any other value selects SURFACE.
                                    CARD_FORM_SELECT card_form = _printManager.PrintCustomInfo.CardFormSelectEnum == CARD_FORM_SELECT.SURFACE ? CARD_FORM_SELECT.BACK : CARD_FORM_SELECT.SURFACE;
                                    // “初めに”表面or裏面から印刷する
                                    _printManager.SetPrintSide(card_form, true);
                                }
                            }
                            // PrintAct is called once with the printing copy; under virtual duplex
                            // only the first side is printed here, and the second pass happens
                            // after the finally.
                            _printManager.PrintAct(printingDocument);
                        }
                        catch (Exception exc)
                        {
                            // 印刷終了安全対策
                            CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "MainForm.OnFilePrint() Error!!! {0}", exc.Message);

                            // On failure the result becomes false. Under virtual duplex the side
                            // is reset to duplex and roopIn and VirtualDuplicate are cleared, so
                            // the second-side pass after the finally does not start.
                            ret = false;

                            // 仮想両面の場合
                            if (Program.pType == PRODUCT_TYPE.CARD_SE && _printManager.PrintCustomInfo.VirtualDuplicate)
                            {
                                // 両面からの印刷に戻す
                                _printManager.SetPrintSide(CARD_FORM_SELECT.DUPLEX, false);
                                roopIn = false;
                                _printManager.PrintCustomInfo.VirtualDuplicate = false;
                            }
                        }
                        finally
                        {
                            // The safety end action runs whether PrintAct succeeded or threw.
                            _printManager.PrintSafetyEndAction();
                        }
                    }
                }
                else
                {
                    ret = false;
                }

                // プリンタープロパティから編集されている可能性があるので、
                // データを戻す
                if (_document != null)
                {
                    // Copies data back from the printing copy for every dialog result that reaches
                    // this point, not only for OK.
                    _document.TransportPrtData(printingDocument);
                }

                #endregion
            }
            finally
            {
                // 印刷要求情報
                printReqList.Clear();

                // レコードコレクションエラー回避用
                _propertyManager.ChangePrintManager(_printManager);

                // 印刷ボタンコントロールの状態を有効にする
                this.PrintingCtrlEnable(true);

                // テーブルコピー
                if (frameTable != _dataWindow.Table)
                {
                    // When BeforePrintAct fell back to the live table, frameTable is the data
                    // window's own table and is kept; only a clone is disposed.
                    frameTable.Dispose();
                }

                // 使用したオブジェクトを忘れずに破棄
                if (printingDocument != null)
                {
                    printingDocument.Dispose();
                }

                // プロパティを更新
                _propertyManager.UpdateProperties();

                this.ChangeNumericMax();

                printOption.PrintMode = PrintMode.Normal;

                // モードを再びプレビューに戻す
                AppShareCommand.realIndex = (int)toolStripNumeric.Value - 1;
                // realIndex comes from the one-based toolbar number; for example, a toolbar value
                // of 3 becomes index 2.
                AppShareCommand.scene = RenderScene.RenderLabel;

                // ファームが読み込み権限でない場合
                if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Authority.IsManegementMode && !_document.Authority.IsAuthorityManagement)
                {
                    // Undo is restored under the same condition that disabled it at the start.
                    _toolManager.DoUndo = originalDoUndo;
                }

                // キャンセル以外の場合
                if (printResult != DialogResult.Cancel)
                {
                    try
                    {
                        _dataWindow.DetachEvent();
                        _dataWindow.MyRefresh();
                    }
                    catch
                    {
                        // イベントをはずし忘れて分けのわからない
                        // 例外がたくさん発生することがあるので
                        // 外れていないイベントは必ずここで外す
                    }
                    finally
                    {
                        // トラック付きの場合、印刷ウィンドウで行が変化する可能性がある
                        _dataWindow.AttachEvent();
                    }

                    // After any non-cancel result, the grid's current cell moves to the row shown
                    // by the toolbar number, at the first data column. For example, a value of 4
                    // selects row index 3.
                    _dataWindow.GridView.CurrentCell = _dataWindow.GridView.Rows[(int)toolStripNumeric.Value - 1].Cells[EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex];
                }

                // バーコード調整用にプリンター名を設定する
                BarcodePropertyAdjuster.PrinterName = _document.DocEnv.PrinterName;
            }

            // The second pass for virtual duplex on the card product runs at most once per chain,
            // guarded by roopIn. It is skipped when the job was cancelled.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // 印刷終了安全対策
                try
                {
                    // 裏面が残ってる場合 かつ キャンセルフラグを保持していない場合
                    if (_printManager.PrintCustomInfo.VirtualDuplicate && !_printManager.JobCancel && !roopIn)
                    {
                        //仮想両面リピートフラグ有効
                        roopIn = true;
                        CARD_FORM_SELECT card_form = _printManager.PrintCustomInfo.CardFormSelectEnum == CARD_FORM_SELECT.SURFACE ? CARD_FORM_SELECT.BACK : CARD_FORM_SELECT.SURFACE;
                        // Before the back side is printed, the user is asked to load paper. Cancel
                        // returns false, and the finally below still resets the duplex state.
                        if (card_form == CARD_FORM_SELECT.BACK)
                        {
                            DialogResult result = MessageBox.Show("裏面を印刷します。\r\n用紙セット後、[OK]ボタンを押下して印刷処理を再開させてください。", "情報", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                            if (result == DialogResult.Cancel)
                            {
                                //両面からの印刷に戻す
                                return false;
                            }
                        }
                        // The recursive call prints the second side. In that call roopIn is
                        // already true, so it does not recurse again, and its own finally clears
                        // VirtualDuplicate and roopIn.
                        bool backResult = OnFilePrint(new PrintMaterial());
                        if (!backResult)
                        {
                            // If the second side fails, the result of the first side is returned
                            // instead of false.
                            return ret;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // 仮想両面フラグ有効、仮想両面リピート回避なし
                    if (_printManager.PrintCustomInfo.VirtualDuplicate)
                    {
                        // 両面からの印刷に戻す
                        _printManager.SetPrintSide(CARD_FORM_SELECT.DUPLEX, false);
                        roopIn = false;
                        _printManager.PrintCustomInfo.VirtualDuplicate = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 印刷デリゲートの生成
        /// </summary>
        private void MakePDInstance()
        {
            // Each call builds a new print manager, so state held only on the previous instance is
            // not carried over. Event wiring, the shared basePrintSetting, the data table and the
            // preview-button flag are attached to the new one.
            _printManager = new LabelPrintManager();
            this.SetPrintEvent(true);
            _printManager.DbTB = _frameTable.DataTable;
            _printManager.FdWindow = _dataWindow;
            _printManager.PrintCustomInfo = basePrintSetting;
            _printManager.PreviewButtonEnable = previewButtonEnable;
        }

        /// <summary>
        /// 非同期な印刷コントロールを印刷中は操作できなくする
        /// </summary>
        /// <param name="state"></param>
        private void PrintingCtrlEnable(bool state)
        {
            // The toolbar and menu print and preview commands are switched together, so no second
            // print or preview can start while one runs.
            toolFilePrint.Enabled = state;
            menuFilePrint.Enabled = state;
            menuFilePrintPreview.Enabled = state;
            toolFilePreview.Enabled = state;
        }

        /// <summary>
        /// 印刷・プレビュー用の印刷枚数調整を実行する（※ここではリピート回数を垂れ流さないよう注意）
        /// </summary>
        /// <param name="printingDocument">印刷用に複製したキャンバス</param>
        /// <param name="printOption">印刷オプション</param>
        /// <returns>調整結果が問題ない：true、調整結果がおかしい：false</returns>
        private bool PrintNumAdjustment(Document printingDocument, PrintOption printOption)
        {
            // 印刷用に複製したキャンバスからキャンバスの情報を画面上のキャンバスに書き込む
            _document.TransportPrtData(printingDocument);

            // プレビューの場合は調整しない
            if (printOption.PrintMode == PrintMode.Preview)
            {
                // Preview returns true right after the copy-back, without touching the total print
                // count.
                return true;
            }

            // A failing SetTotalPrintNum is passed on as false; OnFilePrint then aborts the print,
            // and preview returns early.
            if (!_printManager.SetTotalPrintNum())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 印刷実行前の処理をここにすべて詰め込む
        /// </summary>
        private void BeforePrintAct(out Document printingDocument, out FrameTable frameTable, out FramePages framePages, out List<bool> printReqList, out PrintOption printOption, PrintMaterial material)
        {
            // The print count and print parameters are reset first, so each job starts its count
            // from zero.
            _printManager.PrintNum = 0;

            // 印刷パラメーター初期化
            _printManager.InitParamBeforePrint();

            // 印刷用に複製したキャンバスを作る
            printingDocument = _document.Clone();

            // 印刷・プレビュー用フレームテーブル作成
            try
            {
                // If the clone fails, the live table is used and the caller leaves it undisposed.
                frameTable = _dataWindow.Table.Clone();
            }
            catch
            {
                // The live table is used as the fallback when cloning fails; callers compare
                // against _dataWindow.Table so that they never dispose it.
                frameTable = _dataWindow.Table;

                MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The pages are cloned as well, but the frame table's DataTable is then set to the
            // grid view's table rather than to a copy.
            framePages = _framePages.Clone();
            frameTable.DataTable = _dataWindow.GridView.Table;

            // データウィンドウ上にあるチェックボックスを確認し、印刷ボタン実行前に印刷要否情報を作成する
            printReqList = this.MakePrintReqList(material);
            // 印刷オプションを設定
            printOption = _toolManager.PrintOption;

            // ページ番号のカウントを継続(オプションをtrue)
            printOption.ContinueNumbering = true;

            // 連続印刷印刷項目が存在し、シート登録番号項目が存在する場合
            if (_document.RecordPrintColmun != string.Empty && _document.SheetNumIndex != "-1")
            {
                // Database print targets are set only when the document names a record print
                // column and its sheet number index is not "-1". An index that does not parse as
                // an integer is stored as -1.
                basePrintSetting.DbPrintTargetColmun = _document.RecordPrintColmun;

                // データバインド
                try
                {
                    basePrintSetting.DBPrintCIndex = int.Parse(_document.SheetNumIndex);
                }
                catch
                {
                    basePrintSetting.DBPrintCIndex = -1;
                }
            }
        }

        /// <summary>
        /// 印刷・プレビュー時に行う印刷への要求情報を作る
        /// </summary>
        /// <returns>印刷への要求情報</returns>
        private List<bool> MakePrintReqList(PrintMaterial material)
        {
            // 戻り値用
            List<bool> returnPrint = new List<bool>();

            // チェック状態確認用
            int checkedState = 0;

            int i = 0;
            // The list holds exactly one flag per row reported by the data window.
            int rCount = _dataWindow.GetRowCount();

            // 要求情報作成ループ
            if (material.From == PreviewFrom.PrintDlg || (material.Mode & AppMode.MultiPaper) <= 0)
            {
                // 全項目検出の場合
                for (i = 0; i < rCount; i++)
                {
                    // 常にチェックする様にtrue
                    returnPrint.Add(true);
                    // From the print dialog, or when the MultiPaper bit is not set, every row is
                    // marked true; checkedState then equals the row count.
                    checkedState++;
                }

                // チェックボックスがすべて未チェックだと全部チェックしちゃう
                if (checkedState == 0)
                {
                    // 全項目検出の場合
                    for (i = 0; i < returnPrint.Count; i++)
                    {
                        // Reached only when there are no rows, in which case the list is empty and
                        // the loop does nothing.
                        returnPrint[i] = true;
                    }
                }
            }
            else
            {
                // チョン検出の場合
                for (i = 0; i < rCount; i++)
                {
                    // Otherwise all rows start false, then the first rCount minus RecordIndex[0]
                    // rows are set true; RecordIndex must hold at least one entry. For example, 10
                    // rows with RecordIndex[0] = 3 mark rows 0 to 6.
                    returnPrint.Add(false);
                }

                int recordIndex = material.RecordIndex[0];
                int loopEnd = rCount - recordIndex;
                for (int j = 0; j < loopEnd; j++)
                {
                    returnPrint[j] = true;
                }
            }

            return returnPrint;
        }

        /// <summary>
        /// 印刷プレビュー実行時のアクション
        /// </summary>
        protected virtual void OnFilePrintPreview(PrintMaterial material)
        {
            // Same driver check as printing, but preview simply returns without changing the
            // scene.
            if (PrintDialogAction.GetInstalledPrinter().Count == 0)
            {
                MessageBox.Show("プリンタードライバーがインストールされていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            //モードを切り替えないとコントロールの選択オブジェクトが正しく書き込まれない
            AppShareCommand.scene = RenderScene.Default;
            // The scene and the origin of the request are published in shared state before any
            // preview rendering happens.
            AppShareCommand.from = material.From;

            // 印刷設定されているプリンター名とプリンター設定で印刷しているプリンター名が異なる場合
            if (_printManager.PrintCustomInfo != null)
            {
                // When the custom settings name a printer that differs from the current settings,
                // fresh PrinterSettings pointed at that name replace them.
                if (_printManager.PrintCustomInfo.PrinterName != String.Empty && _printManager.PrinterSettings.PrinterName != _printManager.PrintCustomInfo.PrinterName)
                {
                    // 印刷設定で再設定する
                    _printManager.PrinterSettings = new PrinterSettings();
                    _printManager.PrinterSettings.PrinterName = _printManager.PrintCustomInfo.PrinterName;
                }
            }

            // プレビューデバイスコンテキスト設定前にプリンターにアクセスできるかを確認する
            // ※プリンター設定を残してプリンターケーブルとランケーブルどちらも抜いて起動したらフリーズした＝セットできないため
            if (!_printManager.CanPrinterAccess())
            {
                MessageBox.Show("プリンターにアクセスできません。セキュリティを確認してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AppShareCommand.scene = RenderScene.RenderLabel;
                return;
            }

            // 多値印刷のために印刷枚数をリピートという変数の逃げ道を作る必要がある
            bool isChange = true;
            // Empty parts are removed before cloning, as in printing.
            _toolManager.DeleteEmptyParts(ref isChange);

            Document printingDocument = null;
            FrameTable frameTable = null;
            FramePages framePages = null;
            List<bool> printReqList = null;
            PrintOption printOption = null;

            // previewStatus defaults to End, so an exception inside the try leads to no follow-up
            // print or preview.
            PreviewEnd previewStatus = PreviewEnd.End;

            try
            {
                // 通常プレビュー
                if (material.From == PreviewFrom.DesignPreview)
                {
                    // Only design previews create a new manager; previews started from the print
                    // dialog keep the existing one and its settings.
                    this.MakePDInstance();
                }

                // プレビューに流す情報を作る。
                FrameTable previewTable = this.MakePreviewMaterial(material);

                // 印刷処理前の処理
                this.BeforePrintAct(out printingDocument, out frameTable, out framePages, out printReqList, out printOption, material);

                // Set after BeforePrintAct has fetched the option object from the tool manager, so
                // PrintNumAdjustment skips the total-count step.
                printOption.PrintMode = PrintMode.Preview;
                //プレビュー時は常に有効
                printOption.ContinueNumbering = true;

                // 印刷枚数調整
                bool ret = this.PrintNumAdjustment(printingDocument, printOption);

                if (!ret)
                {
                    return;
                }

                // プレビューごとに印刷設定しなおす。
                this.PaperSizeSetting();

                // デバイスモードの初期化を防ぐためのフラグ
                AppShareCommand.mainRenderStop = true;

                // 印刷ダイアログなら順次プレビューしない
                previewStatus = _printManager.DoPrintPreview(
                    printingDocument, previewTable, framePages, printReqList,
                    printOption, tabControl.SelectedIndex, this, material);

                printReqList.Clear();

                // The clones are disposed here only for a preview-type request from the design
                // view.
                if (material.Type == PrintType.Preview && material.From == PreviewFrom.DesignPreview)
                {
                    if (frameTable != _dataWindow.Table)
                    {
                        frameTable.Dispose();
                    }

                    printingDocument.Dispose();
                }
            }
            catch (Exception)
            {
                // Any exception is reported as a memory shortage, and whatever clones exist are
                // disposed, never the live table.
                MessageBox.Show("メモリ不足のため、プレビューに失敗しました。", Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (printReqList != null)
                {
                    printReqList.Clear();
                }

                if (frameTable != null && frameTable != _dataWindow.Table)
                {
                    frameTable.Dispose();
                }

                if (printingDocument != null)
                {
                    printingDocument.Dispose();
                }
            }
            finally
            {
                // toolstrip番号をまた戻しておく
                AppShareCommand.realIndex = (int)toolStripNumeric.Value - 1;
                // モードを再びプレビューに戻す
                AppShareCommand.scene = RenderScene.RenderLabel;

                // Restores the shared table reference to the grid's table, replacing the preview
                // table that MakePreviewMaterial published.
                AppShareCommand.dbTable = _dataWindow.dataGridView1.Table;
                // デバイスモードの初期化を防ぐフラグを元に戻す
                AppShareCommand.mainRenderStop = false;
            }

            // OpenPrint hands off to OnFilePrint. Multi-paper requests are relabeled as coming
            // from the print dialog, so MakePrintReqList marks every row; other requests get
            // Effect set instead.
            if (previewStatus == PreviewEnd.OpenPrint)
            {
                // 裏面持ちの場合
                if ((material.Mode & AppMode.MultiPaper) > 0)
                {
                    material.From = PreviewFrom.PrintDlg;
                }
                else
                {
                    material.Effect = true;
                }

                this.OnFilePrint(material);
            }
            else if (previewStatus == PreviewEnd.Continue)
            {
                // インデックス番号を次のレコードに進めて前回の材料情報をリセットする
                material.RecordIndex = new List<int>() { AppShareCommand.currentPreviewIndex };
                material.EndType = previewStatus;

                this.OnFilePrintPreview(material);
                return;
            }
        }

        /// <summary>
        /// 印刷プレビューの材料を作る
        /// </summary>
        /// <param name="material">プレビューの要求</param>
        /// <returns>プレビューに流す列の描画パラメータ</returns>
        private FrameTable MakePreviewMaterial(PrintMaterial material)
        {
            // 用紙形態設定
            this.SetPaperType(material);

            // テーブル情報の設定
            FrameTable previewFrame = this.SetTableInfo(material);

            // プレビューのデータ作る
            this.MakePreviewTable(material, previewFrame);
            // 名刺管理クラスでかつ、参照書き込み権限でない場合
            if (Program.pType == PRODUCT_TYPE.CARD_SE && !_document.Authority.IsAuthorityManagement)
            {
                // The AuthorityLimit bit is added after SetPaperType has assigned Mode outright,
                // so the bit survives.
                material.Mode |= AppMode.AuthorityLimit;
            }

            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                // Only the card product checks whether the first page is a back side.
                this.SetFormTurn(material);
            }

            // The preview table is published for shared rendering; the finally in
            // OnFilePrintPreview replaces it afterwards.
            AppShareCommand.dbTable = previewFrame.DataTable;
            return previewFrame;
        }

        /// <summary>
        /// カードの面じゃんほを印刷・プレビューに織り込む
        /// </summary>
        /// <param name="material">印刷・プレビュー要素</param>
        private void SetFormTurn(PrintMaterial material)
        {
            // 先頭ページが裏面の場合
            if (_document.Pages.Count > 1 && _document.Pages[0].Name == Resources.BackFormName)
            {
                // FormReverse is set only for a multi-page document whose first page has the
                // back-side name; it is not cleared here.
                material.FormReverse = true;
            }
        }

        /// <summary>
        /// プレビューの格納テーブルを作る
        /// </summary>
        /// <param name="material">印刷要素</param>
        /// <param name="previewFrame">プレビューの格納テーブル</param>
        private void MakePreviewTable(PrintMaterial material, FrameTable previewFrame)
        {
            // This reads the shared index that SetTableInfo may have just updated, or that a
            // Continue pass carried over.
            int realIndex = AppShareCommand.currentPreviewIndex;

            if (material.From == PreviewFrom.DesignPreview && material.CardSelect == CARD_FORM_SELECT.DUPLEX
                && material.EndType == PreviewEnd.End)
            {
                List<int> num = new List<int>();
                // On the first duplex design preview, every page index is targeted; for example, a
                // two-page document gives [0, 1].
                this.CheckFormNum(num);
                material.TargetPages = num;
            }

            // ツールストリップから呼ばれたとき
            if (material.From == PreviewFrom.DesignPreview)
            {
                // ページ数の取得
                int pages = _document.Pages[0].Paper.GetLabelCount(false);

                // 複数ページ設定かチェック
                if (pages > 1)
                {
                    // When the layout holds more than one label, RecordIndex becomes consecutive
                    // records starting at realIndex. For example, realIndex 4 with 3 labels gives
                    // [4, 5, 6].
                    material.RecordIndex.Clear();

                    // カレントページからページ数分作る。
                    for (int i = realIndex; i < realIndex + pages; i++)
                    {
                        material.RecordIndex.Add(i);
                    }
                }
                else
                {
                    material.RecordIndex = new List<int>() { realIndex };
                }
            }

            // 0インデックスのレコード指定
            if (previewFrame.DataTable != null && previewFrame.DataTable.Rows.Count > 0)
            {
                // Print-dialog previews, duplex design previews and multi-record design previews
                // narrow the table to the selected records; a single-record design preview instead
                // rebuilds the table for realIndex.
                if (material.From == PreviewFrom.PrintDlg ||
                    (material.From == PreviewFrom.DesignPreview && material.CardSelect == CARD_FORM_SELECT.DUPLEX ||
                    (material.From == PreviewFrom.DesignPreview && material.RecordIndex.Count > 1)))
                {
                    SelectedRecordsDBReset(previewFrame, material.RecordIndex);
                }
                else if (material.From == PreviewFrom.DesignPreview)
                {
                    _printManager.RemakeNowRecordDB(previewFrame, realIndex);
                }
            }
        }

        /// <summary>
        /// プレビュー用テーブル情報を設定する
        /// </summary>
        /// <param name="material">印刷情報</param>
        /// <returns>プレビュー用情報が設定されたフレームテーブル</returns>
        private FrameTable SetTableInfo(PrintMaterial material)
        {
            // The shared realIndex is reset to 0 before the preview table is built;
            // OnFilePrintPreview sets it back from the toolbar in its finally.
            AppShareCommand.realIndex = 0;

            // データウィンドウからフレームテーブルを複製して、プレビューのDB参照をデータウィンドウと無関係にする
            try
            {
                // The clone keeps the preview's data apart from the data window. If cloning or
                // anything after it throws, an error is shown and the live table is returned.
                FrameTable tempTable = _dataWindow.Table.Clone();

                // 名刺管理からの呼び出しの場合
                if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Pages.Count > 1)
                {
                    // 名刺管理クラス場合で、表面＋裏面の場合
                    material.CardSelect = CARD_FORM_SELECT.DUPLEX;
                }
                // ツールストリップから呼ばれたとき
                // 特定の条件分岐で使う、加工前のインデックスを記録するために逃げ道を作っておく
                if (material.From == PreviewFrom.DesignPreview)
                {
                    int realIndex = (int)toolStripNumeric.Value - 1;  // ユーザへの表記に戻して、利用者にとって次にプレビューするレコード

                    // 複数ページ設定印刷かチェック
                    if ((material.Mode & AppMode.MultiPaper) > 0)
                    {
                        // ページ数の取得
                        int pages = _document.Pages[0].Paper.GetLabelCount(false);

                        // As in MakePreviewTable, a layout with several labels gets one record
                        // index per label, starting at the toolbar record.
                        if (pages > 1)
                        {
                            // 既定のインデックス情報リストをクリアーしておく。
                            material.RecordIndex.Clear();

                            // カレントページからページ数分作る。
                            for (int i = realIndex; i < realIndex + pages; i++)
                            {
                                material.RecordIndex.Add(i);
                            }
                        }
                        else
                        {
                            material.RecordIndex = new List<int>() { realIndex };
                        }

                        // 名刺管理からの呼び出しの場合
                        if (Program.pType == PRODUCT_TYPE.CARD_SE)
                        {
                            // 用紙切り替え用プロパティ作成
                            CARD_FORM_SELECT sel = CARD_FORM_SELECT.SURFACE;
                            try
                            {
                                // The selected tab index is converted to a CARD_FORM_SELECT value
                                // by its number; if Parse throws, SURFACE is kept.
                                sel = (CARD_FORM_SELECT)Enum.Parse(typeof(CARD_FORM_SELECT), tabControl.SelectedIndex.ToString());
                            }
                            catch
                            { }
                            material.CardSelect = sel;
                        }
                    }
                    else
                    {
                        material.RecordIndex = new List<int>() { realIndex };
                    }
                }

                if (material.EndType == PreviewEnd.End && toolStripNumeric.Value > 0)
                {
                    //toolstrip番号記憶ラベルを無視する共通プロパティなので、プレビューが
                    //終わってから値を記憶しなければならない。
                    //自動加算や自動減算を行うので、
                    // - 1 してエラーの対策が必要となる
                    //※マルチカードの場合には、次のレコード情報を記憶する必要がある。
                    //  formReverse という能書きがあるが、裏面が先にプレビュー処理される場合は、先に利用されるこの値が、
                    //  カレントインデックスの更新のあと、次のループ開始時点で前のレコードをさしてしまっている。
                    if ((material.Mode & AppMode.MultiPaper) > 0)
                    {
                        // 実際に印刷されている枚数で割って印刷されているページ数を求める
                        if (material.RecordIndex != null && material.RecordIndex.Count > 0)
                        {
                            // The page is derived from the one-based toolbar number. For example,
                            // a value of 7 with 3 records per page gives (7-1)/3 = 2, so
                            // currentPreviewIndex becomes 3 * 2 = 6, the first record of that
                            // page.
                            AppShareCommand.fixedPaperIndex = (((int)toolStripNumeric.Value) - 1) / material.RecordIndex.Count;
                        }
                        else
                        {
                            AppShareCommand.fixedPaperIndex = 0;
                        }
                        // ページ最終値からインデックスすべき値を割り出して、インデックス枚数を足す
                        AppShareCommand.currentPreviewIndex = material.RecordIndex.Count * AppShareCommand.fixedPaperIndex;
                    }
                    else
                    {
                        // Single-paper previews start at the toolbar record, converted to a
                        // zero-based index.
                        AppShareCommand.currentPreviewIndex = (int)toolStripNumeric.Value - 1;
                    }
                }

                return tempTable;
            }
            catch
            {
                MessageBox.Show(Resources.Message_CloneError, Resources.Message_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return _dataWindow.Table;
            }
        }

        /// <summary>
        /// 用紙形態についてを判定する
        /// </summary>
        /// <param name="material">印刷情報</param>
        private void SetPaperType(PrintMaterial material)
        {
            // 印刷形態判定（単票or連続）
            if (_document.Pages[0].Paper.SurfacesType != SurfacesType.Ordinary)
            {
                // Any surface type other than Ordinary sets Mode to exactly MultiPaper, replacing
                // every other bit.
                material.Mode = AppMode.MultiPaper;

                // 連続タイプのプレビューはビューのユーザーが切り替えても各面ごとにプレビューするわけにはいかない
                if (material.From == PreviewFrom.DesignPreview && material.CurrentFirstPreview)
                {
                    // 現在プレビューする面を判要
                    CARD_FORM_SELECT cardState = CARD_FORM_SELECT.SURFACE;
                    try
                    {
                        // The page under the selected tab decides the side by its name. An
                        // out-of-range index throws, and SURFACE is kept.
                        if (this._document.Pages[this.tabControl.SelectedIndex].Name == Resources.SurfaceFormName)
                        {
                            cardState = CARD_FORM_SELECT.SURFACE;
                        }
                        else if (this._document.Pages[this.tabControl.SelectedIndex].Name == Resources.BackFormName)
                        {
                            cardState = CARD_FORM_SELECT.BACK;
                        }
                    }
                    catch
                    { }
                    // The side and tab index are set on a clone, not on the manager's own custom
                    // settings, before the numbering-object check.
                    CustomSettingInfo ci = _printManager.PrintCustomInfo.Clone();
                    ci.CardFormSelectEnum = cardState;
                    ci.CurrentIndex = this.tabControl.SelectedIndex;
                    // ナンバリングオブジェクト判定
                    bool numObj = PrintCommonMethod.IsExistNumberingObj(_document, ci);

                    // 名刺管理クラスの場合で、表面＋裏面の場合
                    if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Pages.Count > 1 && !numObj)
                    {
                        // For a multi-page card document, one of the two warnings always appears,
                        // worded by whether a numbering object exists; otherwise a warning appears
                        // only when a numbering object exists.
                        MessageBox.Show("多面割り付け用紙では、両面指定印刷をサポートしていません。\r\n現在編集中の面のプレビューを実行します。"
                                          , Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (Program.pType == PRODUCT_TYPE.CARD_SE && _document.Pages.Count > 1 && numObj != false)
                    {
                        MessageBox.Show("多面割り付け用紙では、以下の印刷を実行できません。\r\n  ・両面指定印刷"
                                          + "\r\n  ・ナンバリングオブジェクト\r\n\r\nナンバリングオブジェクトを非表示で、\r\n現在編集中の面のプレビューを実行します"
                                          , Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (numObj && material.CurrentFirstPreview)
                    {
                        MessageBox.Show("多面割り付け用紙では、ナンバリングオブジェクトを印刷しません。\r\nナンバリングオブジェクトを非表示で"
                                          + "プレビューを実行します。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // CurrentFirstPreview is cleared for every multi-paper request, so the warnings
                // appear only on the first design preview of a sequence.
                material.CurrentFirstPreview = false;
                return;
            }
            // 連続・単票どちらでもなく、ラベルLBPの時
            material.Mode = AppMode.NomalPaper;
        }

        /// <summary>
        /// フォームが存在するか確認する
        /// </summary>
        /// <param name="selectedForm">抽出フォーム</param>
        private void CheckFormNum(List<int> selectedForm)
        {
            for (int i = 0; i < _document.Pages.Count; i++)
            {
                // Appends every page index from 0 to Count-1 to the caller's list without clearing
                // it first.
                selectedForm.Add(i);
            }
        }
        #endregion
    }
}
