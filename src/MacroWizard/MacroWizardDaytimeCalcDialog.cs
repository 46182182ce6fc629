/*
 * Edits a date/time calculation macro held in a MacroWizardDaytimeCalcInfo through a modal Windows
 * Forms dialog. The macro has three parts: a base date/time taken from a database field or typed
 * directly, a list of signed offsets with units, and an optional output format. On Load, the
 * handlers wired by InitializeComponent are detached while the controls are filled from the info
 * object and checked against the available database fields, then reattached. A failed check closes
 * the dialog. After that, most control handlers write their value straight back into the shared
 * info object and refresh the preview, which evaluates the generated macro text through an
 * Expression. The add, update, delete and clear buttons keep the list box and DaytimeCalcList in
 * step, and OK rebuilds the info from the controls and replaces MacroText with the converted
 * macro.
 */
namespace EvvoDex.Template.MacroWizard
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using EvvoDex.Template.Common;
    using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Core.Parts.Barcode;
    using EvvoDex.Core.Parts.CFTBarcode;
    using EvvoDex.Library.Barcode.Fx20;
    using EvvoDex.Library.Barcode;
    using EvvoDex.Library.ExpressionParser;
    using EvvoDex.Library.CFTBarcode.Fx20;
    using EvvoDex.Library.Image;
    using EvvoDex.Core.Common;
    using EvvoDex.Core;
    using EvvoDex.Core.Drawing.Fx20;

    /// <summary>
    /// 日付計算ダイアログKlasse
    /// </summary>
    public class MacroWizardDaytimeCalcDialog : Form {

        /// <summary>
        /// 日時計算情報
        /// </summary>
        private MacroWizardDaytimeCalcInfo fDaytimeCalcInfo;
        /// <summary>
        /// 文字列配列情報
        /// </summary>
        private MacroWizardDaytimeStringArrayManager fDaytimeStringArrayManager;
        /// <summary>
        /// 文字列配列を扱うKlasse
        /// </summary>
        private MacroWizardConvertMacroString fconvertMacroString;
        /// <summary>
        /// DBのフィールドデータ
        /// </summary>
        private List<string> oneLineData;
        /// <summary>
        /// Designer container for non-visual components; Dispose releases it only when it is
        /// non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox outputFormatGroupBox;
        private System.Windows.Forms.CheckBox japaneseCalendarDisplayCheckBox;
        private System.Windows.Forms.CheckBox zeroAddDisplayCheckBox;
        private System.Windows.Forms.CheckBox kanjiDisplayCheckBox;
        private System.Windows.Forms.ComboBox outputFormatComboBox;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.GroupBox baseDaytimeInputGroupBox;
        private System.Windows.Forms.ComboBox dbFieldComboBox;
        private System.Windows.Forms.RadioButton directInputRadioButton;
        private System.Windows.Forms.DateTimePicker directInputTimeDTPicker;
        private System.Windows.Forms.RadioButton dbInputRadioButton;
        private System.Windows.Forms.Label directInputTimeLabel;
        private System.Windows.Forms.DateTimePicker directInputDateDTPicker;
        private System.Windows.Forms.Label directInputDateLabel;
        private System.Windows.Forms.GroupBox calculationGroupBox;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.ComboBox dbFluctuationFieldComboBox;
        private System.Windows.Forms.GroupBox previewGroupBox;
        private System.Windows.Forms.TextBox baseDaytimeTextBox;
        private System.Windows.Forms.TextBox afterCulcDaytimeTextBox;
        private System.Windows.Forms.Label afterCulcDaytimeLabel;
        private System.Windows.Forms.Label baseDaytimeLabel;
        private System.Windows.Forms.ComboBox dbDaytimeComboBox;
        private System.Windows.Forms.RadioButton directInputFluctuationRadioButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.RadioButton dbInputFluctuationRadioButton;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button entryButton;
        private System.Windows.Forms.ComboBox daytimeComboBox;
        private System.Windows.Forms.ListBox calculateListBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ComboBox plusMinusComboBox;
        private System.Windows.Forms.NumericUpDown daytimeFluctuationNumUpDown;
        private System.Windows.Forms.CheckBox outputFormatCheckBox;
        private System.Windows.Forms.CheckBox timeNotationCheckBox;
        /// <summary>
        /// panel3 and panel4 are each 580 by 1 pixels and sit one pixel apart above the OK and
        /// Cancel buttons, so together they draw a two-tone separator line.
        /// </summary>
        public System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Panel panel4;

        /// <summary>
        /// 1行データを取得する。
        /// </summary>
        public List<string> OneLineData
        {
            // Holds the values of one database row. Its Count is read during Load, so it must be
            // set before the dialog is shown. When it is empty, both database radio buttons are
            // disabled and any stored database setting triggers the reset prompt.
            get
            {
                return this.oneLineData;
            }
            set
            {
                this.oneLineData = value;
            }
        }
        /// <summary>
        /// StringとHashtableの変換を行うKlasseを取得する。
        /// </summary>
        public MacroWizardConvertMacroString ConvertMacroString
        {
            // Exposes the converter field for callers. The OK and preview paths shown here each
            // build their own converter from DaytimeCalcInfo instead of reading this field.
            get
            {
                return this.fconvertMacroString;
            }
            set
            {
                this.fconvertMacroString = value;
            }
        }
        /// <summary>
        /// DayTimeInfoを取得する。
        /// </summary>
        public MacroWizardDaytimeCalcInfo DaytimeCalcInfo
        {
            // The info object is shared by reference: handlers write into it as controls change,
            // so the caller sees edits even before OK is pressed.
            get
            {
                return this.fDaytimeCalcInfo;
            }
            set
            {
                this.fDaytimeCalcInfo = value;
            }
        }
        /// <summary>
        /// 現在のオブジェクトで使用している全てのフィールド名　のリストを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            // Copied into the preview Expression together with FieldDatas; the copy happens only
            // when both lists are non-null.
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }
        /// <summary>
        /// 現在のオブジェクトで使用している全てのフィールド名　のリストを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            // Indexed by dbFieldComboBox.SelectedIndex when the base date comes from the database,
            // so its order must match the column order used to fill that combo box.
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }

        /// <summary>
        /// 現在のオブジェクトで使用している全てのフィールド名　のリスト
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// 現在のオブジェクトで使用している全てのフィールド名　のリスト
        /// </summary>
        private ArrayList _fieldDatas;

        /// <summary>
        /// InitializeComponent must run first because every later step touches the controls it
        /// creates. Apart from the icon and IME setup, all filling of controls from info is
        /// deferred to the Load handler.
        /// </summary>
        public MacroWizardDaytimeCalcDialog(MacroWizardDaytimeCalcInfo info) {
            
            // デザイナのサポートに必要です。
            InitializeComponent();
            
            // Supplies the unit names and the output format strings that fill the combo boxes
            // during Load.
            fDaytimeStringArrayManager = new MacroWizardDaytimeStringArrayManager();
            
            DaytimeCalcInfo = info ;

            UtilityResource.SetIcon(this);
            
            // Puts the offset number box into alphanumeric input mode.
            SetImeMode();
            
            return;
        }

        /// <summary>
        /// ローディングを行う
        /// </summary>
        private void MacroWizardDayTimeCalcDialog_Load(object sender, EventArgs e) {

            // Kodierungヘルプ
            // 初期化イベントハンドラ

            OperateEventForMacroStringToDialog(false);
            
            // Handlers are detached at this point, so the control changes made by the next three
            // calls neither write back into DaytimeCalcInfo nor refresh the preview. This call
            // must come first because it fills the unit and format lists that the later steps
            // select from.
            InitDayTimeCalcDialogVariable();

            // Sets default control states and fills any null fields of DaytimeCalcInfo from those
            // defaults, so that MacroStringToDialog has no nulls to handle.
            InitDayTimeCalcDialog();

            // Handlers are reattached only on success; on failure the form closes with them still
            // detached.
            if(MacroStringToDialog()){
                OperateEventForMacroStringToDialog(true);
                // OK stays unusable until at least one calculation entry exists; entryButton_Click
                // enables it again.
                if (calculateListBox.Items.Count == 0){
                    executeButton.Enabled = false;
                }
            }else{
                // Reached when the stored base date cannot be parsed, a stored field name is not
                // among the database columns, or the user declined the database reset prompt.
                Close();
            }

            return;
        }

        /**
         * MacroStringToDialog（DaytimeCalcInfo情報からダイアログへ設定）
         * 
         * 説明
         * DaytimeCalcInfo情報からダイアログへ設定するメソッド
         *
         * パラメータ
         * なし
         *
         * 戻り値
         * true     正常
         * false    異常
         */
        private bool MacroStringToDialog() {
	        // Copies the saved entries into the list box in their stored order, so list index i
	        // and DaytimeCalcList index i refer to the same entry.
	        calculateListBox.Items.AddRange(DaytimeCalcInfo.DaytimeCalcList.ToArray());
            if (DaytimeCalcInfo.DaytimeCalcList.Count != 0) {
                // Because the list box handler is still detached here, selecting the first entry
                // does not parse it back into the offset controls.
                calculateListBox.SelectedIndex = 0;
            }
	    	// Warns only when a macro text selection exists, meaning both start and length are
	    	// nonzero, but it produced no calculation entries; with no selection an empty list is
	    	// the normal starting state.
	    	if(DaytimeCalcInfo.MacroTextSelLength != 0 
            && fDaytimeCalcInfo.MacroTextSelStartIndex != 0
            && calculateListBox.Items.Count == 0){
	    		MessageBox.Show("計算設定情報がありません。", "警告",
	    				MessageBoxButtons.OK,
	    				MessageBoxIcon.Exclamation);
	    	}

	        // Restores the output format checkboxes and combo box before the enabled state is
	        // applied, so that changeOutputFormatArea sees the final Japanese-calendar checkbox
	        // state.
	        MacroStringToDialogForOutputFormat();

            // Enables or disables the whole format area from the stored flag. This flag may just
            // have been turned off if the stored format was not found.
            changeOutputFormatArea(DaytimeCalcInfo.OutputFormatFlag);
	    	
		    // The base date check can show prompts, reset the macro or fail; a false result makes
		    // Load close the dialog.
		    if(!MacroStringToDialogForBaseDateCheck()){
			    return false;
		    }

		    // Run once explicitly because the handlers that would normally refresh the preview are
		    // still detached.
		    UpdatePreview();

	        return true;
	    }
	    
	    /// <summary>
	    /// 出力フォーマットに関するダイアログの初期化処理を行う
	    /// </summary>
	    private void MacroStringToDialogForOutputFormat(){
	    	// 出力フォーマット部分
	        if(DaytimeCalcInfo.JapaneseCalendarDisplay){
	            // Stored formats use "g" for the era. The combo box entries are looked up with
	            // that letter replaced, so a Japanese-calendar format is matched against its
	            // display text.
	            DaytimeCalcInfo.OutputFormat = DaytimeCalcInfo.OutputFormat.Replace("g", "和暦");
	            // Japanese-calendar output always forces the year-month-day display on, so that
	            // checkbox is locked.
	            kanjiDisplayCheckBox.Enabled = false;
	        };
	        // IndexOf compares the stored format with each entry; -1 means no current entry
	        // matches.
	        int index = outputFormatComboBox.Items.IndexOf(DaytimeCalcInfo.OutputFormat);
	        if(index == -1){
	            MessageBox.Show("出力フォーマット形式がサポート外です。", "警告",
	                            MessageBoxButtons.OK,
	                            MessageBoxIcon.Exclamation);
	            // Falls back to unformatted output and clears the flag in both the checkbox and
	            // the info object. Only flags that are already true are copied to their
	            // checkboxes.
	            this.outputFormatCheckBox.Checked = DaytimeCalcInfo.OutputFormatFlag = false;
	            if(DaytimeCalcInfo.KanjiDisplay){
	                this.kanjiDisplayCheckBox.Checked = DaytimeCalcInfo.KanjiDisplay;
	            }
	            if(DaytimeCalcInfo.JapaneseCalendarDisplay){
	                this.japaneseCalendarDisplayCheckBox.Checked = DaytimeCalcInfo.JapaneseCalendarDisplay;
	            }
	        }else{
                // The checkbox handlers are detached here, so setting these boxes changes no info
                // fields and does not rebuild the format list; the explicit rebuild below does
                // that.
                this.outputFormatCheckBox.Checked = DaytimeCalcInfo.OutputFormatFlag;
	            this.zeroAddDisplayCheckBox.Checked = DaytimeCalcInfo.ZeroAddDisplay;
	            this.kanjiDisplayCheckBox.Checked = DaytimeCalcInfo.KanjiDisplay;
	            this.japaneseCalendarDisplayCheckBox.Checked = DaytimeCalcInfo.JapaneseCalendarDisplay;
                this.timeNotationCheckBox.Checked = DaytimeCalcInfo.TimeNotationDisplay;
	        	// Rebuilds the format list from the flags just applied, because the format table
	        	// depends on DaytimeCalcInfo's display flags.
	        	UpdateOutputFormatComboBox();
	        	this.outputFormatComboBox.SelectedIndex = index;
	        }
	        return;
	    }
	    
	    /// <summary>
	    /// 基準日時に関するダイアログの初期化処理を行う
	    /// </summary>
	    private bool MacroStringToDialogForBaseDateCheck(){
	    	// 基準日時部分
	        if(DaytimeCalcInfo.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT 
	        || DaytimeCalcInfo.DaytimeFluctuationInputKind == DESIGNATED_METHOD.DB_INPUT){
	            // データベースが存在しない場合、確認の上マクロを初期化する
	            if(OneLineData.Count == 0){
	                // No database rows exist but the macro refers to database input. OK rewrites
	                // the macro to direct input with no entries and no output format, while Cancel
	                // returns false and closes the dialog.
	                if( DialogResult.OK == MessageBox.Show( "データベースが設定されていない為、マクロが変更されますがよろしいですか？", "警告",
	                                                        MessageBoxButtons.OKCancel,
	                                                        MessageBoxIcon.Exclamation)){
	                    // Both the list box and DaytimeCalcList are cleared, so they stay parallel
	                    // at zero entries.
	                    calculateListBox.Items.Clear();
	                    DaytimeCalcInfo.DaytimeCalcList.Clear();
	                    DaytimeCalcInfo.DbFluctuationField.Clear();
	                    // Turns output formatting off and resets the format flags in the controls
	                    // and the info object together.
	                    outputFormatCheckBox_Init();
	                    DaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
	                    DaytimeCalcInfo.DaytimeFluctuationInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
	                    this.directInputRadioButton.Checked = true;
						UpdatePreview();
	                }else{
	                    // ダイアログを強制破棄
	                    return false;
	                }
	            }else{
		            // dbINPUT  
		                if(DaytimeCalcInfo.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT){
		                    // Only the radio state is set here. Enabled states were already
		                    // applied in InitDayTimeCalcDialog.
		                    this.dbInputRadioButton.Checked = true;
		                }else{
		                    this.directInputRadioButton.Checked = true;
		                    // 直接入力
	    	                try{
		                        // DateTime.Parse throws on text it cannot read, including null.
		                        // The catch turns that into a false result, and Load then closes
		                        // the dialog.
		                        directInputDateDTPicker.Value = DateTime.Parse(DaytimeCalcInfo.InputDirectDay);
		                        directInputTimeDTPicker.Value = DateTime.Parse(DaytimeCalcInfo.InputDirectTime);
		                    }catch{
	    	                    // 強制的にダイアログを破棄
	    	                    return false;
	    	                }
		            }
		            // フィールド名
		            //	記憶しているフィールド名とダイアログのフィールド名が一緒かを検査
		            //	一緒の場合ダイアログに設定
		            //	違う場合警告を表示
		            bool flagMainField = false;
		            // This check runs whenever either input kind is database, so InputDbField must
		            // name a known column even when the base date is entered directly. A null
		            // InputDbField never compares equal, so it fails the check.
		            for(int i = 0; i < this.dbFieldComboBox.Items.Count; i++){
		                string dialogInputDbField = (string)this.dbFieldComboBox.Items[i];
		                // The final argument makes the comparison ignore case, so a stored "code"
		                // matches the column "CODE".
		                int comparisonResult = String.Compare(DaytimeCalcInfo.InputDbField, dialogInputDbField, true);
		                // ignore case
		                if(comparisonResult == 0){
		                    flagMainField = true;
		                    break;
		                }
		            }
		            if(!flagMainField){
		                MessageBox.Show("基準の日時にデータベースに存在しないフィールドが指定されています。", "警告",
		                                MessageBoxButtons.OK,
		                                MessageBoxIcon.Exclamation);
		                // ダイアログを強制破棄
		                return false;
		            }
		            // Restores the stored spelling into the combo box. Because the box is a
		            // drop-down list, this selects the matching item.
		            this.dbFieldComboBox.Text = DaytimeCalcInfo.InputDbField;
	            }
	        }else{
	            this.directInputRadioButton.Checked = true;
	            // 直接入力
	            try{
	                // Same parse as in the database branch: unreadable stored day or time text
	                // ends the dialog.
	                directInputDateDTPicker.Value = DateTime.Parse(DaytimeCalcInfo.InputDirectDay);
	                directInputTimeDTPicker.Value = DateTime.Parse(DaytimeCalcInfo.InputDirectTime);
	            }catch{
	                // 強制的にダイアログを破棄
	                return false;
	                
	            }
	        }

	        // 増減値フィールド
	        //	記憶している増減値フィールド名がダイアログに存在するかを検査
	        if(DaytimeCalcInfo.DbFluctuationField.Count != 0){
	            // One matching stored field is enough. With stored fields A and Z where only A is
	            // a column, the check passes.
	            bool flagFluctuationField = false;
	            // Breaking out of the inner loop leaves the flag set, and the check after the
	            // inner loop then stops the outer loop as well.
	            foreach(string fluctuationField in DaytimeCalcInfo.DbFluctuationField){
	                for(int i = 0; i < this.dbFluctuationFieldComboBox.Items.Count; i++){
	                    string dialogFluctuationField = (string)this.dbFluctuationFieldComboBox.Items[i];
	                    // ignore case
	                    if(String.Compare(fluctuationField, dialogFluctuationField, true) == 0){
	                        flagFluctuationField = true;
	                        break;
	                    }
	                }
	                if(flagFluctuationField){
	                    break;
	                }
	            }
	            // The check fails only when no stored field at all is found among the columns.
	            if(!flagFluctuationField){
	                MessageBox.Show("増減値指定にデータベースに存在しないフィールドが指定されています。", "警告",
	                                MessageBoxButtons.OK,
	                                MessageBoxIcon.Exclamation);
	                // ダイアログを強制破棄
	                return false;
	            }
	        }
	    	return true; // 異常なし
	    }
	    
	    /**
	     * OperateEventForMacroStringToDialog（ダイアログ変更による再描画防止処理）
	     * 
	     * 説明
	     * MacroStringToDialog中の再描画を防止する処理を行うメソッド
	     *
	     * パラメータ
	     * operation  true     再描画を許可する
	     *            false    再描画を許可しない
	     *
	     * 戻り値
	     * なし
	     */ 
	    private void OperateEventForMacroStringToDialog(bool operation){
	        // The designer already subscribes each of these twelve handlers once. Detaching during
	        // Load and reattaching afterwards leaves exactly one subscription each when Load
	        // succeeds.
	        if(operation){
	            // 再描画を行う
	            outputFormatCheckBox.CheckedChanged += new EventHandler(outputFormatCheckBox_CheckedChanged);
	            zeroAddDisplayCheckBox.CheckedChanged += new EventHandler(zeroAddDisplayCheckBox_CheckedChanged);
	            kanjiDisplayCheckBox.CheckedChanged += new EventHandler(kanjiDisplayCheckBox_CheckedChanged);
	            japaneseCalendarDisplayCheckBox.CheckedChanged += new EventHandler(japaneseCalendarDisplayCheckBox_CheckedChanged);
                timeNotationCheckBox.CheckedChanged += new EventHandler(timeNotationCheckBox_CheckedChanged);
	            outputFormatComboBox.SelectedIndexChanged += new EventHandler(outputFormatComboBox_SelectedIndexChanged);
	            directInputDateDTPicker.ValueChanged += new EventHandler(directInputDateDTPicker_ValueChanged);
	            directInputTimeDTPicker.ValueChanged += new EventHandler(directInputTimeDTPicker_ValueChanged);
	            dbFieldComboBox.SelectedIndexChanged += new EventHandler(dbFieldComboBox_SelectedIndexChanged);
	            calculateListBox.SelectedIndexChanged += new EventHandler(calculateListBox_SelectedIndexChanged);
	            directInputFluctuationRadioButton.CheckedChanged += new EventHandler(directInputFluctuationRadioButton_CheckedChanged);
	            dbInputRadioButton.CheckedChanged += new EventHandler(dbInputRadioButton_CheckedChanged);
	        }else{
	            // 再描画を行わない
	            outputFormatCheckBox.CheckedChanged -= new EventHandler(outputFormatCheckBox_CheckedChanged);
	            zeroAddDisplayCheckBox.CheckedChanged -= new EventHandler(zeroAddDisplayCheckBox_CheckedChanged);
	            kanjiDisplayCheckBox.CheckedChanged -= new EventHandler(kanjiDisplayCheckBox_CheckedChanged);
	            japaneseCalendarDisplayCheckBox.CheckedChanged -= new EventHandler(japaneseCalendarDisplayCheckBox_CheckedChanged);
                timeNotationCheckBox.CheckedChanged -= new EventHandler(timeNotationCheckBox_CheckedChanged);
	            outputFormatComboBox.SelectedIndexChanged -= new EventHandler(outputFormatComboBox_SelectedIndexChanged);
	            directInputDateDTPicker.ValueChanged -= new EventHandler(directInputDateDTPicker_ValueChanged);
	            directInputTimeDTPicker.ValueChanged -= new EventHandler(directInputTimeDTPicker_ValueChanged);
	            dbFieldComboBox.SelectedIndexChanged -= new EventHandler(dbFieldComboBox_SelectedIndexChanged);
	            calculateListBox.SelectedIndexChanged -= new EventHandler(calculateListBox_SelectedIndexChanged);
	            directInputFluctuationRadioButton.CheckedChanged -= new EventHandler(directInputFluctuationRadioButton_CheckedChanged);
	            dbInputRadioButton.CheckedChanged -= new EventHandler(dbInputRadioButton_CheckedChanged);
	        }
	    }
	    
	    /// <summary>
	    /// ダイアログDB系Comboboxの初期化
	    /// </summary>
	    private void InitDayTimeCalcDialogVariableDbComboBox()
        {
            // Both lists start empty, which replaces any items placed in them by the designer.
            dbFieldComboBox.Items.Clear();
            dbFluctuationFieldComboBox.Items.Clear();
            // Walks ColmunNames from its lower to its upper bound, so an array with a non-zero
            // lower bound is handled too.
            for (int i = DaytimeCalcInfo.ColmunNames.GetLowerBound(0); i <= DaytimeCalcInfo.ColmunNames.GetUpperBound(0); i++)
            {
                //ここでサブ表の分は項目に加えない
                string columnName = DaytimeCalcInfo.ColmunNames[i].Remove(0,
                                                           DaytimeCalcInfo.ColmunNames[i].IndexOf(':') + 2);

                // Removes everything up to the first colon plus one character after it. For "T:
                // Price" the colon is at 1, so 3 characters go and "Price" remains; entries left
                // empty are skipped.
                if (columnName != "")
                {
                    // The same names go into both combo boxes in the same order, so an index in
                    // one refers to the same column in the other.
                    dbFieldComboBox.Items.Add(columnName);
                    dbFluctuationFieldComboBox.Items.Add(columnName);

                }

            }
            // OneLineData(DBの内容)を抜いておりこれにより登録件数があるか知っている。
            // 0件もしくは0行
            if(OneLineData.Count > 0){
                // A first selection is made only when a data row exists; with no rows both boxes
                // keep no selection.
                dbFieldComboBox.SelectedIndex = 0;
                dbFluctuationFieldComboBox.SelectedIndex = 0;
            }
		}


        /// <summary>
        /// ダイアログの初期化
        /// </summary>
        private void InitDayTimeCalcDialog()
        {

            // ダイアログの同左
            plusMinusComboBox.SelectedIndex = 0; //数値の符号
            // The fluctuation radio buttons share a group box, so checking direct input unchecks
            // the database option.
            directInputFluctuationRadioButton.Checked = true; //増減値直接入力を選択
            // Checking the database option unchecks direct base input, because both radio buttons
            // sit in the same group box.
            dbInputRadioButton.Checked = true; //フィールド指定を選択(20070717-MOD)
            // The default base date is today. Its Text feeds InputDirectDay below when that field
            // is still null.
            directInputDateDTPicker.Value = DateTime.Now; //日付
            outputFormatCheckBox.Checked = true; //出力フォーマットをチェック

            // DaytimeInfoからダイアログへの設定

            // 基準日付
            // 入力された値が不正な場合は現日時を取得する。
            if (DaytimeCalcInfo.InputDirectDay == null)
            {
                // Date and time are filled together whenever the day is null, so the later
                // DateTime.Parse calls receive picker text rather than null.
                DaytimeCalcInfo.InputDirectDay = this.directInputDateDTPicker.Text;
                DaytimeCalcInfo.InputDirectTime = this.directInputTimeDTPicker.Text;
            }

            // 出力フォーマット
            if (DaytimeCalcInfo.OutputFormat == null)
            {
                // The format combo box was set to index 0 in InitDayTimeCalcDialogVariable, so a
                // missing format defaults to the first entry.
                DaytimeCalcInfo.OutputFormat = this.outputFormatComboBox.Text;
            }

            // 増減値フィールド
            if (DaytimeCalcInfo.DbFluctuationField == null)
            {
                DaytimeCalcInfo.DbFluctuationField = new List<string>();
                // A missing field list becomes a one-item list holding the current fluctuation
                // combo box text.
                DaytimeCalcInfo.DbFluctuationField.Add(this.dbFluctuationFieldComboBox.Text);
            }
            
            // With no database rows, only direct entry is allowed for both the base date and the
            // offsets.
            if(OneLineData.Count == 0){
                this.dbInputRadioButton.Enabled = false;
                // Applies only the enabled states for direct input; the radio Checked state is set
                // later in MacroStringToDialogForBaseDateCheck.
                this.dbInputRadioButton_Checked(false);
                this.dbInputFluctuationRadioButton.Enabled = false;
                this.directInputFluctuationRadioButton_Changed(true);
            }else{
                this.dbInputFluctuationRadioButton.Enabled = true;
                this.dbInputRadioButton.Enabled = true;
                if(this.fDaytimeCalcInfo.BaseDaytimeInputKind == DESIGNATED_METHOD.DB_INPUT){
                    dbInputRadioButton_Checked(true);
                }else{
                    dbInputRadioButton_Checked(false);
                }
                if(this.fDaytimeCalcInfo.DaytimeFluctuationInputKind == DESIGNATED_METHOD.DB_INPUT){
                    // Enables the field and unit combo boxes for database offsets and disables the
                    // number, unit and sign controls for direct offsets.
                    directInputFluctuationRadioButton_Changed(false);
                    this.dbInputFluctuationRadioButton.Checked = true;
                }else{
                    directInputFluctuationRadioButton_Changed(true);
                    this.directInputFluctuationRadioButton.Checked = true;
                }
                this.dbFieldComboBox.SelectedIndex = 0;
                this.dbFluctuationFieldComboBox.SelectedIndex = 0;
                // Replaces the designer sample items with the real column names and selects the
                // first one, because OneLineData has rows in this branch.
                InitDayTimeCalcDialogVariableDbComboBox();
		        if(DaytimeCalcInfo.InputDbField == null){
		           // Defaults the base field to the first column so the name check in
		           // MacroStringToDialogForBaseDateCheck has a value to compare.
		           DaytimeCalcInfo.InputDbField = this.dbFieldComboBox.Text;
		        }
		    }
            return;
        }

        /// <summary>
        /// ダイアログの変数を初期化する
        /// </summary>
        private void InitDayTimeCalcDialogVariable()
        {
            List<string> outputFormatKindTable = null; // 出力フォーマット

            // The calc type decides the window title and which inputs apply: date-only disables
            // the time inputs, and time-only disables the date and Japanese calendar.
            switch (DaytimeCalcInfo.DaytimeCalcType)
            {
                // 日時ウィザード
                case DAYTIME_CALC_KIND.DAYTIME:
                    this.Text = "マクロウィザード - 日時設定";
                    break;
                // 日付ウィザード
                case DAYTIME_CALC_KIND.DAY:
                    this.Text = "マクロウィザード - 日付設定";
                    // 表示や出力フォーマットの設定項目を減らす
                    timeNotationCheckBox.Enabled = false;
                    // 設定項目を減らす
                    this.directInputTimeDTPicker.Enabled = false;
                    break;
                // 時間ウィザード
                case DAYTIME_CALC_KIND.TIME:
                    this.Text = "マクロウィザード - 時間設定";
                    // 表示や出力フォーマットの設定項目を減らす
                    japaneseCalendarDisplayCheckBox.Enabled = false;
                    // 設定項目を減らす
                    this.directInputDateDTPicker.Enabled = false;
                    // 記憶情報を操作し不許可を出す
                    DaytimeCalcInfo.JapaneseCalendarDisplay = false;
                    break;
                default:
                    MessageBox.Show("不正な日時計算マクロが選択されています。", "警告",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    // Returns before the unit and format lists are filled, so those combo boxes
                    // stay empty for an unknown calc type.
                    return;
            }

            // 初期化
            fDaytimeStringArrayManager.GetDaytimeStringTable(out outputFormatKindTable,
                                               DaytimeCalcInfo.DaytimeCalcType);



            this.daytimeComboBox.Items.Clear();
            // Both unit combo boxes get the same table, so direct and database entries offer the
            // same units.
            this.daytimeComboBox.Items.AddRange(outputFormatKindTable.ToArray());
            this.dbDaytimeComboBox.Items.Clear();
            this.dbDaytimeComboBox.Items.AddRange(outputFormatKindTable.ToArray());
            this.daytimeComboBox.SelectedIndex = 0;
            this.dbDaytimeComboBox.SelectedIndex = 0;

            // 出力フォーマットダイアログへの設定
            UpdateOutputFormatComboBox();
            outputFormatComboBox.SelectedIndex = 0;

            return;
        }

        /// <summary>
        /// 出力フォーマットを更新する
        /// </summary>
        private void UpdateOutputFormatComboBox()
        {
            // Remembered before the list is rebuilt so the same position can be reselected
            // afterwards.
            int currentFormatIndex = outputFormatComboBox.SelectedIndex;
            List<string> outputFormatTable = null; // 出力フォーマット

            // The table depends on DaytimeCalcInfo's flags, which is why every display checkbox
            // handler calls this method.
            fDaytimeStringArrayManager.GetDaytimeStringFormatTable(out outputFormatTable, 
                                                                    DaytimeCalcInfo);

            List<string> afterOutputFormat = new List<string>();

            // 24-hour mode turns every "h" into "H", and 12-hour mode does the reverse; for
            // example "hh:mm" becomes "HH:mm".
            if (DaytimeCalcInfo.TimeNotationDisplay)
            {
                foreach (string outFormat in outputFormatTable)
                {
                    afterOutputFormat.Add(outFormat.Replace("h", "H"));
                }
            }
            else
            {
                foreach (string outFormat in outputFormatTable)
                {
                    afterOutputFormat.Add(outFormat.Replace("H", "h"));
                }
            }
            outputFormatTable = afterOutputFormat;

            this.outputFormatComboBox.Items.Clear();
            this.outputFormatComboBox.Items.AddRange(outputFormatTable.ToArray());
            // 出力フォーマット項目の表示数が項目リストの数より多い場合は表示も項目1へ変更する
            if (outputFormatComboBox.Items.Count > currentFormatIndex)
            {
                // Setting SelectedIndex fires outputFormatComboBox_SelectedIndexChanged when it is
                // attached, which stores the format text and refreshes the preview.
                this.outputFormatComboBox.SelectedIndex = currentFormatIndex;
            }
            else
            {
                this.outputFormatComboBox.SelectedIndex = 0;
            }

            return;
        }
        /// <summary>
        /// 登録ボタンのクリック処理
        /// </summary>
        private void entryButton_Click(object sender, EventArgs e){
        	// The add button accepts at most six entries; a seventh attempt only shows a warning.
        	int itemCount = calculateListBox.Items.Count;
        	if(itemCount >= 6){
        		MessageBox.Show("最大登録件数を超えています。", "警告",
        				MessageBoxButtons.OK,
        				MessageBoxIcon.Exclamation);
        		return;
        	}
            string listText = null;

            // Builds the entry text from whichever offset input mode is currently checked.
            GenerateMacroListString(ref listText);
            calculateListBox.Items.Add(listText);
            // Selecting the new entry fires the list box handler, which parses the text back into
            // the same controls.
            calculateListBox.SelectedIndex = calculateListBox.Items.Count - 1;
            // Appended at the same position as the list box item, keeping the two lists parallel.
            DaytimeCalcInfo.DaytimeCalcList.Add(listText);

            UpdatePreview();

    		if (calculateListBox.Items.Count != 0){
                executeButton.Enabled = true;
            }

            return;
        }
        
        /// <summary>
        /// 更新ボタンのクリック処理
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e){

            try
            {
                string inputText = null;
                GenerateMacroListString(ref inputText);
                // With no selection, SelectedIndex is -1 and this indexer throws. The catch below
                // turns that into the "no item selected" warning before either list is touched.
                this.calculateListBox.Items[calculateListBox.SelectedIndex] = inputText;
                // Replaces the entry at the selected index by removing and reinserting it, so
                // DaytimeCalcList stays parallel with the list box.
                DaytimeCalcInfo.DaytimeCalcList.RemoveAt(calculateListBox.SelectedIndex);
                DaytimeCalcInfo.DaytimeCalcList.Insert(calculateListBox.SelectedIndex, inputText);
            }
            catch
            {
                MessageBox.Show("選択項目がありません。", "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }

            UpdatePreview();
            return;
        }

        #region 削除ボタンのクリック処理
        // Kodierungヘルプ
        // マクロリストの選択項目が存在する場合削除してリスト全ての削除をカウントして
        // 項目がない場合は実行ボタンを使用不可にする
        private void deleteButton_Click(object sender, EventArgs e){

            try
            {
                // With no selection the index is -1 and RemoveAt throws; the catch shows a warning
                // and leaves both lists unchanged.
                int selectedIndex = calculateListBox.SelectedIndex;
                calculateListBox.Items.RemoveAt(selectedIndex);
                DaytimeCalcInfo.DaytimeCalcList.RemoveAt(selectedIndex);

                // Keeps the selection at the same position, or moves to the new last entry when
                // the last one was removed. For example, deleting index 2 of 3 selects index 1,
                // and deleting the only entry leaves no selection.
                if (calculateListBox.Items.Count >= 1)
                {
                    if (calculateListBox.Items.Count > selectedIndex)
                    {
                        calculateListBox.SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        calculateListBox.SelectedIndex = selectedIndex - 1;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("選択項目がありません。", "警告",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                return;
            }
            UpdatePreview();

            // OK is disabled once the list is empty, matching the rule applied during Load.
            if (calculateListBox.Items.Count == 0)
            {
                executeButton.Enabled = false;
            }

            return;
        }
        #endregion

        /// <summary>
        /// クリアボタンのクリック処理
        /// ItemをClearしてListをClearする。
        /// プリビューの更新と項目がないので実行ボタンを使用不可とする。
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e){
            // Both lists are cleared together, so they stay parallel at zero entries.
            this.calculateListBox.Items.Clear();
        	this.DaytimeCalcInfo.DaytimeCalcList.Clear();

            UpdatePreview();

            // The list was just cleared, so this always disables OK.
            if (calculateListBox.Items.Count == 0)
            {
                executeButton.Enabled = false;
            }

            return;
        }

        /// <summary>
        /// 日時計算リストをMacroText形式に変換
        /// </summary>
        private void executeButton_Click(object sender, EventArgs e){
            try{
                // 終了処理
                if(this.calculateListBox.Items.Count == 0)
                {
                    MessageBox.Show("計算リストに項目がありません。", "警告",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // Copies every control's state into DaytimeCalcInfo first, because the
                    // converter reads only the info object.
                    UpdateDaytimeCalcInfo();

                    //Hashtableの設定値をmacroStringに格納
                    string resultText = null;
                    MacroWizardConvertMacroString convertMacroStringInstance;
                    convertMacroStringInstance = new MacroWizardConvertMacroString(DaytimeCalcInfo);
                    // The converter turns DaytimeCalcList and the stored settings into macro text
                    // returned through resultText.
                    convertMacroStringInstance.CalculateListToMacro(ref resultText);

                    //MacroTextをMacroStringから書き換え
                    string beforeMacroString = 
                    DaytimeCalcInfo.MacroText.Substring(0,DaytimeCalcInfo.MacroTextSelStartIndex);
                    // Splits MacroText around the current selection. With a text length of 20,
                    // start 5 and length 4, the text before is characters 0 to 4 and the text
                    // after is Substring(9, 11).
                    string afterMacroString = 
                    DaytimeCalcInfo.MacroText.Substring(DaytimeCalcInfo.MacroTextSelStartIndex 
                                                      + DaytimeCalcInfo.MacroTextSelLength, 
                                                      DaytimeCalcInfo.MacroText.Length 
                                                        - (DaytimeCalcInfo.MacroTextSelStartIndex
                                                          + DaytimeCalcInfo.MacroTextSelLength));
                    // The info object now holds only the generated macro, and the selection length
                    // is set to its length.
                    DaytimeCalcInfo.MacroText = resultText;
                    DaytimeCalcInfo.MacroTextSelLength = resultText.Length;

                    return;
                }

            }
            catch (Exception err)
            {
                // Any exception, such as a Substring index past the end of MacroText, is written
                // to the console and the info object keeps whatever was assigned before the
                // failure.
                System.Console.Write(err.ToString() + Environment.NewLine) ;
            }
        }

        /// <summary>
        /// キャンセルボタンが押された時に行われる、ダイアログを破棄する処理
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e){
			// 終了
			// ダイアログを破棄
            Close();
        }

        #region 基準日時設定部に関するイベント処理群
        private void dbInputRadioButton_CheckedChanged(object sender, EventArgs e){
            // 設定値を格納
            if(this.dbInputRadioButton.Checked){
                // This handler fires on both checking and unchecking, so it records both base
                // input kinds; direct input stores the picker text.
                DaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                DaytimeCalcInfo.InputDbField = this.dbFieldComboBox.Text;
            }else{
                DaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                DaytimeCalcInfo.InputDirectDay = this.directInputDateDTPicker.Text;
                DaytimeCalcInfo.InputDirectTime = this.directInputTimeDTPicker.Text;
            }
            // The enabled states follow the radio button, and the preview is rebuilt from the
            // newly chosen source.
            dbInputRadioButton_Checked(this.dbInputRadioButton.Checked);
            UpdatePreview();
            return;
        }

        /// <summary>
        /// ダイアログの背景色と変更できるか出来ないかを変更する
        /// </summary>
        /// <param name="set"></param>
        private void dbInputRadioButton_Checked(bool set){

            // Database mode enables only the field combo box. Direct mode enables the date and
            // time pickers, except the time parts for a date-only macro and the date parts for a
            // time-only macro.
            if(set){
                // フィールド名指定
                this.dbFieldComboBox.Enabled = true;
                this.directInputDateDTPicker.Enabled = false;
                this.directInputDateLabel.Enabled = false;
                this.directInputTimeDTPicker.Enabled = false;
                this.directInputTimeLabel.Enabled = false;
            }else{
                // 直接入力
                this.dbFieldComboBox.Enabled = false;
                if(this.DaytimeCalcInfo.DaytimeCalcType != DAYTIME_CALC_KIND.DAY){
                    this.directInputTimeDTPicker.Enabled = true;
                    this.directInputTimeLabel.Enabled = true;
                }
                if(this.DaytimeCalcInfo.DaytimeCalcType != DAYTIME_CALC_KIND.TIME){
                    this.directInputDateDTPicker.Enabled = true;
                    this.directInputDateLabel.Enabled = true;
                }
            }

            return;
        }

        private void directInputFluctuationRadioButton_CheckedChanged(object sender, EventArgs e){
            // Only toggles which offset controls are enabled; the entry is created when the add or
            // update button is pressed.
            directInputFluctuationRadioButton_Changed(directInputFluctuationRadioButton.Checked);
            return;
        }

        #endregion
        
        /// <summary>
        /// 増減値入力を変更する
        /// </summary>
        /// <param name="set"></param>
        private void directInputFluctuationRadioButton_Changed(bool set){
            // true enables the number, unit and sign controls for direct offsets; false enables
            // the field and unit combo boxes for database offsets.
            if(set){
                this.daytimeFluctuationNumUpDown.Enabled = true;
                this.daytimeComboBox.Enabled = true;
                this.plusMinusComboBox.Enabled = true;
                this.dbFluctuationFieldComboBox.Enabled = false;
                this.dbDaytimeComboBox.Enabled = false;
            }else{
                this.daytimeFluctuationNumUpDown.Enabled = false;
                this.daytimeComboBox.Enabled = false;
                this.plusMinusComboBox.Enabled = false;
                this.dbFluctuationFieldComboBox.Enabled = true;
                this.dbDaytimeComboBox.Enabled = true;
            }
            return;
        }        

        /// <summary>
        /// 和暦チェック変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void japaneseCalendarDisplayCheckBox_CheckedChanged(object sender, EventArgs e){

            // Checking the Japanese calendar forces the year-month-day display on and locks it.
            // That assignment fires the kanji handler, which stores KanjiDisplay and rebuilds the
            // format list once as well.
            if(this.japaneseCalendarDisplayCheckBox.Checked){
	            DaytimeCalcInfo.JapaneseCalendarDisplay = true;
                this.kanjiDisplayCheckBox.Checked = true;
                this.kanjiDisplayCheckBox.Enabled = false;
            }else{
	            // Unchecking only unlocks the kanji checkbox; its checked state and KanjiDisplay
	            // stay as they were.
	            DaytimeCalcInfo.JapaneseCalendarDisplay = false;
                this.kanjiDisplayCheckBox.Enabled = true;
            }
            //出力フォーマットをコンボボックスへセットする
            UpdateOutputFormatComboBox();
            return;
        }

        /// <summary>
        /// 0埋め表示チェック変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zeroAddDisplayCheckBox_CheckedChanged(object sender, EventArgs e){
            // Stores the flag before rebuilding the list, because the rebuild reads
            // DaytimeCalcInfo rather than the checkbox.
            if(zeroAddDisplayCheckBox.Checked){
	            DaytimeCalcInfo.ZeroAddDisplay = true;
            }else{
	            DaytimeCalcInfo.ZeroAddDisplay = false;
            }
			UpdateOutputFormatComboBox();
            return;
        }
        /// <summary>
        /// 年月日表示表示チェック変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void kanjiDisplayCheckBox_CheckedChanged(object sender, EventArgs e){
            // Same pattern as the other display flags: store the flag, then rebuild the format
            // list that depends on it.
            if(kanjiDisplayCheckBox.Checked){
	            DaytimeCalcInfo.KanjiDisplay = true;
            }else{
	            DaytimeCalcInfo.KanjiDisplay = false;
            }
			UpdateOutputFormatComboBox();
            return;
        }
        
        /// <summary>
        /// 24時間表記チェック変更時
        /// </summary>
        private void timeNotationCheckBox_CheckedChanged(object sender, EventArgs e){
            // The stored flag decides whether the rebuild writes "H" or "h" into each format.
            if(timeNotationCheckBox.Checked){
	            DaytimeCalcInfo.TimeNotationDisplay = true;
            }else{
	            DaytimeCalcInfo.TimeNotationDisplay = false;
            }
			UpdateOutputFormatComboBox();
            return;

        }


        /// <summary>
        /// マクロリストに記録する文字列を取得する
        /// </summary>
        /// <param name="macroListString">マクロリストに記録する文字列</param>
        /// <returns>true:文字列生成成功 false:文字列生成失敗</returns>
        private bool GenerateMacroListString(ref string macroListString){

            // Entry text has a fixed shape that calculateListBox_SelectedIndexChanged and
            // GetAfterCalcDateTime cut apart by position: direct entries look like "直接 +3 日", and
            // database entries are a two-character prefix, two spaces, the field name, a space and
            // the unit.
            String temp;
            if(directInputFluctuationRadioButton.Checked){
                // 『直接』で格納
                macroListString = "直接 ";
                // The number box has a minimum of 1, so the sign is carried only by this combo
                // box.
                macroListString = macroListString + plusMinusComboBox.Text; // 数値の符号
                macroListString = macroListString + daytimeFluctuationNumUpDown.Text;
                temp = " " + daytimeComboBox.Text;
                macroListString = macroListString + temp;
            } else{
                // 『ＤＢ』で格納
                macroListString = "ＤＢ  ";
                // フィールド名のみリストに追加する
                macroListString = macroListString + dbFluctuationFieldComboBox.Text;
                temp = " " + dbDaytimeComboBox.Text;
                macroListString = macroListString + temp;
            }

            // Always returns true; there is no failing path.
            return true; // 正常終了
        }
        #region マクロ項目リスト選択時
        // Kodierungヘルプ
        // 選択されたマクロリストをそれぞれに内の数値を切り取る
        // 直接入力、DB指定、の判別、その判別によりデザインを変更
        /// <summary>
        /// 選択されたマクロリストをそれぞれに内の数値を切り取る
        /// </summary>
        private void calculateListBox_SelectedIndexChanged(object sender, EventArgs e){
            try
            {
                // The Text of the selected item. An empty or too short string makes Substring
                // throw, and the empty catch below ignores that.
                string macroListString = calculateListBox.Text;
                if ("直接" == macroListString.Substring(0, 2))
                {
                    directInputFluctuationRadioButton.Checked = true;
                    // The unit is read as the final character, so reading an entry back into the
                    // controls only works for one-character unit names.
                    daytimeComboBox.Text = macroListString.Substring(macroListString.Length - 1, 1);
                    plusMinusComboBox.Text = macroListString.Substring(3, 1);
                    // For "直接 +3 日" (length 7) the sign is at index 3 and the number is
                    // Substring(4, 1) = "3". In general an n-digit number has length 6 + n.
                    daytimeFluctuationNumUpDown.Text = macroListString.Substring(4, macroListString.Length - 6);
                }
                else
                {
                    dbInputFluctuationRadioButton.Checked = true;
                    dbDaytimeComboBox.Text = macroListString.Substring(macroListString.Length - 1, 1);
                    // For a database entry with field "Qty" and unit "日" (length 9), Substring(4,
                    // 3) yields "Qty", skipping the four prefix characters and the trailing space
                    // and unit.
                    dbFluctuationFieldComboBox.Text = macroListString.Substring(4, macroListString.Length - 6);

                }
            }
            catch(Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// DaytimeCalcInfoを更新
        /// </summary>
        private void UpdateDaytimeCalcInfo()
        {
            // 基準の日時
            if (dbInputRadioButton.Checked)
            {
                // The same recording as in dbInputRadioButton_CheckedChanged, repeated so the info
                // object matches the controls at the moment OK is pressed.
                DaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DB_INPUT;
                DaytimeCalcInfo.InputDbField = dbFieldComboBox.Text;
            }
            else
            {
                DaytimeCalcInfo.BaseDaytimeInputKind = DESIGNATED_METHOD.DIRECT_INPUT;
                DaytimeCalcInfo.InputDirectDay = directInputDateDTPicker.Text;
                DaytimeCalcInfo.InputDirectTime = directInputTimeDTPicker.Text;
            }

            // 出力フォーマットエリア
            DaytimeCalcInfo.OutputFormatFlag = outputFormatCheckBox.Checked;
            DaytimeCalcInfo.OutputFormat = outputFormatComboBox.Text;


            DaytimeCalcInfo.ZeroAddDisplay = zeroAddDisplayCheckBox.Checked;

            DaytimeCalcInfo.KanjiDisplay = kanjiDisplayCheckBox.Checked;
            DaytimeCalcInfo.JapaneseCalendarDisplay = japaneseCalendarDisplayCheckBox.Checked;

            // Rebuilds DaytimeCalcList from the list box so the converter works on exactly what
            // the user sees.
            DaytimeCalcInfo.DaytimeCalcList.Clear();
            foreach (string str in calculateListBox.Items)
            {
                DaytimeCalcInfo.DaytimeCalcList.Add(str);
            }
            return;

        }

        #region プレビューを更新する

        /// <summary>
        /// マクロのプレビューを更新
        /// </summary>
        private bool UpdatePreview()
        {

            // Returns false when no base database field is selected or when the preview string
            // cannot be built, and true otherwise, including when the base date is unreadable.
            bool result = false;

      //基準日付
            String baseDayTime = null;
            if( dbInputRadioButton.Checked ) {
                if( dbFieldComboBox.SelectedIndex < 0 ) {
                    return result;
                }
                // Relies on FieldDatas having the same order as the dbFieldComboBox items, because
                // the combo box index is used directly.
                baseDayTime = this.FieldDatas[dbFieldComboBox.SelectedIndex].ToString();
            }else{
                // Direct input joins the two pickers' display texts with a space, for example a
                // date and a time, so TryParse below reads them as one value.
                baseDayTime = directInputDateDTPicker.Text + " " + directInputTimeDTPicker.Text ;
            }
            
            // 基準日時を取得する
            DateTime dateTime;
            // An unreadable base value shows the placeholder in both preview boxes and stops
            // before any macro is evaluated.
            if(!DateTime.TryParse(baseDayTime, out dateTime)){
                baseDaytimeTextBox.Text = "***プレビューを表示できません。";
                afterCulcDaytimeTextBox.Text = "***プレビューを表示できません。";

                return true;
            }

            // マクロを取得する
            String resultText = null;
			MacroWizardConvertMacroString convertMacroStringInstance;
			convertMacroStringInstance = new MacroWizardConvertMacroString(DaytimeCalcInfo);
            // Builds the macro text from the current DaytimeCalcInfo without changing MacroText,
            // so the preview reflects unsaved edits.
            convertMacroStringInstance.CalculateListToMacro( ref resultText );

            // マクロの計算をおこなう
            if( resultText != null ) {
                var exp = new EvvoDex.Template.Common.Expression(); // 数式で扱える変数リスト
                if(FieldNames != null && FieldDatas != null){
                    // Passes copies, so the evaluation cannot change the dialog's own field lists.
                    exp.FieldNames = new ArrayList(FieldNames);
                    exp.FieldDatas = new ArrayList(FieldDatas); 
                }
                exp.Expression = resultText;
                // Evaluating the macro text produces the computed result through Answer.
                var result2 = exp.Answer;
      //演算結果＝０時は捨てる
                if(result2.TextValue == "0" ) {
                    afterCulcDaytimeTextBox.Text = "***プレビューを表示できません。";
                } else {
                    afterCulcDaytimeTextBox.Text = result2.TextValue;
                }
            } else {
              // 中身がなければプレビュー不可とする
                afterCulcDaytimeTextBox.Text = "***プレビューを表示できません。";
            }
            
            // プレビューを更新する
			MacroWizardMakePreviewString instance = new  MacroWizardMakePreviewString(DaytimeCalcInfo);
            // Formats the parsed base date with the current output settings and writes it back
            // into baseDayTime. On failure the base box keeps its previous text.
            if(!instance.CreatePreviewString(dateTime, ref baseDayTime)){
                return false;
            }

            // 基準日時の表示
            baseDaytimeTextBox.Text = baseDayTime;        

            return true;
        }	
        /// <summary>
        /// 全計算の処理
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private bool GetAfterCalcDateTime(ref DateTime dateTime){
            // 日時等を取得する
            string macroListString = null;
            // Applies each entry in list order to dateTime, so later entries work on the result of
            // earlier ones. Any entry that cannot be read stops the whole calculation with false.
            foreach(string str in fDaytimeCalcInfo.DaytimeCalcList){
                if(str.Substring(0,2) == "直接"){
                    // For "直接 +3 日", Substring(3, 2) gives "+3" and dropping "+" leaves "3". A
                    // "-3" keeps its sign and parses as -3.
                    macroListString = str.Substring(3,str.Length-5);
                    macroListString = macroListString.Replace("+", "");                   
                }else{
                    macroListString = str.Substring(4,str.Length-6);   
                    // DB項目か取得
                    int dbItemIndex = this.dbFluctuationFieldComboBox.Items.IndexOf(macroListString);
                    if(dbItemIndex == -1){
                        return false;   // フィールド名が無い場合
                    }
                    macroListString =   OneLineData[dbItemIndex];
                }

                int number;
                // A value that is not an integer, such as an empty or decimal database value, ends
                // the calculation.
                if(!int.TryParse(macroListString, out number)){
                    return false;
                }
                
                // 計算する
                try{
                    // The last character picks the unit; a unit other than year, month, day, hour,
                    // minute or second leaves dateTime unchanged.
                    macroListString = str.Substring(str.Length-1,1);
                    if(macroListString == "年"){
                        dateTime = dateTime.AddYears(number);
                    }
                    if(macroListString == "月"){
                        dateTime = dateTime.AddMonths(number);
                    }
                    if(macroListString == "日"){
                        dateTime = dateTime.AddDays(number);
                    }
                    if(macroListString == "時"){
                        dateTime = dateTime.AddHours(number);
                    }
                    if(macroListString == "分"){
                        dateTime = dateTime.AddMinutes(number);
                    }
                    if(macroListString == "秒"){                                                                                                
                        dateTime = dateTime.AddSeconds(number);
                    }
                }
                catch{
                    // DateTime's Add methods throw when the result leaves the valid range, for
                    // example adding 9999 years to a late date, and that case is reported as
                    // false.
                    return false;
                }
            }        
            return true;
        }
        
        /// <summary>
        /// データベースフィールド指定のComboBoxを選択したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dbFieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The field is recorded only while database input is chosen, but the preview is
            // refreshed in either mode.
            if (this.dbInputRadioButton.Checked)
            {
                DaytimeCalcInfo.InputDbField = this.dbFieldComboBox.Text;
            }
            UpdatePreview();
            return;
        }

        /// <summary>
        /// 直接入力DateTimePickerを操作した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directInputDateDTPicker_ValueChanged(object sender, EventArgs e)
        {
            // Stores the picker's display text, not its DateTime value, so the saved day is
            // whatever the Short format shows.
            DaytimeCalcInfo.InputDirectDay = this.directInputDateDTPicker.Text;
            UpdatePreview();
            return;
        }
        
        /// <summary>
        /// 直接入力TimePickerを操作した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directInputTimeDTPicker_ValueChanged(object sender, EventArgs e)
        {
            // Stores the display text of the time picker in the same way as the date picker.
            DaytimeCalcInfo.InputDirectTime = this.directInputTimeDTPicker.Text;
            UpdatePreview();
            return;
        }        

        /// <summary>
        /// 出力フォーマットのComboBox選択項目が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps OutputFormat equal to the selected entry's text so the converter and the
			// preview use the same format.
			fDaytimeCalcInfo.OutputFormat = outputFormatComboBox.Text;
			UpdatePreview();
			return;
		}

        /// <summary>
        /// 出力フォーマット指定のチェックが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputFormatCheckBox_CheckedChanged(object sender, EventArgs e){
            // 表示項目を変更
            if(outputFormatCheckBox.Checked){
                // Enables the format controls when checked, subject to the overrides in
                // changeOutputFormatArea.
                changeOutputFormatArea(true);
            }else{
                changeOutputFormatArea(false);
            }
            //DaytimeCalcInfoの値を更新
            DaytimeCalcInfo.OutputFormatFlag = outputFormatCheckBox.Checked;

            DaytimeCalcInfo.OutputFormat = outputFormatComboBox.Text;


            DaytimeCalcInfo.ZeroAddDisplay = zeroAddDisplayCheckBox.Checked;

            DaytimeCalcInfo.KanjiDisplay = kanjiDisplayCheckBox.Checked;
            DaytimeCalcInfo.JapaneseCalendarDisplay = japaneseCalendarDisplayCheckBox.Checked;
            UpdatePreview();
		   	return;
        }
        
        private void outputFormatCheckBox_Init(){
   	        // 表示項目を変更
            DaytimeCalcInfo.OutputFormatFlag = outputFormatCheckBox.Checked = false;
            // Resets to the first entry before its text is stored as the output format.
            this.outputFormatComboBox.SelectedIndex = 0;
            changeOutputFormatArea(false);
            //DaytimeCalcInfoの値を更新
            DaytimeCalcInfo.OutputFormatFlag = outputFormatCheckBox.Checked = false;
            DaytimeCalcInfo.OutputFormat = outputFormatComboBox.Text;
            DaytimeCalcInfo.ZeroAddDisplay = zeroAddDisplayCheckBox.Checked = false;
            DaytimeCalcInfo.KanjiDisplay = kanjiDisplayCheckBox.Checked = false;
            DaytimeCalcInfo.JapaneseCalendarDisplay = japaneseCalendarDisplayCheckBox.Checked = false;
        }
        /// <summary>
        /// 出力フォーマットの表示を変更する
        /// </summary>
        private void changeOutputFormatArea( bool enabled ){
            // Enables or disables the whole format area first, then applies the locks that always
            // win: a checked Japanese calendar locks the kanji box, date-only locks 24-hour
            // notation, and time-only locks the Japanese calendar.
            outputFormatComboBox.Enabled = enabled ;
            zeroAddDisplayCheckBox.Enabled = enabled;
            kanjiDisplayCheckBox.Enabled = enabled;
            japaneseCalendarDisplayCheckBox.Enabled = enabled ;
            timeNotationCheckBox.Enabled = enabled ;
            if(japaneseCalendarDisplayCheckBox.Checked){
                kanjiDisplayCheckBox.Enabled = false;
            }
            
            if(DaytimeCalcInfo.DaytimeCalcType == DAYTIME_CALC_KIND.DAY){
                timeNotationCheckBox.Enabled = false;
            }
            
            if(DaytimeCalcInfo.DaytimeCalcType == DAYTIME_CALC_KIND.TIME){
                japaneseCalendarDisplayCheckBox.Enabled = false;
            }
            
            return;
        }
        #endregion
        
        /// <summary>
        /// 日付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void daytimeFluctuationNumUpDown_Enter(object sender, EventArgs e){
            // Selects the whole current text on entry, so typing replaces the number instead of
            // adding to it.
            daytimeFluctuationNumUpDown.Select(0, daytimeFluctuationNumUpDown.Text.Length);
            return;
        }
        
        /// <summary>
        /// 独自にImeModeを扱う
        /// </summary>
        private void SetImeMode()
        {
            // Sets the number box to alphanumeric IME input.
            this.daytimeFluctuationNumUpDown.ImeMode = ImeMode.Alpha;

            return;

        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing){
            // components is disposed only on an explicit Dispose call; the base class then
            // releases the form's own resources.
            if(disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナサポート用のメソッド　 - このメソッドの内容をコード エディタで変更しないでください。
        /// <summary>
        /// Creates and lays out the controls and wires every event handler; the Load handler
        /// detaches twelve of these subscriptions while it fills the dialog. executeButton returns
        /// DialogResult.OK and cancelButton returns Cancel, and they are also the form's Accept and
        /// Cancel buttons for Enter and Esc.
        /// </summary>
        private void InitializeComponent()
        {
            this.outputFormatGroupBox = new System.Windows.Forms.GroupBox();
            this.timeNotationCheckBox = new System.Windows.Forms.CheckBox();
            this.outputFormatCheckBox = new System.Windows.Forms.CheckBox();
            this.japaneseCalendarDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.zeroAddDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.kanjiDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.outputFormatComboBox = new System.Windows.Forms.ComboBox();
            this.executeButton = new System.Windows.Forms.Button();
            this.baseDaytimeInputGroupBox = new System.Windows.Forms.GroupBox();
            this.dbFieldComboBox = new System.Windows.Forms.ComboBox();
            this.directInputRadioButton = new System.Windows.Forms.RadioButton();
            this.directInputTimeDTPicker = new System.Windows.Forms.DateTimePicker();
            this.dbInputRadioButton = new System.Windows.Forms.RadioButton();
            this.directInputTimeLabel = new System.Windows.Forms.Label();
            this.directInputDateDTPicker = new System.Windows.Forms.DateTimePicker();
            this.directInputDateLabel = new System.Windows.Forms.Label();
            this.calculationGroupBox = new System.Windows.Forms.GroupBox();
            this.daytimeFluctuationNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.plusMinusComboBox = new System.Windows.Forms.ComboBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.dbFluctuationFieldComboBox = new System.Windows.Forms.ComboBox();
            this.previewGroupBox = new System.Windows.Forms.GroupBox();
            this.baseDaytimeTextBox = new System.Windows.Forms.TextBox();
            this.afterCulcDaytimeTextBox = new System.Windows.Forms.TextBox();
            this.afterCulcDaytimeLabel = new System.Windows.Forms.Label();
            this.baseDaytimeLabel = new System.Windows.Forms.Label();
            this.dbDaytimeComboBox = new System.Windows.Forms.ComboBox();
            this.directInputFluctuationRadioButton = new System.Windows.Forms.RadioButton();
            this.deleteButton = new System.Windows.Forms.Button();
            this.dbInputFluctuationRadioButton = new System.Windows.Forms.RadioButton();
            this.clearButton = new System.Windows.Forms.Button();
            this.entryButton = new System.Windows.Forms.Button();
            this.daytimeComboBox = new System.Windows.Forms.ComboBox();
            this.calculateListBox = new System.Windows.Forms.ListBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.outputFormatGroupBox.SuspendLayout();
            this.baseDaytimeInputGroupBox.SuspendLayout();
            this.calculationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daytimeFluctuationNumUpDown)).BeginInit();
            this.previewGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputFormatGroupBox
            // 
            this.outputFormatGroupBox.Controls.Add(this.timeNotationCheckBox);
            this.outputFormatGroupBox.Controls.Add(this.outputFormatCheckBox);
            this.outputFormatGroupBox.Controls.Add(this.japaneseCalendarDisplayCheckBox);
            this.outputFormatGroupBox.Controls.Add(this.zeroAddDisplayCheckBox);
            this.outputFormatGroupBox.Controls.Add(this.kanjiDisplayCheckBox);
            this.outputFormatGroupBox.Controls.Add(this.outputFormatComboBox);
            this.outputFormatGroupBox.Location = new System.Drawing.Point(12, 170);
            this.outputFormatGroupBox.Name = "outputFormatGroupBox";
            this.outputFormatGroupBox.Size = new System.Drawing.Size(255, 146);
            this.outputFormatGroupBox.TabIndex = 3;
            this.outputFormatGroupBox.TabStop = false;
            this.outputFormatGroupBox.Text = "出力フォーマット設定";
            // 
            // timeNotationCheckBox
            // 
            this.timeNotationCheckBox.AutoSize = true;
            this.timeNotationCheckBox.Location = new System.Drawing.Point(119, 88);
            this.timeNotationCheckBox.Name = "timeNotationCheckBox";
            this.timeNotationCheckBox.Size = new System.Drawing.Size(103, 16);
            this.timeNotationCheckBox.TabIndex = 6;
            this.timeNotationCheckBox.Text = "24時間表記（&T）";
            this.timeNotationCheckBox.UseVisualStyleBackColor = true;
            this.timeNotationCheckBox.CheckedChanged += new System.EventHandler(this.timeNotationCheckBox_CheckedChanged);
            // 
            // outputFormatCheckBox
            // 
            this.outputFormatCheckBox.AutoSize = true;
            this.outputFormatCheckBox.Location = new System.Drawing.Point(8, 18);
            this.outputFormatCheckBox.Name = "outputFormatCheckBox";
            this.outputFormatCheckBox.Size = new System.Drawing.Size(139, 16);
            this.outputFormatCheckBox.TabIndex = 0;
            this.outputFormatCheckBox.Text = "出力フォーマット指定(&M)";
            this.outputFormatCheckBox.UseVisualStyleBackColor = true;
            this.outputFormatCheckBox.CheckedChanged += new System.EventHandler(this.outputFormatCheckBox_CheckedChanged);
            // 
            // japaneseCalendarDisplayCheckBox
            // 
            this.japaneseCalendarDisplayCheckBox.AutoSize = true;
            this.japaneseCalendarDisplayCheckBox.Location = new System.Drawing.Point(22, 88);
            this.japaneseCalendarDisplayCheckBox.Name = "japaneseCalendarDisplayCheckBox";
            this.japaneseCalendarDisplayCheckBox.Size = new System.Drawing.Size(89, 16);
            this.japaneseCalendarDisplayCheckBox.TabIndex = 5;
            this.japaneseCalendarDisplayCheckBox.Text = "和暦表示(&W)";
            this.japaneseCalendarDisplayCheckBox.UseVisualStyleBackColor = true;
            this.japaneseCalendarDisplayCheckBox.CheckedChanged += new System.EventHandler(this.japaneseCalendarDisplayCheckBox_CheckedChanged);
            // 
            // zeroAddDisplayCheckBox
            // 
            this.zeroAddDisplayCheckBox.AutoSize = true;
            this.zeroAddDisplayCheckBox.Location = new System.Drawing.Point(22, 66);
            this.zeroAddDisplayCheckBox.Name = "zeroAddDisplayCheckBox";
            this.zeroAddDisplayCheckBox.Size = new System.Drawing.Size(91, 16);
            this.zeroAddDisplayCheckBox.TabIndex = 3;
            this.zeroAddDisplayCheckBox.Text = "0埋め表示(&Z)";
            this.zeroAddDisplayCheckBox.UseVisualStyleBackColor = true;
            this.zeroAddDisplayCheckBox.CheckedChanged += new System.EventHandler(this.zeroAddDisplayCheckBox_CheckedChanged);
            // 
            // kanjiDisplayCheckBox
            // 
            this.kanjiDisplayCheckBox.AutoSize = true;
            this.kanjiDisplayCheckBox.Location = new System.Drawing.Point(119, 66);
            this.kanjiDisplayCheckBox.Name = "kanjiDisplayCheckBox";
            this.kanjiDisplayCheckBox.Size = new System.Drawing.Size(99, 16);
            this.kanjiDisplayCheckBox.TabIndex = 4;
            this.kanjiDisplayCheckBox.Text = "年月日表示(&J)";
            this.kanjiDisplayCheckBox.UseVisualStyleBackColor = true;
            this.kanjiDisplayCheckBox.CheckedChanged += new System.EventHandler(this.kanjiDisplayCheckBox_CheckedChanged);
            // 
            // outputFormatComboBox
            // 
            this.outputFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputFormatComboBox.FormattingEnabled = true;
            this.outputFormatComboBox.Location = new System.Drawing.Point(22, 40);
            this.outputFormatComboBox.Name = "outputFormatComboBox";
            this.outputFormatComboBox.Size = new System.Drawing.Size(216, 20);
            this.outputFormatComboBox.TabIndex = 2;
            this.outputFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.outputFormatComboBox_SelectedIndexChanged);
            // 
            // executeButton
            // 
            this.executeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.executeButton.Location = new System.Drawing.Point(424, 333);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(81, 21);
            this.executeButton.TabIndex = 0;
            this.executeButton.Text = "OK";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.executeButton_Click);
            // 
            // baseDaytimeInputGroupBox
            // 
            this.baseDaytimeInputGroupBox.Controls.Add(this.dbFieldComboBox);
            this.baseDaytimeInputGroupBox.Controls.Add(this.directInputRadioButton);
            this.baseDaytimeInputGroupBox.Controls.Add(this.directInputTimeDTPicker);
            this.baseDaytimeInputGroupBox.Controls.Add(this.dbInputRadioButton);
            this.baseDaytimeInputGroupBox.Controls.Add(this.directInputTimeLabel);
            this.baseDaytimeInputGroupBox.Controls.Add(this.directInputDateDTPicker);
            this.baseDaytimeInputGroupBox.Controls.Add(this.directInputDateLabel);
            this.baseDaytimeInputGroupBox.Location = new System.Drawing.Point(12, 12);
            this.baseDaytimeInputGroupBox.Name = "baseDaytimeInputGroupBox";
            this.baseDaytimeInputGroupBox.Size = new System.Drawing.Size(255, 144);
            this.baseDaytimeInputGroupBox.TabIndex = 2;
            this.baseDaytimeInputGroupBox.TabStop = false;
            this.baseDaytimeInputGroupBox.Text = "基準日時設定";
            // 
            // dbFieldComboBox
            // 
            this.dbFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbFieldComboBox.FormattingEnabled = true;
            this.dbFieldComboBox.Items.AddRange(new object[] {
            "サンプルフィールドA",
            "サンプルフィールドB",
            "サンプルフィールドC"});
            this.dbFieldComboBox.Location = new System.Drawing.Point(22, 40);
            this.dbFieldComboBox.Name = "dbFieldComboBox";
            this.dbFieldComboBox.Size = new System.Drawing.Size(216, 20);
            this.dbFieldComboBox.TabIndex = 1;
            this.dbFieldComboBox.SelectedIndexChanged += new System.EventHandler(this.dbFieldComboBox_SelectedIndexChanged);
            // 
            // directInputRadioButton
            // 
            this.directInputRadioButton.AutoSize = true;
            this.directInputRadioButton.Location = new System.Drawing.Point(8, 66);
            this.directInputRadioButton.Name = "directInputRadioButton";
            this.directInputRadioButton.Size = new System.Drawing.Size(82, 16);
            this.directInputRadioButton.TabIndex = 2;
            this.directInputRadioButton.TabStop = true;
            this.directInputRadioButton.Text = "直接入力(&I)";
            this.directInputRadioButton.UseVisualStyleBackColor = true;
            // 
            // directInputTimeDTPicker
            // 
            this.directInputTimeDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.directInputTimeDTPicker.Location = new System.Drawing.Point(84, 107);
            this.directInputTimeDTPicker.Name = "directInputTimeDTPicker";
            this.directInputTimeDTPicker.ShowUpDown = true;
            this.directInputTimeDTPicker.Size = new System.Drawing.Size(154, 19);
            this.directInputTimeDTPicker.TabIndex = 6;
            this.directInputTimeDTPicker.ValueChanged += new System.EventHandler(this.directInputTimeDTPicker_ValueChanged);
            // 
            // dbInputRadioButton
            // 
            this.dbInputRadioButton.AutoSize = true;
            this.dbInputRadioButton.Location = new System.Drawing.Point(8, 18);
            this.dbInputRadioButton.Name = "dbInputRadioButton";
            this.dbInputRadioButton.Size = new System.Drawing.Size(164, 16);
            this.dbInputRadioButton.TabIndex = 0;
            this.dbInputRadioButton.TabStop = true;
            this.dbInputRadioButton.Text = "データベースフィールド指定(&B)";
            this.dbInputRadioButton.UseVisualStyleBackColor = true;
            this.dbInputRadioButton.CheckedChanged += new System.EventHandler(this.dbInputRadioButton_CheckedChanged);
            // 
            // directInputTimeLabel
            // 
            this.directInputTimeLabel.AutoSize = true;
            this.directInputTimeLabel.Location = new System.Drawing.Point(20, 107);
            this.directInputTimeLabel.Name = "directInputTimeLabel";
            this.directInputTimeLabel.Size = new System.Drawing.Size(45, 12);
            this.directInputTimeLabel.TabIndex = 5;
            this.directInputTimeLabel.Text = "時間(&H)";
            // 
            // directInputDateDTPicker
            // 
            this.directInputDateDTPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.directInputDateDTPicker.Location = new System.Drawing.Point(84, 82);
            this.directInputDateDTPicker.Name = "directInputDateDTPicker";
            this.directInputDateDTPicker.Size = new System.Drawing.Size(154, 19);
            this.directInputDateDTPicker.TabIndex = 4;
            this.directInputDateDTPicker.Value = new System.DateTime(2011, 2, 24, 0, 0, 0, 0);
            this.directInputDateDTPicker.ValueChanged += new System.EventHandler(this.directInputDateDTPicker_ValueChanged);
            // 
            // directInputDateLabel
            // 
            this.directInputDateLabel.AutoSize = true;
            this.directInputDateLabel.Location = new System.Drawing.Point(20, 85);
            this.directInputDateLabel.Name = "directInputDateLabel";
            this.directInputDateLabel.Size = new System.Drawing.Size(44, 12);
            this.directInputDateLabel.TabIndex = 3;
            this.directInputDateLabel.Text = "日付(&Y)";
            // 
            // calculationGroupBox
            // 
            this.calculationGroupBox.Controls.Add(this.daytimeFluctuationNumUpDown);
            this.calculationGroupBox.Controls.Add(this.plusMinusComboBox);
            this.calculationGroupBox.Controls.Add(this.updateButton);
            this.calculationGroupBox.Controls.Add(this.dbFluctuationFieldComboBox);
            this.calculationGroupBox.Controls.Add(this.previewGroupBox);
            this.calculationGroupBox.Controls.Add(this.dbDaytimeComboBox);
            this.calculationGroupBox.Controls.Add(this.directInputFluctuationRadioButton);
            this.calculationGroupBox.Controls.Add(this.deleteButton);
            this.calculationGroupBox.Controls.Add(this.dbInputFluctuationRadioButton);
            this.calculationGroupBox.Controls.Add(this.clearButton);
            this.calculationGroupBox.Controls.Add(this.entryButton);
            this.calculationGroupBox.Controls.Add(this.daytimeComboBox);
            this.calculationGroupBox.Controls.Add(this.calculateListBox);
            this.calculationGroupBox.Location = new System.Drawing.Point(281, 14);
            this.calculationGroupBox.Name = "calculationGroupBox";
            this.calculationGroupBox.Size = new System.Drawing.Size(311, 305);
            this.calculationGroupBox.TabIndex = 4;
            this.calculationGroupBox.TabStop = false;
            this.calculationGroupBox.Text = "計算設定";
            // 
            // daytimeFluctuationNumUpDown
            // 
            this.daytimeFluctuationNumUpDown.Location = new System.Drawing.Point(29, 108);
            this.daytimeFluctuationNumUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.daytimeFluctuationNumUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.daytimeFluctuationNumUpDown.Name = "daytimeFluctuationNumUpDown";
            this.daytimeFluctuationNumUpDown.Size = new System.Drawing.Size(64, 19);
            this.daytimeFluctuationNumUpDown.TabIndex = 2;
            this.daytimeFluctuationNumUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.daytimeFluctuationNumUpDown.Enter += new System.EventHandler(this.daytimeFluctuationNumUpDown_Enter);
            // 
            // plusMinusComboBox
            // 
            this.plusMinusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plusMinusComboBox.FormattingEnabled = true;
            this.plusMinusComboBox.Items.AddRange(new object[] {
            "+",
            "-"});
            this.plusMinusComboBox.Location = new System.Drawing.Point(156, 108);
            this.plusMinusComboBox.Name = "plusMinusComboBox";
            this.plusMinusComboBox.Size = new System.Drawing.Size(51, 20);
            this.plusMinusComboBox.TabIndex = 4;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(187, 209);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(98, 21);
            this.updateButton.TabIndex = 10;
            this.updateButton.Text = "更新(&U)";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // dbFluctuationFieldComboBox
            // 
            this.dbFluctuationFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbFluctuationFieldComboBox.FormattingEnabled = true;
            this.dbFluctuationFieldComboBox.Items.AddRange(new object[] {
            "サン",
            "プル",
            "サンプル"});
            this.dbFluctuationFieldComboBox.Location = new System.Drawing.Point(29, 156);
            this.dbFluctuationFieldComboBox.Name = "dbFluctuationFieldComboBox";
            this.dbFluctuationFieldComboBox.Size = new System.Drawing.Size(155, 20);
            this.dbFluctuationFieldComboBox.TabIndex = 6;
            // 
            // previewGroupBox
            // 
            this.previewGroupBox.Controls.Add(this.baseDaytimeTextBox);
            this.previewGroupBox.Controls.Add(this.afterCulcDaytimeTextBox);
            this.previewGroupBox.Controls.Add(this.afterCulcDaytimeLabel);
            this.previewGroupBox.Controls.Add(this.baseDaytimeLabel);
            this.previewGroupBox.Location = new System.Drawing.Point(12, 18);
            this.previewGroupBox.Name = "previewGroupBox";
            this.previewGroupBox.Size = new System.Drawing.Size(284, 62);
            this.previewGroupBox.TabIndex = 0;
            this.previewGroupBox.TabStop = false;
            this.previewGroupBox.Text = "プレビュー";
            // 
            // baseDaytimeTextBox
            // 
            this.baseDaytimeTextBox.BackColor = System.Drawing.SystemColors.MenuBar;
            this.baseDaytimeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.baseDaytimeTextBox.Location = new System.Drawing.Point(91, 12);
            this.baseDaytimeTextBox.Name = "baseDaytimeTextBox";
            this.baseDaytimeTextBox.ReadOnly = true;
            this.baseDaytimeTextBox.Size = new System.Drawing.Size(180, 19);
            this.baseDaytimeTextBox.TabIndex = 1;
            this.baseDaytimeTextBox.TabStop = false;
            // 
            // afterCulcDaytimeTextBox
            // 
            this.afterCulcDaytimeTextBox.BackColor = System.Drawing.SystemColors.MenuBar;
            this.afterCulcDaytimeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.afterCulcDaytimeTextBox.Location = new System.Drawing.Point(91, 38);
            this.afterCulcDaytimeTextBox.Name = "afterCulcDaytimeTextBox";
            this.afterCulcDaytimeTextBox.ReadOnly = true;
            this.afterCulcDaytimeTextBox.Size = new System.Drawing.Size(180, 19);
            this.afterCulcDaytimeTextBox.TabIndex = 3;
            this.afterCulcDaytimeTextBox.TabStop = false;
            // 
            // afterCulcDaytimeLabel
            // 
            this.afterCulcDaytimeLabel.AutoSize = true;
            this.afterCulcDaytimeLabel.Location = new System.Drawing.Point(6, 41);
            this.afterCulcDaytimeLabel.Name = "afterCulcDaytimeLabel";
            this.afterCulcDaytimeLabel.Size = new System.Drawing.Size(79, 12);
            this.afterCulcDaytimeLabel.TabIndex = 2;
            this.afterCulcDaytimeLabel.Text = "計算後日時　：";
            // 
            // baseDaytimeLabel
            // 
            this.baseDaytimeLabel.AutoSize = true;
            this.baseDaytimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.baseDaytimeLabel.Location = new System.Drawing.Point(6, 15);
            this.baseDaytimeLabel.Name = "baseDaytimeLabel";
            this.baseDaytimeLabel.Size = new System.Drawing.Size(79, 12);
            this.baseDaytimeLabel.TabIndex = 0;
            this.baseDaytimeLabel.Text = "基準日時　   ：";
            // 
            // dbDaytimeComboBox
            // 
            this.dbDaytimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbDaytimeComboBox.FormattingEnabled = true;
            this.dbDaytimeComboBox.Location = new System.Drawing.Point(190, 156);
            this.dbDaytimeComboBox.Name = "dbDaytimeComboBox";
            this.dbDaytimeComboBox.Size = new System.Drawing.Size(51, 20);
            this.dbDaytimeComboBox.TabIndex = 7;
            // 
            // directInputFluctuationRadioButton
            // 
            this.directInputFluctuationRadioButton.AutoSize = true;
            this.directInputFluctuationRadioButton.Location = new System.Drawing.Point(12, 86);
            this.directInputFluctuationRadioButton.Name = "directInputFluctuationRadioButton";
            this.directInputFluctuationRadioButton.Size = new System.Drawing.Size(98, 16);
            this.directInputFluctuationRadioButton.TabIndex = 1;
            this.directInputFluctuationRadioButton.TabStop = true;
            this.directInputFluctuationRadioButton.Text = "増減値入力(&E)";
            this.directInputFluctuationRadioButton.UseVisualStyleBackColor = true;
            this.directInputFluctuationRadioButton.CheckedChanged += new System.EventHandler(this.directInputFluctuationRadioButton_CheckedChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(187, 236);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(98, 21);
            this.deleteButton.TabIndex = 11;
            this.deleteButton.Text = "リスト削除(&D)";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // dbInputFluctuationRadioButton
            // 
            this.dbInputFluctuationRadioButton.AutoSize = true;
            this.dbInputFluctuationRadioButton.Location = new System.Drawing.Point(12, 134);
            this.dbInputFluctuationRadioButton.Name = "dbInputFluctuationRadioButton";
            this.dbInputFluctuationRadioButton.Size = new System.Drawing.Size(199, 16);
            this.dbInputFluctuationRadioButton.TabIndex = 5;
            this.dbInputFluctuationRadioButton.TabStop = true;
            this.dbInputFluctuationRadioButton.Text = "データベース増減値フィールド指定(&F)";
            this.dbInputFluctuationRadioButton.UseVisualStyleBackColor = true;
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(187, 263);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(98, 21);
            this.clearButton.TabIndex = 12;
            this.clearButton.Text = "クリア(&C)";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // entryButton
            // 
            this.entryButton.Location = new System.Drawing.Point(187, 182);
            this.entryButton.Name = "entryButton";
            this.entryButton.Size = new System.Drawing.Size(98, 21);
            this.entryButton.TabIndex = 9;
            this.entryButton.Text = "リスト追加(&A)";
            this.entryButton.UseVisualStyleBackColor = true;
            this.entryButton.Click += new System.EventHandler(this.entryButton_Click);
            // 
            // daytimeComboBox
            // 
            this.daytimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.daytimeComboBox.FormattingEnabled = true;
            this.daytimeComboBox.Location = new System.Drawing.Point(99, 108);
            this.daytimeComboBox.Name = "daytimeComboBox";
            this.daytimeComboBox.Size = new System.Drawing.Size(51, 20);
            this.daytimeComboBox.TabIndex = 3;
            // 
            // calculateListBox
            // 
            this.calculateListBox.FormattingEnabled = true;
            this.calculateListBox.ItemHeight = 12;
            this.calculateListBox.Location = new System.Drawing.Point(12, 182);
            this.calculateListBox.Name = "calculateListBox";
            this.calculateListBox.Size = new System.Drawing.Size(169, 112);
            this.calculateListBox.TabIndex = 8;
            this.calculateListBox.SelectedIndexChanged += new System.EventHandler(this.calculateListBox_SelectedIndexChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(511, 333);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(81, 21);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(13, 329);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(580, 1);
            this.panel3.TabIndex = 57;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Location = new System.Drawing.Point(13, 328);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(580, 1);
            this.panel4.TabIndex = 56;
            // 
            // MacroWizardDaytimeCalcDialog
            // 
            this.AcceptButton = this.executeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(604, 361);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.outputFormatGroupBox);
            this.Controls.Add(this.executeButton);
            this.Controls.Add(this.baseDaytimeInputGroupBox);
            this.Controls.Add(this.calculationGroupBox);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroWizardDaytimeCalcDialog";
            this.Text = "マクロウィザード 日付計算";
            this.Load += new System.EventHandler(this.MacroWizardDayTimeCalcDialog_Load);
            this.outputFormatGroupBox.ResumeLayout(false);
            this.outputFormatGroupBox.PerformLayout();
            this.baseDaytimeInputGroupBox.ResumeLayout(false);
            this.baseDaytimeInputGroupBox.PerformLayout();
            this.calculationGroupBox.ResumeLayout(false);
            this.calculationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daytimeFluctuationNumUpDown)).EndInit();
            this.previewGroupBox.ResumeLayout(false);
            this.previewGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
