/*
 * Edits one barcode frame: the FieldBarcodeAd held in the frame's InternalParts. Initialize copies
 * the barcode's data type, code type, cell pitch, adjustment, quiet zone and colours into the
 * controls while _initializing is set. Handlers that check that flag then skip writing back. Later
 * user events write each change into the barcode, mostly inside _parts.BeginUpdate/EndUpdate, and
 * call UpdateDrawParam. That call lets the barcode recompute and echoes the clamped adjustment
 * back into cellAdjust. The dot and mm cell pitch spinners drive each other, and each detaches the
 * other's ValueChanged handler while it rewrites that spinner. Initialize must run before any
 * barcode handler, because they all read _parts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using ConfigSettings = EvvoDex.Core.Parts.Frames.ConfigSettings;

namespace EvvoDex.Template {
	/// <summary>
	/// バーコードの共通設定コントロール
	/// </summary>
	public partial class BarcodeAdCommonPanel : System.Windows.Forms.UserControl {

		/// <summary>
		/// Set only for the length of Initialize. Handlers that test it return early, so the
		/// programmatic control updates made there neither write back into the barcode nor redraw.
		/// A nested Initialize call returns at once.
		/// </summary>
		private bool _initializing = false;
		/// <summary>
		/// Frame being edited, assigned only in Initialize; its InternalParts must be a
		/// FieldBarcodeAd, because every barcode handler casts it to that type.
		/// </summary>
		private DataFrame _parts;					/// 差し込み枠
		/// <summary>
		/// Null means no merge columns. IsColumnsNameChanged then reports a change, so Initialize
		/// leaves listBox1 empty. The array is also passed to the macro wizard.
		/// </summary>
		private string[] _columnNames = null;		/// 列名リスト
		private List<string> oneLineData;			/// １行データ
		/// <summary>
		/// mm spinner value recorded after the last dot/mm sync. cellPitch_mm_ValueChanged compares
		/// the new value with it to tell a single spin step (exactly one Increment, 0.01) from a
		/// typed value.
		/// </summary>
		private decimal mmCellPitchNumeric_oldValue;

		private int _dpiMinimum = Properties.Settings.Default.CellPitchRes_Minimum;
		private int _dpiMaximum = Properties.Settings.Default.CellPitchRes_Maximum;


		#region コード一覧
		/// <summary>
		/// QRコード、Maxi、PDF417、DataMatrixのリストコード
		/// </summary>
		static protected internal ReadOnlyCollection<QrMakerCodeList> CodeList = new ReadOnlyCollection<QrMakerCodeList>(new QrMakerCodeList[] {
			new QrMakerCodeList(QRMAKERADLib.enumCodeType.QR, "QR Code"),
			new QrMakerCodeList(QRMAKERADLib.enumCodeType.MaxiCode, "MaxiCode"),
			new QrMakerCodeList(QRMAKERADLib.enumCodeType.PDF417, "PDF417"),
			new QrMakerCodeList(QRMAKERADLib.enumCodeType.DataMatrix, "DataMatrix"),
		});
		/// <summary>
		/// GS1コード一覧
		/// </summary>
		static protected internal ReadOnlyCollection<GS1CodeType> gs1CodeList = new ReadOnlyCollection<GS1CodeType>(new GS1CodeType[] {
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 1, "Omnidirectional"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 2, "Truncated"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 3, "Stacked"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 4, "StackedOmni"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 5, "Limited"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 6, "Expanded"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.RSS, 7, "ExpandedStk"),

			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 1, "Composite CCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 2, "Composite CCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 3, "TrncCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 4, "TrncCmpCCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 5, "StkCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 6, "StkCmpCCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 7, "StkOmniCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 8, "StkOmniCmpCCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 9, "LmtCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 10, "LmtCmpCCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 11, "ExpCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 12, "ExpCmpCCB"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 13, "ExpStkCmpCCA"),
			new GS1CodeType(QRMAKERADLib.enumCodeType.Composite, 14, "ExpStkCmpCCB"),
		});
		/// <summary>
		/// QRコードモデルナンバーリスト
		/// </summary>
		static protected internal ReadOnlyCollection<QRModelNoItem> qrModeNoItemlList = new ReadOnlyCollection<QRModelNoItem>(new QRModelNoItem[] {
			new QRModelNoItem(QRMAKERADLib.enumModelNo.modelNo1),
			new QRModelNoItem(QRMAKERADLib.enumModelNo.modelNo2),
			new QRModelNoItem(QRMAKERADLib.enumModelNo.modelNo3),
		});
		#endregion

		#region Propaty
		/// <summary>
		/// 1行データのリストをセット/取得します。
		/// </summary>
		public List<string> OneLineData {
			// Stores the reference as given; btnWizard_Click passes it to the macro wizard dialog.
			set {
				oneLineData = value;
			}
			get {
				return oneLineData;
			}
		}

		/// <summary>
		/// マクロ文を計算する際に使用するフィールド名
		/// (CFTConverterを使用する際に使用してください)
		/// </summary>
		public ArrayList FieldNames {
			// Initialize overwrites this with the barcode's own FieldNames, so a value set earlier
			// lasts only until the next Initialize.
			get {
				return _fieldNames;
			}
			set {
				_fieldNames = value;
			}
		}
		private ArrayList _fieldNames;

		/// <summary>
		/// マクロ文を計算する際に使用するフィールドデータ
		/// (CFTConverterを使用する際に使用してください)
		/// </summary>
		public ArrayList FieldDatas {
			get {
				return _fieldDatas;
			}
			set {
				// ArrayList does not overload ==, so this is a reference comparison and the same
				// list is not reassigned.
				if (_fieldDatas != value) {
					_fieldDatas = value;
				}
			}
		}
		private ArrayList _fieldDatas;

		 /// <summary>
		/// マクロの場合、拡張後のテキストを元にFrameサイズを決定する
		/// </summary>
		public bool LastSetFrameSizeToCharaSize {
			// Saved from barcode.FrameSizeToCharaSize when the data type switches to Variable or
			// Macro, and restored into the barcode when Fix is chosen again.
			get{ return _LastSetFrameSizeToCharaSize; }
			set{ _LastSetFrameSizeToCharaSize = value; }
		}
		private bool _LastSetFrameSizeToCharaSize = false;

		#endregion


		/// <summary>
		/// BarcodeAdCommonPanel コンストラクタ
		/// </summary>
		public BarcodeAdCommonPanel() {
			// Must run first: every control field used below is created here.
			InitializeComponent();

			//コードリストの登録
			this.comboCodeType.BeginUpdate();
			// Items are added in CodeList order, so combo index i always means CodeList[i];
			// codeType_SelectedIndexChanged and Initialize rely on that mapping.
			this.comboCodeType.Items.Clear();
			for(int i = 0 ; i < CodeList.Count ; i++){
				this.comboCodeType.Items.Add(CodeList[i].BarcodeName);
			}
			this.comboCodeType.EndUpdate();

			//カラーパレットの適用
			this.foreBColor.Colors = ColorPalette.Current.Colors;
			// Both colour buttons get the palette's colours, display size and file paths;
			// colorPalette_PaletteChanged repeats the same eight assignments when the palette
			// changes.
			this.foreBColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreBColor.UserFilePath = ColorPalette.UserPathName;
			this.foreBColor.DefaultFilePath = ColorPalette.DefaultPathName;
			this.foreWColor.Colors = ColorPalette.Current.Colors;
			this.foreWColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreWColor.UserFilePath = ColorPalette.UserPathName;
			this.foreWColor.DefaultFilePath = ColorPalette.DefaultPathName;

			//差し込み列の表示位置を入力データ枠に合わせる
			this.groupBox4.Location = this.inputGroupBox.Location;

			// The GS1CodeType values themselves are stored, not strings, so SelectedItem can be
			// cast back and the combo index equals the gs1CodeList index found by
			// GetGs1CodetypeListIndex. The ToString override supplies the visible text.
			this.comboGS1Model.BeginUpdate();
			this.comboGS1Model.Items.Clear();
			for(int i = 0 ; i < gs1CodeList.Count ; i++){
				this.comboGS1Model.Items.Add(gs1CodeList[i]);
			}
			this.comboGS1Model.EndUpdate();

			// The QR model combo is filled only for CARD_SE; Initialize shows and selects it only
			// under the same condition.
			if( Program.pType == PRODUCT_TYPE.CARD_SE ){ // QRモデルNo
				this.comboQRModel.BeginUpdate();
				this.comboQRModel.Items.Clear();
				for(int i = 0 ; i < qrModeNoItemlList.Count ; i++){
					this.comboQRModel.Items.Add(qrModeNoItemlList[i]);
				}
				this.comboQRModel.EndUpdate();
			}
			// Static event subscription; Dispose removes it so the palette no longer holds this
			// control.
			ColorPalette.PaletteChanged += new EventHandler(colorPalette_PaletteChanged);

			SetImeMode();

			// Hidden whatever Initialize later sets for its Enabled and Checked state.
			frameSizeToCharaSizeCheck.Visible = false ;
		}


		/// <summary>
		/// 初期化を行います
		/// </summary>
		/// <param name="parts"></param>
		/// <param name="columnNames"></param>
		public void Initialize(DataFrame parts, string[] columnNames) {
			// Re-entrancy guard: a call made while a previous Initialize is still running is
			// ignored.
			if (_initializing) {
				return;
			}
			_initializing = true;

			_parts = parts;
			_columnNames = columnNames;
			// Throws InvalidCastException if the frame does not hold a FieldBarcodeAd.
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;
			FieldDatas = barcode.FieldDatas;
			FieldNames = barcode.FieldNames;

			// Only the display changes here: radioButton_CheckedChanged returns while
			// _initializing is set. MacroCtrlChange then checks the button that matches DataType.
			this.radioButton1.Checked = false;
			this.radioButton3.Checked = false;

			//データ種類
			if (barcode.DataType == DataTypes.Fix) {
				MacroCtrlChange(DataTypes.Fix);
				this.textBox1.Text = barcode.FixedText;
				ChangeCtrlSize(true);
			}
			else if (barcode.DataType == DataTypes.Variable) {
				MacroCtrlChange(DataTypes.Variable);
				this.textBox1.Text = barcode.VariableText;
			}
			else if (barcode.DataType == DataTypes.Macro) {
				ChangeCtrlSize(false);
				MacroCtrlChange(DataTypes.Macro);

				// The box is overwritten only when its text differs and the stored expression is
				// not empty; an empty stored expression keeps the box's current text. Setting Text
				// fires macroValueTextBox_TextChanged, which has no _initializing check and writes
				// the expression back to the barcode.
				if(this.macroValueTextBox.Text != barcode.MacroExpression) {
					if(barcode.MacroExpression != string.Empty){
						this.macroValueTextBox.Text = barcode.MacroExpression;
					}
				}
				// Overwrites whatever macroValueTextBox_TextChanged put in textBox1 with the
				// barcode's current macro result.
				this.textBox1.Text = barcode.MacroAns;
			}

			//コードの種類

			int listIndex = 0;

			// Selects which of the three overlapping combos is shown. RSS and Composite use the
			// GS1 list. Any other type uses the QR model list on CARD_SE, or the code type list
			// otherwise.
			switch(barcode.CodeType){
				case QRMAKERADLib.enumCodeType.RSS :
					this.comboCodeType.Visible = false;
					this.comboGS1Model.Visible = true;
					this.comboQRModel.Visible = false;

					// A sub-model not in gs1CodeList is reset to the first model and stored in the
					// barcode. Setting SelectedIndex fires comboGS1Model_SelectedIndexChanged
					// despite _initializing; it writes the same type back, and
					// SetTypeChecngeDefaultCellPicth runs only if type or sub-type differ.
					listIndex = GetGs1CodetypeListIndex(barcode.CodeType, (uint)barcode.RssModel);
					if(listIndex == -1){
						barcode.RssModel = QRMAKERADLib.enumRSSModel.modelRSS1;
						this.comboGS1Model.SelectedIndex = GetGs1CodetypeListIndex(barcode.CodeType, (uint)barcode.RssModel);
					}
					else{
						this.comboGS1Model.SelectedIndex = listIndex;
					}
					break;
				case QRMAKERADLib.enumCodeType.Composite :
					this.comboCodeType.Visible = false;
					this.comboGS1Model.Visible = true;
					this.comboQRModel.Visible = false;

					listIndex = GetGs1CodetypeListIndex(barcode.CodeType, (uint)barcode.CompositeModel);
					if(listIndex == -1){
						barcode.CompositeModel = QRMAKERADLib.enumCompositeModel.modelCC1;
						this.comboGS1Model.SelectedIndex = GetGs1CodetypeListIndex(barcode.CodeType, (uint)barcode.CompositeModel);
					}
					else{
						this.comboGS1Model.SelectedIndex = listIndex;
					}
					break;
				default :
					if( Program.pType == PRODUCT_TYPE.CARD_SE ){ // QRモデルNo
						this.comboCodeType.Visible = false;
						this.comboGS1Model.Visible = false;
						this.comboQRModel.Visible = true;
						listIndex = GetQRCodetypeListIndex(barcode.ModelNo);
						if(listIndex == -1){
							// An unknown model number falls back to model 2. Setting SelectedIndex
							// runs comboQRModel_SelectedIndexChanged, which stores it and resets
							// the default cell pitch when the model changed.
							listIndex = GetQRCodetypeListIndex(QRMAKERADLib.enumModelNo.modelNo2); // デフォルト
						}
						this.comboQRModel.SelectedIndex = listIndex;
					}
					else{
						this.comboCodeType.Visible = true;
						this.comboGS1Model.Visible = false;
						this.comboQRModel.Visible = false;
						// GetCodetypeListIndex returns 0 for an unknown type. That selects
						// CodeList[0] (QR Code), and the check below stores that type in the
						// barcode. codeType_SelectedIndexChanged returns here because
						// _initializing is set.
						this.comboCodeType.SelectedIndex = GetCodetypeListIndex(barcode.CodeType);
						if((QRMAKERADLib.enumCodeType)CodeList[this.comboCodeType.SelectedIndex].CodeType != barcode.CodeType){
							barcode.CodeType = (QRMAKERADLib.enumCodeType)CodeList[this.comboCodeType.SelectedIndex].CodeType;
						}
					}
					break;
			}

			//差し込み列リストボックス初期化
			//列名リストに変化があったら、リスト項目更新
			if (IsColumnsNameChanged(listBox1)) {
				listBox1.Items.Clear();
				if (_columnNames != null) {
					listBox1.Items.AddRange(_columnNames);
				}
			}
			listBox1.SelectedIndex = -1;
			if (barcode.DataType == DataTypes.Variable && _columnNames != null) {
				// Maps the frame's data column to a list position. For example, ColumnIndex 5 with
				// DataColumnFirstIndex 2 selects item 3; a position outside the list selects
				// nothing.
				int i = _parts.ColumnIndex - ConfigSettings.FrameTable.DataColumnFirstIndex;
				if (i < 0 || i >= listBox1.Items.Count) {
					i = -1;
				}
				listBox1.SelectedIndex = i;
			}

			//初回配置時は現在の解像度でセルピッチと補正量を初期化する
			if(barcode.FirstArrange){
				// On first placement, the pitch is stored against the current application
				// resolution, and CellAdjust seeds both the auto and the manual adjustment. On
				// later placements, a changed resolution is converted, and the barcode redraws
				// only when ChangeResulution reports true.
				barcode.CellPitchRes = (int)Program.App_Resulution;
				barcode.CellPitchBase = (uint)barcode.CellPitch;
				barcode.FirstArrange = false;
				barcode.CellAdjustAuto = barcode.CellAdjust;
				barcode.CellAdjustManual = barcode.CellAdjust;
			}
			else{
				if(barcode.CellPitchRes != Program.App_Resulution){
					if (barcode.ChangeResulution(Program.App_Resulution)) {
						barcode.UpdateDrawParam();
					}
				}
			}

			//-----------------------------------
			InitialCellAdjustSet();
			this.radioButtonAdjustAuto.Checked = barcode.AutoSetting;
			// Set explicitly so one of the pair is checked even when the auto button's state did
			// not change.
			this.radioButtonadjustManual.Checked = !this.radioButtonAdjustAuto.Checked ;
			SetCellAdjustEnable();
			InitialCellPitchSpinCtrlSet();

			//-----------------------------------
			this.labelPrinterDpi.Text = barcode.CellPitchRes.ToString() + "dpi";
			this.quietZone.Text = barcode.QuietZone.ToString();
			this.foreBColor.Color = barcode.ForeBColor;
			this.foreWColor.Color = barcode.ForeWColor;

			// Must follow the data type setup: MaskCtrl reads barcode.DataType to choose between
			// the text input and the column list.
			MaskCtrl();

			UpdateDrawParam();

			InitGroupBoxBarAdjust();

			// Both branches disable the checkbox; for Variable and Macro the barcode's
			// FrameSizeToCharaSize flag is also cleared.
			if (barcode.DataType != DataTypes.Fix) {
				barcode.FrameSizeToCharaSize = false ;
				frameSizeToCharaSizeCheck.Enabled = false ;
			}
			else{
				frameSizeToCharaSizeCheck.Enabled = false ;
			}

			// If this changes Checked, frameSizeToCharaSizeCheck_CheckedChanged writes the flag
			// into the barcode and may recentre it; only its redraw is skipped during init.
			frameSizeToCharaSizeCheck.Checked = barcode.FrameSizeToCharaSize ;

			// Selects the whole text of the focused spinner, if it is one of the four; any other
			// control is left as it is.
			brcdNumericUpDowns_Enter( ActiveControl, null ) ;

			_initializing = false;
		}

		/// <summary>
		/// Hidden on CARD_SE and when the adjuster reports no support. Otherwise the labels show
		/// media type, adjustment value and paper type, each prefixed with "： ".
		/// </summary>
		private void InitGroupBoxBarAdjust(){
			if( Program.pType == PRODUCT_TYPE.CARD_SE ){ // QRモデルNo
				groupBoxBarAdjust.Visible = false;
			}
			else{
				if(BarcodePropertyAdjuster.ISupportBarAdujstValue == BarcodePropertyAdjuster.BarcodePropertyAdjusterAbilityStyle.Support){
					//若干複雑なのでコメントを
					//1、まず、高品位使用可能なら表示処理、不可能なら通常表記ができる
					//2、高品位使用可能なら設定値を見、使用するとなっていれば、高品位表記 高品位調整値は常に0なので、"0"を表示
					//   高品位使用不可能、もしくは使用不可能なら通常表記へ
					//3、通常表記の場合、調整が有効なら設定値を、それ以外なら0を表示
					groupBoxBarAdjust.Visible = true;
					if(BarcodePropertyAdjuster.GetUseHighQualityPaperEnable()){
						if(Program.ComSetting.UseHighQualityPaper){
							this.labelMediaType.Text = "： 高品位 " + Printing.CFTPrinterSDK.GetMediaTypeText(BarcodePropertyAdjuster.MediaType);
							this.labelAdjustValue.Text = "： 0";
						}
						else{
							this.labelMediaType.Text = "： " + Printing.CFTPrinterSDK.GetMediaTypeText(BarcodePropertyAdjuster.MediaType);
							if(BarcodePropertyAdjuster.GetBarAdjustEnable()){
								this.labelAdjustValue.Text = "： " + Program.ComSetting.BarcodeAdjust.ToString();
							}
							else{
								this.labelAdjustValue.Text = "： 0";
							}
						}
					}
					else{
						this.labelMediaType.Text = "： " + Printing.CFTPrinterSDK.GetMediaTypeText(BarcodePropertyAdjuster.MediaType);
						if(BarcodePropertyAdjuster.GetBarAdjustEnable()){
							this.labelAdjustValue.Text = "： " + Program.ComSetting.BarcodeAdjust.ToString();
						}
						else{
							this.labelAdjustValue.Text = "： 0";
						}
					}
					this.labelPaperType.Text = "： " + Printing.CFTPrinterSDK.GetPaperTypeText(BarcodePropertyAdjuster.PaperType);
				}
				else{//サポート不可能
					groupBoxBarAdjust.Visible = false;
				}
			}
		}

		/// <summary>
		/// マクロ文入力に応じてコントロールの状態を変更する
		/// </summary>
		private void MacroCtrlChange(DataTypes type) {
			// Each branch checks one data type button, then shows or hides the macro expression
			// box and wizard button. The Variable branch leaves textBox1's Enabled state as it
			// was.
			if (type == DataTypes.Fix) {
				this.radioButton1.Checked = true;
				this.textBox1.Enabled = true;
				this.macroValueTextBox.Enabled = false;
				this.macroValueTextBox.Visible = false;
				this.macroChangeValueGroupBox.Visible = false;
				this.macroChangeValueGroupBox.Enabled = false;
				this.btnWizard.Visible = false;
			} else if (type == DataTypes.Macro) {
				this.macroRadioButton.Checked = true;
				this.textBox1.Enabled = false;
				this.macroValueTextBox.Enabled = true;
				this.macroValueTextBox.Visible = true;
				this.macroChangeValueGroupBox.Visible = true;
				this.macroChangeValueGroupBox.Enabled = true;
				this.btnWizard.Visible = true;
			} else if (type == DataTypes.Variable) {
				this.radioButton3.Checked = true;
				this.macroValueTextBox.Enabled = false;
				this.macroValueTextBox.Visible = false;
				this.macroChangeValueGroupBox.Visible = false;
				this.macroChangeValueGroupBox.Enabled = false;
				this.btnWizard.Visible = false;
			}
			// Must run after the radio button is checked above, because the layout is chosen from
			// the Checked states.
			AdjustBelowMacroLocation();
		}

		/// <summary>
		/// マクロの数式入力フォームに従って、データ設定コントロールの移動を行う
		/// </summary>
		private void AdjustBelowMacroLocation() {
			// Stacks the common settings below whichever input area is shown, then the bar adjust
			// box below that. For Fix with the designer's sizes, Y = 118 + 161 + 6 = 285. With the
			// default 3-pixel margins, the bar adjust box goes to 285 + 220 + 3 + 3 = 511.
			if (this.radioButton1.Checked) {
				System.Drawing.Point p = new System.Drawing.Point() ;
				p.Y = this.inputGroupBox.Location.Y + this.inputGroupBox.Size.Height + 6;
				p.X = this.groupBoxCommonSetting.Location.X;
				this.groupBoxCommonSetting.Location = p;

				p.Y = this.groupBoxCommonSetting.Location.Y + this.groupBoxCommonSetting.Size.Height + this.groupBoxCommonSetting.Margin.Bottom + this.groupBoxBarAdjust.Margin.Top ;
				p.X = this.groupBoxBarAdjust.Location.X;
				this.groupBoxBarAdjust.Location = p;
			} else if (this.macroRadioButton.Checked) {
				System.Drawing.Point p = new System.Drawing.Point() ;
				// Places the settings under the wizard button: 285 + 23 + 3 + 3 = 314 with the
				// designer's sizes and default margins.
				p.Y = this.btnWizard.Location.Y + this.btnWizard.Size.Height + this.btnWizard.Margin.Bottom + this.groupBoxCommonSetting.Margin.Top ;
				p.X = this.groupBoxCommonSetting.Location.X;
				this.groupBoxCommonSetting.Location = p;

				p.Y = this.groupBoxCommonSetting.Location.Y + this.groupBoxCommonSetting.Size.Height + this.groupBoxCommonSetting.Margin.Top + this.groupBoxBarAdjust.Margin.Top ;
				p.X = this.groupBoxBarAdjust.Location.X;
				this.groupBoxBarAdjust.Location = p;
			} else {
				System.Drawing.Point p = new System.Drawing.Point() ;
				// groupBox4 was moved to inputGroupBox's location in the constructor and has the
				// same 161 height, so Variable gives the same Y as Fix.
				p.Y = this.groupBox4.Location.Y + this.groupBox4.Size.Height + 6;
				p.X = this.groupBoxCommonSetting.Location.X;
				this.groupBoxCommonSetting.Location = p;
				p.Y = this.groupBoxCommonSetting.Location.Y + this.groupBoxCommonSetting.Size.Height + this.groupBoxCommonSetting.Margin.Bottom + this.groupBoxBarAdjust.Margin.Top ;
				p.X = this.groupBoxBarAdjust.Location.X;
				this.groupBoxBarAdjust.Location = p;
			}
		}
		#region 制御関連
		/// <summary>
		/// ラジオボタンのチェックが変更になります
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButton_CheckedChanged(object sender, EventArgs e) {
			// Each switch raises this for both the button being unchecked and the one being
			// checked. The three main branches act only on the newly checked one. The block
			// further down handles Macro being unchecked.
			if (_initializing) {
				return;
			}

			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			//固定がクリックされた
			if ((sender == radioButton1) && (radioButton1.Checked)) {

				ChangeCtrlSize(true);
				// Restores the size-to-code flag that was saved when Fix was left.
				barcode.FrameSizeToCharaSize = LastSetFrameSizeToCharaSize ;

				_parts.BeginUpdate();

				this.textBox1.Enabled = true;

				btnWizard.Visible = false;
				barcode.DataType = DataTypes.Fix;
				this.textBox1.Text = barcode.FixedText;
				barcode.UpdateInputData();
				// Fixed data draws no frame outline; Variable and Macro use the default frame pen.
				_parts.Stroke = Pens.Transparent;
				_parts.EndUpdate(true);

			//可変がクリックされた
			} else if ((sender == radioButton3) && (radioButton3.Checked)) {

				LastSetFrameSizeToCharaSize = barcode.FrameSizeToCharaSize;

				groupBox4.Visible = true;
				_parts.BeginUpdate();

				barcode.DataType = DataTypes.Variable;
				// The merge text is taken from the frame's current text.
				barcode.VariableText = _parts.Text ;
				barcode.UpdateInputData();
				_parts.Stroke = ConfigSettings.FrameBase.DefaultPen ;
				_parts.EndUpdate(true);
			}
			//マクロがクリックされた
			else if ((sender == macroRadioButton) && (macroRadioButton.Checked)) {

				LastSetFrameSizeToCharaSize = barcode.FrameSizeToCharaSize;

				ChangeCtrlSize(false);
				this.textBox1.Enabled = false;

				btnWizard.Visible = true;
				_parts.BeginUpdate();
				barcode.DataType = DataTypes.Macro;

				// The macro is evaluated before MacroAns is read. Setting macroValueTextBox.Text
				// afterwards fires its TextChanged handler, which stores the expression again and
				// refreshes textBox1.
				barcode.MacroPreach();
				this.textBox1.Text = barcode.MacroAns;
				barcode.UpdateInputData();
				this.macroValueTextBox.Text = barcode.MacroExpression;
				_parts.Stroke = ConfigSettings.FrameBase.DefaultPen ;
				_parts.EndUpdate(true);
			}
			//固定が押された時の処理とは別に、マクロ式が前に戻るための処理
			if((sender == macroRadioButton) && !macroRadioButton.Checked){
				barcode.CodeRefresh = false;
				barcode.MacroExpression = this.macroValueTextBox.Text;
				barcode.CodeRefresh = true;
			}
			MaskCtrl();

			// Re-synced after every event so the wizard button matches the macro button whatever
			// branch ran.
			btnWizard.Visible = macroRadioButton.Checked;
		}

		/// <summary>
		/// true restores the designer's 161/137 heights. false shrinks the input box to 70 (118 +
		/// 70 = 188), so it ends above the macro expression box placed at Y = 190. Either way the
		/// column list is hidden.
		/// </summary>
		private void ChangeCtrlSize(bool state) {
			if (state) {
				inputGroupBox.Height = 161;
				textBox1.Height = 137;
			}
			else {
				inputGroupBox.Height = 70;
				textBox1.Height = 45;
			}
			groupBox4.Visible = false;

		}
		/// <summary>
		/// バーコードの種類のコンボボックスのチェックが変更になります
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void codeType_SelectedIndexChanged(object sender, EventArgs e) {
			// Maps the combo index to CodeList, copies the frame's bounds into the barcode, and
			// re-reads merge text for Variable. The default cell pitch is reset only when the type
			// actually changed.
			if (_initializing) {
				return;
			}
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			QRMAKERADLib.enumCodeType oldCodeType = barcode.CodeType;

			_parts.BeginUpdate();

			// コード種類選択
			barcode.CodeType = (QRMAKERADLib.enumCodeType)CodeList[this.comboCodeType.SelectedIndex].CodeType;

			// 座標情報取得
			barcode.Bounds = _parts.Bounds;

			if (barcode.DataType == DataTypes.Variable) {
				barcode.VariableText = _parts.Text ;
			}

			barcode.UpdateInputData();

			if(oldCodeType != barcode.CodeType){
				barcode.SetTypeChecngeDefaultCellPicth();
			}

			_parts.EndUpdate(true);
		}

		/// <summary>
		/// GS1モデルのコンボボックスのチェックが変更になります
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboGS1Model_SelectedIndexChanged(object sender, EventArgs e) {
			// No _initializing check, so it also runs when Initialize sets SelectedIndex. The
			// first switch returns unless the barcode is already RSS or Composite. For example,
			// Truncated RSS (sub-type 2) switched to "Composite CCA" stores Composite with
			// sub-type 1 and resets the default cell pitch.
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			QRMAKERADLib.enumCodeType oldCodeType = barcode.CodeType;
			uint oldCodeSuType;
			int selectIndex = this.comboGS1Model.SelectedIndex;

			switch(barcode.CodeType){
				case QRMAKERADLib.enumCodeType.RSS :
					oldCodeSuType = (uint)barcode.RssModel;
					break;
				case QRMAKERADLib.enumCodeType.Composite :
					oldCodeSuType = (uint)barcode.CompositeModel;
					break;
				default : 
					return;
			}
			GS1CodeType selGS1CodeType = (GS1CodeType)this.comboGS1Model.SelectedItem;

			uint selectCodeSubType = selGS1CodeType.CodeSubType;

			barcode.CodeType = selGS1CodeType.CodeType;
			switch(barcode.CodeType){
				case QRMAKERADLib.enumCodeType.RSS :
					barcode.RssModel = (QRMAKERADLib.enumRSSModel)selectCodeSubType;
					break;
				case QRMAKERADLib.enumCodeType.Composite :
					barcode.CompositeModel = (QRMAKERADLib.enumCompositeModel)selectCodeSubType;
					break;
				default : 
					return;
			}
			if((oldCodeType != barcode.CodeType) ||(oldCodeSuType != selectCodeSubType)){
				barcode.SetTypeChecngeDefaultCellPicth();
			}
		}

		/// <summary>
		/// コード文字列が変更になりました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_TextChanged(object sender, EventArgs e) {
			// Only fixed data is stored from the box; in Macro mode it shows MacroAns and in
			// Variable mode the data comes from the column.
			if (_initializing) {
				return;
			}
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)this._parts.InternalParts;

			if (barcode.DataType == DataTypes.Fix) {
				barcode.FixedText = this.textBox1.Text;
			}
		}

		/// <summary>
		/// 差し込み列が選択されました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
			if (_initializing) {
				return;
			}
			if (sender == listBox1) {
				// Keeps the text after the first ": ". For "3: Name", i = 1 and j = 7 − 3 = 4,
				// giving "Name". Without ": ", i = −1, and the text from index 1 on is used.
				string val = listBox1.SelectedItem.ToString();
				int i = val.IndexOf(": ");
				int j = val.Length - (i + 2);
				_parts.ColumnName = val.Substring(i + 2, j);
			}
		}

		/// <summary>
		/// バーコードの補正量及びquietZoneが変更になりました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void numericUpDowns_ValueChanged(object sender, EventArgs e) {
			// The designer wires cellAdjust and quietZone here. A cell adjustment goes into the
			// auto or manual slot matching AutoSetting. UpdateDrawParam then writes the barcode's
			// clamped value back into the spinner.
			if (_initializing) {
				return;
			}
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			if (sender == cellPitch_dot) {
				System.UInt32 newCP = Convert.ToUInt32(cellPitch_dot.Value);
				barcode.CellPitchBase = newCP;
				setCellAdjustMinMax((int)barcode.CellPitchBase);
				UpdateDrawParam();
			}
			else if (sender == cellAdjust) {
				if (barcode.AutoSetting){
					barcode.CellAdjustAuto = Convert.ToInt16(cellAdjust.Value);
				}
				else{
					barcode.CellAdjustManual = Convert.ToInt16(cellAdjust.Value);
				}

				UpdateDrawParam();
			}
			else if (sender == quietZone) {
				// The designer limits the quiet zone to 0–10; no redraw is requested here.
				barcode.QuietZone = Convert.ToInt16(quietZone.Value);
			}
		}

		/// <summary>
		/// 背景色またはバーの色のコントロールがクリックされました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorButtons_Click(object sender, EventArgs e) {
			// Wired to both buttons' ColorChanged. foreBColor sits beside the bar colour label and
			// feeds ForeBColor; foreWColor sits beside the background label and feeds ForeWColor.
			if (_initializing) {
				return;
			}
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)this._parts.InternalParts;

			if (sender == foreBColor) {
				barcode.ForeBColor = this.foreBColor.Color;

			} else if (sender == foreWColor) {
				barcode.ForeWColor = this.foreWColor.Color;
			}
		}

		/// <summary>
		/// バーコードのコード種類からコードリストのインデックスを割り出します
		/// </summary>
		/// <param name="codetypeValue">コード種類</param>
		/// <returns></returns>
		private int GetCodetypeListIndex(System.Enum codetypeValue) {
			// Compares names via ToString because CodeList stores types as System.Enum. When
			// nothing matches, the default 0 is returned, so unknown types map to the first entry.
			int listIndex = new int();

			for (int i = 0; i < CodeList.Count; i++) {
				if (CodeList[i].CodeType.ToString() == codetypeValue.ToString()) {
					listIndex = i;
					break;
				}
			}
			return listIndex;
		}

		/// <summary>
		/// comboGS1Modelコンボボックスから該当するGS1CodeTypeのインデックスを返す
		/// </summary>
		/// <param name="codeType"></param>
		/// <param name="codeSubType"></param>
		/// <returns></returns>
		private int GetGs1CodetypeListIndex(QRMAKERADLib.enumCodeType codeType, uint codeSubType){
			// Returns the first entry whose type and sub-type both match, or −1; Initialize treats
			// −1 as an unknown model and resets it.
			int listIndex = -1;

			for(int i = 0 ; i < gs1CodeList.Count ; i++){
				if(gs1CodeList[i].CodeType == codeType && gs1CodeList[i].CodeSubType == codeSubType){
					listIndex = i;
					break;

				}
			}
			return listIndex;
		}

		#endregion
		#region アイテム制御

		/// <summary>
		/// Positional comparison: the same names in another order, a different count or null column
		/// names all count as changed.
		/// </summary>
		private bool IsColumnsNameChanged(ListBox listBox) {
			bool ret = false;

			if (_columnNames != null) {
				if (listBox.Items.Count == _columnNames.Length) {
					for (int i = 0; i < listBox.Items.Count; i++) {
						if ((string)listBox.Items[i] != _columnNames[i]) {
							ret = true;
							break;
						}
					}
				} else {
					ret = true;
				}
			} else {
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// コントロールを固定／変数によって切り替える
		/// </summary>
		private void MaskCtrl() {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			// Fix and Macro show the text input (in Macro it shows the computed result); Variable
			// shows the merge column list instead.
			bool b = ((barcode.DataType == DataTypes.Fix) || (barcode.DataType == DataTypes.Macro));

			inputGroupBox.Visible = b;
			inputGroupBox.Enabled = b;
			groupBox4.Visible = !b;
			groupBox4.Enabled = !b;
		}
		#endregion

		#region カラーパレット
		/// <summary>
		/// カラーパレットが変更になりました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorPalette_PaletteChanged(object sender, EventArgs e) {

			// Same assignments as the constructor, applied again to both buttons after the shared
			// palette changes.
			this.foreBColor.Colors = ColorPalette.Current.Colors;
			this.foreBColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreBColor.UserFilePath = ColorPalette.UserPathName;
			this.foreBColor.DefaultFilePath = ColorPalette.DefaultPathName;
			this.foreWColor.Colors = ColorPalette.Current.Colors;
			this.foreWColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreWColor.UserFilePath = ColorPalette.UserPathName;
			this.foreWColor.DefaultFilePath = ColorPalette.DefaultPathName;
		}

		/// <summary>
		/// マクロウィザードボタンがクリックされました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnWizard_Click(object sender, EventArgs e) {
			// The dialog receives the current lists by reference and the current expression. Only
			// OK writes the result into macroValueTextBox, whose TextChanged handler then stores
			// it in the barcode.
			Template.Dialogs.MacroWizardDialog mwDialog = new Template.Dialogs.MacroWizardDialog();
			mwDialog.ColumnNames = this._columnNames;
			mwDialog.OneLineData = this.OneLineData;
			mwDialog.FieldNames = this._fieldNames;
			mwDialog.FieldDatas = this._fieldDatas;

			mwDialog.MacroExpression = this.macroValueTextBox.Text;

			if (mwDialog.ShowDialog() == DialogResult.OK) {
				this.macroValueTextBox.Text = mwDialog.MacroExpression;
			}
		}

		/// <summary>
		/// マクロ文の入力がかわりました
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void macroValueTextBox_TextChanged(object sender, EventArgs e) {
			// No _initializing check, so this also runs when Initialize or the Macro branch sets
			// the text. textBox1 gets the new result, which textBox1_TextChanged does not store
			// because it writes only for Fix.
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			barcode.MacroExpression = this.macroValueTextBox.Text;
			barcode.MacroExpression = this.macroValueTextBox.Text;
			this.textBox1.Text = barcode.MacroAns;
		}
		#endregion

		/// <summary>
		/// タブページが表示された際に、テキストボックス入力中であることをアピールする
		/// </summary>
		public void SetCaret() {
			//テキストエリアにフォーカス
			this.textBox1.Focus();
			//キャレット移動
			this.textBox1.SelectionStart = this.textBox1.Text.Length;

			// Final focus depends on the data type: Macro moves focus and caret to the end of the
			// expression box; Variable keeps the first Focus call above.
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			if (barcode.DataType == DataTypes.Fix) {
				//テキストエリアにフォーカス
				this.textBox1.Focus();
				//キャレット移動
				this.textBox1.SelectionStart = this.textBox1.Text.Length;
			} else if (barcode.DataType == DataTypes.Macro) {
				//テキストエリアにフォーカス
				this.macroValueTextBox.Focus();
				//キャレット移動
				this.macroValueTextBox.SelectionStart = this.macroValueTextBox.Text.Length;
			}
		}

		/// <summary>
		/// Only the auto button is wired; because the pair is exclusive, its CheckedChanged fires
		/// once for every switch in either direction.
		/// </summary>
		private void radioButtonAdjustAuto_CheckedChanged(object sender, EventArgs e) {
			if(!_initializing){
				_parts.BeginUpdate();

				Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;
				barcode.AutoSetting = radioButtonAdjustAuto.Checked;

				SetCellAdjustEnable();
				UpdateDrawParam();

				_parts.EndUpdate(true);
			}
		}

		/// <summary>
		/// Auto mode disables manual entry; both labels follow the spinner's enabled state.
		/// </summary>
		private void SetCellAdjustEnable(){
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;
			if(barcode.AutoSetting){
				cellAdjust.Enabled = false;
				label5.Enabled = cellAdjust.Enabled;
				label6.Enabled = cellAdjust.Enabled;
			}
			else{
				cellAdjust.Enabled = true;
				label5.Enabled = cellAdjust.Enabled;
				label6.Enabled = cellAdjust.Enabled;
			}
		}

		/// <summary>
		/// No _initializing check: it syncs the mm spinner and limits during Initialize too, and
		/// only the redraw is skipped. The mm value is clamped up to one dot's length. The mm
		/// handler is detached while it is rewritten, so it does not convert back to dots.
		/// </summary>
		private void cellPitch_dot_ValueChanged(object sender, EventArgs e) {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			decimal calcMM = (decimal)Resulution.ConvertDotToMM((double)cellPitch_dot.Value);
			if(calcMM < cellPitch_mm.Minimum){
				calcMM = cellPitch_mm.Minimum;
			}

			//dot変更中は、mmも変動するので
			cellPitch_mm.ValueChanged -= new EventHandler(cellPitch_mm_ValueChanged);
			cellPitch_mm.Text = calcMM.ToString();
			// Recorded so the next mm change is compared against the value just displayed.
			mmCellPitchNumeric_oldValue = cellPitch_mm.Value;
			cellPitch_mm.ValueChanged += new EventHandler(cellPitch_mm_ValueChanged);

			barcode.CellPitchBase = (uint)cellPitch_dot.Value;
			// Narrows the adjustment range to ±(pitch − 1) for the new pitch.
			setCellAdjustMinMax((int)cellPitch_dot.Value);

			if (!_initializing) {
				UpdateDrawParam();
			}
		}

		/// <summary>
		/// A change of exactly one Increment moves one dot; any other change converts mm to dots,
		/// truncated and clamped to the dot range. For example, 0.42 spun to 0.43 turns 20 dots
		/// into 21, and the mm box is then redrawn from 21 dots.
		/// </summary>
		private void cellPitch_mm_ValueChanged(object sender, EventArgs e) {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			double curDot = (double)cellPitch_dot.Value;
			// Kept to detect whether the dot value really moves; stepping down from the 1-dot
			// minimum clamps back to 1, so nothing is written.
			double orgDot = curDot;

			//mmの値が前回から変化した場合のみ、dot値を求め直す
			if(this.mmCellPitchNumeric_oldValue != cellPitch_mm.Value){
				//上に動いた
				if(this.mmCellPitchNumeric_oldValue < cellPitch_mm.Value){
					//増減ボタン以外で変更された場合はmmからdotへ換算し、増減ボタンの場合は1dot動かす
					if(mmCellPitchNumeric_oldValue + cellPitch_mm.Increment != cellPitch_mm.Value){
						curDot = Resulution.ConvertMMToDot((double)cellPitch_mm.Value);
					}
					else{
						curDot++;
					}
					curDot = (double)GetNumValue(cellPitch_dot, (int)curDot);
				}
				//下に動いた
				else{
					if(mmCellPitchNumeric_oldValue - cellPitch_mm.Increment != cellPitch_mm.Value){
						curDot = Resulution.ConvertMMToDot((double)cellPitch_mm.Value);
					}
					else{
						curDot--;
					}
					curDot = (double)GetNumValue(cellPitch_dot, (int)curDot);
				}
			}
			//差異がある場合は、Dot側を動作させる
			if(curDot != orgDot){
				//Dot変更中は、mmも変動するので
				cellPitch_dot.ValueChanged -= new EventHandler(cellPitch_dot_ValueChanged);
				cellPitch_dot.Text = curDot.ToString();
				cellPitch_dot.ValueChanged += new EventHandler(cellPitch_dot_ValueChanged);

				barcode.CellPitchBase = (uint)curDot;
				setCellAdjustMinMax((int)curDot);

				if (!_initializing) {
					UpdateDrawParam();
				}
			}

			//表示の更新(変化してない場合も実行)
			decimal calcMM = (decimal)Resulution.ConvertDotToMM((double)cellPitch_dot.Value);
			// Runs even without a dot change, so a typed mm value always snaps back to the exact
			// length of the current dot count.
			if(calcMM < cellPitch_mm.Minimum){
				calcMM = cellPitch_mm.Minimum;
			}

			//dot変更中は、mmも変動するので
			cellPitch_mm.ValueChanged -= new EventHandler(cellPitch_mm_ValueChanged);
			cellPitch_mm.Text = calcMM.ToString();
			cellPitch_mm.ValueChanged += new EventHandler(cellPitch_mm_ValueChanged);

			//処理開始時の値を更新
			mmCellPitchNumeric_oldValue = cellPitch_mm.Value;

		}


		/// <summary>
		/// Selects the whole text on entry so typing replaces the value; any other sender is
		/// ignored.
		/// </summary>
		private void brcdNumericUpDowns_Enter(object sender, EventArgs e) {
			if (sender == cellPitch_mm) {
				cellPitch_mm.Select(0, cellPitch_mm.Text.Length);
			}
			else if (sender == cellPitch_dot) {
				cellPitch_dot.Select(0, cellPitch_dot.Text.Length);
			}
			else if (sender == quietZone) {
				quietZone.Select(0, quietZone.Text.Length);
			}
			else if (sender == cellAdjust) {
				cellAdjust.Select(0, cellAdjust.Text.Length);
			}
		}

		/// <summary>
		/// Clamps an integer into the spinner's range and returns it as decimal. With cellAdjust at
		/// −4..4, 7 gives 4 and −9 gives −4.
		/// </summary>
		private decimal GetNumValue(NumericUpDown nud, int value) {
			decimal decValue = Convert.ToDecimal(value);

			if (value < nud.Minimum) {
				decValue = Convert.ToDecimal(nud.Minimum);
			}
			else if (value > nud.Maximum) {
				decValue = Convert.ToDecimal(nud.Maximum);
			}


			return decValue;
		}

		/// <summary>
		/// Lets the barcode recompute first, then shows the active adjustment clamped to
		/// cellAdjust's range. If clamping changes the value, numericUpDowns_ValueChanged stores
		/// the clamped value and calls back here once more; the value is then unchanged and no
		/// further event follows.
		/// </summary>
		private void UpdateDrawParam() {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			barcode.UpdateDrawParam();
			if (barcode.AutoSetting) {
				cellAdjust.Value = GetNumValue(cellAdjust, barcode.CellAdjustAuto);
			}
			else {
				cellAdjust.Value = GetNumValue(cellAdjust, barcode.CellAdjustManual);
			}
		}

		#region Cell比と解析度について
		//解像度からセルピッチの最小値(mm)と最大値(dot)を求めて、スピンコントロールに設定する
		//最大値は0.2mmを超えない最大のdot数とする
		private void InitialCellPitchSpinCtrlSet() {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;
			// Detached because changing Minimum or Maximum can move a spinner's Value and raise
			// ValueChanged before the new range is complete.
			cellPitch_dot.ValueChanged -= new EventHandler(cellPitch_dot_ValueChanged);
			cellPitch_mm.ValueChanged -= new EventHandler(cellPitch_mm_ValueChanged);

			//mmの最小値は1dot分の長さ
			cellPitch_mm.Minimum = Math.Round(((decimal)1 / (decimal)barcode.CellPitchRes) * Resulution.inchMagnification_decimal, 2, MidpointRounding.ToEven);

			// Truncated to a whole dot count. At 1200 dpi: 0.2 × 1200 / 0.254 = 944.88, which
			// becomes 944; 944 × 0.254 / 1200 ≈ 0.1998 is not above 0.2, so 944 stays the maximum.
			uint newMax = (uint)((Convert.ToDecimal("0.2") * barcode.CellPitchRes)/ 0.254M);
            decimal dCalc = newMax * 0.254M / barcode.CellPitchRes;
			if(dCalc > Convert.ToDecimal("0.2")){	//.2は切り上がる場合があるので
				newMax -= 1;
			}
			cellPitch_dot.Maximum = (decimal)newMax;

			cellPitch_mm.ValueChanged += new EventHandler(cellPitch_mm_ValueChanged);
			cellPitch_dot.ValueChanged += new EventHandler(cellPitch_dot_ValueChanged);

			cellPitch_dot.Text = Convert.ToDecimal(barcode.CellPitchBase).ToString();

			// Called directly because ValueChanged does not fire when the stored pitch equals the
			// spinner's current value, yet the mm box, old value and limits must still be
			// refreshed.
			cellPitch_dot_ValueChanged(null, null);
			setCellAdjustMinMax((int)cellPitch_dot.Value);
		}

		private void setCellAdjustMinMax(int cellPitch) {
			// A pitch of 5 allows −4..4; a pitch of 1 allows only 0.
			int absAdjust = cellPitch - 1;	//補正量の絶対値の上限はセルピッチ-1

			// Detached so clamping does not write into the barcode through
			// numericUpDowns_ValueChanged; both stored adjustments are clamped explicitly below
			// instead.
			cellAdjust.ValueChanged -= new EventHandler(numericUpDowns_ValueChanged);
			//範囲外の値を範囲内に丸める
			if (cellAdjust.Value < -absAdjust) {
				cellAdjust.Value = -absAdjust;
			} else if (absAdjust < cellAdjust.Value) {
				cellAdjust.Value = absAdjust;
			}
			cellAdjust.Minimum = -absAdjust;
			cellAdjust.Maximum = absAdjust;

			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;
			// Both slots are clamped, not only the active one, so switching between auto and
			// manual never brings back an out-of-range value.
			barcode.CellAdjustAuto = (short)GetNumValue(cellAdjust, barcode.CellAdjustAuto);
			barcode.CellAdjustManual = (short)GetNumValue(cellAdjust, barcode.CellAdjustManual);

			cellAdjust.ValueChanged += new EventHandler(numericUpDowns_ValueChanged);
		}


		/// <summary>
		/// Runs before InitialCellPitchSpinCtrlSet, so it clamps against the spinner's previous
		/// range; setCellAdjustMinMax later tightens it to the current pitch.
		/// </summary>
		private void InitialCellAdjustSet() {
			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			if ( barcode.AutoSetting ) {
				//一応有効域内か、キャスト確認を入れておく
				cellAdjust.Text = GetNumValue(cellAdjust, barcode.CellAdjustAuto).ToString();
			} else {
				//一応有効域内か、キャスト確認を入れておく
				cellAdjust.Text = GetNumValue(cellAdjust, barcode.CellAdjustManual).ToString();
			}
		}
		#endregion


		/// <summary>
		/// Returns the list position of the model, or −1; Initialize then falls back to model 2.
		/// </summary>
		private int GetQRCodetypeListIndex(QRMAKERADLib.enumModelNo qrModelNo)
		{
            int listIndex = -1;
            for (int i = 0; i < qrModeNoItemlList.Count; i++)
			{
				if (qrModeNoItemlList[i].modelNo == qrModelNo){
					listIndex = i;
                    break;
                }
			}
			return listIndex;
		}

		/// <summary>
		/// Writes the flag and recentres on check even during Initialize; only the redraw waits
		/// until initialisation ends.
		/// </summary>
		private void frameSizeToCharaSizeCheck_CheckedChanged(object sender, EventArgs e){

			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			barcode.FrameSizeToCharaSize = frameSizeToCharaSizeCheck.Checked ;

			if( frameSizeToCharaSizeCheck.Checked ){
				AppShareCommand.SetCenterPosition( barcode );
			}

			if (!_initializing) {
				UpdateDrawParam();
			}
		}

		/// <summary>
		/// No _initializing check, so the selection Initialize makes is stored too. The default
		/// cell pitch is reset only when the model number actually changes.
		/// </summary>
		private void comboQRModel_SelectedIndexChanged(object sender, EventArgs e){

			Template.Parts.FieldBarcodeAd barcode = (Template.Parts.FieldBarcodeAd)_parts.InternalParts;

			QRMAKERADLib.enumModelNo oldModelNo = barcode.ModelNo ;

			BarcodeAdCommonPanel.QRModelNoItem selQRModelNo = (BarcodeAdCommonPanel.QRModelNoItem)this.comboQRModel.SelectedItem;
			QRMAKERADLib.enumModelNo newModelNo = selQRModelNo.modelNo;
			barcode.ModelNo = newModelNo;

			if( oldModelNo != newModelNo ){
				barcode.SetTypeChecngeDefaultCellPicth();
			}
		}

		/// <summary>
		/// 2次元コードの種類と表示名の構造体
		/// コンボボックスに表示するための文字列も保存しておく
		/// </summary>
		protected internal struct QrMakerCodeList {
			/// <summary>
			/// Held as System.Enum, so GetCodetypeListIndex compares by name and handlers cast it
			/// back to enumCodeType.
			/// </summary>
			public readonly System.Enum CodeType;
			public readonly string BarcodeName;

			internal QrMakerCodeList(System.Enum codeType, string barcodeName) {
				CodeType = codeType;
				BarcodeName = barcodeName;
			}
		}

		/// <summary>
		/// GS1コードの種類とサブタイプの構造体
		/// </summary>
		protected internal struct GS1CodeType {
			public readonly QRMAKERADLib.enumCodeType CodeType;
			/// <summary>
			/// A 1-based number within its type. Handlers cast it to enumRSSModel or
			/// enumCompositeModel depending on CodeType.
			/// </summary>
			public readonly uint CodeSubType;
			public readonly string ComboSelectName;

			internal GS1CodeType(QRMAKERADLib.enumCodeType codeType, uint codeSubType, string comboSelectName) {
				CodeType = codeType;
				CodeSubType = codeSubType;
				ComboSelectName = comboSelectName;
			}

			/// <summary>
			/// The combo stores these structs directly, so this text is what the list displays.
			/// </summary>
			public override string ToString() {
				return this.ComboSelectName;
			}
		}

		/// <summary>
		/// コンボボックスに表示するQRコードのモデル番号の項目
		/// 表示文字列はToStringで返す
		/// </summary>
		protected internal struct QRModelNoItem {
			public readonly QRMAKERADLib.enumModelNo modelNo;
			public readonly string comboSelectName;

			internal QRModelNoItem( QRMAKERADLib.enumModelNo _modelNo ){
				modelNo = _modelNo ;
				// The display text is the enum member's name.
				comboSelectName = _modelNo.ToString() ;
			}

			public override string ToString() {
				return this.comboSelectName;
			}
		}

		/// <summary>
		/// キー操作によるIMEの変更抑止処理
		/// </summary>
		private void SetImeMode() {
			// Only the four numeric spinners are switched to alphanumeric input, so digits typed
			// under a Japanese IME arrive as half-width characters.
			cellPitch_dot.ImeMode = ImeMode.Alpha;
			cellPitch_mm.ImeMode = ImeMode.Alpha;
			cellAdjust.ImeMode = ImeMode.Alpha;
			quietZone.ImeMode = ImeMode.Alpha;
		}
	}
}
