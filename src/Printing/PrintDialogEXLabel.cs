/*
 * Runs a print-settings dialog for label and card documents. On Load it copies the saved
 * CustomSettingInfo into the controls. While the user edits, it keeps the enable and check states
 * of dependent controls consistent. On Print, Apply or Preview it validates the choices and writes
 * them back into CustomInfo, the document pages and the print manager held by pdA. Print and Apply
 * both go through RegistAll, which runs CheckPrinterSetting and then Regist; validation failures
 * travel as PrintCommonExeption codes and become message boxes. Program.pType chooses between the
 * label layout (form radio buttons and list) and the card layout (surface, back or duplex). Cancel
 * restores CustomInfo from a clone taken in the Shown handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EvvoDex.Template.Common;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Authority;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 印刷に関する設定画面
    /// </summary>
    public partial class PrintDialogEX : Form
    {
        #region グローバル変数宣言
        /// <summary>
        /// フォーム保存・参照時のファイル形式のフィルター文字列
        /// </summary>
        const string formExtentionFilter = "*.ofd";
        /// <summary>
        /// ジョブ開始時有無文言
        /// </summary>
        const string jobStartMsg = "ジョブ開始時カット";
        /// <summary>
        /// ジョブ終了時有無文言
        /// </summary>
        const string jobEndMsg = "ジョブ終了時カット";
        /// <summary>
        /// フォーム単位カット有無文言
        /// </summary>
        const string formCutMsg = "フォーム単位カット";
        /// <summary>
        /// グループ単位カット有無文言
        /// </summary>
        const string groupCutMsg = "グループ単位カット  ";

        /// <summary>
        /// レコード単位カット有無文言
        /// </summary>
        const string recordCutMsg = "レコード単位カット  ";
        /// <summary>
        /// 連続データカット有無文言
        /// </summary>
        const string continueCutMsg = "連続データカット  ";
        /// <summary>
        /// ページ単位カット回数設定状態文言
        /// </summary>
        const string pageUnitMsg = "ページ";
        /// <summary>
        /// レコード単位カット回数設定状態文言
        /// </summary>
        const string recordUnitMsg = "レコード";
        /// <summary>
        /// 改行
        /// </summary>
        const string newLine = "\r\n";
        /// <summary>
        /// 有り
        /// </summary>
        const string turnOn = "あり";
        /// <summary>
        /// 無し
        /// </summary>
        const string turnOff = "なし";

        /// <summary>
        /// Display word for a form; the next constant is the matching word for a record.
        /// </summary>
        const string form = "フォーム";

        const string record = "レコード";
        /// <summary>
        /// カット設定不整合メッセージ文言_印刷
        /// </summary>
        const string cutNgPrint = "カット間隔設定時から印刷設定が変更されています。このまま印刷を続行すると、一部のカット間隔設定が解除される可能性があります。印刷を続行しますか？\nこのまま印刷を続行する場合は「はい」を、カット間隔設定を見直す場合は「いいえ」を選択してください。";
        /// <summary>
        /// カット設定不整合メッセージメッセージ文言_印刷適用
        /// </summary>
        const string cutNgRegist = "カット間隔設定時から印刷設定が変更されています。このまま印刷設定の適用を続行すると、一部のカット間隔設定が解除される可能性があります。印刷設定の適用を続行しますか？\nこのまま印刷設定の適用を続行する場合は「はい」を、カット間隔設定を見直す場合は「いいえ」を選択してください。";
        #endregion

        #region インスタンス
        /// <summary>
        /// Record index list set by the caller through RepList. LoginUI enables the
        /// record-selection button only when it is non-empty, and dbRefrectButton_Click hands it to
        /// DbSelectForm in management mode.
        /// </summary>
        private List<int> repList = new List<int>();

        /// <summary>
        /// Helper built in the constructor around this dialog. It owns the print manager (PManager)
        /// and the printer-level operations, and most methods here reach the printer settings, the
        /// data grid window and the printing document through it.
        /// </summary>
        public PrintDialogAction pdA;

        /// <summary>
        /// Backing field of CustomInfo. Some methods read it directly under this name, so both
        /// names reach the same settings object.
        /// </summary>
        public CustomSettingInfo customSettingInfo;

        /// <summary>
        /// Snapshot cloned from CustomInfo in the Shown handler. cancelButton_Click merges it back
        /// into CustomInfo and then clears it, which rolls back changes made while the dialog was
        /// open, for example by the extended-option or record-selection windows.
        /// </summary>
        private CustomSettingInfo cancelTemp;

        /// <summary>
        /// Cut-setting window. While it is non-null and visible, PrintDialogEXLabel_FormClosing
        /// cancels closing this dialog; GroupCutCtrlEnable and RecordTotalView also reach into it.
        /// </summary>
        private LabelCutSettingForm lbSettingForm;

        /// <summary>
        /// Document being printed, set through Doc. Its Pages receive the BPrint, PrintTurn and
        /// TotalPageNum values written here, and page i is assumed to match page i of
        /// pdA.PManager.PrintingDocument and item i of pageListBox.
        /// </summary>
        private Document doc;

        /// <summary>
        /// Combination checker. SetJudge and SetCutJudge load control and cut states into it
        /// through RegistCtrlValue; ExclusionJudge, AdjustCutSetting and GetControlEnable then work
        /// from those registered values.
        /// </summary>
        private PrintCombiJudgement pcJudge;

        /// <summary>
        /// Copied from DbSelectForm.QueryAction after the record-selection window closes with OK.
        /// </summary>
        private bool queryExcute;

        /// <summary>
        /// Print request passed to the constructor. Its Type decides whether CheckPrinterSetting
        /// runs the print-only steps, and Effect, RecordIndex and TargetPages seed the initial
        /// record range and form selection during Load and UIAdjust.
        /// </summary>
        private PrintMaterial material;
        #endregion

        #region プロパティ
        /// <summary>
        /// repList
        /// </summary>
        public List<int> RepList
        {
            get { return repList; }
            set { repList = value; }
        }

        /// <summary>
        /// When true for a card product, UIAdjust calls LoginUI, which locks the record-range
        /// controls so the range can only change through the record-selection button.
        /// </summary>
        private bool limitUserUI = false;
        /// <summary>
        /// 権限UIを制限するかどうかを取得、設定します。
        /// </summary>
        public bool LimitUserUI
        {
            get { return limitUserUI; }
            set { limitUserUI = value; }
        }

        /// <summary>
        /// Doc
        /// </summary>
        public Document Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        /// <summary>
        /// CustomInfo
        /// </summary>
        public CustomSettingInfo CustomInfo
        {
            get { return customSettingInfo; }
            set { customSettingInfo = value; }
        }
        #endregion

        #region フィールド定義
        private string formSavePath = string.Empty;

        private string formOpenPath = string.Empty;

        /// <summary>
        /// Column names last passed to SetDBColmuns; they fill the combo box used to pick the
        /// copies column.
        /// </summary>
        private List<string> dbColmuns = new List<string>();
        /// <summary>
        /// Record total for DB-column copies. It starts at 1 and CheckDBRecordCopySetting refreshes
        /// it. SetNumberOfCopies skips the value -1, and RecordTotalView turns -1 into 0 before
        /// showing it.
        /// </summary>
        private int totalNum = 1;
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// 印刷設定ダイアログを呼び出す
        /// </summary>
        /// <param name="_pManager"></param>
        /// <param name="_material"></param>
        public PrintDialogEX(LabelPrintManager _pManager, PrintMaterial _material)
        {
            // Controls must exist before anything below touches them, so this call comes first.
            InitializeComponent();
            // PrintDialogAction receives this dialog, so its operations can read and set these
            // controls.
            pdA = new PrintDialogAction(this);
            pcJudge = new PrintCombiJudgement();
            this.material = _material;

            // Adds the handlers that the designer does not wire. It then starts from the label
            // layout with the card controls hidden, and switches to the card layout only for the
            // card product.
            AttachEvent();
            ChangeControlEnableForLabel();
            ChangeControlEnableForCard(false);
            
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                ChangeControlEnableForCard(true);
            }
            // The manager must be assigned here, after pdA exists and before CustomInfo is read
            // from it. PropertyChange is reset so that SetPropertyDev rebuilds the printer
            // settings only when the property sheet changes them later.
            pdA.PManager = _pManager;
            pdA.PManager.PropertyChange = false;
            // CustomInfo takes the manager's PrintCustomInfo, so the dialog edits the settings
            // object the manager holds.
            CustomInfo = _pManager.PrintCustomInfo;
            UtilityResource.SetIcon(this);

            // Puts the copies box and the record-range text box into half-width alphanumeric
            // input.
            SetImeMode();

        }

        /// <summary>
        /// Lets other classes in the assembly switch the preview button on or off.
        /// </summary>
        internal void PreviewButtonEnable(bool state)
        {
            this.previewButton.Enabled = state;
        }

        /// <summary>
        /// 権限UI状態にする
        /// </summary>
        private void LoginUI()
        {
            //書き込みレコードの条件満たすか検査
            this.dbRefrectButton.Enabled = RepList.Count != 0;
            //レコード指定印刷の操作に進む前に警告を出す
            this.variableRangeTextBox.Enabled = false;
            //レコード数指定印刷でDBの件数をセットする操作に進む前に注意させる
            this.recordCopiesPanel.Enabled = false;
            // Per-copy collation and per-record copies are switched off. The record range is
            // forced on and locked, so the range text can only be changed by the record-selection
            // button.
            this.perCopiesPrintCheckBox.Enabled = false;
            this.perRecordCopiesCheckBox.Enabled = false;
            this.recordRangeSelectCheckButton.Checked = true;
            this.recordRangeSelectCheckButton.Enabled = false;
        }

        /// <summary>
        /// カード種別によってディスプレイを調節する
        /// </summary>
        /// <param name="state"></param>
        private void ChangeControlEnableForCard(bool state)
        {
            //裏面印刷メッセージ機能
            pageListBox.Visible = !state;
            // With state true the label-only controls are hidden. The two lines below give the
            // card controls the opposite visibility, so only one of the two layouts shows.
            LabelFormPanel.Visible = !state;
            activeFormNameLabel.Visible = !state;
            labelPrintUnitGroupBox.Visible = !state;

            // Card-only controls: the back-side message checkbox and the surface/back/duplex radio
            // panel.
            this.backPrintMessageButton.Visible = state;
            this.cardFormPanel.Visible = state;
        }

        #region イベント登録
        /// <summary>
        /// イベント登録
        /// </summary>
        private void AttachEvent()
        {
            // The copies box needs a LostFocus handler to repair an empty entry. The closing guard
            // keeps this dialog open while the cut-setting window is showing.
            CopiesNumericUpDown.LostFocus += CopiesNumericUpDown_LostFocus;
            FormClosing += PrintDialogEXLabel_FormClosing;
        }

        private void PrintDialogEXLabel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the cut-setting window is open, so that window never
            // outlives the dialog whose settings it edits.
            if (this.lbSettingForm != null && this.lbSettingForm.Visible)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region フォーカスロスト時
        /// <summary>
        /// 部数NumericUpDown
        /// 未入力時に自動再計算を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopiesNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            // A cleared copies box leaves empty Text while Value keeps its old number. The text is
            // restored from PreCopiesNum, which CopiesNumericUpDown_ValueChanged keeps up to date.
            // If that number lies outside 1..9999, the Value setter throws and the box falls back
            // to 1.
            if (this.CopiesNumericUpDown.Text == string.Empty)
            {
                try
                {
                    this.CopiesNumericUpDown.Text = this.pdA.PreCopiesNum.ToString();
                    this.CopiesNumericUpDown.Value = this.pdA.PreCopiesNum;
                }
                catch
                {
                    this.CopiesNumericUpDown.Text = "1";
                    this.CopiesNumericUpDown.Value = new decimal(1);
                }
            }
        }

        #endregion

        #region コントロールの有効切替え
        /// <summary>
        /// ラベル作成プロジェクトの時のコントロールの有効切替え
        /// </summary>
        private void ChangeControlEnableForLabel()
        {
            // For the label layout only the page-selection group needs showing; the rest of the
            // label controls start visible from the designer.
            this.pageSelectGroupBox.Visible = true;
        }

        /// <summary>
        /// ラベル作成プロジェクトの時のコントロールの有効切替え
        /// </summary>
        private void ChangeControlEnableForBundle()
        {
        }

        /// <summary>
        /// 残予行回数不足検査
        /// </summary>
        /// <returns></returns>
        private bool CheckDBRecordCopySetting()
        {
            // Only DB-column copies need a record total. GetRecordNumTotal reports bad data by
            // throwing PrintCommonExeption, which this method rethrows to CheckPrinterSetting's
            // catch. On success totalNum holds the count used later by SetNumberOfCopies and
            // DataBaseTabSetting.
            if (this.sheetNumCheckBox.Checked)
            {
                DialogResult dResult = DialogResult.OK;
                try
                {
                    totalNum = GetRecordNumTotal(out dResult);
                }
                catch (PrintCommonExeption ex)
                {
                    throw ex;
                }
                if (dResult != DialogResult.OK) return false;
            }
            return true;
        }

        #endregion

        #region 印刷設定一括登録
        /// <summary>
        /// 印刷設定一括登録
        /// </summary>
        /// <param name="type">印刷/ダイアログクローズ</param>
        /// <returns>成功：true</returns>
        private bool CheckPrinterSetting(CLOSE_TYPE type)
        {
            
            // Network-overlay validation runs only for a real print, not a preview. If it fails,
            // overlay is turned off, mask is turned on, and the method returns false so the user
            // can review the settings.
            if (material.Type == PrintType.Print) {
                bool rawMode = true;
                //raw/EMFチェック
                bool overlay = false;
                overlay = this.CustomInfo.Overlay;
                bool netOverlayIsOkay = this.NetOverlayIsOkay(overlay, ref rawMode);
                if (!netOverlayIsOkay) 
                {
                    if (CustomInfo != null)
                    {
                        CustomInfo.Overlay = false;
                        CustomInfo.Mask = true;
                        
                    }
                    return false;
                }
            }

            //フォームの用紙種別に問題があるかチェック
            if (type != CLOSE_TYPE.CLOSE)
            {
                // The multi-surface paper confirmation is skipped for Apply (CLOSE) and runs for
                // print and preview, which both pass PRINT.
                bool fixPaper;
                fixPaper = FixPaperPrintLimit();
                if (!fixPaper)
                {
                    return false;
                }
            }

            // An inaccessible printer stops everything before any settings are touched.
            if (!CheckPrinterState())
            {
                return false;
            }

            // Filled by CheckByUserCopies with the record indices parsed from the range text, then
            // used by the finally block to rebuild the range and SheetNumList.
            List<int> recordSelectIndex = new List<int>();

            // Becomes true only when the user aborts on a confirmable warning or when a
            // non-confirmable error is shown. In those cases the finally block leaves the range
            // text and copies alone.
            bool noErrorFlag = false;

            // Checks run in order: record range, form selection for label products, then, for
            // print only, per-record copies and DB-column copies. Each check reports a problem by
            // throwing PrintCommonExeption.
            try
            {
                //印刷対象レコード設定チェック
                RecordRangeCheck();

                //選択フォームがない場合
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    CheckFormSelect();
                }

                if (material.Type == PrintType.Print)
                {
                    //ユーザー指定部数を確認
                    CheckByUserCopies(ref recordSelectIndex, type);

                    if (!CheckDBRecordCopySetting())
                    {
                        return false;
                    }
                }
                
            }
            catch (PrintCommonExeption ex)
            {
                // The error code is turned into a localized message before deciding whether the
                // user may continue.
                string message = PrintErrorMessage.GetErrorMessage(ex.ErrorCodeValue);

                // These three codes are warnings the user can accept: OK falls out of the catch
                // and validation carries on past this block, while Cancel aborts. Any other code
                // is shown once and aborts.
                if (ex.ErrorCodeValue == PrintCommonExeption.ErrorCode.Error_NotSetCopiesRecordExist ||
                    ex.ErrorCodeValue == PrintCommonExeption.ErrorCode.Error_OnlyCopiesSetPrint ||
                    ex.ErrorCodeValue == PrintCommonExeption.ErrorCode.Error_SameDataNotPrintable)
                {
                    DialogResult dr = MessageBox.Show(message, Resources.Message_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Cancel)
                    {
                        noErrorFlag = true;
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(message, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    noErrorFlag = true;
                    return false;
                }
            }
            finally
            {
                // This runs on every exit from the try, including the early return when
                // CheckDBRecordCopySetting fails, as long as the user did not abort. It rewrites
                // the range text to the records that have non-zero copies and rebuilds
                // SheetNumList from CopiesTemp.
                if (material.Type == PrintType.Print && !noErrorFlag)
                {
                    ClearUnCheckCopies(recordSelectIndex);
                    ResetCopiesByUser();
                }
            }
            if (material.Type == PrintType.Print)
            {
                //レコードごと部数設定から印刷オプション整理
                PrintOption pOption = new PrintOption();
                pOption.PrintMode = PrintMode.Normal;
                // Counts the records, adding one when a query has run. One grid row without a
                // query gives 1, so per-record copies are zeroed. The same row with a query gives
                // 2, so per-record copies are assembled by SetRecordCopies.
                if (this.pdA.PManager.FdWindow.dataGridView1.Rows.Count +
                        (this.pdA.PManager.FdWindow.QueryExecute ? 1 : 0) <= 1)
                {
                    if (this.CustomInfo.CopiesTemp != null)
                    {
                        for (int i = 0; i < this.CustomInfo.CopiesTemp.Count; i++)
                        {
                            customSettingInfo.CopiesTemp[i] = 0;
                        }
                    }
                    
                }
                else
                {
                    // SetRecordCopies fills SheetNumList from a DB column or merges per-record
                    // copies. The method returns false when it does.
                    bool setRecordCopies = SetRecordCopies(pOption);
                    if (!setRecordCopies)
                    {
                        return false;
                    }
                }

            }
            //オーバーレイサポートプリンタ確認
            if (material.Type == PrintType.Print)
            {
                // CheckSupportPrinter may strip overlay and cut options first, so the cut
                // combination check only sees options the printer accepts.
                CheckSupportPrinter();
                if (!CheckCutCombination(type))
                {
                    return false;
                }
            }
            return true;
        }

        private bool CheckCutCombination(CLOSE_TYPE type)
        {
            // Only label products with label cutting on can produce an exclusion conflict.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                //印刷設定状態からカット有無がわからない場合に確認
                if (CustomInfo.LabelCut)
                {
                    // Current control states must be registered in pcJudge before ExclusionJudge
                    // can compare them with the cut flags.
                    SetJudge();
                    bool exclusion = pcJudge.ExclusionJudge();

                    if (exclusion)
                    {
                        // The message depends on whether this is a print or an apply; any other
                        // type leaves it empty.
                        string confirmMsg = string.Empty;
                        if (type == CLOSE_TYPE.PRINT)
                        {
                            confirmMsg = cutNgPrint;
                        }
                        else if (type == CLOSE_TYPE.CLOSE)
                        {
                            confirmMsg = cutNgRegist;
                        }
                        DialogResult select = MessageBox.Show(confirmMsg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // "No" means the user wants to review. The settings are cloned, adjusted
                        // to a legal combination and shown in the cut-setting window. Cancel there
                        // restores the clone and aborts; OK proceeds with the adjusted settings.
                        // "Yes" proceeds without changes.
                        if (select == DialogResult.No)
                        {
                            CustomSettingInfo temp = this.CustomInfo.Clone();
                            pcJudge.AdjustCutSetting(CustomInfo);
                            bool[] enableList = pcJudge.GetControlEnable(CustomInfo);
                            LabelCutSettingForm lbForm = new LabelCutSettingForm(this.CustomInfo, enableList);
                            DialogResult dr = lbForm.ShowDialog();
                            if (dr == DialogResult.Cancel)
                            {
                                this.CustomInfo.Marge(temp);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 変更一括設定
        /// </summary>
        /// <param name="type">印刷/ダイアログクローズ</param>
        /// <returns>成功：true</returns>
        private bool RegistAll(CLOSE_TYPE type)
        {
            // Validation may show dialogs and change CustomInfo. Nothing is registered unless
            // every check passes.
            bool rst = CheckPrinterSetting(type);

			if (!rst)
			{
				return rst;
			}
            // Restores the default render scene before settings are written.
            AppShareCommand.scene = RenderScene.Default;
            Regist(type);
            return true;
            
        }

        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="type"></param>
        private void Regist(CLOSE_TYPE type)
        {
            // The printer settings object for the selected printer must be rebuilt before copies,
            // collation and print range are written into it. SetTotalPrintNum sets page totals
            // that SetNumberOfCopies below may overwrite.
            SetPropertyDev();
            SetTotalPrintNum();
            SetPrinterInfo(SetType.PRINT);
            bool numberingAdjusted = false;
            // Numbering adjustment applies only when printing and only when all of these hold: a
            // numbering object exists, more than one copy is set, copies are not collated, and the
            // first page's SurfacesType is 0. Copies are then moved into SheetNumList.
            if (type == CLOSE_TYPE.PRINT)
            {
                if (PrintCommonMethod.IsExistNumberingObj(this.doc, CustomInfo) &&
                    this.CustomInfo.Copies > 1 &&
                    this.CustomInfo.Collate == false &&
                    this.pdA.PManager.PrintingDocument.Pages[0].Paper.SurfacesType == 0)
                {
                    NumberingAdjust();
                    numberingAdjusted = true;
                }
            }
            // CopiesNumericUpDown is limited to 1..9999 by the designer, so the short cast cannot
            // overflow.
            // After the numbering adjustment the printer keeps one collated copy, and SheetNumList
            // carries the count.
            pdA.PManager.SetCopies(numberingAdjusted ? (short)1 : (short)CopiesNumericUpDown.Value,
                numberingAdjusted || perCopiesPrintCheckBox.Checked);
            // Runs after SetCopies, so each page's TotalPageNum reflects the final copy count.
            SetNumberOfCopies();
            // Takes the device settings of the selected printer. SetPrinter then receives
            // CustomInfo.Dev, so these two calls must stay in this order.
            pdA.SetArrayFromDev(printerSelectComboBox.Text);
            SetPrinter(CustomInfo.Dev);
        }

        /// <summary>
        /// プロパティで設定された値をIPrinterManagerにセットする
        /// </summary>
        private void SetPropertyDev()
        {
            // The printer settings are rebuilt only when the selected printer differs from the
            // current one or the property sheet reported a change. The stored property device data
            // and device name are cleared with them.
            if (pdA.PManager.PrinterSettings.PrinterName != printerSelectComboBox.Text ||
                pdA.PManager.PropertyChange)
            {
                pdA.PManager.PrinterSettings = new PrinterSettings();
                pdA.PManager.PrinterSettings.PrinterName = printerSelectComboBox.Text;
                pdA.PManager.PrintCustomInfo.pDevPropatySet = null;
                pdA.PManager.PrintCustomInfo.PropatyDeviceName = string.Empty;
                // A device-mode handle left by the property sheet is applied only if it belongs to
                // the printer now selected. It is freed straight after, so the FormClosed handler
                // has nothing left to release for it.
                if (pdA.DevModePropertyViewUp != IntPtr.Zero &&
                    pdA.PrinterNamePropertyViewUp == printerSelectComboBox.Text)
                {
                    pdA.PManager.PrinterSettings.SetHdevmode(pdA.DevModePropertyViewUp);
                    pdA.FreeDevModePropertyViewUp();
                }
            }
        }

        /// <summary>
        /// オーバーレイ確認
        /// </summary>
        private void CheckSupportPrinter()
        {
            // The SDK is asked only when overlay or label cutting is requested. Otherwise support
            // stays true and nothing is changed.
            bool support = true;
            if (CustomInfo.Overlay || CustomInfo.LabelCut)
            {
                CFTPrinterSDK cftSdk = new CFTPrinterSDK();
                support = cftSdk.CheckSupport(printerSelectComboBox.Text);
            }
            if (!support)
            {
                // An unsupported printer loses both extended options, and mask is turned back on
                // to match overlay being off.
                MessageBox.Show("本プリンターでは拡張オプション機能は利用できません。\r\n設定を外します。",
                    Resources.MessageSubtitleInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                CustomInfo.LabelCut = false;
                CustomInfo.Overlay = false;
                CustomInfo.Mask = true;
            }
        }

        /// <summary>
        /// レコード指定印刷印刷対象
        /// </summary>
        /// <param name="target"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool PrintActionByRecordTarget(PRINT_TARGET target, CLOSE_TYPE type,
            List<int> selectedIndex)
        {
            // NONE: no selected record has a copy count, so the method warns and stops. SOME: the
            // user is asked whether to go on. ALL, or any other value: the method proceeds without
            // asking.
            if (target == PRINT_TARGET.NONE)
            {
                MessageBox.Show("選択されているレコードに対して印刷部数が設定されていません。",
                   Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (target == PRINT_TARGET.SOME)
            {
                // The wording differs for print and apply; any other type leaves the message
                // empty.
                string confirmMsg = string.Empty;
                if (type == CLOSE_TYPE.PRINT)
                {
                    confirmMsg = "選択されているレコードに対して印刷部数が設定されていない項目があります。\r\n" +
                            "設定されているレコードのみ印刷を実行してもよろしいですか？";
                }
                else if (type == CLOSE_TYPE.CLOSE)
                {
                    confirmMsg = "選択されているレコードに対して印刷部数が設定されていない項目がありました。";
                }
                DialogResult dr = MessageBox.Show(confirmMsg, Resources.Message_Warning,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                // The range text and SheetNumList are rebuilt from the records that have copies
                // whatever the user answers.
                ClearUnCheckCopies(selectedIndex);
                ResetCopiesByUser();
                if (dr == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    // With no saved range word, per-record copy mode is switched off after the
                    // user accepts.
                    if (customSettingInfo.RecordRangeWord == string.Empty)
                    {
                        perRecordCopiesCheckBox.Checked = false;
                    }
                }
            }
            else
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// レコードごと部数設定確認
        /// </summary>
        /// <param name="recSelectList"></param>
        private void ClearUnCheckCopies(List<int> recSelectList)
        {
            // Collects the 1-based numbers of records that are in the selection and have a
            // non-zero count. With CopiesTemp [2,0,5] and selection {0,1,2}, the list becomes
            // [1,3].
            List<int> checkedList = new List<int>();
            for (int i = 0; i < CustomInfo.CopiesTemp.Count; i++)
            {
                if (CustomInfo.CopiesTemp[i] != 0 && recSelectList.Contains(i))
                {
                    checkedList.Add(i + 1);
                }
            }
            // Sorting keeps the rebuilt range text in ascending order.
            if (checkedList.Count != 0)
            {
                checkedList.Sort();
            }
            // The range text is rewritten only in per-record mode. An empty result clears the text
            // and the mode; the cleared text also unchecks the record-range checkbox through
            // variableRangeTextBox_TextChanged_1.
            if (this.perRecordCopiesCheckBox.Checked)
            {
                if (checkedList.Count == 0)
                {
                    this.variableRangeTextBox.Text = string.Empty;
                    this.perRecordCopiesCheckBox.Checked = false;
                    return;
                }
                string recordRange = PrintCommonMethod.RemakeSentence(checkedList);
                this.variableRangeTextBox.Text = recordRange;
            }
        }

        /// <summary>
        /// ユーザー設定の印刷部数確認
        /// </summary>
        /// <param name="recordSelectIndex"></param>
        /// <param name="type"></param>
        private void CheckByUserCopies(ref List<int> recordSelectIndex, CLOSE_TYPE type)
        {
            // Only per-record copy mode needs this check. Without any stored counts it fails at
            // once with Error_NotSetCopies.
            if (this.perRecordCopiesCheckBox.Checked)
            {
                if (CustomInfo.CopiesTemp.Count == 0)
                {
                    throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotSetCopies);
                }
                // Parses the range text into index positions that are compared directly with
                // positions in CopiesTemp.
                PrintCommonMethod.SentenceToIndexList(this.variableRangeTextBox.Text, recordSelectIndex);
                //コピー数の再セット
                bool zeroCopy = true;
                bool recordZeroCopy = false;
                // Indices beyond the end of CopiesTemp are skipped. Counts at or below 0 are set
                // to 0 and noted in recordZeroCopy; counts above 9999 are cut to 9999. zeroCopy
                // stays true only if no selected record has a positive count.
                try
                {
                    foreach (int index in recordSelectIndex)
                    {
                        if (CustomInfo.CopiesTemp.Count - 1 >= index)
                        {
                            if (CustomInfo.CopiesTemp[index] <= 0)
                            {
                                CustomInfo.CopiesTemp[index] = 0;
                                recordZeroCopy = true;
                                continue;
                            }
                            else
                            {
                                if (CustomInfo.CopiesTemp[index] > 9999)
                                {
                                    CustomInfo.CopiesTemp[index] = 9999;
                                }
                                zeroCopy = false;
                            }
                        }
                    }
                }
                catch
                {
                }
                // For selection {0,1} with counts [3,0], some records have copies and some do not:
                // Apply raises Error_NotSetCopiesRecordExist and print raises
                // Error_OnlyCopiesSetPrint, both confirmable. When no selected record has copies,
                // Error_NotExistPrintTarget aborts.
                if (recordZeroCopy && !zeroCopy)
                {
                    if (type == CLOSE_TYPE.CLOSE)
                    {
                        throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotSetCopiesRecordExist);
                    }
                    else if (type == CLOSE_TYPE.PRINT)
                    {
                        throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_OnlyCopiesSetPrint);
                    }
                }
                else if (zeroCopy) //なし
                {
                    throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotExistPrintTarget);
                }
            }
        }

        /// <summary>
        /// ナンバリングのための部数補正
        /// </summary>
        private void NumberingAdjust()
        {
            // Numbering needs one collated copy per record. If copies came from neither a DB
            // column nor per-record counts, SheetNumList gets the single copy count once per row.
            // Copies 3 with 4 rows gives [3,3,3,3]. After that the printer prints 1 copy and
            // CopiesFromDBNum routes the count through the list.
            CustomInfo.Collate = true;

            if (!this.CustomInfo.CopiesFromDBNum && !this.CustomInfo.CopiesFromRecordNum)
            {
                pdA.PManager.SheetNumList = DBCopiesList(CustomInfo.Copies);
            }
            CustomInfo.CopiesFromDBNum = true;
            CustomInfo.Copies = 1;
            pdA.PManager.PrinterSettings.Copies = (short)1;
            CustomInfo.NumberingAdjust = true;
        }

        /// <summary>
        /// DBデータ数から印刷部数リスト作成
        /// </summary>
        /// <param name="copies"></param>
        /// <returns></returns>
        private List<uint> DBCopiesList(int copies)
        {
            // One entry per grid row, each holding the same count. An empty grid still yields one
            // entry, so the list is never empty.
            List<uint> copiesList = new List<uint>();
            if (pdA.PManager.FdWindow.GetRowCount() > 0)
            {
                for (int i = 0; i < pdA.PManager.FdWindow.GetRowCount(); i++)
                {
                    copiesList.Add((uint)copies);
                }
            }
            else
            {
                copiesList.Add((uint)copies);
            }
            return copiesList;
        }

        /// <summary>
        /// ユーザー指定所号からコピー数作成
        /// </summary>
        private void ResetCopiesByUser()
        {
            // Only when copies are not taken from a DB column and per-record counts exist.
            // SheetNumList is reused or created, and then refilled in the same order as
            // CopiesTemp, one entry per record.
            if (sheetNumCheckBox.Checked == false &&
                pdA.PManager.PrintCustomInfo.CopiesTemp.Count > 0)
            {
                if (pdA.PManager.SheetNumList == null)
                {
                    pdA.PManager.SheetNumList = new List<uint>();
                }
                else
                {
                    pdA.PManager.SheetNumList.Clear();
                }
                for (int i = 0; i < pdA.PManager.PrintCustomInfo.CopiesTemp.Count; i++)
                {
                    pdA.PManager.SheetNumList.Add((uint)pdA.PManager.PrintCustomInfo.CopiesTemp[i]);
                }
            }
        }

        /// <summary>
        /// 現在フォームのレコードペイン択データ有無チェック
        /// </summary>
        internal void SetEnableForDataSelectCheckBox()
        {
            // The record-range group is usable only when the grid holds rows.
            if (this.pdA.PManager.FdWindow.GetRowCount() == 0)
            {
                this.dbSettingGroupBox.Enabled = false;
            }
            else
            {
                this.dbSettingGroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// ネットオーバーレイ確認
        /// </summary>
        /// <param name="overlay"></param>
        /// <param name="rawMode"></param>
        /// <returns></returns>
        private bool NetOverlayIsOkay(bool overlay, ref bool rawMode)
        {
            // Fails only when all of these hold: the printer is supported by the SDK, it is a
            // network printer, it is not in raw mode, and overlay is requested. rawMode is written
            // only for supported network printers. expandFuncButton_Click passes it to the
            // extended-option window as OverlayOK.
            CFTPrinterSDK sdk = new CFTPrinterSDK();
            bool support = sdk.CheckSupport(printerSelectComboBox.Text);
            bool netPrinter = pdA.CheckNetPrinter(printerSelectComboBox.Text);

            if (support == true)
            {
                if (netPrinter == true)
                {
                    rawMode = pdA.IsRawMode(printerSelectComboBox.Text);
                    if (rawMode == false)
                    {
                        if (overlay)
                        {
                            MessageBox.Show("共有プリンターは、EMFモードでは" +
                                            "オーバーレイ印刷を行えません。\r\n" +
                                            "アプリケーションのオーバーレイ印刷機能を有効にする場合は、RAWモードに設定してください。" +
                                            "\r\n\r\nオーバーレイの設定を解除します。", Resources.Message_Warning, MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 印刷する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void okButton_Click(object sender, EventArgs e)
        {
            // Marking the request as a print makes CheckPrinterSetting run its print-only checks.
            material.Type = PrintType.Print;
            bool rst = RegistAll(CLOSE_TYPE.PRINT);
            if (rst)
            {
                // The paper size check runs after settings are registered. If it fails, the dialog
                // stays open with the new settings already applied.
                bool paperSizeOk = this.pdA.PManager.PaperSizeCheck();
                if (!paperSizeOk)
                {
                    return;
                }
                AppShareCommand.scene = RenderScene.Default;
                // OK closes the dialog as a confirmed print.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 用紙種別の印刷限定確認
        /// </summary>
        /// <returns></returns>
        private bool FixPaperPrintLimit()
        {
            // Ordinary paper needs no check. On multi-surface paper, numbering objects are not
            // printed, so the user is asked to confirm only when such an object exists.
            if (this.doc.Pages[0].Paper.SurfacesType == SurfacesType.Ordinary)
            {
                return true;
            }
            bool exist = PrintCommonMethod.IsExistNumberingObj(this.doc, CustomInfo);

            if (exist)
            {
                DialogResult dResult = MessageBox.Show("多面割り付け用紙では、ナンバリングオブジェクトを印刷しません。\r\n" +
                    "処理を続けますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dResult == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// フォーム毎の印刷枚数設定
        /// </summary>
        private void SetNumberOfCopies()
        {
            // For each page: in DB-column mode the total is records times copies, e.g. totalNum 5
            // and copies 2 give 10. Otherwise a non-empty SheetNumList gives the same product.
            // Without a list, per-record or DB mode with no counts gives 0, and per-record or DB
            // mode with counts leaves the total unchanged. Otherwise it is column count times
            // copies, or plain copies when there are no columns.
            for (int i = 0; i < this.Doc.Pages.Count; i++)
            {
                if (sheetNumCheckBox.Checked == true)
                {
                    if (this.totalNum != -1)
                    {
                        this.Doc.Pages[i].TotalPageNum = this.totalNum * (int)CopiesNumericUpDown.Value;
                    }
                }
                else
                    if (this.pdA.PManager.SheetNumList != null)
                    {
                        if (this.pdA.PManager.SheetNumList.Count > 0)
                        {
                            this.Doc.Pages[i].TotalPageNum = this.totalNum * (int)CopiesNumericUpDown.Value;
                        }
                    }
                    else
                        if (customSettingInfo.CopyModePrintByDBorRecord)
                        {
                            if (customSettingInfo.CopiesTemp.Count == 0)
                            {
                                this.Doc.Pages[i].TotalPageNum = 0;
                            }
                        }
                        else
                            if (this.sheetNumRecordSelectComboBox.Items.Count != 0)
                            {
                                this.Doc.Pages[i].TotalPageNum = this.sheetNumRecordSelectComboBox.Items.Count * (int)CopiesNumericUpDown.Value;
                            }
                            else
                            {
                                this.Doc.Pages[i].TotalPageNum = (int)CopiesNumericUpDown.Value;
                            }
            }
        }

        #region レコードごと枚数対応
        /// <summary>
        /// レコードごと印刷設定
        /// </summary>
        /// <param name="pOption"></param>
        /// <returns></returns>
        private bool SetRecordCopies(PrintOption pOption)
        {
            // With DB-column copies and a column chosen, SheetNumList is read from that grid
            // column. Otherwise, on ordinary paper in per-record mode, the per-record counts are
            // merged into the existing list. rst starts true and is passed to GetSheetNumList by
            // reference.
            bool rst = true;
            if (this.sheetNumCheckBox.Checked == true &&
                (this.sheetNumRecordSelectComboBox.SelectedIndex != -1 || this.sheetNumRecordSelectComboBox.Text != string.Empty))
            {
                int index = this.pdA.PManager.FdWindow.GetSelectedCulmnIndex(this.sheetNumRecordSelectComboBox.Text);
                this.pdA.PManager.SheetNumList = GetSheetNumList(ref rst, pOption, index);
            }
            else
            {
                if (this.pdA.PManager.ActivePaper.SurfacesType == SurfacesType.Ordinary)
                {
                    if (this.perRecordCopiesCheckBox.Checked)
                    {
                        bool showMsg = true;
                        this.pdA.PManager.SheetNumList = this.pdA.PManager.MargeCopies(this.pdA.PManager.SheetNumList, out showMsg, this.CustomInfo.CopiesTemp);
                    }
                }
            }
            return rst;
        }
        #endregion

        /// <summary>
        /// プリンタにアクセスできるか確認
        /// </summary>
        /// <returns></returns>
        private bool CheckPrinterState()
        {
            // Access is checked through the manager before any settings are registered.
            if (!pdA.PManager.CanPrinterAccess())
            {
                MessageBox.Show("プリンターにアクセスできません。セキュリティを確認してください。" +
                                "", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォームインデックス取得
        /// </summary>
        /// <param name="formName"></param>
        /// <returns></returns>
        private int GetFormIndex(string formName)
        {
            // Returns the index of the first page with the given name. A name that matches no page
            // also yields 0, the same as the first page.
            for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
            {
                if (pdA.PManager.PrintingDocument.Pages[i].Name == formName)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// 横印刷可不可確認
        /// </summary>
        private void CheckPaperLandscape()
        {
            // Counts print-target pages and the landscape ones among them. The check passes only
            // when at least one page is a target and either all or none of the targets are
            // landscape. Three targets with one landscape page raises Error_PaperLandscape.
            bool isLandscapePrint = true;
            int landFormNum = 0;
            int targetFormNum = 0;
            for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
            {
                if (pdA.PManager.PrintingDocument.Pages[i].BPrint)//遂行対象のみチェック
                {
                    targetFormNum++;
                }
                if (pdA.PManager.PrintingDocument.Pages[i].Landscape &&
                    pdA.PManager.PrintingDocument.Pages[i].BPrint)
                {
                    landFormNum++;
                }
            }

            if (targetFormNum != 0 && (targetFormNum == landFormNum || landFormNum == 0))
            {
                isLandscapePrint = true;
            }
            else
            {
                isLandscapePrint = false;
            }

            if (!isLandscapePrint)
            {
                throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_PaperLandscape);
            }
        }

        /// <summary>
        /// フォーム未選択確認
        /// </summary>
        private void CheckFormSelect()
        {
            // Choosing specific forms with none picked in the list is an error.
            if (this.selfSelectPaperRadioButton.Checked &&
                this.pageListBox.SelectedIndices.Count <= 0)
            {
                throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotSelectedForm);
            }
        }

        /// <summary>
        /// 印刷対象レコードが設定されているか確認
        /// </summary>
        private void RecordRangeCheck()
        {
            // A checked range with empty text fails. Non-empty text is parsed by SetVariableData,
            // and a parse failure gives Error_RecordRangeInvalide. With the range unchecked,
            // VariableIndexList is cleared.
            if (this.recordRangeSelectCheckButton.Checked &&
                this.variableRangeTextBox.Text == string.Empty)
            {
                throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_RecordNotInputed);
            }
            else if (this.recordRangeSelectCheckButton.Checked &&
                    this.variableRangeTextBox.Text != string.Empty)
            {
                bool rst = this.pdA.SetVariableData(this.variableRangeTextBox.Text);
                if (rst != true)
                {
                    throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_RecordRangeInvalide);
                }
            }
            else
            {
                this.pdA.PManager.VariableIndexList = null;
            }
        }

        /// <summary>
        /// 部数NumberList取得
        /// </summary>
        /// <returns></returns>
        private List<uint> GetSheetNumList(ref bool state, PrintOption printOption, int index)
        {
            // Reads the per-record counts from the grid column at index. state and printOption are
            // not read here.
            bool preset = false;
            return pdA.PManager.FdWindow.GetNumSheetList(index, ref preset);
        }

        /// <summary>
        /// 印刷用設定を登録メソッドの呼び出し，レジストア更新
        /// </summary>
        /// <returns>成功したかどうかを返す</returns>
        private bool SetPrinterInfo(SetType type)
        {
            // Order: common printer settings, then card form choice, then form selection, then DB
            // settings. FormTabSetting needs the card choice, and DataBaseTabSetting overwrites
            // copy-mode flags. Returns true unconditionally.
            this.NormalTabSetting();
            
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                this.CardFormTabSetting();
            }
            this.FormTabSetting();

            this.DataBaseTabSetting();
            return true;
        }

        #region 各タブ設定反映
        /// <summary>
        /// カードフォーム選択タブ設定反映セット
        /// </summary>
        private void CardFormTabSetting()
        {
            // Maps the checked card radio button to its CARD_FORM_SELECT value; with none checked
            // the stored value is kept.
            if ((Program.pType == PRODUCT_TYPE.CARD_SE))
            {
                if (this.dupulexFormRadioButton.Checked)
                {
                    CustomInfo.CardFormSelectEnum = CARD_FORM_SELECT.DUPLEX;
                }
                else if (this.surfaceSelectRadioButton.Checked)
                {
                    CustomInfo.CardFormSelectEnum = CARD_FORM_SELECT.SURFACE;
                }
                else if (this.backSelectRadioButton.Checked)
                {
                    CustomInfo.CardFormSelectEnum = CARD_FORM_SELECT.BACK;
                }
            }
        }

        /// <summary>
        /// データベースタブ設定反映セット
        /// </summary>
        private void DataBaseTabSetting()
        {
            // index stays -1 unless DB-column mode has a column selected. The selected column name
            // and record total are saved together so they can be restored on the next Load.
            int index = -1;

            if (this.sheetNumCheckBox.Checked)
            {
                index = this.sheetNumRecordSelectComboBox.SelectedIndex;
                if (index != -1)
                {
                    CustomInfo.DbPrintTargetColmun = this.sheetNumRecordSelectComboBox.Items[index].ToString();
                    CustomInfo.DataCount = this.totalNum;
                }
            }
            else
            {
                CustomInfo.DbPrintTargetColmun = string.Empty;
            }
            // The DB flag and column index go to the print manager; -1 means no column.
            CustomInfo.CopiesFromDBNum = this.sheetNumCheckBox.Checked;
            pdA.SetPrintSettingForPM(printerSelectComboBox.Text, index);

            // Copy mode is "by DB or record" when either source is active. Otherwise SheetNumList
            // is set to null, so SetNumberOfCopies, which runs later in Regist, falls to its
            // plain-copies branches.
            this.CustomInfo.CopiesFromRecordNum = this.perRecordCopiesCheckBox.Checked;
            if (this.sheetNumCheckBox.Checked || this.perRecordCopiesCheckBox.Checked)
            {
                this.CustomInfo.CopyModePrintByDBorRecord = true;
            }
            else
            {
                this.CustomInfo.CopyModePrintByDBorRecord = false;
                pdA.PManager.SheetNumList = null;
            }

            // The range text is saved only while the range checkbox is on, so an unchecked range
            // is stored empty.
            if (this.recordRangeSelectCheckButton.Checked)
            {
                CustomInfo.RecordRangeWord = this.variableRangeTextBox.Text;
            }
            else
            {
                CustomInfo.RecordRangeWord = string.Empty;
            }
            CustomInfo.RecordSelectCheckState = this.recordRangeSelectCheckButton.Checked;
        }

        /// <summary>
        /// フォームタブの設定反映準備
        /// </summary>
        private void FormTabSetting()
        {
            // Card products set BPrint by side and keep the back-side message only while its
            // checkbox is enabled. Label products store FormSelect as 1 for the current form, 0
            // for all forms, 2 for chosen forms and -1 for none, then set BPrint to match.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                this.SetCardSelectForm();
                if (this.backPrintMessageButton.Enabled)
                {
                    this.CustomInfo.BackPrintMsg = this.backPrintMessageButton.Checked;
                }
                else
                {
                    this.CustomInfo.BackPrintMsg = false;
                }

            }
            else
            {
                //ラベルに変更
                this.CustomInfo.FormSelect = this.pageSelectRadioButton.Checked ? 1 : this.allPageSelectRadioButtonButton.Checked ? 0 :
                    this.selfSelectPaperRadioButton.Checked ? 2 : -1;
                SetLabelAttrib();
            }
            // PtType is 0 when the form-unit radio is checked and 1 otherwise, and PrintPerFormat
            // stores the same number.
            this.doc.PtType = (Document.PRINT_TURN_TYPE)(this.formPrintRadioButton.Checked ? 0 : 1);
            CustomInfo.PrintPerFormat = (int)this.doc.PtType;
            // Selected list names are saved in every mode; SetTargetForms uses them only when
            // FormSelect is 2.
            CustomInfo.SelectedForms = GetSelectedNames();
        }

        /// <summary>
        /// カードタブ設定反映準備
        /// </summary>
        private void SetCardSelectForm()
        {
            //一旦全部falseにする
            for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
            {
                // Every page is cleared in both documents first, so only the chosen side or sides
                // end up printable.
                pdA.PManager.PrintingDocument.Pages[i].BPrint = false;
                doc.Pages[i].BPrint = false;
            }

            // Surface and back select the first page whose name matches the resource name; duplex
            // marks every page.
            if (this.surfaceSelectRadioButton.Checked)
            {
                for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
                {
                    if (pdA.PManager.PrintingDocument.Pages[i].Name == Resources.SurfaceFormName)
                    {
                        pdA.PManager.PrintingDocument.Pages[i].BPrint = true;
                        doc.Pages[i].BPrint = true;
                        break;
                    }
                }
            }
            else if (this.backSelectRadioButton.Checked)
            {
                for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
                {
                    if (pdA.PManager.PrintingDocument.Pages[i].Name == Resources.BackFormName)
                    {
                        pdA.PManager.PrintingDocument.Pages[i].BPrint = true;
                        doc.Pages[i].BPrint = true;
                        break;
                    }
                }
            }
            else if (this.dupulexFormRadioButton.Checked)
            {
                for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
                {
                    pdA.PManager.PrintingDocument.Pages[i].BPrint = true;
                    doc.Pages[i].BPrint = true;
                }
            }
        }

        /// <summary>
        /// ナマールタブ設定反映準備
        /// </summary>
        private void NormalTabSetting()
        {
            //デフォルトにする
            pdA.SetDefaultAttrib();  //PrintMethod Set
            //PrinterSettings
            try
            {
                //部数設定
                decimal copies = this.sheetNumCheckBox.Checked ? this.continueingNumUpDown.Value : this.CopiesNumericUpDown.Value;
                // In DB-column mode the copy count comes from the repeat box, otherwise from the
                // copies box. Both boxes are limited to 1..9999, so the short cast fits.
                pdA.SetCopiesAttrib((short)copies, perCopiesPrintCheckBox.Checked);

                // When counts come per record or from a DB column, CustomInfo keeps 1 copy because
                // the real counts live in SheetNumList.
                if (perRecordCopiesCheckBox.Checked||this.sheetNumCheckBox.Checked)
                {
                    CustomInfo.Copies = 1;
                }
                else
                {
                    CustomInfo.Copies = (int)copies;
                }
            }
            catch
            {
                // If setting copies throws, the printer falls back to a single uncollated copy.
                pdA.SetCopiesAttrib(1, false);
            }
            //部単位
            pdA.PManager.PrinterSettings.Collate = this.perCopiesPrintCheckBox.Checked;

            // Collation and print-to-file are copied into both the printer settings and
            // CustomInfo.
            CustomInfo.Collate = this.perCopiesPrintCheckBox.Checked;
            pdA.PManager.PrinterSettings.PrintToFile = this.fileSaveCheckBox.Checked;
        }

        #endregion

        private void CopiesNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // PreCopiesNum remembers the last valid count for the LostFocus repair. The
                // collate checkbox is re-evaluated because a count of 1 disables it.
                pdA.PreCopiesNum = (int)CopiesNumericUpDown.Value;

                this.SetPerCopiesPrintCheckBoxStatus(false);

            }
            catch
            {
                pdA.PreCopiesNum = 1;
            }

            // Keeps the repeat box equal to the copies box. continueingNumUpDown_ValueChanged
            // copies back, but the values are already equal, so NumericUpDown raises no further
            // change and the two handlers stop.
            continueingNumUpDown.Value = this.CopiesNumericUpDown.Value;
        }

        private void CopiesNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selects the whole number on entry so typing replaces it.
            this.CopiesNumericUpDown.Select(0, this.CopiesNumericUpDown.Text.Length);
        }

        /// <summary>
        /// 部数カットコントロールの有効化
        /// </summary>
        private void GroupCutCtrlEnable()
        {
            try
            {
                // Group cutting is offered only with more than one copy and collation off.
                if ((int)CopiesNumericUpDown.Value > 1 && !this.perCopiesPrintCheckBox.Checked)
                {
                    this.lbSettingForm.groupCutRadioButton.Enabled = true;
                }
                else
                {
                    this.lbSettingForm.groupCutRadioButton.Enabled = false;
                }
            }
            catch
            {
                this.lbSettingForm.groupCutRadioButton.Enabled = false;
            }
        }

        /// <summary>
        ///プリンタのプロパティ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void propertyButton_Click(object sender, EventArgs e)
        {
            // The current copies and collation are pushed into the printer settings before the
            // driver's property sheet opens, so the sheet starts from them.
            pdA.PManager.PrinterSettings.Copies = (short)CopiesNumericUpDown.Value;
            pdA.PManager.PrinterSettings.Collate = perCopiesPrintCheckBox.Checked;
            this.pdA.PManager.SetCopies((short)CopiesNumericUpDown.Value, perCopiesPrintCheckBox.Checked);
            bool rst = pdA.PropertyViewUp(this.printerSelectComboBox.Text);

            if (rst)
            {
                // After the property sheet returns success, the copy count it holds is read back
                // into the dialog.
                RefrectProperty();
            }
        }

        /// <summary>
        /// 印刷設定画面設定反映
        /// </summary>
        private void RefrectProperty()
        {
            try
            {
                // A driver count outside 1..9999 makes the Value setter throw, and the box falls
                // back to 1.
                this.CopiesNumericUpDown.Value = this.pdA.PManager.PrinterSettings.Copies;
            }
            catch
            {
                this.CopiesNumericUpDown.Value = new decimal(1);
            }
        }

        /// <summary>
        /// 印刷枚数表示のセット
        /// </summary>
        private void SetTotalPrintNum()
        {
            // formNum counts the forms printed per record. Label: all pages, 1 for the current
            // form, or the number selected in the list. Card: all pages for duplex, otherwise 1.
            // Three forms selected in the list gives formNum 3.
            int formNum = 0;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (this.allPageSelectRadioButtonButton.Checked)
                {
                    formNum = this.pdA.PManager.PrintingDocument.Pages.Count;
                }
                else if (this.pageSelectRadioButton.Checked)
                {
                    formNum = 1;
                }
                else if (this.selfSelectPaperRadioButton.Checked)
                {
                    formNum = this.pageListBox.SelectedIndices.Count;
                }
            }
            else if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (this.dupulexFormRadioButton.Checked)
                {
                    formNum = this.pdA.PManager.PrintingDocument.Pages.Count;
                }
                else
                {
                    formNum = 1;
                }
            }

            // The record range counts only while its checkbox is on; otherwise an empty string is
            // passed.
            string recordRange = (this.recordRangeSelectCheckButton.Checked) ? this.variableRangeTextBox.Text : string.Empty;
            // The total comes back as text. If it parses, it becomes the manager's PrintNum and
            // every page's TotalPageNum; if not, both become 1.
            string necessaryCopies = pdA.GetNecessaryPaperCount(recordRange, (int)CopiesNumericUpDown.Value, formNum);
            try
            {
                int num = int.Parse(necessaryCopies);
                pdA.PManager.PrintNum = num;
                foreach (Page page in this.doc.Pages)
                {
                    page.TotalPageNum = num;
                }
            }
            catch
            {
                pdA.PManager.PrintNum = 1;
                foreach (Page page in this.doc.Pages)
                {
                    page.TotalPageNum = 1;
                }
            }
            // The label shows the returned text with the unit word, even when it did not parse as
            // a number.
            printNumLabel.Text = (necessaryCopies + Resources.PieceUnitString);
        }

        /// <summary>
        /// 部単位フラグによる見本画像差し替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void perCopiesPrintCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Swaps the sample image between the collated and uncollated pictures.
            if (this.perCopiesPrintCheckBox.Checked)
            {
                this.pageImagePictureBox.Image = Resources.部単位;
            }
            else
            {
                this.pageImagePictureBox.Image = Resources.not部単位;
            }
        }

        private void detaSelectCheckButton_CheckedChanged(object sender, EventArgs e)
        {

            // The range text box follows the record-range checkbox.
            this.variableRangeTextBox.Enabled = this.recordRangeSelectCheckButton.Checked;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel merges the snapshot taken in Shown back into CustomInfo, undoing edits made
            // since the dialog appeared, then drops the snapshot.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            if (CustomInfo != null && cancelTemp != null)
            {
                CustomInfo.Marge(cancelTemp);
            }
            cancelTemp = null;
            Close();
        }

        /// <summary>
        /// 選択可能フォーム名セット
        /// </summary>
        private void SetAllPageName()
        {
            // List item i is page i's name. SetLabelAttrib, GetSelectedNames, SetTargetForms and
            // GetSelectedFormListForLabel rely on that index match.
            List<string> pages = new List<string>();
            for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
            {
                pages.Add(pdA.PManager.PrintingDocument.Pages[i].Name);
            }
            pageListBox.Items.AddRange(pages.ToArray());
        }

        /// <summary>
        /// ラベル専用フォーム指定フラグセット
        /// </summary>
        private void SetLabelAttrib()
        {
            // All pages are cleared in both documents, then marked again: the current page for the
            // current-form choice, the list selection for chosen forms, or every page for all
            // forms.
            for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
            {
                doc.Pages[i].BPrint = false;
                pdA.PManager.PrintingDocument.Pages[i].BPrint = false;
            }

            if (this.pageSelectRadioButton.Checked)
            {
                doc.Pages[CustomInfo.CurrentIndex].BPrint = true;
                pdA.PManager.PrintingDocument.Pages[CustomInfo.CurrentIndex].BPrint = true;
            }
            else
            {
                if (this.selfSelectPaperRadioButton.Checked)
                {
                    foreach (int index in this.pageListBox.SelectedIndices)
                    {
                        doc.Pages[index].BPrint = true;
                        pdA.PManager.PrintingDocument.Pages[index].BPrint = true;
                    }
                }
                else if (this.allPageSelectRadioButtonButton.Checked)
                {
                    for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
                    {
                        pdA.PManager.PrintingDocument.Pages[i].BPrint = true;
                        doc.Pages[i].BPrint = true;
                    }
                }
            }
            // The printer is given a SomePages range only for the current-form choice while the
            // page group is enabled.
            if (this.pageSelectGroupBox.Enabled)
            {
                if (this.pageSelectRadioButton.Checked)
                {
                    pdA.PManager.PrinterSettings.PrintRange = PrintRange.SomePages;
                }
            }
        }

        /// <summary>
        /// フォーム名選択可
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selfSelectPaperRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The form list is usable only while specific-form selection is chosen.
            this.pageListBox.Enabled = this.selfSelectPaperRadioButton.Checked;
        }

        /// <summary>
        /// デフォルトフォーム名取得
        /// </summary>
        /// <returns></returns>
        private List<string> GetDefaultTurnList()
        {
            // Page names in document order.
            List<string> list = new List<string>();
            for (int i = 0; i < this.doc.Pages.Count; i++)
            {
                list.Add(this.doc.Pages[i].Name);
            }
            return list;
        }

        private void PrintDialogEX_Load(object sender, EventArgs e)
        {
            // The form-selection handlers are unhooked so that the programmatic changes during
            // Load do not trigger them. AtatchEvent hooks them back before UIAdjust runs. Each
            // detach must be matched by one attach, or a handler would run twice or not at all.
            DetachEvent();
            // Installed printers fill the combo box before any saved printer can be selected.
            printerSelectComboBox.Items.AddRange(PrintDialogAction.GetInstalledPrinter().ToArray());
            // Without CustomInfo only the printer default, the form list and the copy controls are
            // set up.
            if (CustomInfo != null)
            {
                // 復元できないのでクリアーする。
                DBDiffCheck();
                // A saved printer name means there are earlier settings, which RefrectView
                // restores. Otherwise this is a first use: driver cut settings are read,
                // CopiesTemp gets one zero per row, and copies come from the printer settings.
                if (CustomInfo.PrinterName != string.Empty)
                {
                    this.RefrectView();
                }
                else
                {
                    this.GetDrvCutSetting();
                    if (CustomInfo.CopiesTemp.Count == 0)
                    {
                        for (int i = 0; i < pdA.PManager.FdWindow.GetRowCount(); i++)
                        {
                            CustomInfo.CopiesTemp.Add(0);
                        }
                    }
                    CopiesNumericUpDown.Value = (decimal)pdA.PManager.PrinterSettings.Copies;
                }

                // More than one record, counting an extra one when a query has run, enables the
                // record-based settings below.
                bool exist = this.pdA.PManager.FdWindow.GridView.Rows.Count +
                        (this.pdA.PManager.FdWindow.QueryExecute ? 1 : 0) > 1;

                if (exist)
                {
                    // With Effect set, the range comes from material.RecordIndex. Its positions
                    // are turned into numbers one higher, e.g. [0,2] becomes [1,3], and written as
                    // range text. The checkbox is on when any record is listed. Without Effect the
                    // saved range word and checkbox state are restored.
                    if (material.Effect)
                    {
                        List<int> recordIndex = RemakeRecords(this.material.RecordIndex);
                        this.variableRangeTextBox.Text = PrintCommonMethod.RemakeSentence(recordIndex);
                        this.recordRangeSelectCheckButton.Checked = this.material.RecordIndex.Count > 0;
                    }
                    else
                    {
                        this.variableRangeTextBox.Text = CustomInfo.RecordRangeWord;
                        this.recordRangeSelectCheckButton.Checked = CustomInfo.RecordSelectCheckState;
                    }

                    //一人だけだった場合解除してあげる
                    if (CustomInfo.CopiesFromRecordNum &&
                        Program.pType == PRODUCT_TYPE.CARD_SE &&
                        this.doc.Authority.ManagementMode &&
                        !this.doc.Authority.IsAuthorityManagement)
                    {
                        // In card management mode, for a user who is not an administrator,
                        // per-record mode is dropped when the range lists only that user's own
                        // record. Otherwise it ends true if any listed record has a non-zero count
                        // and false if all have zero. An empty list or empty CopiesTemp leaves it
                        // true, and an index out of range is ignored.
                        bool state = true;
                        List<int> indexList = new List<int>();
                        PrintCommonMethod.SentenceToIndexList(CustomInfo.RecordRangeWord, indexList);
                        if (indexList.Count == 1 && this.doc.Authority.GetLoginUserIndex() == indexList[0])
                        {
                            state = false;
                        }
                        if (state)
                        {
                            foreach (int index in indexList)
                            {
                                if (CustomInfo.CopiesTemp != null && CustomInfo.CopiesTemp.Count > 0)
                                {
                                    try
                                    {
                                        if (CustomInfo.CopiesTemp[index] != 0)
                                        {
                                            state = true;
                                            break;
                                        }
                                        else
                                        {
                                            state = false;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        CustomInfo.CopiesFromRecordNum = state;
                    }

                    // PerRecordPrintMsgShow is forced on while the checkbox is set, so its handler
                    // does not open the confirmation dialog during Load. The user's value is then
                    // restored.
                    bool showMsg = UserSettings.Current.PerRecordPrintMsgShow;
                    UserSettings.Current.PerRecordPrintMsgShow = true;
                    this.perRecordCopiesCheckBox.Checked = CustomInfo.CopiesFromRecordNum;
                    UserSettings.Current.PerRecordPrintMsgShow = showMsg;
                }
                else
                {
                    // With one record or none, record-based copies and ranges are cleared.
                    this.perRecordCopiesCheckBox.Checked = false;
                    this.recordRangeSelectCheckButton.Checked = false;
                    this.variableRangeTextBox.Text = string.Empty;
                }
            }
            // If restoring left no printer selected, the default printer is chosen.
            if (printerSelectComboBox.SelectedIndex == -1)
            {
                this.pdA.SetDefaultPrinter(printerSelectComboBox);
            }

            // The list must hold the page names before the form count checks below.
            SetAllPageName();
            // Restores the DB copies column, which may check sheetNumCheckBox and fire its
            // handler.
            this.SetDBRecordPrint(); //DBのコピー設定
            // Restores collation from CustomInfo, then disables it when copies equal 1.
            SetPerCopiesPrintCheckBoxStatus(true);

            //フォーム指定系
            if (pageListBox.Items.Count == 1)
            {
                // A single form leaves nothing to choose, so the other choices are disabled and
                // the current form is forced.
                FormNumCtrlEnable(false);
                pageSelectRadioButton.Checked = true;
            }
            else if (pageListBox.Items.Count > 1)
            {
                FormNumCtrlEnable(true);
                // For label products with FormSelect 2, the list is enabled so the restored
                // selection can be edited.
                if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE ||Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
                {
                    if (CustomInfo.FormSelect == 2)
                    {
                        pageListBox.Enabled = true;
                    }
                }
            }
            SetFormSetting();
            // Form-selection handlers are hooked again here, so the selection restored below
            // updates the print-unit group through pageListBox_SelectedIndexChanged.
            AtatchEvent();
            // DB-column copies are offered only when the grid has columns.
            sheetNumCheckBox.Enabled = pdA.PManager.FdWindow.ColmunsName.Count > 0;

            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.SetTargetForms();
            }
            this.UIAdjust();
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {

                // With label cutting on, pcJudge is filled with the control states and saved cut
                // flags, so later exclusion checks start from the loaded state.
                if (CustomInfo.LabelCut)
                {
                    //ラベル作成プロジェクト
                    SetJudge();
                    SetCutJudge(CustomInfo);
                }
            }

            // Multi-surface paper cannot use several forms or record-based copies. Those controls
            // are limited and the user is told the settings are removed; the wording differs for
            // card and label products.
            if (this.pdA.PManager.PrintingDocument.Pages[0].Paper.SurfacesType != SurfacesType.Ordinary)
            {
                FormPrintLimitter();
                CopiesLimitter();
                if (Program.pType == PRODUCT_TYPE.CARD_SE)
                {
                    MessageBox.Show("多面割り付け用紙では、以下の設定を行えません。\r\n" +
                        "  ・両面指定印刷\r\n" +
                        "  ・レコードごとの印刷設定\r\n" +
                        "\r\n" +
                        "これらの設定がされている場合、設定を解除します。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("多面割り付け用紙では、以下の設定を行えません。\r\n" +
                      "  ・複数フォーム指定印刷\r\n" +
                       "  ・レコードごとの印刷設定\r\n" +
                       "\r\n" +
                       "これらの設定がされている場合、設定を解除します。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private List<int> RemakeRecords(List<int> list)
        {
            // Adds one to each value, turning the positions in material.RecordIndex into the
            // numbering used in range text.
            List<int> result = new List<int>();
            foreach (int val in list)
            {
                result.Add(val + 1);
            }
            return result;
        }

        private void CopiesLimitter()
        {
            // Unchecks each record-based option before disabling it, so its handler can reset
            // dependent controls, and clears the range text.
            perRecordCopiesCheckBox.Checked = false;
            this.perRecordCopiesCheckBox.Enabled = false;
            this.sheetNumCheckBox.Checked = false;
            this.sheetNumCheckBox.Enabled = false;
            this.recordCopiesPanel.Enabled = false;

            this.recordRangeSelectCheckButton.Checked = false;
            this.recordRangeSelectCheckButton.Enabled = false;
            this.variableRangeTextBox.Text = string.Empty;
            this.variableRangeTextBox.Enabled = false;
        }

        /// <summary>
        /// カット設定取得
        /// </summary>
        private void GetDrvCutSetting()
        {
            // Only for label products on first use, with no saved printer. Cutter settings are
            // read from the driver of an SDK-supported printer and copied into CustomInfo when the
            // read succeeds.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (CustomInfo.PrinterName == string.Empty)
                {
                    CFTPrinterSDK sdk = new CFTPrinterSDK();
                    bool support = sdk.CheckSupport(this.printerSelectComboBox.Text);
                    if (support)
                    {
                        sdk.CFTOpenPrinter(this.printerSelectComboBox.Text);
                        NileDevDefine.CUTINFO cutinfo = new NileDevDefine.CUTINFO();
                        bool success = sdk.GetLabelCutter(ref cutinfo);
                        if (success)
                        {
                            this.CommitCut(cutinfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カット設定反映
        /// </summary>
        /// <param name="cutinfo"></param>
        private void CommitCut(NileDevDefine.CUTINFO cutinfo)
        {
            // LabelCut is on only when dwCutterMode equals 1; the page and piece intervals are
            // copied. Each bit test sets one slot of BCutPositionList: value 1 sets slot 0, 2 slot
            // 1, 16 slot 3, 32 slot 4, 256 slot 5 and 4096 slot 6.
            this.CustomInfo.LabelCut = cutinfo.dwCutterMode == 1 ? true : false;
            this.CustomInfo.CutNumPage = (int)cutinfo.dwCutIntervalByPage;
            this.CustomInfo.CutNumGroup = (int)cutinfo.dwCutIntervalByPiece;
            this.CustomInfo.BCutPositionList[1] = (cutinfo.dwJobCuttingMode & 2) == 0 ? false : true;

            this.CustomInfo.BCutPositionList[0] = (cutinfo.dwJobCuttingMode & 1) == 0 ? false : true;

            this.CustomInfo.BCutPositionList[6] = (cutinfo.dwJobCuttingMode & 4096) == 0 ? false : true;

            this.CustomInfo.BCutPositionList[4] = (cutinfo.dwJobCuttingMode & 32) == 0 ? false : true;

            this.CustomInfo.BCutPositionList[3] = (cutinfo.dwJobCuttingMode & 16) == 0 ? false : true;

            this.CustomInfo.BCutPositionList[5] = (cutinfo.dwJobCuttingMode & 256) == 0 ? false : true;

            // Group unit follows slot 5 and page unit is its opposite. Inner group cut follows
            // slot 6, middle cut is set when slot 3 or 4 is, and start and end follow slots 0 and
            // 1. A mode of 257 (1 plus 256) gives BJobStart true, BGroupUnit true and BPageUnit
            // false.
            CustomInfo.BGroupUnit = CustomInfo.BGroupUnit = CustomInfo.BCutPositionList[5];
            CustomInfo.BPageUnit = !CustomInfo.BCutPositionList[5];
            CustomInfo.BGroupInnerCut = CustomInfo.BCutPositionList[6];
            CustomInfo.BJobMiddle = CustomInfo.BCutPositionList[3] || CustomInfo.BCutPositionList[4];
            CustomInfo.BJobStart = CustomInfo.BCutPositionList[0];
            CustomInfo.BJobEnd = CustomInfo.BCutPositionList[1];
        }

        /// <summary>
        /// カット設定レアクション
        /// </summary>
        /// <param name="customSettingInfo"></param>
        private void SetCutJudge(CustomSettingInfo customSettingInfo)
        {

            // Registers the nine cut flags of the given settings object with pcJudge, for Load
            // before any exclusion check.
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobEndCut, customSettingInfo.BJobEnd);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobFormCut, customSettingInfo.BFormCut);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobGroupCut, customSettingInfo.BGroupUnit);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobGroupInnerCut, customSettingInfo.BGroupInnerCut);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobPageCut, customSettingInfo.BPageUnit);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobRecordCut, customSettingInfo.BRecordUnitCut);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobRecordInnerCut, customSettingInfo.BRecordInnerCut);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobStartCut, customSettingInfo.BJobStart);
            pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobMiddleCut, customSettingInfo.BJobMiddle);
        }

        /// <summary>
        /// 排他反応セット
        /// </summary>
        private void SetJudge()
        {
            // The common controls are registered first and the cut flags second, so pcJudge holds
            // the full state before ExclusionJudge, AdjustCutSetting or GetControlEnable run.
            this.NormalSettingRegist();
            this.CutSettingRegist();
        }

        /// <summary>
        /// 基本設定レアクション
        /// </summary>
        private void NormalSettingRegist()
        {
            //部数が複数
            if (this.CopiesNumericUpDown.Value > new decimal(1) )
            {
                // OneCopy is registered as true when copies are 1 or fewer and false otherwise.
                this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneCopy, false);
            }
            else
            {
                this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneCopy, true);
            }
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.Collate, this.perCopiesPrintCheckBox.Checked);
           
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.RecordSlectCopies, this.perRecordCopiesCheckBox.Checked);

            // RecordCopyPrint is true only when both the record range and per-record copies are
            // checked.
            bool state = false;
            if (this.recordRangeSelectCheckButton.Checked)
            {
                state = this.perRecordCopiesCheckBox.Checked; 
            }

            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.RecordCopyPrint, state);

            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.DBCopies, this.sheetNumCheckBox.Checked);

            // OneForm is true for the current form or exactly one listed form, and false for all
            // forms or several listed forms. With chosen-forms mode and nothing selected, OneForm
            // is not registered and keeps its earlier value.
            if (this.pageSelectRadioButton.Checked)
            {
                this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneForm, true);
            }
            else if (this.allPageSelectRadioButtonButton.Checked)
            {
                this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneForm, false);
            }
            else if (this.selfSelectPaperRadioButton.Checked)
            {
                if (this.pageListBox.SelectedIndices.Count == 1)
                {
                    this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneForm, true);
                }
                else if (this.pageListBox.SelectedIndices.Count > 1)
                {
                    this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.OneForm, false);
                }
            }

            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.FormPrint, this.formPrintRadioButton.Checked);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.RecordPrint, this.recordPrintRadioButton.Checked);
            // DBRegist says whether any copies column exists.
            bool dbSetting = this.sheetNumRecordSelectComboBox.Items.Count > 0;
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.DBRegist, dbSetting);
           
        }

        /// <summary>
        /// 印刷ダイアログ破棄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDialogEX_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases any device-mode handle the property sheet left behind.
            pdA.FreeDevModePropertyViewUp();
        }

        /// <summary>
        /// 状態制御
        /// </summary>
        private void UIAdjust()
        {
            // An Effect request sets the form choice from material; otherwise the handler for the
            // restored choice is run. Card products with a limited user then get the locked record
            // controls.
            if (material.Effect)
            {
                EffectFormSelectRadio();
            }
            else
            {
                SetFormSelectRadio();
            }
            if (Program.pType == PRODUCT_TYPE.CARD_SE && LimitUserUI)
            {
                LoginUI();
            }
        }

        /// <summary>
        /// エフェクト特定
        /// </summary>
        private void EffectFormSelectRadio()
        {
            // Card: a single target page selects surface or back by its name, and more than one
            // selects duplex. Label: the current-form radio is forced and its handler is called
            // directly, because no CheckedChanged event fires when the radio was already checked.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                foreach (int index in material.TargetPages)
                {
                    if (material.TargetPages.Count == 1)
                    {
                        if (doc.Pages[index].Name == Resources.SurfaceFormName)
                        {
                            this.surfaceSelectRadioButton.Checked = true;
                        }
                        else if (doc.Pages[index].Name == Resources.BackFormName)
                        {
                            this.backSelectRadioButton.Checked = true;
                        }
                    }
                    else
                    {
                        this.dupulexFormRadioButton.Checked = true;
                    }
                }
            }
            else
            {
                LabelFormRadioCheck();
                this.pageSelectRadioButton_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// 選択を装飾
        /// </summary>
        private void LabelFormRadioCheck()
        {
            // Sets the three label radios so that only the current-form one is checked.
            this.allPageSelectRadioButtonButton.Checked = false;
            this.pageSelectRadioButton.Checked = true;
            this.selfSelectPaperRadioButton.Checked = false;
        }

        /// <summary>
        /// 選択情報からフォーム指定のラジオボタンを設定
        /// </summary>
        private void SetFormSelectRadio()
        {
            // Label products re-run the handler for whichever radio is checked, so dependent
            // controls are right even when Checked did not change. Card products without a saved
            // printer choose a side by page name: a lone page uses its own name, several pages use
            // the current page, and anything not the surface gives back.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE ||Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (this.allPageSelectRadioButtonButton.Checked)
                {
                    allPageSelectRadioButtonButton_CheckedChanged(null, null);
                }
                else if (this.selfSelectPaperRadioButton.Checked)
                {
                    selfSelectPaperRadioButton_CheckedChanged_1(null, null);
                }
                else if (this.pageSelectRadioButton.Checked)
                {
                    pageSelectRadioButton_CheckedChanged(null, null);
                }
            }
            else if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (CustomInfo.PrinterName == string.Empty)
                {
                    if (Program.pType == PRODUCT_TYPE.CARD_SE)
                    {
                        if (this.doc.Pages.Count == 1)
                        {
                            if (doc.Pages[0].Name == Resources.SurfaceFormName)
                            {
                                surfaceSelectRadioButton.Checked = true;
                            }
                            else if (doc.Pages[0].Name == Resources.BackFormName)
                            {
                                backSelectRadioButton.Checked = true;
                            }
                        }
                        else
                        {
                            if (doc.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                            {
                                surfaceSelectRadioButton.Checked = true;
                            }
                            else
                            {
                                backSelectRadioButton.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// テーブルと用紙のDB連携指定が違う場合の整合判定
        /// </summary>
        private void DBDiffCheck()
        {
            // If any setting depends on database data but the grid has neither columns nor rows,
            // all those settings are reset: flags off, record cut interval 1, empty range and
            // column name, and column index -1.
            if (CustomInfo.Overlay || CustomInfo.CopiesFromDBNum
               || CustomInfo.BRecordInnerCut || CustomInfo.FixObjRecordPrint
               || CustomInfo.CopiesFromRecordNum || this.CustomInfo.BRecordUnitCut
               || this.CustomInfo.RecordSelectCheckState)
            {

                if (pdA.PManager.FdWindow.ColmunsName.Count == 0 &&
                    pdA.PManager.FdWindow.GetRowCount() == 0)
                {
                    CustomInfo.CopiesFromDBNum = false;
                    CustomInfo.BRecordInnerCut = false;
                    CustomInfo.CopiesFromRecordNum = false;
                    CustomInfo.BRecordUnitCut = false;
                    CustomInfo.RecordSelectCheckState = false;
                    CustomInfo.CutNumRecord = 1;
                    CustomInfo.RecordRangeWord = string.Empty;
                    CustomInfo.DbPrintTargetColmun = string.Empty;
                    CustomInfo.DBPrintCIndex = -1;
                }
            }
        }

        /// <summary>
        /// フォーム指定コントロール有効化
        /// </summary>
        /// <param name="state"></param>
        private void FormNumCtrlEnable(bool state)
        {
            // Label products enable or disable the all-forms and chosen-forms radios. Card
            // products toggle duplex and whichever side radio is not the current page.
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE ||Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                allPageSelectRadioButtonButton.Enabled = state;
                selfSelectPaperRadioButton.Enabled = state;
            }
            else
            {
                if (this.pdA.PManager.PrintingDocument.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                {
                    this.backSelectRadioButton.Enabled = state;
                }
                else
                {
                    this.surfaceSelectRadioButton.Enabled = state;
                }
                this.dupulexFormRadioButton.Enabled = state;
            }
        }

        /// <summary>
        /// CustomInfo情報を反映する。
        /// </summary>
        private void RefrectView()
        {
            // If the saved printer cannot be restored, the dialog closes. success means the
            // manager reloaded its settings, so CustomInfo is taken from it again.
            bool success = false;
            if (!pdA.SetDefaultPrinter(printerSelectComboBox, CustomInfo.PrinterName, out success))
            {
                Close();
                return;
            }

            if (success)
            {
                CustomInfo = pdA.PManager.PrintCustomInfo;
            }

            // The saved count must lie in 1..9999 or the NumericUpDown setter throws.
            this.CopiesNumericUpDown.Value = CustomInfo.Copies;

            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                this.SetLabelFormTab();
            }
            else
            {
                this.SetCardFormTab();
            }

            // An absent or empty device array leaves the driver settings as they are; otherwise
            // they are applied to the saved printer.
            byte[] devArray = CustomInfo.Dev;
            if (devArray == null)
            {
                return;
            }
            else if (devArray.Length == 0)
            {
                return;
            }
            pdA.SetDevFromArray(CustomInfo.PrinterName, devArray);
        }

        /// <summary>
        /// カード専用タブ設定
        /// </summary>
        private void SetCardFormTab()
        {
            // With several pages the saved side choice is restored as it is. With one page duplex
            // is impossible, so the radio follows the current page name whatever was saved:
            // surface if it matches the surface name, back otherwise.
            if (CustomInfo.CardFormSelectEnum == CARD_FORM_SELECT.SURFACE)
            {
                if (this.doc.Pages.Count > 1)
                {
                    this.dupulexFormRadioButton.Checked = false;
                    this.surfaceSelectRadioButton.Checked = true;
                    this.backSelectRadioButton.Checked = false;
                }
                else
                {
                    this.dupulexFormRadioButton.Checked = false;
                    if (this.pdA.PManager.PrintingDocument.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                    {
                        this.surfaceSelectRadioButton.Checked = true;

                    }
                    else
                    {
                        this.backSelectRadioButton.Checked = true;
                    }
                }
            }
            else if (CustomInfo.CardFormSelectEnum == CARD_FORM_SELECT.DUPLEX)
            {
                if (this.doc.Pages.Count > 1)
                {
                    this.dupulexFormRadioButton.Checked = true; this.surfaceSelectRadioButton.Checked = false;
                    this.backSelectRadioButton.Checked = false;
                }
                else
                {
                    this.dupulexFormRadioButton.Checked = false;
                    if (this.pdA.PManager.PrintingDocument.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                    {
                        this.surfaceSelectRadioButton.Checked = true;
                    }
                    else
                    {
                        this.backSelectRadioButton.Checked = true;
                    }
                }
            }
            else if (CustomInfo.CardFormSelectEnum == CARD_FORM_SELECT.BACK)
            {
                if (this.doc.Pages.Count > 1)
                {
                    this.dupulexFormRadioButton.Checked = false;
                    this.surfaceSelectRadioButton.Checked = false;
                    this.backSelectRadioButton.Checked = true;
                }
                else
                {
                    this.dupulexFormRadioButton.Checked = false;
                    if (this.pdA.PManager.PrintingDocument.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                    {
                        this.surfaceSelectRadioButton.Checked = true;
                    }
                    else
                    {
                        this.backSelectRadioButton.Checked = true;
                    }
                }
            }

            // Back-side message and print unit follow the saved values; PrintPerFormat 0 checks
            // form unit and 1 checks record unit.
            this.backPrintMessageButton.Checked = CustomInfo.BackPrintMsg;
            this.formPrintRadioButton.Checked = CustomInfo.PrintPerFormat == 0 ? true : false;
            this.recordPrintRadioButton.Checked = (CustomInfo.PrintPerFormat == 1) ? true : false;
        }

        /// <summary>
        /// ラベル専用フォームタブ設定
        /// </summary>
        private void SetLabelFormTab()
        {
            // FormSelect 0 checks all forms and 2 checks chosen forms, both with the print-unit
            // group enabled. 1 checks the current form with the group disabled, which also forces
            // form unit.
            if (CustomInfo.FormSelect == 0)
            {
                this.allPageSelectRadioButtonButton.Checked = true;
                this.setPrintUnitGroupBoxStatus(true);
            }
            else if (CustomInfo.FormSelect == 1)
            {
                this.pageSelectRadioButton.Checked = true;
                this.setPrintUnitGroupBoxStatus(false);
            }
            else if (CustomInfo.FormSelect == 2)
            {
                this.selfSelectPaperRadioButton.Checked = true;
                this.setPrintUnitGroupBoxStatus(true);
            }
            // PrintPerFormat 0 checks form unit and 1 checks record unit; any other value leaves
            // both unchecked.
            this.formPrintRadioButton.Checked = CustomInfo.PrintPerFormat == 0 ? true : false;
            this.recordPrintRadioButton.Checked = (CustomInfo.PrintPerFormat == 1) ? true : false;
        }

        /// <summary>
        /// 選択済みリストの情報からフォーム選択の解除設定
        /// </summary>
        private void SetTargetForms()
        {
            // Only the chosen-forms mode restores a list selection. Each page whose name equals a
            // saved name has its index selected; a renamed form is not found.
            if (CustomInfo.FormSelect == 2)
            {
                for (int i = 0; i < doc.Pages.Count; i++)
                {
                    for (int j = 0; j < CustomInfo.SelectedForms.Count; j++)
                    {
                        if (doc.Pages[i].Name == CustomInfo.SelectedForms[j])
                        {
                            this.pageListBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カット設定詳細
        /// </summary>
        /// <returns></returns>
        private string GetCutSetting()
        {
            // Builds a text summary with one line per active cut flag, joined by CR LF. Start, end
            // and form cuts come first. Continuous-cut lines are added only when BJobMiddle is
            // set, with interval counts followed by the page or record unit word.
            string cutSetting = string.Empty;
            string cutWord = string.Empty;

            if (customSettingInfo.BJobStart)
            {
                cutSetting += jobStartMsg + newLine;
            }
            if (customSettingInfo.BJobEnd)
            {
                cutSetting += jobEndMsg + newLine;
            }
            if (customSettingInfo.BFormCut)
            {
                cutSetting += formCutMsg + newLine;
            }
            if (customSettingInfo.BJobMiddle)
            {
                cutSetting += continueCutMsg;
                if (customSettingInfo.BPageUnit)
                {
                    cutWord = customSettingInfo.CutNumPage.ToString() + pageUnitMsg;
                    cutSetting += continueCutMsg + cutWord + newLine;
                }
                if (customSettingInfo.BGroupUnit)
                {
                    if (customSettingInfo.BGroupInnerCut)
                    {
                        cutWord = customSettingInfo.CutNumGroup.ToString() + pageUnitMsg;
                    }
                    cutSetting += groupCutMsg + cutWord + newLine;
                }
                if (customSettingInfo.BRecordUnitCut)
                {
                    if (customSettingInfo.BRecordInnerCut)
                    {
                        cutWord = customSettingInfo.CutNumRecord.ToString() + recordUnitMsg;
                    }
                    cutSetting += recordCutMsg + cutWord + newLine;
                }
            }
            return cutSetting;
        }

        /// <summary>
        /// 現在フォームのレコードと合わせたときの部数設定を整える。
        /// </summary>
        private void SetDBRecordPrint()
        {
            // Nothing to restore without settings or columns. When the saved column name is found,
            // it is selected and DB-column mode is switched on, which fires
            // sheetNumCheckBotx_CheckedChanged.
            if (CustomInfo == null || sheetNumRecordSelectComboBox.Items.Count == 0)
            {
                return;
            }
            if (CustomInfo.DbPrintTargetColmun != string.Empty)
            {
                for (int i = 0; i < sheetNumRecordSelectComboBox.Items.Count; i++)
                {
                    if (sheetNumRecordSelectComboBox.Items[i].ToString() == CustomInfo.DbPrintTargetColmun)
                    {
                        sheetNumRecordSelectComboBox.SelectedIndex = i;
                        sheetNumCheckBox.Checked = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// レコード指定チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detaSelectCheckButton_CheckedChanged_1(object sender, EventArgs e)
        {
            // The range panel follows the checkbox. Per-record copies are enabled with it only
            // when DB-column copies are off, and unchecking the range also clears per-record
            // copies.
            this.recordSelectPanel.Enabled = this.recordRangeSelectCheckButton.Checked;
            if (!this.sheetNumCheckBox.Checked)
            {
                this.perRecordCopiesCheckBox.Enabled = this.recordRangeSelectCheckButton.Checked;
            }
            if (!this.recordRangeSelectCheckButton.Checked)
            {
                this.perRecordCopiesCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Variable変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void variableRangeTextBox_TextChanged_1(object sender, EventArgs e)
        {
            // Clearing the range text also unchecks the range checkbox, which disables its panel
            // and per-record copies through detaSelectCheckButton_CheckedChanged_1.
            if (this.variableRangeTextBox.Text == string.Empty)
            {
                this.recordRangeSelectCheckButton.Checked = false;
            }
        }

        /// <summary>
        /// 全用紙に印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allPageSelectRadioButtonButton_CheckedChanged(object sender, EventArgs e)
        {
            // The list is hidden. The print-unit choice is offered only when the document has more
            // than one page.
            if (this.allPageSelectRadioButtonButton.Checked)
            {
                pageListBox.Visible = false;
                if (doc.Pages.Count > 1)
                {
                    setPrintUnitGroupBoxStatus(true);
                }
                else
                {
                    setPrintUnitGroupBoxStatus(false);
                }
            }
        }

        private void pageSelectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the current form's name instead of the list, switches the document to per-form
            // order, forces form unit for a single-page document, and disables the print-unit
            // group.
            if (this.pageSelectRadioButton.Checked)
            {
                pageListBox.Visible = false;
                activeFormNameLabel.Text = doc.Pages[CustomInfo.CurrentIndex].Name;
                activeFormNameLabel.Visible = true;
                doc.PtType = Document.PRINT_TURN_TYPE.PER_FORM; //ここでフォームごとの印刷指定
                this.SetFormSetting();
                setPrintUnitGroupBoxStatus(false);
            }
            else
            {
                this.activeFormNameLabel.Visible = false;
            }
        }

        private void selfSelectPaperRadioButton_CheckedChanged_1(object sender, EventArgs e)
        {
            // The list is enabled and shown for chosen forms. The print-unit group is enabled only
            // when more than one form is already selected.
            this.pageListBox.Enabled = this.selfSelectPaperRadioButton.Checked;
            if (this.selfSelectPaperRadioButton.Checked)
            {
                pageListBox.Visible = true;
                this.activeFormNameLabel.Visible = false;
                if (this.pageListBox.SelectedIndices.Count > 1)
                {
                    setPrintUnitGroupBoxStatus(true);
                }
                else
                {
                    setPrintUnitGroupBoxStatus(false);
                }
            }
        }

        private void pageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a unit order makes sense only with several forms, so the group is enabled
            // when more than one item is selected.
            if (this.pageListBox.SelectedIndices.Count > 1)
            {
                setPrintUnitGroupBoxStatus(true);
            }
            else
            {
                setPrintUnitGroupBoxStatus(false);
            }
        }

        /// <summary>
        /// オーバーレイ有状態でプリンタ選択時ダイアログ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void overlayPrintCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The extended-print message is shown only while this dialog can take focus.
            if (this.CanFocus)
            {
                pdA.ExPrintMessageControl();
            }
        }

        #region カット設定・カット間隔設定用の関数

        /// <summary>
        /// カット設定のレアクションフラグセット
        /// </summary>
        private void CutSettingRegist()
        {
            // Registers the nine cut flags of CustomInfo with pcJudge; SetJudge calls this after
            // the common controls.
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobStartCut, CustomInfo.BJobStart);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobEndCut, CustomInfo.BJobEnd);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobGroupCut, CustomInfo.BGroupUnit);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobGroupInnerCut, CustomInfo.BGroupInnerCut);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobPageCut, CustomInfo.BPageUnit);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobRecordCut, CustomInfo.BRecordUnitCut);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobRecordInnerCut, CustomInfo.BRecordInnerCut);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobFormCut, CustomInfo.BFormCut);
            this.pcJudge.RegistCtrlValue(PrintCombiJudgement.ExclusionTarget.JobMiddleCut, CustomInfo.BJobMiddle);
        }
        #endregion

        private void LimitMyObj(bool state)
        {
            // Enables or disables the printer group, the page group and the three dialog buttons
            // together.
            printerSettingGroupBox.Enabled = state;
            pageSelectGroupBox.Enabled = state;
            okButton.Enabled = state;
            cancelButton.Enabled = state;
            closeButton.Enabled = state;
        }

        /// <summary>
        /// DBカラム整理
        /// </summary>
        /// <param name="_dbColmuns"></param>
        internal void SetDBColmuns(List<string> _dbColmuns)
        {
            // Replaces the column list and selects the first entry, which fires
            // recordColmunSelect_Changed; that handler writes to CustomInfo, so CustomInfo must
            // already be set. An empty list makes the index assignment throw
            // ArgumentOutOfRangeException, which is caught and leaves nothing selected.
            dbColmuns = _dbColmuns;
            this.sheetNumRecordSelectComboBox.Items.Clear();
            this.sheetNumRecordSelectComboBox.Items.AddRange(dbColmuns.ToArray());
            try
            {
                this.sheetNumRecordSelectComboBox.SelectedIndex = 0;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// DB予行数フラグ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sheetNumCheckBotx_CheckedChanged(object sender, EventArgs e)
        {
            // DB-column mode swaps the copies box for the repeat box and enables the column combo
            // box, then refreshes the record total and copy controls.
            this.continueingNumUpDown.Enabled = this.sheetNumCheckBox.Checked;
            this.setLabel.Enabled = this.sheetNumCheckBox.Checked;
            this.CopiesNumericUpDown.Enabled = !this.sheetNumCheckBox.Checked;
            this.sheetNumRecordSelectComboBox.Enabled = this.sheetNumCheckBox.Checked;
            RecordTotalView();
        }

        private void RecordTotalView()
        {
            // A total of -1 is shown as 0. The DB flag is written into CustomInfo at once, so it
            // changes before Print or Apply, and the cut-setting window, if open, is told of the
            // new mode.
            if (totalNum == -1)
            {
                totalNum = 0;
            }
            dbDataNumLabel.Text = totalNum.ToString() + Resources.PieceUnitString;
            CustomInfo.CopiesFromDBNum = sheetNumCheckBox.Checked;
            if (this.lbSettingForm != null)
            {
                lbSettingForm.SetDBRecord(sheetNumCheckBox.Checked);
            }
            //部数設定コントロールのコントロール
            CopiesControlEnable(this.sheetNumCheckBox);
        }

        /// <summary>
        /// レコード数取得
        /// </summary>
        /// <param name="dResult"></param>
        /// <returns></returns>
        private int GetRecordNumTotal(out DialogResult dResult)
        {
            // GetTableValue fails with Error_SameDataNotPrintable when it still returned a
            // positive count, which is confirmable, and with Error_NotPrintableData otherwise. A
            // count of 0 fails with Error_NotExistPrintTarget. dResult is always left as OK.
            dResult = DialogResult.OK;
            int val = 0;

            bool rst = pdA.GetTableValue(sheetNumRecordSelectComboBox.Text, out val);

            if (rst == false)
            {
                if (val > 0)
                {
                    throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_SameDataNotPrintable);
                }
                else
                {
                    throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotPrintableData);
                }
            }
            if (val == 0)
            {
                throw new PrintCommonExeption(PrintCommonExeption.ErrorCode.Error_NotExistPrintTarget);
            }
            return val;
        }

        /// <summary>
        /// レコード連続印刷を同時に使われた時に通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void recordColmunSelect_Changed(object sender, EventArgs e)
        {
            // Picking another column refreshes the total and the copy controls.
            RecordTotalView();
        }

        private void PrintDialogEXLabel_Shown(object sender, EventArgs e)
        {
            // The snapshot is taken after Load, so Cancel returns to the state the user first saw,
            // including load-time resets. CopiesTemp is then aligned with the grid and focus goes
            // to the print button.
            this.cancelTemp = this.CustomInfo.Clone();
            this.CopiesTempAdjust();
            this.okButton.Focus();
        }

        /// <summary>
        /// 現在フォームの表示行数とレコード印刷管理の行数による調整
        /// </summary>
        private void CopiesTempAdjust()
        {
            // Trims or pads CopiesTemp to the grid's row count. Five entries and three rows
            // removes positions 4 and 3, counting down so earlier positions stay valid. Two
            // entries and four rows appends two zeros.
            int rowCount = pdA.PManager.FdWindow.GetRowCount();
            if (CustomInfo.CopiesTemp.Count != rowCount)
            {
                //データ数が少ない場合
                if (CustomInfo.CopiesTemp.Count > rowCount)
                {
                    int last = CustomInfo.CopiesTemp.Count - 1;
                    for (int i = last; i >= rowCount; i--)
                    {
                        CustomInfo.CopiesTemp.RemoveAt(i);
                    }
                }
                //データ数が多い場合
                else
                    if (CustomInfo.CopiesTemp.Count < rowCount)
                    {
                        int startNum = CustomInfo.CopiesTemp.Count;
                        for (int i = 0; i < rowCount - startNum; i++)
                        {
                            CustomInfo.CopiesTemp.Add(0);
                        }
                    }
            }
        }

        /// <summary>
        /// 規定DataTableを渡す
        /// </summary>
        /// <param name="dataTable"></param>
        internal void SetDataTable(DataTable dataTable)
        {
            // Preview reads the row count from this table when no record range is set, so it must
            // be set before previewing.
            this.pdA.DbTB = dataTable;
        }

        /// <summary>
        /// フォーム選択状態を反映し、印刷対象フォームを記憶させる。
        /// </summary>
        private void SelectForm()
        {
            // All forms marks every page of doc. Otherwise every page is cleared and only listed
            // selections are marked; the current-form choice leaves all pages cleared. Only doc is
            // changed here, not the manager's document.
            PageCollection pages = this.doc.Pages;
            if (this.allPageSelectRadioButtonButton.Checked)
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    pages[i].BPrint = true;
                }
                return;
            }
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].BPrint = false;
            }
            if (this.pageSelectRadioButton.Checked)
            {
            }
            else if (this.selfSelectPaperRadioButton.Checked)
            {
                for (int i = 0; i < this.pageListBox.SelectedIndices.Count; i++)
                {
                    pages[this.pageListBox.SelectedIndices[i]].BPrint = true;
                }
            }
        }

        private void SetFormSetting()
        {
            // A single-page document always prints per form.
            if (doc.Pages.Count == 1)
            {
                CustomInfo.PrintPerFormat = 0;
            }
        }

        /// <summary>
        /// 印刷順序を設定する。
        /// </summary>
        internal void SetPrintTurn()
        {
            // Numbers pages 1, 2, 3 and so on in collection order.
            PageCollection pages = this.doc.Pages;
            int i = 1;
            foreach (Page page in pages)
            {
                page.PrintTurn = i;
                i++;
            }
        }

        /// <summary>
        /// レコード設定をそのままラベルに展開。
        /// レコード数分の用紙を確保する。
        /// しかし、ごと部数設定とは " && !perCopiesPrintCheckBox.Checked " で両立しない
        /// </summary>
        private void dbRefrectButton_Click(object sender, EventArgs e)
        {
            // With more than one record, a saved printer and an empty CopiesTemp, one zero per row
            // is added so the record window has a count for every row.
            if (this.pdA.PManager.FdWindow.dataGridView1.Rows.Count +
                (this.pdA.PManager.FdWindow.QueryExecute ? 1 : 0)  > 1 && CustomInfo != null &&
                CustomInfo.PrinterName != string.Empty && CustomInfo.CopiesTemp != null &&
                CustomInfo.CopiesTemp.Count == 0)
            {
                for (int i = 0; i < pdA.PManager.FdWindow.GetRowCount(); i++)
                {
                    CustomInfo.CopiesTemp.Add(0);
                }
            }
            // A non-empty range that SetVariableData cannot parse stops here with a warning before
            // the window opens.
            if (this.variableRangeTextBox.Text != string.Empty &&
                !this.pdA.SetVariableData(this.variableRangeTextBox.Text))
            {
                MessageBox.Show(Resources.Message_PrintRangeUnjust, Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The current per-record state is stored so the record window opens in the matching
            // mode.
            CustomInfo.CopyModePrintByDBorRecord = this.perRecordCopiesCheckBox.Checked;
            DbSelectForm dbForm = new DbSelectForm(CustomInfo, this.doc.Authority);
            DBEditor dbCtrl = new DBEditor();
            
            // Both the original and the working table start as a copy taken from the grid.
            dbForm.OrgTable = dbForm.Tabel = dbCtrl.GetTable(this.pdA.PManager.FdWindow.dataGridView1);
            dbForm.IndexRange = this.variableRangeTextBox.Text;
            // Existing counts are passed on when there are any; otherwise the grid supplies its
            // own counts.
            if (CustomInfo.CopiesTemp.Count != 0)
            {
                dbForm.CopiesList = new List<int>();
                dbForm.CopiesList.AddRange(CustomInfo.CopiesTemp.ToArray());
            }
            else
            {
                dbForm.CopiesList = this.pdA.PManager.FdWindow.GetAllCopies();
            }
            // For a user in management mode who is not an administrator, with a record list, the
            // window gets the login user, their record list, login indices and viewable columns to
            // limit what can be edited.
            if (this.doc.Authority.ManagementMode && !this.doc.Authority.IsAuthorityManagement && RepList.Count > 0)
            {
                LimitUIParam param;
                param.loginUserName = this.doc.Authority.LoginUser;
                param.repList = this.doc.RCollection.GetRepList(this.doc.Authority.LoginUser);
                param.loginColumnIndex = this.doc.Authority.GetLoginIndex();
                param.loginUserIndex = this.doc.Authority.GetLoginUserIndex();
                param.practice = true;
                param.viewColumns = this.doc.Authority.CCollection.GetColumnNames(ColumnType.VIEW);
                dbForm.LUIParam = param;
                dbForm.RepList = RepList;
            }
            // On OK, per-record mode is set with the confirmation dialog suppressed, DB-column
            // copies are turned off when per-record mode is on, counts and range text are taken
            // from the window, and the query flag is kept.
            DialogResult dr = dbForm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                bool showMsg = UserSettings.Current.PerRecordPrintMsgShow;
                UserSettings.Current.PerRecordPrintMsgShow = true;
                this.perRecordCopiesCheckBox.Checked = this.CustomInfo.CopiesFromRecordNum;
                UserSettings.Current.PerRecordPrintMsgShow = showMsg;
                if (CustomInfo.CopiesFromRecordNum)
                {
                    this.sheetNumCheckBox.Enabled = this.sheetNumCheckBox.Checked = false;
                }
                if (CustomInfo.CopiesTemp != null)
                {
                    CustomInfo.CopiesTemp.Clear();
                    CustomInfo.CopiesTemp.AddRange(dbForm.CopiesList.ToArray());
                }
                this.variableRangeTextBox.Text = dbForm.IndexData;
                this.queryExcute = dbForm.QueryAction;
            }

            // The window is disposed explicitly because it was shown with ShowDialog.
            dbForm.Dispose();
            // Management-mode users who are not administrators get the locked record controls
            // again; for others an empty range unchecks the range checkbox.
            if (this.doc.Authority.ManagementMode && !this.doc.Authority.IsAuthorityManagement)
            {
                this.LoginUI();
            }
            else if (variableRangeTextBox.Text == string.Empty)
            {
                this.recordRangeSelectCheckButton.Checked = false;
            }
            CopiesControlEnable(this.perRecordCopiesCheckBox);
        }

        /// <summary>
        /// 継続データ印刷数変更時、部数に影響あり
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void continueingNumUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the repeat box into the copies box; CopiesNumericUpDown_ValueChanged copies
            // back only if the value differs.
            CopiesNumericUpDown.Value = continueingNumUpDown.Value;
        }

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
        }

        /// <summary>
        /// 用紙印刷フラグ初期化
        /// </summary>
        private void PrintPageInitialize()
        {
            // Clears BPrint on every page of doc only.
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                doc.Pages[i].BPrint = false;
            }
        }

        private List<string> GetSelectedNames()
        {
            // Page names for the selected list items, using the index match between list items and
            // pages.
            List<string> result = new List<string>();
            foreach (int index in this.pageListBox.SelectedIndices)
            {
                result.Add(this.doc.Pages[index].Name);
            }
            return result;
        }

        /// <summary>
        /// 印刷単位グループの制御
        /// </summary>
        /// <param name="bEnable"></param>
        private void setPrintUnitGroupBoxStatus(bool bEnable)
        {
            // Disabling forces form unit. For card products, enabling with duplex restores the
            // saved unit and allows the back-side message; any other side disables that message.
            // For label products the choice follows the saved FormSelect and PrintPerFormat, not
            // the radio now checked.
            this.labelPrintUnitGroupBox.Enabled = bEnable;
            this.formPrintRadioButton.Enabled = bEnable;
            this.recordPrintRadioButton.Enabled = bEnable;
            if (!bEnable)
            {
                this.formPrintRadioButton.Checked = true;
                this.recordPrintRadioButton.Checked = false;

            }
            else if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (this.dupulexFormRadioButton.Checked)
                {
                    this.formPrintRadioButton.Checked = CustomInfo.PrintPerFormat == 0;
                    this.backPrintMessageButton.Enabled = true;
                }
                else
                {
                    this.backPrintMessageButton.Enabled = false;
                }
            }
            else
            {
                if (CustomInfo.FormSelect == 1)
                {
                    this.formPrintRadioButton.Checked = true;
                    this.recordPrintRadioButton.Checked = false;
                }
                else if (CustomInfo.FormSelect == 0)
                {
                    if (CustomInfo.PrintPerFormat == 0)
                    {
                        this.formPrintRadioButton.Checked = true;
                        this.recordPrintRadioButton.Checked = false;
                    }
                    else if (CustomInfo.PrintPerFormat == 1)
                    {
                        this.formPrintRadioButton.Checked = false;
                        this.recordPrintRadioButton.Checked = true;
                    }
                }
                else if (CustomInfo.FormSelect == 2)
                {
                    if (this.pageListBox.SelectedIndices.Count > 1)
                    {
                        if (CustomInfo.PrintPerFormat == 0)
                        {
                            this.formPrintRadioButton.Checked = true;
                            this.recordPrintRadioButton.Checked = false;
                        }
                        else if (CustomInfo.PrintPerFormat == 1)
                        {
                            this.formPrintRadioButton.Checked = false;
                            this.recordPrintRadioButton.Checked = true;
                        }
                    }
                    else//1つ
                    {
                        this.formPrintRadioButton.Checked = true;
                        this.recordPrintRadioButton.Checked = false;
                    }
                }
            }
        }

        private void AtatchEvent()
        {
            // Adds back the form-selection handlers removed by DetachEvent.
            allPageSelectRadioButtonButton.CheckedChanged += allPageSelectRadioButtonButton_CheckedChanged;
            pageSelectRadioButton.CheckedChanged += pageSelectRadioButton_CheckedChanged;
            selfSelectPaperRadioButton.CheckedChanged += selfSelectPaperRadioButton_CheckedChanged_1;
            pageListBox.SelectedIndexChanged += pageListBox_SelectedIndexChanged;
        }

        private void DetachEvent()
        {
            // Removes the form-selection handlers wired by the designer; must be balanced by
            // AtatchEvent.
            allPageSelectRadioButtonButton.CheckedChanged -= allPageSelectRadioButtonButton_CheckedChanged;
            pageSelectRadioButton.CheckedChanged -= pageSelectRadioButton_CheckedChanged;
            selfSelectPaperRadioButton.CheckedChanged -= selfSelectPaperRadioButton_CheckedChanged_1;
            pageListBox.SelectedIndexChanged -= pageListBox_SelectedIndexChanged;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Apply validates as CLOSE, which skips the paper-type check. DialogResult.Retry marks
            // the settings as applied without printing, apart from OK (print) and Cancel.
            material.Type = PrintType.Print;
            bool rst = RegistAll(CLOSE_TYPE.CLOSE);
            if (rst)
            {   
                DialogResult = DialogResult.Retry;
                Close();
            }
        }

        /// <summary>
        /// 設定されたオプションが反映されたDEVをプリンタにセットする
        /// </summary>
        /// <param name="devArray"></param>
        private void SetPrinter(byte[] devArray)
        {


            // If the printer changed and another printer was saved before, the old device data is
            // dropped and fresh data is taken from the new printer. With no earlier printer, the
            // passed array is kept. The manager then gets the DB column index, or -1, and the new
            // name is saved.
            if (CustomInfo.PrinterName != printerSelectComboBox.Text)
            {
                if (CustomInfo.PrinterName != string.Empty)
                {
                    devArray = null; CustomInfo.Dev = null;
                    pdA.SetArrayFromDev(printerSelectComboBox.Text);
                    devArray = pdA.PManager.PrintCustomInfo.Dev;
                }

                int index = -1;
                if (this.sheetNumCheckBox.Checked)
                {
                    index = this.sheetNumRecordSelectComboBox.SelectedIndex;
                }
                pdA.SetPrintSettingForPM(printerSelectComboBox.Text, index);
                CustomInfo.PrinterName = printerSelectComboBox.Text;
            }
            // The chosen device array is applied under the saved printer name.
            pdA.SetDevFromArray(CustomInfo.PrinterName, devArray);
        }

        private void dupulexFormRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The print-unit choice and back-side message apply only to duplex. Turning duplex on
            // restores the saved unit and checks the message box; turning it off forces form unit.
            formPrintRadioButton.Enabled = dupulexFormRadioButton.Checked;
            recordPrintRadioButton.Enabled = dupulexFormRadioButton.Checked;
            labelPrintUnitGroupBox.Enabled = dupulexFormRadioButton.Checked;
            if (dupulexFormRadioButton.Checked)
            {
                this.formPrintRadioButton.Checked = CustomInfo.PrintPerFormat == 0;
                this.recordPrintRadioButton.Checked = CustomInfo.PrintPerFormat == 1;
                this.backPrintMessageButton.Enabled = true;
                this.backPrintMessageButton.Checked = true;
            }
            else
            {
                this.formPrintRadioButton.Checked = true;
                this.recordPrintRadioButton.Checked = false;
                this.backPrintMessageButton.Enabled = false;
            }
        }

        /// <summary>
        /// 部単位印刷の押せるボタン判定
        /// </summary>
        private void SetPerCopiesPrintCheckBoxStatus(bool load)
        {
            // On load, collation comes from CustomInfo. A copy count of 1 then disables and
            // unchecks it whatever was stored.
            if (load && CustomInfo != null)
            {
                this.perCopiesPrintCheckBox.Checked = CustomInfo.Collate;
            }
            if(this.CopiesNumericUpDown.Value == new decimal(1))
            {
                this.perCopiesPrintCheckBox.Enabled = false;
                this.perCopiesPrintCheckBox.Checked = false;
            }
            else
            {
                this.perCopiesPrintCheckBox.Enabled = true;
            }
        }

        private void expandFuncButton_Click(object sender, EventArgs e)
        {
            // For label products, choosing another printer since the last OK drops the user's
            // extended settings, and the driver's cut settings are read when none were set by the
            // user.
            bool[] enableList = null;
            
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE ||Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                if (CustomInfo.PrinterNameTemp != printerSelectComboBox.Text)
                {
                    CustomInfo.ExFuncUserSet = false;
                }
                if (!CustomInfo.ExFuncUserSet)
                {
                    GetDrvCutSetting();
                }
            }

            // Overlay is turned off, and mask on, when the network printer cannot overlay. The
            // raw-mode result tells the extended window whether overlay may be offered.
            bool puraprint = true;
            bool judge = NetOverlayIsOkay(CustomInfo.Overlay, ref puraprint);
            if (!judge)
            {
                CustomInfo.Overlay = false;
                CustomInfo.Mask = true;
            }

            // The copy count is stored before judging, since pcJudge's OneCopy and the group cut
            // depend on it.
            CustomInfo.Copies = (int)CopiesNumericUpDown.Value;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                SetJudge();
                pcJudge.AdjustCutSetting(CustomInfo);
                enableList = pcJudge.GetControlEnable(CustomInfo);

            }
            string printerName = printerSelectComboBox.Text;
            DialogResult dr = new ExpandOptionForm(CustomInfo, printerName, enableList, pcJudge)
            {
                OverlayOK = puraprint
            }.ShowDialog();
            // The printer name is remembered only on OK, so the next open can detect a printer
            // change.
            if (dr == DialogResult.OK)
            {
                CustomInfo.PrinterNameTemp = printerName;
            }
        }

        /// <summary>
        /// レコードごと印刷設定チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void perRecordCopiesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Per-record copies disable the record-copies panel and may show the confirmation
            // dialog, then update the other copy controls.
            this.recordCopiesPanel.Enabled = !this.perRecordCopiesCheckBox.Checked;
            if (this.perRecordCopiesCheckBox.Checked)
            {
                CopyNumDBRecordMessageControl();
            }
            CopiesControlEnable(this.perRecordCopiesCheckBox);
        }

        /// <summary>
        /// 印刷部数設定のコントロールで、現在の状態による応答変化
        /// </summary>
        private void CopiesControlEnable(CheckBox checkBox)
        {
            // DB-column mode disables the copies panel, collation and per-record copies. Leaving
            // it re-enables the panel, allows per-record copies only while a range is checked, and
            // allows collation only when copies differ from 1. Per-record mode disables the panel,
            // collation and DB-column mode; leaving it re-enables them, with DB-column mode only
            // when the grid has columns.
            if (checkBox == this.sheetNumCheckBox)
            {
                if (this.sheetNumCheckBox.Checked)
                {
                    this.copiesSettingPanel.Enabled = false;
                    this.pageImagePictureBox.Enabled = false;
                    this.perCopiesPrintCheckBox.Enabled = false;
                    this.perCopiesPrintCheckBox.Checked = false;
                    this.perRecordCopiesCheckBox.Enabled = false;
                    this.perRecordCopiesCheckBox.Checked = false;
                }
                else
                {
                    this.copiesSettingPanel.Enabled = true;
                    this.pageImagePictureBox.Enabled = true;
                    if (this.recordRangeSelectCheckButton.Checked)
                    {
                        perRecordCopiesCheckBox.Enabled = true;
                    }
                    else
                    {
                        perRecordCopiesCheckBox.Enabled = false;
                    }
                    if (this.sheetNumCheckBox.Checked == false)
                    {
                        if (CopiesNumericUpDown.Value != new decimal(1))
                        {
                            this.perCopiesPrintCheckBox.Enabled = true;
                        }
                    }
                }
            }
            else
                if (checkBox == this.perRecordCopiesCheckBox)
                {
                    if (this.perRecordCopiesCheckBox.Checked)
                    {
                        this.copiesSettingPanel.Enabled = false;
                        this.pageImagePictureBox.Enabled = false;
                        this.perCopiesPrintCheckBox.Enabled = false;
                        this.sheetNumCheckBox.Enabled = false;
                        this.perCopiesPrintCheckBox.Checked = false;
                    }
                    else
                    {
                        this.copiesSettingPanel.Enabled = true;
                        this.pageImagePictureBox.Enabled = true;
                        if (CopiesNumericUpDown.Value != new decimal(1))
                        {
                            this.perCopiesPrintCheckBox.Enabled = true;
                        }
                        if (pdA.PManager.FdWindow.ColmunsName.Count > 0)
                        {
                            this.sheetNumCheckBox.Enabled = true;
                        }
                    }
                }

        }

        /// <summary>
        /// メッセージ処理
        /// </summary>
        public void CopyNumDBRecordMessageControl()
        {
            // The dialog appears only while PerRecordPrintMsgShow is false, so callers set it to
            // true for a moment to suppress it.
            if (!UserSettings.Current.PerRecordPrintMsgShow)
            {
                CopyNumDBRecordConfirmationDialog dlg = new CopyNumDBRecordConfirmationDialog();
                dlg.ShowDialog();
            }
        }

        private void printerSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Extended options are offered only for SDK-supported printers, and selecting one
            // reloads its driver cut settings.
            CFTPrinterSDK sdk = new CFTPrinterSDK();
            bool support = sdk.CheckSupport(printerSelectComboBox.Text);
            this.expandFuncButton.Enabled = support;
            if (support)
            {
                this.GetDrvCutSetting();
            }
        }

        /// <summary>
        /// カード用の無効コントロールのリミッター
        /// </summary>
        private void FormPrintLimitter()
        {
            // Card products keep a single side chosen by page name, as in SetFormSelectRadio, and
            // disable duplex and the back-side message. Label products are limited to the current
            // form.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                if (doc.Pages.Count == 1)
                {
                    if (doc.Pages[0].Name == Resources.SurfaceFormName)
                    {
                        this.surfaceSelectRadioButton.Checked = true;
                    }
                    else if (doc.Pages[0].Name == Resources.BackFormName)
                    {
                        this.backSelectRadioButton.Checked = true;
                    }
                }
                else
                {
                    if (doc.Pages[CustomInfo.CurrentIndex].Name == Resources.SurfaceFormName)
                    {
                        this.surfaceSelectRadioButton.Checked = true;
                    }
                    else
                    {
                        this.backSelectRadioButton.Checked = true;
                    }
                }
                this.backPrintMessageButton.Checked = false;
                this.dupulexFormRadioButton.Enabled = false;
            }
            else
            {
                this.pageSelectRadioButton.Enabled = true;
                this.pageSelectRadioButton.Checked = true;
                this.allPageSelectRadioButtonButton.Enabled = false;
                this.selfSelectPaperRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// プレビューを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewButton_Click(object sender, EventArgs e)
        {
            // As a preview, the print-only steps of CheckPrinterSetting are skipped, while PRINT
            // still runs the paper-type check.
            material.Type = PrintType.Preview;
            bool rst = this.CheckPrinterSetting(CLOSE_TYPE.PRINT);
            if (!rst)
            {
                return;
            }
            List<int> selectedForm = new List<int>();
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                selectedForm = GetSelectedFormListForCard();
            }
            else
            {
                selectedForm = GetSelectedFormListForLabel();
            }
            List<int> selectedRecord = new List<int>();
            // With a checked, non-empty range the parsed indices are previewed, and a parse
            // failure stops the preview. Otherwise every row of pdA.DbTB is included, so
            // SetDataTable must have been called.
            if (this.recordRangeSelectCheckButton.Checked && this.variableRangeTextBox.Text != string.Empty)
            {
                bool rangeParsed = PrintCommonMethod.SentenceToIndexList(this.variableRangeTextBox.Text, selectedRecord);
                if (!rangeParsed)
                {
                    return;
                }
            }
            else
            {
                for (int i = 0; i < this.pdA.DbTB.Rows.Count; i++)
                {
                    selectedRecord.Add(i);
                }
            }
            SetPreviewMaterial(selectedForm, this.material, selectedRecord);
            this.pdA.PManager.IF_DoPreview(this.material);
        }

        /// <summary>
        /// プレビュー情報セット
        /// </summary>
        /// <param name="selectedForm"></param>
        /// <param name="material"></param>
        /// <param name="selectedRecords"></param>
        private void SetPreviewMaterial(List<int> selectedForm, PrintMaterial material, List<int> selectedRecords)
        {
            // Label products take the order from the unit radio; card products always print per
            // form and record the chosen side. Source, type and back-preview flags are fixed for a
            // preview started from this dialog.
            material.RecordIndex = selectedRecords;
            material.TargetPages = selectedForm;
            if (Program.pType != PRODUCT_TYPE.CARD_SE)
            {
                material.PrintTurn = formPrintRadioButton.Checked ? Document.PRINT_TURN_TYPE.PER_FORM : Document.PRINT_TURN_TYPE.PER_RECORD;
            }
            else
            {
                material.PrintTurn = Document.PRINT_TURN_TYPE.PER_FORM;
                if (dupulexFormRadioButton.Checked)
                {
                    material.CardSelect = CARD_FORM_SELECT.DUPLEX;
                }
                else if (surfaceSelectRadioButton.Checked)
                {
                    material.CardSelect = CARD_FORM_SELECT.SURFACE;
                }
                else if (backSelectRadioButton.Checked)
                {
                    material.CardSelect = CARD_FORM_SELECT.BACK;
                }
            }
            material.DbRecordMax = this.pdA.PManager.FdWindow.GetRowCount();
            material.From = PreviewFrom.PrintDlg;
            material.Type = PrintType.Preview;
            material.BackPreview = false;
            material.FormEnd = false;
        }

        /// <summary>
        /// ラベル用の印刷対象フォームインデックスリスト取得
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedFormListForLabel()
        {
            // Current form gives CustomInfo.CurrentIndex, all forms gives every page index, and
            // chosen forms gives the positions of the selected list items in list order.
            List<int> list = new List<int>();
            if (this.pageSelectRadioButton.Checked)
            {
                list.Add(this.customSettingInfo.CurrentIndex);
            }
            else
            {
                if (this.allPageSelectRadioButtonButton.Checked)
                {
                    for (int i = 0; i < pdA.PManager.PrintingDocument.Pages.Count; i++)
                    {
                        list.Add(i);
                    }
                }
                else
                {
                    System.Windows.Forms.ListBox.SelectedObjectCollection selectedItems = pageListBox.SelectedItems;
                    for (int i = 0; i < pageListBox.Items.Count; i++)
                    {
                        if (selectedItems.Contains(pageListBox.Items[i]))
                        {
                            list.Add(i);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// カード用の印刷対象フォームインデックスリスト取得
        /// </summary>
        /// <returns></returns>
        private List<int> GetTargetFormIndex(CARD_FORM_SELECT select)
        {
            // Surface and back each take the first page whose name equals its literal. Duplex
            // takes every page, and any other value gives an empty list.
            List<int> list = new List<int>();
            if (select == CARD_FORM_SELECT.SURFACE)
            {
                for (int i = 0; i < this.doc.Pages.Count; i++)
                {
                    if (this.doc.Pages[i].Name == "おもて")
                    {
                        list.Add(i);
                        break;
                    }
                }
            }
            else if (select == CARD_FORM_SELECT.BACK)
            {
                for (int i = 0; i < this.doc.Pages.Count; i++)
                {
                    if (this.doc.Pages[i].Name == "うら")
                    {
                        list.Add(i);
                        break;
                    }
                }
            }
            else if (select == CARD_FORM_SELECT.DUPLEX)
            {
                for (int i = 0; i < this.doc.Pages.Count; i++)
                {
                    list.Add(i);
                }
            }

            return list;
        }


        /// <summary>
        /// カード用の印刷対象フォームインデックスリスト取得
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedFormListForCard()
        {
            // Maps the checked side radio to page indices; with none checked the list is empty.
            List<int> list = new List<int>();
            if (this.surfaceSelectRadioButton.Checked)
            {
                list = GetTargetFormIndex(CARD_FORM_SELECT.SURFACE);
            }
            else if (this.backSelectRadioButton.Checked)
            {
                list = GetTargetFormIndex(CARD_FORM_SELECT.BACK);
            }
            else if (this.dupulexFormRadioButton.Checked)
            {
                list = GetTargetFormIndex(CARD_FORM_SELECT.DUPLEX);
            }
            return list;
        }

        /// <summary>
        /// IMEモード変更
        /// </summary>
        private void SetImeMode()
        {
            this.CopiesNumericUpDown.ImeMode = ImeMode.Alpha;  // 警告出るけど入力方式は半角にしたいので。
            this.variableRangeTextBox.ImeMode = ImeMode.Alpha;
        }
        #endregion

        #region プライベート列挙体
        /// <summary>
        /// ダイアログクローズ時の動作の種類
        /// </summary>
        private enum CLOSE_TYPE
        {
            /// <summary>
            /// PRINT is passed by the print and preview buttons and CLOSE by the apply button.
            /// CheckPrinterSetting skips the paper-type check only for CLOSE, and the warning codes
            /// and messages differ between the two.
            /// </summary>
            PRINT,
            CLOSE,
            CANCEL
        };

        /// <summary>
        /// 印刷対象用紙選択情況
        /// </summary>
        private enum PRINT_TARGET
        {
            /// <summary>
            /// The three outcomes PrintActionByRecordTarget handles: no selected record has copies,
            /// some do, or all do.
            /// </summary>
            NONE,
            SOME,
            ALL
        }

        /// <summary>
        /// 印刷設定排他対象
        /// </summary>
        private enum EXCLUSION
        {
            FORMS,
            EXPAND_FUNC,
        }


        #endregion

        #region instance
        /// <summary>
        /// セットタイプ
        /// </summary>
        private enum SetType
        {
            /// <summary>
            /// Passed to SetPrinterInfo; Regist uses PRINT.
            /// </summary>
            CONFIRM,
            PRINT
        }

        
        #endregion
    }
}
