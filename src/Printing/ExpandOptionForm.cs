/*
 * Dialog for extended print options: overlay printing with an optional simplified mode, plus
 * either label cutter settings or, for card products, a rotate-print option. The constructor loads
 * the caller's CustomSettingInfo into the controls and uses Program.pType to pick which of two
 * overlapping lower panels to show. OK writes the controls back into that same settings object and
 * marks it user-set. The cut-setting button can read the cutter state from the printer driver,
 * lets PrintCombiJudgement adjust it, opens LabelCutSettingForm on the same object and refreshes a
 * tooltip that summarises the cuts, so those edits stay in place even if the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// 拡張機能設定フォームクラス
    /// </summary>
    public class ExpandOptionForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox overlayCheckBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.CheckBox eaeyOverlaycheckBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button cutSettingButton;
        private System.Windows.Forms.RadioButton cutSettingOffRadioButton;
        private System.Windows.Forms.RadioButton cutSettingOnRadioButton;
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel cutterSettingPanel;
        private System.Windows.Forms.Panel overlaySettingPanel;
        private System.Windows.Forms.Panel card2inchPanel;
        private System.Windows.Forms.CheckBox rotateCheckBox;

        /// <summary>
        /// Fragments that GetCutSetting joins into the tooltip text; the trailing spaces on the
        /// group, record and continuous messages separate each label from the count appended after
        /// it.
        /// </summary>
        private const string jobStartMsg = "ジョブ開始時カット";
        private const string jobEndMsg = "ジョブ終了時カット";
        private const string formCutMsg = "フォーム単位カット";
        private const string groupCutMsg = "グループ単位カット  ";
        private const string recordCutMsg = "レコード単位カット  ";
        private const string continueCutMsg = "連続データカット  ";
        private const string pageUnitMsg = "ページ";
        private const string recordUnitMsg = "レコード";
        private const string newLine = "\r\n";
        private const string turnOn = "あり";
        private const string turnOff = "なし";
        private const string form = "フォーム";
        private const string record = "レコード";

        private CustomSettingInfo customInfo;
        private PrintCombiJudgement pcjudge;
        /// <summary>
        /// Enable flags handed to LabelCutSettingForm; replaced by a fresh result from pcjudge on
        /// each click of the cut-setting button.
        /// </summary>
        private bool[] controlEnable;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cutterSettingPanel and card2inchPanel share the same location and size, so the
        /// constructor makes only one of them visible. okButton and cancelButton carry DialogResult
        /// values and are the Accept and Cancel buttons, so Enter and Esc also close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.overlayCheckBox = new System.Windows.Forms.CheckBox();
            this.cutSettingOffRadioButton = new System.Windows.Forms.RadioButton();
            this.cutSettingButton = new System.Windows.Forms.Button();
            this.cutSettingOnRadioButton = new System.Windows.Forms.RadioButton();
            this.eaeyOverlaycheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();

            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cutterSettingPanel = new System.Windows.Forms.Panel();
            this.card2inchPanel = new System.Windows.Forms.Panel();
            this.rotateCheckBox = new System.Windows.Forms.CheckBox();
            this.overlaySettingPanel = new System.Windows.Forms.Panel();
            this.cutterSettingPanel.SuspendLayout();
            this.card2inchPanel.SuspendLayout();
            this.overlaySettingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // overlayCheckBox
            // 
            this.overlayCheckBox.AutoSize = true;
            this.overlayCheckBox.Location = new System.Drawing.Point(3, 3);
            this.overlayCheckBox.Name = "overlayCheckBox";
            this.overlayCheckBox.Size = new System.Drawing.Size(121, 16);
            this.overlayCheckBox.TabIndex = 20;
            this.overlayCheckBox.Text = "オーバーレイ印刷(&V)";
            this.overlayCheckBox.UseVisualStyleBackColor = true;
            this.overlayCheckBox.CheckedChanged += new System.EventHandler(this.overlayCheckBox_CheckedChanged);
            // 
            // cutSettingOffRadioButton
            // 
            this.cutSettingOffRadioButton.AutoSize = true;
            this.cutSettingOffRadioButton.Checked = true;
            this.cutSettingOffRadioButton.Location = new System.Drawing.Point(3, 3);
            this.cutSettingOffRadioButton.Name = "cutSettingOffRadioButton";
            this.cutSettingOffRadioButton.Size = new System.Drawing.Size(126, 16);
            this.cutSettingOffRadioButton.TabIndex = 23;
            this.cutSettingOffRadioButton.TabStop = true;
            this.cutSettingOffRadioButton.Text = "カッター設定しない(&N)";
            this.cutSettingOffRadioButton.UseVisualStyleBackColor = true;
            // 
            // cutSettingButton
            // 
            this.cutSettingButton.Enabled = false;
            this.cutSettingButton.Location = new System.Drawing.Point(198, 22);
            this.cutSettingButton.Name = "cutSettingButton";
            this.cutSettingButton.Size = new System.Drawing.Size(90, 21);
            this.cutSettingButton.TabIndex = 25;
            this.cutSettingButton.Text = "設定(&S)";
            this.cutSettingButton.UseVisualStyleBackColor = true;
            this.cutSettingButton.Click += new System.EventHandler(this.cutSettingButton_Click);
            // 
            // cutSettingOnRadioButton
            // 
            this.cutSettingOnRadioButton.AutoSize = true;
            this.cutSettingOnRadioButton.Location = new System.Drawing.Point(3, 22);
            this.cutSettingOnRadioButton.Name = "cutSettingOnRadioButton";
            this.cutSettingOnRadioButton.Size = new System.Drawing.Size(116, 16);
            this.cutSettingOnRadioButton.TabIndex = 24;
            this.cutSettingOnRadioButton.Text = "カッター設定する(&C)";
            this.cutSettingOnRadioButton.UseVisualStyleBackColor = true;
            this.cutSettingOnRadioButton.CheckedChanged += new System.EventHandler(this.cutSettingOnRadioButton_CheckedChanged);
            // 
            // eaeyOverlaycheckBox
            // 
            this.eaeyOverlaycheckBox.AutoSize = true;
            this.eaeyOverlaycheckBox.Enabled = false;
            this.eaeyOverlaycheckBox.Location = new System.Drawing.Point(19, 25);
            this.eaeyOverlaycheckBox.Name = "eaeyOverlaycheckBox";
            this.eaeyOverlaycheckBox.Size = new System.Drawing.Size(182, 16);
            this.eaeyOverlaycheckBox.TabIndex = 24;
            this.eaeyOverlaycheckBox.Text = "オーバーレイを簡易で印刷する(&E)";
            this.eaeyOverlaycheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(220, 129);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 21);
            this.cancelButton.TabIndex = 62;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(130, 129);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 21);
            this.okButton.TabIndex = 61;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(4, 122);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(315, 1);
            this.panel3.TabIndex = 64;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Location = new System.Drawing.Point(4, 121);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(315, 1);
            this.panel4.TabIndex = 63;
            // 
            // cutterSettingPanel
            // 
            this.cutterSettingPanel.Controls.Add(this.cutSettingButton);
            this.cutterSettingPanel.Controls.Add(this.cutSettingOnRadioButton);
            this.cutterSettingPanel.Controls.Add(this.cutSettingOffRadioButton);
            this.cutterSettingPanel.Location = new System.Drawing.Point(9, 68);
            this.cutterSettingPanel.Name = "cutterSettingPanel";
            this.cutterSettingPanel.Size = new System.Drawing.Size(296, 50);
            this.cutterSettingPanel.TabIndex = 65;
            // 
            // card2inchPanel
            // 
            this.card2inchPanel.Controls.Add(this.rotateCheckBox);
            this.card2inchPanel.Location = new System.Drawing.Point(9, 68);
            this.card2inchPanel.Name = "card2inchPanel";
            this.card2inchPanel.Size = new System.Drawing.Size(296, 50);
            this.card2inchPanel.TabIndex = 67;
            // 
            // rotateCheckBox
            // 
            this.rotateCheckBox.AutoSize = true;
            this.rotateCheckBox.Location = new System.Drawing.Point(3, 4);
            this.rotateCheckBox.Name = "rotateCheckBox";
            this.rotateCheckBox.Size = new System.Drawing.Size(150, 16);
            this.rotateCheckBox.TabIndex = 0;
            this.rotateCheckBox.Text = "縦横を入れ替えて印刷(&R)";
            this.rotateCheckBox.UseVisualStyleBackColor = true;
            // 
            // overlaySettingPanel
            // 
            this.overlaySettingPanel.Controls.Add(this.overlayCheckBox);
            this.overlaySettingPanel.Controls.Add(this.eaeyOverlaycheckBox);
            this.overlaySettingPanel.Location = new System.Drawing.Point(9, 9);
            this.overlaySettingPanel.Name = "overlaySettingPanel";
            this.overlaySettingPanel.Size = new System.Drawing.Size(215, 49);
            this.overlaySettingPanel.TabIndex = 66;
            // 
            // ExpandOptionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(332, 157);
            this.Controls.Add(this.card2inchPanel);
            this.Controls.Add(this.overlaySettingPanel);
            this.Controls.Add(this.cutterSettingPanel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpandOptionForm";
            this.Text = "拡張機能設定";
            this.cutterSettingPanel.ResumeLayout(false);
            this.cutterSettingPanel.PerformLayout();
            this.card2inchPanel.ResumeLayout(false);
            this.card2inchPanel.PerformLayout();
            this.overlaySettingPanel.ResumeLayout(false);
            this.overlaySettingPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// オーバレイが印刷出来るならば<c>true</c>そうでないならば<c>false</c>。
        /// </summary>
        private bool overlayOK = true;
        public bool OverlayOK
        {
            get { return overlayOK; }
            set
            {
                // Turning the option off disables the overlay panel and unchecks both boxes;
                // turning it on only re-enables the panel and leaves the check states as they
                // were. Unchecking overlayCheckBox also fires its CheckedChanged handler, which
                // disables the simplified-overlay box.
                overlayOK = value;
                overlaySettingPanel.Enabled = value;
                if (!value)
                {
                    overlayCheckBox.Checked = value;
                    eaeyOverlaycheckBox.Checked = value;
                }
            }
        }

        /// <summary>
        /// 印刷時の現在指定されている情報を確認します。
        /// </summary>
        public CustomSettingInfo CustomInfo
        {
            get { return customInfo; }
            set { customInfo = value; }
        }

        /// <summary>
        /// プリンタ名
        /// </summary>
        private string selectedPrinter = string.Empty;

        public ExpandOptionForm(CustomSettingInfo _customInfo, string printerName, bool[] _controlEnable, PrintCombiJudgement _pcjudge)
        {
            InitializeComponent();
            this.pcjudge = _pcjudge;
            this.controlEnable = _controlEnable;
            this.selectedPrinter = printerName;

            // Card products show the rotate option in place of the cutter panel and keep it
            // enabled only when the selected printer's driver name compares as 0 against
            // Settings.Default.EllisPrinter.
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
            {
                cutterSettingPanel.Visible = false;
                card2inchPanel.Visible = true;
                if (PrintDialogAction.GetPrinterInfo(this.selectedPrinter).pDriverName.CompareTo(Settings.Default.EllisPrinter) != 0)
                {
                    card2inchPanel.Enabled = false;
                }
            }
            else
            {
                cutterSettingPanel.Visible = true;
                card2inchPanel.Visible = false;
            }

            // customInfo must be set before ControlRefresh, because checking the cutter radio
            // button there fires cutSettingOnRadioButton_CheckedChanged, which calls GetCutSetting
            // and reads customInfo. With no settings object, the rotate box stays unchecked and
            // every other control keeps its designer default.
            customInfo = _customInfo;
            if (customInfo != null)
            {
                if (cutSettingOnRadioButton.Checked)
                {
                    this.toolTip.SetToolTip(cutSettingOnRadioButton, this.GetCutSetting());
                }
                ControlRefresh();
            }

            //縦横設定（カード2インチ対応のみ
            rotateCheckBox.Checked = customInfo != null && customInfo.VerhoriTrasFormSet;
            UtilityResource.SetIcon(this);
        }

        //各コントロールの設定を保持情報を元に変更します。
        void ControlRefresh()
        {
            // Each assignment that changes a check state raises that control's CheckedChanged
            // handler, which is how the simplified-overlay box and the cut-setting button get
            // enabled here.
            overlayCheckBox.Checked = customInfo.Overlay;
            cutSettingOnRadioButton.Checked = customInfo.LabelCut;
            cutSettingOffRadioButton.Checked = !customInfo.LabelCut;
            // The simplified-overlay box is the inverse of Mask: Mask false shows it checked, and
            // SetExpandFunc writes the inverse back.
            eaeyOverlaycheckBox.Checked = !customInfo.Mask;
        }

        //オーバーレイチェックボックスのクリックイベントです。オーバーレイ印刷をする時は簡易印刷のオプションを使用出来るようにし、オーバーレイ印刷なしの時は使用出来ないようにします。
        void overlayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            eaeyOverlaycheckBox.Enabled = overlayCheckBox.Checked;
        }

        //カット設定文字列を取得します。
        string GetCutSetting()
        {
            //内枠カットの文字列。
            string cutInner = string.Empty;
            // One line per enabled cut, in the order below, joined with CRLF. Example: BJobStart
            // true and BJobMiddle true with BPageUnit true and CutNumPage 3 give the job-start
            // message, then the continuous message followed by "3ページ". With no flags set, the
            // result is an empty string.
            string message;
            List<string> list = new List<string>();

            //ジョブ開始時カット。
            if (customInfo.BJobStart)
            {
                list.Add(jobStartMsg);
            }

            //ジョブ終了時カット。
            if (customInfo.BJobEnd)
            {
                list.Add(jobEndMsg);
            }

            //フォーム単位カット。
            if (customInfo.BFormCut)
            {
                list.Add(formCutMsg);
            }

            // The continuous, group and record lines are only considered under BJobMiddle; a count
            // suffix is added only when the matching inner-cut flag, or BPageUnit for continuous
            // cuts, is set.
            if (customInfo.BJobMiddle)
            {
                //連続データカット。
                if (customInfo.BPageUnit)
                {
                    int cutPageNum = customInfo.CutNumPage;
                    cutInner = cutPageNum.ToString() + pageUnitMsg;
                    list.Add(continueCutMsg + cutInner);
                }

                //グループ単位カット。
                if (customInfo.BGroupUnit)
                {
                    if (customInfo.BGroupInnerCut)
                    {
                        int cutGroupNum = customInfo.CutNumGroup;
                        cutInner = cutGroupNum.ToString() + pageUnitMsg;
                    }
                    list.Add(groupCutMsg + cutInner);
                }

                //レコード単位カット。
                if (customInfo.BRecordUnitCut)
                {
                    if (customInfo.BRecordInnerCut)
                    {
                        cutInner = customInfo.CutNumRecord + recordUnitMsg;
                    }
                    list.Add(recordCutMsg + cutInner);
                }
            }

            message = string.Join(newLine, list.ToArray());

            return message;
        }

        /// <summary>
        /// OKボタンのクリックイベントです。コントロールの値を保持クラスにセットします。
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            // This runs before the dialog closes with DialogResult.OK, so the caller sees the
            // updated CustomInfo together with ExFuncUserSet set to true.
            SetExpandFunc();
            CustomInfo.ExFuncUserSet = true;
        }

        //保持情報にコントロールの値をセットします。
        void SetExpandFunc()
        {
            // Overlay and mask are written for every product type and the rotate flag is always
            // written, even when its panel is hidden or disabled; cutter fields are written only
            // for the two label products.
            customInfo.Overlay = overlayCheckBox.Checked;
            customInfo.Mask = !eaeyOverlaycheckBox.Checked;
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE
                 || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                LabelCutterSetting();
            }

            //縦横設定
            CustomInfo.VerhoriTrasFormSet = rotateCheckBox.Checked;
        }

        //カッター設定をオンオフにする。
        void LabelCutterSetting()
        {
            customInfo.LabelCut = cutSettingOnRadioButton.Checked;
            // Selecting the off button clears LabelCut and then calls CutSettingInitialize on the
            // settings object.
            if (cutSettingOffRadioButton.Checked)
            {
                customInfo.CutSettingInitialize();
            }
        }

        //カット設定ダイアログへ渡すパラメータを初期化する。
        void GetDrvCutSetting()
        {
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE
                 || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // The driver is queried only for the label products and only while
                // CustomInfo.PrinterName is empty; a failed support check or a failed
                // GetLabelCutter read leaves the settings untouched.
                if (CustomInfo.PrinterName == string.Empty)
                {
                    CFTPrinterSDK sdk = new CFTPrinterSDK();
                    bool bResult = sdk.CheckSupport(selectedPrinter);

                    if (bResult)
                    {
                        sdk.CFTOpenPrinter(selectedPrinter);
                        NileDevDefine.CUTINFO cutInfo = new NileDevDefine.CUTINFO();

                        bResult = sdk.GetLabelCutter(ref cutInfo);

                        if (bResult)
                        {
                            //ドライバから取得出来れば状態を更新する。
                            CommitCut(cutInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ドライバからの値を保持情報に反映します。
        /// </summary>
        void CommitCut(NileDevDefine.CUTINFO cutinfo)
        {
            // LabelCut becomes true only when dwCutterMode equals 1. Each flag below tests one bit
            // of dwJobCuttingMode; for example, a mode of 4097 sets indexes 0 and 6 and clears
            // indexes 1, 3, 4 and 5.
            CustomInfo.LabelCut = cutinfo.dwCutterMode == 1;
            CustomInfo.CutNumPage = (int)cutinfo.dwCutIntervalByPage;
            CustomInfo.CutNumGroup = (int)cutinfo.dwCutIntervalByPiece;

            CustomInfo.BCutPositionList[1] = ((cutinfo.dwJobCuttingMode & 2) == 0 ? false : true);	//ジョブ終了時カット
            CustomInfo.BCutPositionList[0] = ((cutinfo.dwJobCuttingMode & 1) == 0 ? false : true);	//ジョブ開始時カット
            CustomInfo.BCutPositionList[6] = ((cutinfo.dwJobCuttingMode & 4096) == 0 ? false : true);	//フォーム単位カット
            CustomInfo.BCutPositionList[4] = ((cutinfo.dwJobCuttingMode & 32) == 0 ? false : true);	//グループ単位カット
            CustomInfo.BCutPositionList[3] = ((cutinfo.dwJobCuttingMode & 16) == 0 ? false : true);	//レコード単位カット
            CustomInfo.BCutPositionList[5] = ((cutinfo.dwJobCuttingMode & 256) == 0 ? false : true);	//連続カット


            // These derived flags read the list entries just filled in, so they must stay after
            // the bit tests above.
            CustomInfo.BGroupUnit = CustomInfo.BGroupUnit = CustomInfo.BCutPositionList[5];
            CustomInfo.BPageUnit = !CustomInfo.BCutPositionList[5];
            CustomInfo.BGroupInnerCut = CustomInfo.BCutPositionList[6];

            CustomInfo.BJobMiddle = CustomInfo.BCutPositionList[3] || CustomInfo.BCutPositionList[4];

            CustomInfo.BJobStart = CustomInfo.BCutPositionList[0];	//ジョブ開始時カット
            CustomInfo.BJobEnd = CustomInfo.BCutPositionList[1];		//ジョブ終了時カット

        }

        //カット設定ボタンのクリックイベントです。カット設定ダイアログを開きます。
        void cutSettingButton_Click(object sender, EventArgs e)
        {
            //カッター1種限定
            if (!CustomInfo.LabelCut)
            {
                // The driver state is read only while LabelCut is false, so it never replaces
                // cutter settings that are already on.
                GetDrvCutSetting();
            }
            // pcjudge first adjusts the settings, then recomputes the enable flags from the
            // adjusted values, replacing the array given to the constructor.
            pcjudge.AdjustCutSetting(CustomInfo);
            controlEnable = pcjudge.GetControlEnable(CustomInfo);

            LabelCutSettingForm dlg = new LabelCutSettingForm(CustomInfo, controlEnable);
            // The modal dialog edits CustomInfo directly and its result is not checked, so the
            // radio buttons are resynced from LabelCut however the dialog was closed.
            dlg.ShowDialog();
            if (CustomInfo.LabelCut)
            {
                cutSettingOnRadioButton.Checked = true;
            }
            else
            {
                cutSettingOffRadioButton.Checked = true;
            }
            this.toolTip.SetToolTip(cutSettingOnRadioButton, this.GetCutSetting());
        }

        //カッター設定をするラジオボタンのチェック状態が変更された時の処理。
        void cutSettingOnRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            cutSettingButton.Enabled = cutSettingOnRadioButton.Checked;
            if (cutSettingOnRadioButton.Checked)
            {
                this.toolTip.SetToolTip(cutSettingOnRadioButton, this.GetCutSetting());
            }
        }

        //ツールチップのポップアップのイベントです。
        void toolTip_Popup(object sender, PopupEventArgs e)
        {
            // Every popup of this tooltip is cancelled while the cutter-on button is unchecked;
            // all SetToolTip calls in this form target that button.
            e.Cancel = cutSettingOnRadioButton.Checked ? false : true;
        }
    }
}
