/*
 * Lets the user pick one of three date/time calculation macros and hands the choice to the
 * date/time calculation wizard. The OK button and a double-click both run executeButton_Click,
 * which maps the list index to a calculation kind and calls DoDayTimeCalcMacro. That method copies
 * the text, selection and column names from the owning macro dialog into a
 * MacroWizardDaytimeCalcInfo, parses any existing macro through MacroWizardConvertMacroString, and
 * shows MacroWizardDaytimeCalcDialog. On a non-Cancel result it writes the edited text and
 * selection length back to the owning dialog. OneLineData, FieldNames and FieldDatas are passed
 * unchanged to the wizard objects and are not set anywhere in this class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvvoDex.Template.MacroWizard
{
    /// <summary>
    /// 置換マクロメインダイアログ
    /// </summary>
    public partial class MacroWizardMainDialog : Form
    {
        /// <summary>
        /// Values follow the order of the list box items, so the list index can be cast straight to
        /// this enum; reordering either one changes which calculation runs.
        /// </summary>
        private enum MACRO_KIND { DAYTIME, DAY, TIME };

        #region フィールド
        private List<string> oneLineData;
        private ArrayList _fieldNames;
        private ArrayList _fieldDatas;

        ///<summary>
        /// マクロウィザードをコールするマクロダイアログへの参照
        /// </summary>
        private EvvoDex.Template.Dialogs.MacroWizardDialog fMacroDialog;
        #endregion

        #region プロパティ
        /// <summary>
        /// OneLine情報
        /// </summary>
        public List<string> OneLineData
        {
            get { return oneLineData; }
            set { oneLineData = value; }
        }

        /// <summary>
        /// カラム情報
        /// </summary>
        [Browsable(false)]
        public virtual System.Collections.ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }

        /// <summary>
        /// カラム情報
        /// </summary>
        [Browsable(false)]
        public virtual System.Collections.ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// MacroWizardMainDialog
        /// </summary>
        /// <param name="macroDialog">MacroDialogオブジェクト</param>
        public MacroWizardMainDialog(EvvoDex.Template.Dialogs.MacroWizardDialog macroDialog)
        {
            InitializeComponent();
            fMacroDialog = macroDialog;
            UtilityResource.SetIcon(this);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 実行ボタンハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void executeButton_Click(object sender, EventArgs e)
        {
            // With no selection SelectedIndex is -1, which falls to the default case and returns
            // without closing. Every matched case closes the dialog afterwards, whatever
            // DoDayTimeCalcMacro returned, so a parse failure or a Cancel in the wizard still
            // closes this dialog.
            switch ((MACRO_KIND)macroSelectListBox.SelectedIndex)
            {
                case MACRO_KIND.DAYTIME:
                    // 日時計算マクロ
                    DoDayTimeCalcMacro(DAYTIME_CALC_KIND.DAYTIME);
                    break;

                case MACRO_KIND.DAY:
                    // 日付計算マクロ
                    DoDayTimeCalcMacro(DAYTIME_CALC_KIND.DAY);
                    break;

                case MACRO_KIND.TIME:
                    // 時刻加算マクロ
                    DoDayTimeCalcMacro(DAYTIME_CALC_KIND.TIME);
                    break;

                default:
                    // なにもしない
                    return;
            }

            Close();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 日時計算マクロを実行
        /// </summary>
        /// <returns>true:変換成功, false:変換失敗</returns>
        private bool DoDayTimeCalcMacro(DAYTIME_CALC_KIND calcKind)
        {
            bool retVal = true;

            MacroWizardDaytimeCalcInfo daytimeCalcInfo = new MacroWizardDaytimeCalcInfo();

            daytimeCalcInfo.DaytimeCalcType = calcKind;
            daytimeCalcInfo.MacroText = fMacroDialog.MacroText;
            daytimeCalcInfo.MacroTextSelStartIndex = fMacroDialog.SelectionStartIndex;
            daytimeCalcInfo.MacroTextSelLength = fMacroDialog.SelectionLength;
            daytimeCalcInfo.ColmunNames = fMacroDialog.ColumnNames;

            MacroWizardConvertMacroString convertDaytimeMacro = new MacroWizardConvertMacroString(daytimeCalcInfo);
            convertDaytimeMacro.OneLineData = OneLineData;
            // MacroToCheckStr decides whether the current text is treated as an existing macro.
            // Only then is it parsed into daytimeCalcInfo, and a parse failure shows a warning and
            // returns before the wizard opens; otherwise the wizard starts from the values set
            // above.
            if (convertDaytimeMacro.MacroToCheckStr())
            {
                // retVal starts as true, so this works as a plain assignment of the parse result.
                retVal &= convertDaytimeMacro.MacroToDaytimeCalcInfo();
                if (retVal == false)
                {
                    MessageBox.Show("マクロウィザードがサポートする形式でないため、マクロの解析に失敗しました。",
                                    "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            MacroWizardDaytimeCalcDialog calcDialog = new MacroWizardDaytimeCalcDialog(daytimeCalcInfo);
            calcDialog.OneLineData = OneLineData;
            calcDialog.ConvertMacroString = convertDaytimeMacro;
            calcDialog.FieldNames = FieldNames;
            calcDialog.FieldDatas = FieldDatas;
            DialogResult dr = calcDialog.ShowDialog();
            // Cancel leaves the owning dialog's text and selection untouched.
            if (dr == DialogResult.Cancel)
            {
                return false;
            }
            else
            {
                // マクロウィザードで生成したマクロをマクロとして設定
                fMacroDialog.MacroText = daytimeCalcInfo.MacroText;
                // Only the text and selection length are copied back; SelectionStartIndex is not
                // written to the owning dialog.
                fMacroDialog.SelectionLength = daytimeCalcInfo.MacroTextSelLength;
            }

            return retVal;
        }

        /// <summary>
        /// フォームロードハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MacroWizardMainDialog_Load(object sender, EventArgs e)
        {
            // Selecting the first item lets OK work at once and fires SelectedIndexChanged, which
            // fills in the explanation text.
            macroSelectListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 選択リスト変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void macroSelectListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((MACRO_KIND)macroSelectListBox.SelectedIndex)
            {
                case MACRO_KIND.DAYTIME:
                    // 日時計算
                    explainTextBox.Text = "日時計算マクロの設定ウィザードを起動します。";
                    break;

                case MACRO_KIND.DAY:
                    // 日付計算
                    explainTextBox.Text = "日付計算マクロの設定ウィザードを起動します。";
                    break;

                case MACRO_KIND.TIME:
                    // 時間計算
                    explainTextBox.Text = "時間計算マクロの設定ウィザードを起動します。";
                    break;

                // Reached when the selection is cleared, so SelectedIndex is -1.
                default:
                    // 何もしない
                    explainTextBox.Text = "設定するマクロを指定してください。";
                    break;
            }
        }

        /// <summary>
        /// キャンセルボタンクリックハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 選択リストのマウスダブルクリックハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void macroSelectListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Reuses the OK handler, so a double-click runs the selected macro wizard and then
            // closes the dialog.
            executeButton_Click(sender, e);
        }
        #endregion
    }
}
