/*
 * A modal dialog that edits the label cut settings held in a CustomSettingInfo. It covers job
 * start, job end, form and job-middle cuts, and for the middle cut one of three modes: every N
 * continuous pages, per copy group with an optional inner count, or per record with an optional
 * inner page count. The constructor takes the settings object and a flag array that decides which
 * choices are offered. On Load the preview labels are registered, the flags are applied, and then
 * the stored settings are copied into the controls. Almost every cut control feeds
 * cutPositionSelectChanged, which rebuilds the explanation text, the coloured ten-sheet preview,
 * its red cut arrows and the enabled states from the current control state. Only OK copies the
 * controls back into the settings object, apart from CopiesFromRecordNum, which changes on every
 * selection change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// LabelCutSettingForm の概要の説明です。
	/// </summary>
	public class LabelCutSettingForm : System.Windows.Forms.Form
	{
		#region 定数定義

		/// <summary>
		/// Shared top-left point for the record and non-record legend panels. The constructor moves
		/// both here so they overlap, and PanelView picks the one that shows by visibility.
		/// </summary>
		private const int panelPosiX = 284;
		private const int panelPosiY = 34;

		#endregion

		#region フィールド

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Panel panel3;
		public System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel cutSettingPanel;
		/// <summary>
		/// Holds the cut count for both continuous-page mode and group-inner mode, limited by the
		/// designer to 1–9999. SetJobMiddleCutPosition writes its value to CutNumPage or
		/// CutNumGroup depending on which mode is on.
		/// </summary>
		private System.Windows.Forms.NumericUpDown cutNumNumericUpDown;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.CheckBox jobMiddleCutCheckBox;
		public System.Windows.Forms.CheckBox jobEndCutCheckBox;
		public System.Windows.Forms.CheckBox jobStartCutCheckBox;
		private System.Windows.Forms.ImageList cutImageList;
		private System.Windows.Forms.Label cutExplanationLabel;
		private System.Windows.Forms.ImageList printTypeImageList;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// 通常単位カット設定ラジオボタン
		/// </summary>
		public System.Windows.Forms.RadioButton groupCutRadioButton;
		/// <summary>
		/// Checked by default in the designer. RadioEnableProtection falls back to it when no mode
		/// radio is checked.
		/// </summary>
		public System.Windows.Forms.RadioButton pageUnitRadioButton;
		public System.Windows.Forms.RadioButton perRecordCutRadioButton;
		/// <summary>
		/// Group-inner toggle. cutNumNumericUpDown_ValueChanged tests this check box, not the group
		/// radio, to choose the group arrow pattern.
		/// </summary>
		private System.Windows.Forms.CheckBox groupCutCheckBox;
		private System.Windows.Forms.Panel jobPerCutPageSettingPanel;
		private System.Windows.Forms.Panel recordPerCutPageSettingPanel;
		private System.Windows.Forms.NumericUpDown recordCutPageNumericUpDown;
		private System.Windows.Forms.Label recordInnerPageLabel;
		public System.Windows.Forms.CheckBox recordInnerCutCheckBox;
		private System.Windows.Forms.GroupBox inJobCutSettingGroupBox;
		private System.Windows.Forms.Panel cutSamplePanel;
		/// <summary>
		/// The cutPos labels are red arrows placed in the gaps before, between and after the ten
		/// sheet labels. They start hidden and are shown only by SetArrowView.
		/// </summary>
		private System.Windows.Forms.Label cutPos1;
		private System.Windows.Forms.Label sheet2;
		private System.Windows.Forms.Label cutPos2;
		private System.Windows.Forms.Label sheet1;
		private System.Windows.Forms.Label cutPos11;
		private System.Windows.Forms.Label sheet10;
		private System.Windows.Forms.Label cutPos10;
		private System.Windows.Forms.Label sheet9;
		private System.Windows.Forms.Label cutPos9;
		private System.Windows.Forms.Label sheet8;
		private System.Windows.Forms.Label cutPos8;
		private System.Windows.Forms.Label sheet7;
		private System.Windows.Forms.Label cutPos7;
		private System.Windows.Forms.Label sheet6;
		private System.Windows.Forms.Label cutPos6;
		private System.Windows.Forms.Label sheet5;
		private System.Windows.Forms.Label cutPos5;
		private System.Windows.Forms.Label sheet4;
		private System.Windows.Forms.Label cutPos4;
		private System.Windows.Forms.Label sheet3;
		private System.Windows.Forms.Label cutPos3;
		private System.Windows.Forms.Panel dbCutPanel;
		private System.Windows.Forms.Label r3Label;
		private System.Windows.Forms.Label r2Label;
		private System.Windows.Forms.Label r1Label;
		private System.Windows.Forms.Label r4Label;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Panel notDbCutPanel;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label dataLabel;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Panel groupCutInfoPanel;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label group4Label;
		private System.Windows.Forms.Label group3Label;
		private System.Windows.Forms.Label group2Label;
		private System.Windows.Forms.Label group1Label;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// フォームカットチェックボックス
		/// </summary>
		public System.Windows.Forms.CheckBox formCutCheckBox;
		private System.Windows.Forms.GroupBox groupBox1;

		#endregion

		#region 列挙型

		/// <summary>
		/// カット位置
		/// </summary>
		private enum CUT_POSITION
		{
			/// <summary>
			/// レコード単位カット
			/// </summary>
			RECORD_UNIT = 0,

			/// <summary>
			/// ジョブ開始カット
			/// </summary>
			JOB_START,

			/// <summary>
			/// ジョブ終了カット
			/// </summary>
			JOB_END,

			/// <summary>
			/// フォームカット
			/// </summary>
			FORM_CUT,

			/// <summary>
			/// 連続単位カット
			/// </summary>
			PAGE_UNIT,

			/// <summary>
			/// グループ単位カット
			/// </summary>
			GROUP_UNIT,

			/// <summary>
			/// レコード内カット
			/// </summary>
			RECORD_CUT
		};

		/// <summary>
		/// ラベルを並列した際のビュー
		/// </summary>
		private enum LABEL_VIEW
		{
			/// <summary>
			/// DB連続
			/// </summary>
			DB = 0,

			/// <summary>
			/// DB連続
			/// </summary>
			DB2,

			/// <summary>
			/// 非DB連続
			/// </summary>
			NOT_DB,

			/// <summary>
			/// 非DB連続
			/// </summary>
			NOT_DB2,

			/// <summary>
			/// グループ
			/// </summary>
			GROUP,

			/// <summary>
			/// グループ
			/// </summary>
			GROUP2,

			/// <summary>
			/// カットポジションなし 
			/// </summary>
			ALL_PAGE,

			/// <summary>
			/// カットポジションなし 
			/// </summary>
			PAGE_NONE
		};

		#endregion

		#region 変数

		/// <summary>
		/// Settings object passed in by the caller. It is read at load to fill the controls,
		/// written back on OK, and exposed through CutInfo.
		/// </summary>
		private CustomSettingInfo cutInfo;

		/// <summary>
		/// Record colours. They are applied both to the legend swatches in the constructor and to
		/// the preview sheets by ChangeSampleView, so each swatch matches the sheets of its record.
		/// </summary>
		private System.Drawing.Color r1Color = System.Drawing.Color.Salmon;
		private System.Drawing.Color r2Color = System.Drawing.Color.SeaGreen;
		private System.Drawing.Color r3Color = System.Drawing.Color.Snow;
		private System.Drawing.Color r4Color = System.Drawing.Color.LightYellow;
		private System.Drawing.Color dataColor = System.Drawing.Color.Aquamarine;

		/// <summary>
		/// Group colours, used the same way for the group legend and the group preview.
		/// </summary>
		private System.Drawing.Color g1Color = System.Drawing.Color.LightSkyBlue;
		private System.Drawing.Color g2Color = System.Drawing.Color.LightPink;
		private System.Drawing.Color g3Color = System.Drawing.Color.Fuchsia;
		private System.Drawing.Color g4Color = System.Drawing.Color.Turquoise;

		/// <summary>
		/// Explanation lines appended by SetMessageInfo and looked up by casting a CUT_POSITION
		/// value to int. Their order must follow that enum: record unit, job start, job end, form,
		/// page unit, group, record inner.
		/// </summary>
		private string[] cutInfoStr =
			{
			EvvoDex.Template.Properties.Resources.Message_CutRecodeUnit + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutStartJob + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutEndJob + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutPerForm + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutChosenPageUnit + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutNumInGroup + Environment.NewLine,
			EvvoDex.Template.Properties.Resources.Message_CutPageInRecord + Environment.NewLine
 			};


		/// <summary>
		/// ラベルリスト
		/// </summary>
		private List<Label> labelSheetList = new List<Label>();

		/// <summary>
		/// カットミラベルリスト
		/// </summary>
		private List<Label> labelCutPosList = new List<Label>();

		/// <summary>
		/// Per-choice availability flags from the caller, indexed by
		/// PrintCombiJudgement.CutControlEnable and read by SetControlEnable and SetGroupCutStatus.
		/// </summary>
		private bool[] controlEnable;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// LabelCutSettingForm クラスの新しいインスタンスを初期化します。
		/// </summary>
		public LabelCutSettingForm(CustomSettingInfo _cutInfo, bool[] _controlEnable)
		{
			this.cutInfo = _cutInfo;

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.controlEnable = _controlEnable;

			// Replaces the designer position (299, 34) for both legend panels so they coincide.
			// The group legend panel keeps its own designer position.
			this.dbCutPanel.Location = new Point(panelPosiX, panelPosiY);
			this.notDbCutPanel.Location = new Point(panelPosiX, panelPosiY);

			// Swatch colours come from the colour fields rather than the designer values, which
			// differ for several swatches, such as r3Label.
			this.dataLabel.BackColor = this.dataColor;
			this.r1Label.BackColor = this.r1Color;
			this.r2Label.BackColor = this.r2Color;
			this.r3Label.BackColor = this.r3Color;
			this.r4Label.BackColor = this.r4Color;

			this.group1Label.BackColor = this.g1Color;
			this.group2Label.BackColor = this.g2Color;
			this.group3Label.BackColor = this.g3Color;
			this.group4Label.BackColor = this.g4Color;

			// Starts with the non-record legend, matching the continuous-page radio that the
			// designer checks by default.
			this.PanelView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);

			UtilityResource.SetIcon(this);

			SetImeMode();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container owns the image lists and tool tip created with it in
				// InitializeComponent, so disposing it releases them.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelCutSettingForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.formCutCheckBox = new System.Windows.Forms.CheckBox();
			this.cutSamplePanel = new System.Windows.Forms.Panel();
			this.cutPos11 = new System.Windows.Forms.Label();
			this.sheet10 = new System.Windows.Forms.Label();
			this.cutPos10 = new System.Windows.Forms.Label();
			this.sheet9 = new System.Windows.Forms.Label();
			this.cutPos9 = new System.Windows.Forms.Label();
			this.sheet8 = new System.Windows.Forms.Label();
			this.cutPos8 = new System.Windows.Forms.Label();
			this.sheet7 = new System.Windows.Forms.Label();
			this.cutPos7 = new System.Windows.Forms.Label();
			this.sheet6 = new System.Windows.Forms.Label();
			this.cutPos6 = new System.Windows.Forms.Label();
			this.sheet5 = new System.Windows.Forms.Label();
			this.cutPos5 = new System.Windows.Forms.Label();
			this.sheet4 = new System.Windows.Forms.Label();
			this.cutPos4 = new System.Windows.Forms.Label();
			this.sheet3 = new System.Windows.Forms.Label();
			this.cutPos3 = new System.Windows.Forms.Label();
			this.sheet2 = new System.Windows.Forms.Label();
			this.cutPos2 = new System.Windows.Forms.Label();
			this.sheet1 = new System.Windows.Forms.Label();
			this.cutPos1 = new System.Windows.Forms.Label();
			this.inJobCutSettingGroupBox = new System.Windows.Forms.GroupBox();
			this.cutSettingPanel = new System.Windows.Forms.Panel();
			this.dbCutPanel = new System.Windows.Forms.Panel();
			this.label38 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.r4Label = new System.Windows.Forms.Label();
			this.r3Label = new System.Windows.Forms.Label();
			this.r2Label = new System.Windows.Forms.Label();
			this.r1Label = new System.Windows.Forms.Label();
			this.recordPerCutPageSettingPanel = new System.Windows.Forms.Panel();
			this.recordInnerCutCheckBox = new System.Windows.Forms.CheckBox();
			this.recordCutPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.recordInnerPageLabel = new System.Windows.Forms.Label();
			this.jobPerCutPageSettingPanel = new System.Windows.Forms.Panel();
			this.cutNumNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.perRecordCutRadioButton = new System.Windows.Forms.RadioButton();
			this.groupCutCheckBox = new System.Windows.Forms.CheckBox();
			this.groupCutRadioButton = new System.Windows.Forms.RadioButton();
			this.pageUnitRadioButton = new System.Windows.Forms.RadioButton();
			this.groupCutInfoPanel = new System.Windows.Forms.Panel();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.group4Label = new System.Windows.Forms.Label();
			this.group3Label = new System.Windows.Forms.Label();
			this.group2Label = new System.Windows.Forms.Label();
			this.group1Label = new System.Windows.Forms.Label();
			this.notDbCutPanel = new System.Windows.Forms.Panel();
			this.label31 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.dataLabel = new System.Windows.Forms.Label();
			this.jobMiddleCutCheckBox = new System.Windows.Forms.CheckBox();
			this.jobEndCutCheckBox = new System.Windows.Forms.CheckBox();
			this.jobStartCutCheckBox = new System.Windows.Forms.CheckBox();
			this.cutExplanationLabel = new System.Windows.Forms.Label();
			this.cutImageList = new System.Windows.Forms.ImageList(this.components);
			this.printTypeImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cutSamplePanel.SuspendLayout();
			this.inJobCutSettingGroupBox.SuspendLayout();
			this.cutSettingPanel.SuspendLayout();
			this.dbCutPanel.SuspendLayout();
			this.recordPerCutPageSettingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordCutPageNumericUpDown)).BeginInit();
			this.jobPerCutPageSettingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cutNumNumericUpDown)).BeginInit();
			this.groupCutInfoPanel.SuspendLayout();
			this.notDbCutPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(84, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 21);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(3, 2);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 21);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Location = new System.Drawing.Point(11, 331);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(480, 1);
			this.panel3.TabIndex = 50;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
			this.panel4.Location = new System.Drawing.Point(11, 330);
			this.panel4.Margin = new System.Windows.Forms.Padding(0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(480, 1);
			this.panel4.TabIndex = 49;
			// 
			// formCutCheckBox
			// 
			this.formCutCheckBox.AutoSize = true;
			this.formCutCheckBox.Location = new System.Drawing.Point(12, 57);
			this.formCutCheckBox.Name = "formCutCheckBox";
			this.formCutCheckBox.Size = new System.Drawing.Size(123, 16);
			this.formCutCheckBox.TabIndex = 3;
			this.formCutCheckBox.Text = "フォーム単位カット(&F)";
			this.toolTip.SetToolTip(this.formCutCheckBox, "フォームごとにカットします");
			this.formCutCheckBox.UseVisualStyleBackColor = true;
			this.formCutCheckBox.CheckedChanged += new System.EventHandler(this.formCutCheckBox_CheckedChanged);
			// 
			// cutSamplePanel
			// 
			this.cutSamplePanel.Controls.Add(this.cutPos11);
			this.cutSamplePanel.Controls.Add(this.sheet10);
			this.cutSamplePanel.Controls.Add(this.cutPos10);
			this.cutSamplePanel.Controls.Add(this.sheet9);
			this.cutSamplePanel.Controls.Add(this.cutPos9);
			this.cutSamplePanel.Controls.Add(this.sheet8);
			this.cutSamplePanel.Controls.Add(this.cutPos8);
			this.cutSamplePanel.Controls.Add(this.sheet7);
			this.cutSamplePanel.Controls.Add(this.cutPos7);
			this.cutSamplePanel.Controls.Add(this.sheet6);
			this.cutSamplePanel.Controls.Add(this.cutPos6);
			this.cutSamplePanel.Controls.Add(this.sheet5);
			this.cutSamplePanel.Controls.Add(this.cutPos5);
			this.cutSamplePanel.Controls.Add(this.sheet4);
			this.cutSamplePanel.Controls.Add(this.cutPos4);
			this.cutSamplePanel.Controls.Add(this.sheet3);
			this.cutSamplePanel.Controls.Add(this.cutPos3);
			this.cutSamplePanel.Controls.Add(this.sheet2);
			this.cutSamplePanel.Controls.Add(this.cutPos2);
			this.cutSamplePanel.Controls.Add(this.sheet1);
			this.cutSamplePanel.Controls.Add(this.cutPos1);
			this.cutSamplePanel.Location = new System.Drawing.Point(12, 268);
			this.cutSamplePanel.Name = "cutSamplePanel";
			this.cutSamplePanel.Size = new System.Drawing.Size(464, 53);
			this.cutSamplePanel.TabIndex = 54;
			// 
			// cutPos11
			// 
			this.cutPos11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos11.ForeColor = System.Drawing.Color.Red;
			this.cutPos11.Location = new System.Drawing.Point(448, 13);
			this.cutPos11.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos11.Name = "cutPos11";
			this.cutPos11.Size = new System.Drawing.Size(8, 40);
			this.cutPos11.TabIndex = 20;
			this.cutPos11.Text = "↑";
			this.cutPos11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos11.Visible = false;
			// 
			// sheet10
			// 
			this.sheet10.BackColor = System.Drawing.Color.White;
			this.sheet10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet10.Location = new System.Drawing.Point(412, 2);
			this.sheet10.Margin = new System.Windows.Forms.Padding(0);
			this.sheet10.Name = "sheet10";
			this.sheet10.Size = new System.Drawing.Size(35, 40);
			this.sheet10.TabIndex = 19;
			this.sheet10.Text = "ｘ";
			this.sheet10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos10
			// 
			this.cutPos10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos10.ForeColor = System.Drawing.Color.Red;
			this.cutPos10.Location = new System.Drawing.Point(404, 13);
			this.cutPos10.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos10.Name = "cutPos10";
			this.cutPos10.Size = new System.Drawing.Size(8, 40);
			this.cutPos10.TabIndex = 18;
			this.cutPos10.Text = "↑";
			this.cutPos10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos10.Visible = false;
			// 
			// sheet9
			// 
			this.sheet9.BackColor = System.Drawing.Color.White;
			this.sheet9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet9.Location = new System.Drawing.Point(368, 2);
			this.sheet9.Margin = new System.Windows.Forms.Padding(0);
			this.sheet9.Name = "sheet9";
			this.sheet9.Size = new System.Drawing.Size(35, 40);
			this.sheet9.TabIndex = 17;
			this.sheet9.Text = "ｘ";
			this.sheet9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos9
			// 
			this.cutPos9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos9.ForeColor = System.Drawing.Color.Red;
			this.cutPos9.Location = new System.Drawing.Point(360, 13);
			this.cutPos9.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos9.Name = "cutPos9";
			this.cutPos9.Size = new System.Drawing.Size(8, 40);
			this.cutPos9.TabIndex = 16;
			this.cutPos9.Text = "↑";
			this.cutPos9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos9.Visible = false;
			// 
			// sheet8
			// 
			this.sheet8.BackColor = System.Drawing.Color.White;
			this.sheet8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet8.Location = new System.Drawing.Point(324, 2);
			this.sheet8.Margin = new System.Windows.Forms.Padding(0);
			this.sheet8.Name = "sheet8";
			this.sheet8.Size = new System.Drawing.Size(35, 40);
			this.sheet8.TabIndex = 15;
			this.sheet8.Text = "ｘ";
			this.sheet8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos8
			// 
			this.cutPos8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos8.ForeColor = System.Drawing.Color.Red;
			this.cutPos8.Location = new System.Drawing.Point(316, 13);
			this.cutPos8.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos8.Name = "cutPos8";
			this.cutPos8.Size = new System.Drawing.Size(8, 40);
			this.cutPos8.TabIndex = 14;
			this.cutPos8.Text = "↑";
			this.cutPos8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos8.Visible = false;
			// 
			// sheet7
			// 
			this.sheet7.BackColor = System.Drawing.Color.White;
			this.sheet7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet7.Location = new System.Drawing.Point(280, 2);
			this.sheet7.Margin = new System.Windows.Forms.Padding(0);
			this.sheet7.Name = "sheet7";
			this.sheet7.Size = new System.Drawing.Size(35, 40);
			this.sheet7.TabIndex = 13;
			this.sheet7.Text = "ｘ";
			this.sheet7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos7
			// 
			this.cutPos7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos7.ForeColor = System.Drawing.Color.Red;
			this.cutPos7.Location = new System.Drawing.Point(272, 13);
			this.cutPos7.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos7.Name = "cutPos7";
			this.cutPos7.Size = new System.Drawing.Size(8, 40);
			this.cutPos7.TabIndex = 12;
			this.cutPos7.Text = "↑";
			this.cutPos7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos7.Visible = false;
			// 
			// sheet6
			// 
			this.sheet6.BackColor = System.Drawing.Color.White;
			this.sheet6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet6.Location = new System.Drawing.Point(234, 2);
			this.sheet6.Margin = new System.Windows.Forms.Padding(0);
			this.sheet6.Name = "sheet6";
			this.sheet6.Size = new System.Drawing.Size(35, 40);
			this.sheet6.TabIndex = 11;
			this.sheet6.Text = "ｘ";
			this.sheet6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos6
			// 
			this.cutPos6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos6.ForeColor = System.Drawing.Color.Red;
			this.cutPos6.Location = new System.Drawing.Point(226, 13);
			this.cutPos6.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos6.Name = "cutPos6";
			this.cutPos6.Size = new System.Drawing.Size(8, 40);
			this.cutPos6.TabIndex = 10;
			this.cutPos6.Text = "↑";
			this.cutPos6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos6.Visible = false;
			// 
			// sheet5
			// 
			this.sheet5.BackColor = System.Drawing.Color.White;
			this.sheet5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet5.Location = new System.Drawing.Point(190, 2);
			this.sheet5.Margin = new System.Windows.Forms.Padding(0);
			this.sheet5.Name = "sheet5";
			this.sheet5.Size = new System.Drawing.Size(35, 40);
			this.sheet5.TabIndex = 9;
			this.sheet5.Text = "ｘ";
			this.sheet5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos5
			// 
			this.cutPos5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos5.ForeColor = System.Drawing.Color.Red;
			this.cutPos5.Location = new System.Drawing.Point(182, 13);
			this.cutPos5.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos5.Name = "cutPos5";
			this.cutPos5.Size = new System.Drawing.Size(8, 40);
			this.cutPos5.TabIndex = 8;
			this.cutPos5.Text = "↑";
			this.cutPos5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos5.Visible = false;
			// 
			// sheet4
			// 
			this.sheet4.BackColor = System.Drawing.Color.White;
			this.sheet4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet4.Location = new System.Drawing.Point(146, 2);
			this.sheet4.Margin = new System.Windows.Forms.Padding(0);
			this.sheet4.Name = "sheet4";
			this.sheet4.Size = new System.Drawing.Size(35, 40);
			this.sheet4.TabIndex = 7;
			this.sheet4.Text = "ｘ";
			this.sheet4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos4
			// 
			this.cutPos4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos4.ForeColor = System.Drawing.Color.Red;
			this.cutPos4.Location = new System.Drawing.Point(138, 13);
			this.cutPos4.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos4.Name = "cutPos4";
			this.cutPos4.Size = new System.Drawing.Size(8, 40);
			this.cutPos4.TabIndex = 6;
			this.cutPos4.Text = "↑";
			this.cutPos4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos4.Visible = false;
			// 
			// sheet3
			// 
			this.sheet3.BackColor = System.Drawing.Color.White;
			this.sheet3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet3.Location = new System.Drawing.Point(102, 2);
			this.sheet3.Margin = new System.Windows.Forms.Padding(0);
			this.sheet3.Name = "sheet3";
			this.sheet3.Size = new System.Drawing.Size(35, 40);
			this.sheet3.TabIndex = 5;
			this.sheet3.Text = "ｘ";
			this.sheet3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos3
			// 
			this.cutPos3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos3.ForeColor = System.Drawing.Color.Red;
			this.cutPos3.Location = new System.Drawing.Point(94, 13);
			this.cutPos3.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos3.Name = "cutPos3";
			this.cutPos3.Size = new System.Drawing.Size(8, 40);
			this.cutPos3.TabIndex = 4;
			this.cutPos3.Text = "↑";
			this.cutPos3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos3.Visible = false;
			// 
			// sheet2
			// 
			this.sheet2.BackColor = System.Drawing.Color.White;
			this.sheet2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet2.Location = new System.Drawing.Point(58, 2);
			this.sheet2.Margin = new System.Windows.Forms.Padding(0);
			this.sheet2.Name = "sheet2";
			this.sheet2.Size = new System.Drawing.Size(35, 40);
			this.sheet2.TabIndex = 3;
			this.sheet2.Text = "ｘ";
			this.sheet2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos2
			// 
			this.cutPos2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos2.ForeColor = System.Drawing.Color.Red;
			this.cutPos2.Location = new System.Drawing.Point(50, 13);
			this.cutPos2.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos2.Name = "cutPos2";
			this.cutPos2.Size = new System.Drawing.Size(8, 40);
			this.cutPos2.TabIndex = 2;
			this.cutPos2.Text = "↑";
			this.cutPos2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos2.Visible = false;
			// 
			// sheet1
			// 
			this.sheet1.BackColor = System.Drawing.Color.White;
			this.sheet1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sheet1.Location = new System.Drawing.Point(14, 2);
			this.sheet1.Margin = new System.Windows.Forms.Padding(0);
			this.sheet1.Name = "sheet1";
			this.sheet1.Size = new System.Drawing.Size(35, 40);
			this.sheet1.TabIndex = 1;
			this.sheet1.Text = "ｘ";
			this.sheet1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cutPos1
			// 
			this.cutPos1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cutPos1.ForeColor = System.Drawing.Color.Red;
			this.cutPos1.Location = new System.Drawing.Point(5, 13);
			this.cutPos1.Margin = new System.Windows.Forms.Padding(0);
			this.cutPos1.Name = "cutPos1";
			this.cutPos1.Size = new System.Drawing.Size(8, 40);
			this.cutPos1.TabIndex = 0;
			this.cutPos1.Text = "↑";
			this.cutPos1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cutPos1.Visible = false;
			// 
			// inJobCutSettingGroupBox
			// 
			this.inJobCutSettingGroupBox.Controls.Add(this.cutSettingPanel);
			this.inJobCutSettingGroupBox.Location = new System.Drawing.Point(12, 111);
			this.inJobCutSettingGroupBox.Name = "inJobCutSettingGroupBox";
			this.inJobCutSettingGroupBox.Size = new System.Drawing.Size(476, 152);
			this.inJobCutSettingGroupBox.TabIndex = 5;
			this.inJobCutSettingGroupBox.TabStop = false;
			this.inJobCutSettingGroupBox.Text = "ジョブ途中カット詳細設定";
			// 
			// cutSettingPanel
			// 
			this.cutSettingPanel.Controls.Add(this.dbCutPanel);
			this.cutSettingPanel.Controls.Add(this.recordPerCutPageSettingPanel);
			this.cutSettingPanel.Controls.Add(this.jobPerCutPageSettingPanel);
			this.cutSettingPanel.Controls.Add(this.perRecordCutRadioButton);
			this.cutSettingPanel.Controls.Add(this.groupCutCheckBox);
			this.cutSettingPanel.Controls.Add(this.groupCutRadioButton);
			this.cutSettingPanel.Controls.Add(this.pageUnitRadioButton);
			this.cutSettingPanel.Controls.Add(this.groupCutInfoPanel);
			this.cutSettingPanel.Controls.Add(this.notDbCutPanel);
			this.cutSettingPanel.Location = new System.Drawing.Point(10, 18);
			this.cutSettingPanel.Name = "cutSettingPanel";
			this.cutSettingPanel.Size = new System.Drawing.Size(460, 126);
			this.cutSettingPanel.TabIndex = 10;
			// 
			// dbCutPanel
			// 
			this.dbCutPanel.Controls.Add(this.label38);
			this.dbCutPanel.Controls.Add(this.label37);
			this.dbCutPanel.Controls.Add(this.label36);
			this.dbCutPanel.Controls.Add(this.label35);
			this.dbCutPanel.Controls.Add(this.r4Label);
			this.dbCutPanel.Controls.Add(this.r3Label);
			this.dbCutPanel.Controls.Add(this.r2Label);
			this.dbCutPanel.Controls.Add(this.r1Label);
			this.dbCutPanel.Location = new System.Drawing.Point(299, 34);
			this.dbCutPanel.Name = "dbCutPanel";
			this.dbCutPanel.Size = new System.Drawing.Size(152, 90);
			this.dbCutPanel.TabIndex = 54;
			this.dbCutPanel.Visible = false;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(33, 68);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(99, 12);
			this.label38.TabIndex = 7;
			this.label38.Text = " = レコード4(数量1)";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(33, 47);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(99, 12);
			this.label37.TabIndex = 6;
			this.label37.Text = " = レコード3(数量3)";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(33, 28);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(99, 12);
			this.label36.TabIndex = 5;
			this.label36.Text = " = レコード2(数量2)";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(33, 9);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(99, 12);
			this.label35.TabIndex = 4;
			this.label35.Text = " = レコード1(数量4)";
			// 
			// r4Label
			// 
			this.r4Label.AutoSize = true;
			this.r4Label.BackColor = System.Drawing.Color.Salmon;
			this.r4Label.Location = new System.Drawing.Point(4, 68);
			this.r4Label.Name = "r4Label";
			this.r4Label.Size = new System.Drawing.Size(25, 12);
			this.r4Label.TabIndex = 3;
			this.r4Label.Text = "     ";
			// 
			// r3Label
			// 
			this.r3Label.AutoSize = true;
			this.r3Label.BackColor = System.Drawing.Color.Salmon;
			this.r3Label.Location = new System.Drawing.Point(4, 47);
			this.r3Label.Name = "r3Label";
			this.r3Label.Size = new System.Drawing.Size(25, 12);
			this.r3Label.TabIndex = 2;
			this.r3Label.Text = "     ";
			// 
			// r2Label
			// 
			this.r2Label.AutoSize = true;
			this.r2Label.BackColor = System.Drawing.Color.SeaGreen;
			this.r2Label.Location = new System.Drawing.Point(4, 28);
			this.r2Label.Name = "r2Label";
			this.r2Label.Size = new System.Drawing.Size(25, 12);
			this.r2Label.TabIndex = 1;
			this.r2Label.Text = "     ";
			// 
			// r1Label
			// 
			this.r1Label.AutoSize = true;
			this.r1Label.BackColor = System.Drawing.Color.Salmon;
			this.r1Label.Location = new System.Drawing.Point(4, 9);
			this.r1Label.Name = "r1Label";
			this.r1Label.Size = new System.Drawing.Size(25, 12);
			this.r1Label.TabIndex = 0;
			this.r1Label.Text = "     ";
			// 
			// recordPerCutPageSettingPanel
			// 
			this.recordPerCutPageSettingPanel.Controls.Add(this.recordInnerCutCheckBox);
			this.recordPerCutPageSettingPanel.Controls.Add(this.recordCutPageNumericUpDown);
			this.recordPerCutPageSettingPanel.Controls.Add(this.recordInnerPageLabel);
			this.recordPerCutPageSettingPanel.Location = new System.Drawing.Point(32, 99);
			this.recordPerCutPageSettingPanel.Name = "recordPerCutPageSettingPanel";
			this.recordPerCutPageSettingPanel.Size = new System.Drawing.Size(246, 25);
			this.recordPerCutPageSettingPanel.TabIndex = 16;
			// 
			// recordInnerCutCheckBox
			// 
			this.recordInnerCutCheckBox.AutoSize = true;
			this.recordInnerCutCheckBox.Location = new System.Drawing.Point(3, 4);
			this.recordInnerCutCheckBox.Name = "recordInnerCutCheckBox";
			this.recordInnerCutCheckBox.Size = new System.Drawing.Size(112, 16);
			this.recordInnerCutCheckBox.TabIndex = 16;
			this.recordInnerCutCheckBox.Text = "レコード内カット(&C)";
			this.toolTip.SetToolTip(this.recordInnerCutCheckBox, "フォーム中のページ毎に印刷します");
			this.recordInnerCutCheckBox.UseVisualStyleBackColor = true;
			this.recordInnerCutCheckBox.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// recordCutPageNumericUpDown
			// 
			this.recordCutPageNumericUpDown.Location = new System.Drawing.Point(128, 3);
			this.recordCutPageNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.recordCutPageNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.recordCutPageNumericUpDown.Name = "recordCutPageNumericUpDown";
			this.recordCutPageNumericUpDown.Size = new System.Drawing.Size(66, 19);
			this.recordCutPageNumericUpDown.TabIndex = 17;
			this.recordCutPageNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.recordCutPageNumericUpDown.ValueChanged += new System.EventHandler(this.recordCutPageNumericUpDown_ValueChanged);
			this.recordCutPageNumericUpDown.Enter += new System.EventHandler(this.cutNumericUpDowns_Enter);
			// 
			// recordInnerPageLabel
			// 
			this.recordInnerPageLabel.AutoSize = true;
			this.recordInnerPageLabel.Location = new System.Drawing.Point(200, 8);
			this.recordInnerPageLabel.Name = "recordInnerPageLabel";
			this.recordInnerPageLabel.Size = new System.Drawing.Size(35, 12);
			this.recordInnerPageLabel.TabIndex = 27;
			this.recordInnerPageLabel.Text = "ページ";
			// 
			// jobPerCutPageSettingPanel
			// 
			this.jobPerCutPageSettingPanel.Controls.Add(this.cutNumNumericUpDown);
			this.jobPerCutPageSettingPanel.Controls.Add(this.label3);
			this.jobPerCutPageSettingPanel.Location = new System.Drawing.Point(157, 27);
			this.jobPerCutPageSettingPanel.Name = "jobPerCutPageSettingPanel";
			this.jobPerCutPageSettingPanel.Size = new System.Drawing.Size(111, 25);
			this.jobPerCutPageSettingPanel.TabIndex = 13;
			// 
			// cutNumNumericUpDown
			// 
			this.cutNumNumericUpDown.Location = new System.Drawing.Point(3, 4);
			this.cutNumNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.cutNumNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cutNumNumericUpDown.Name = "cutNumNumericUpDown";
			this.cutNumNumericUpDown.Size = new System.Drawing.Size(66, 19);
			this.cutNumNumericUpDown.TabIndex = 13;
			this.cutNumNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.cutNumNumericUpDown.ValueChanged += new System.EventHandler(this.cutNumNumericUpDown_ValueChanged);
			this.cutNumNumericUpDown.Enter += new System.EventHandler(this.cutNumericUpDowns_Enter);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(75, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 12);
			this.label3.TabIndex = 27;
			this.label3.Text = "ページ";
			// 
			// perRecordCutRadioButton
			// 
			this.perRecordCutRadioButton.AutoSize = true;
			this.perRecordCutRadioButton.Location = new System.Drawing.Point(3, 77);
			this.perRecordCutRadioButton.Name = "perRecordCutRadioButton";
			this.perRecordCutRadioButton.Size = new System.Drawing.Size(123, 16);
			this.perRecordCutRadioButton.TabIndex = 15;
			this.perRecordCutRadioButton.Text = "レコード単位カット(&R)";
			this.toolTip.SetToolTip(this.perRecordCutRadioButton, "フォーム中のページ毎に印刷します");
			this.perRecordCutRadioButton.UseVisualStyleBackColor = true;
			this.perRecordCutRadioButton.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// groupCutCheckBox
			// 
			this.groupCutCheckBox.AutoSize = true;
			this.groupCutCheckBox.Location = new System.Drawing.Point(32, 55);
			this.groupCutCheckBox.Name = "groupCutCheckBox";
			this.groupCutCheckBox.Size = new System.Drawing.Size(114, 16);
			this.groupCutCheckBox.TabIndex = 12;
			this.groupCutCheckBox.Text = "グループ内カット(&U)";
			this.toolTip.SetToolTip(this.groupCutCheckBox, "グループの中で指定された枚数ごとにカットします");
			this.groupCutCheckBox.UseVisualStyleBackColor = true;
			this.groupCutCheckBox.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// groupCutRadioButton
			// 
			this.groupCutRadioButton.AutoSize = true;
			this.groupCutRadioButton.Location = new System.Drawing.Point(3, 27);
			this.groupCutRadioButton.Name = "groupCutRadioButton";
			this.groupCutRadioButton.Size = new System.Drawing.Size(125, 16);
			this.groupCutRadioButton.TabIndex = 11;
			this.groupCutRadioButton.TabStop = true;
			this.groupCutRadioButton.Text = "グループ単位カット(&G)";
			this.toolTip.SetToolTip(this.groupCutRadioButton, "複数部数時に使用できます。複数部をグループ印刷実行において、その中で何ページ単位でカットするかの設定が可能です");
			this.groupCutRadioButton.UseVisualStyleBackColor = true;
			this.groupCutRadioButton.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// pageUnitRadioButton
			// 
			this.pageUnitRadioButton.AutoSize = true;
			this.pageUnitRadioButton.Checked = true;
			this.pageUnitRadioButton.Location = new System.Drawing.Point(3, 4);
			this.pageUnitRadioButton.Name = "pageUnitRadioButton";
			this.pageUnitRadioButton.Size = new System.Drawing.Size(140, 16);
			this.pageUnitRadioButton.TabIndex = 11;
			this.pageUnitRadioButton.TabStop = true;
			this.pageUnitRadioButton.Text = "連続ページ単位カット(&P)";
			this.toolTip.SetToolTip(this.pageUnitRadioButton, "連続ページ、または繰り返し印刷時に設定可能です。連続ページ中、何ページ毎にカットするかを設定します");
			this.pageUnitRadioButton.UseVisualStyleBackColor = true;
			this.pageUnitRadioButton.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// groupCutInfoPanel
			// 
			this.groupCutInfoPanel.Controls.Add(this.label29);
			this.groupCutInfoPanel.Controls.Add(this.label30);
			this.groupCutInfoPanel.Controls.Add(this.label32);
			this.groupCutInfoPanel.Controls.Add(this.label33);
			this.groupCutInfoPanel.Controls.Add(this.group4Label);
			this.groupCutInfoPanel.Controls.Add(this.group3Label);
			this.groupCutInfoPanel.Controls.Add(this.group2Label);
			this.groupCutInfoPanel.Controls.Add(this.group1Label);
			this.groupCutInfoPanel.Location = new System.Drawing.Point(300, 34);
			this.groupCutInfoPanel.Name = "groupCutInfoPanel";
			this.groupCutInfoPanel.Size = new System.Drawing.Size(152, 90);
			this.groupCutInfoPanel.TabIndex = 55;
			this.groupCutInfoPanel.Visible = false;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(33, 68);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(123, 12);
			this.label29.TabIndex = 7;
			this.label29.Text = " = グループ4(3部の場合)";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(33, 47);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(123, 12);
			this.label30.TabIndex = 6;
			this.label30.Text = " = グループ3(3部の場合)";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(33, 28);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(123, 12);
			this.label32.TabIndex = 5;
			this.label32.Text = " = グループ2(3部の場合)";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(33, 9);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(123, 12);
			this.label33.TabIndex = 4;
			this.label33.Text = " = グループ1(3部の場合)";
			// 
			// group4Label
			// 
			this.group4Label.AutoSize = true;
			this.group4Label.BackColor = System.Drawing.Color.Salmon;
			this.group4Label.Location = new System.Drawing.Point(4, 68);
			this.group4Label.Name = "group4Label";
			this.group4Label.Size = new System.Drawing.Size(25, 12);
			this.group4Label.TabIndex = 3;
			this.group4Label.Text = "     ";
			// 
			// group3Label
			// 
			this.group3Label.AutoSize = true;
			this.group3Label.BackColor = System.Drawing.Color.Salmon;
			this.group3Label.Location = new System.Drawing.Point(4, 47);
			this.group3Label.Name = "group3Label";
			this.group3Label.Size = new System.Drawing.Size(25, 12);
			this.group3Label.TabIndex = 2;
			this.group3Label.Text = "     ";
			// 
			// group2Label
			// 
			this.group2Label.AutoSize = true;
			this.group2Label.BackColor = System.Drawing.Color.SeaGreen;
			this.group2Label.Location = new System.Drawing.Point(4, 28);
			this.group2Label.Name = "group2Label";
			this.group2Label.Size = new System.Drawing.Size(25, 12);
			this.group2Label.TabIndex = 1;
			this.group2Label.Text = "     ";
			// 
			// group1Label
			// 
			this.group1Label.AutoSize = true;
			this.group1Label.BackColor = System.Drawing.Color.Salmon;
			this.group1Label.Location = new System.Drawing.Point(4, 9);
			this.group1Label.Name = "group1Label";
			this.group1Label.Size = new System.Drawing.Size(25, 12);
			this.group1Label.TabIndex = 0;
			this.group1Label.Text = "     ";
			// 
			// notDbCutPanel
			// 
			this.notDbCutPanel.Controls.Add(this.label31);
			this.notDbCutPanel.Controls.Add(this.label34);
			this.notDbCutPanel.Controls.Add(this.dataLabel);
			this.notDbCutPanel.Location = new System.Drawing.Point(299, 34);
			this.notDbCutPanel.Name = "notDbCutPanel";
			this.notDbCutPanel.Size = new System.Drawing.Size(152, 90);
			this.notDbCutPanel.TabIndex = 55;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(7, 33);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(137, 42);
			this.label31.TabIndex = 5;
			this.label31.Text = "DBレコードによる分け隔ての無い連続データとして扱います。";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(33, 9);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(97, 12);
			this.label34.TabIndex = 4;
			this.label34.Text = " = データ(10ページ)";
			// 
			// dataLabel
			// 
			this.dataLabel.AutoSize = true;
			this.dataLabel.BackColor = System.Drawing.Color.Salmon;
			this.dataLabel.Location = new System.Drawing.Point(4, 9);
			this.dataLabel.Name = "dataLabel";
			this.dataLabel.Size = new System.Drawing.Size(25, 12);
			this.dataLabel.TabIndex = 0;
			this.dataLabel.Text = "     ";
			// 
			// jobMiddleCutCheckBox
			// 
			this.jobMiddleCutCheckBox.AutoSize = true;
			this.jobMiddleCutCheckBox.Location = new System.Drawing.Point(12, 79);
			this.jobMiddleCutCheckBox.Name = "jobMiddleCutCheckBox";
			this.jobMiddleCutCheckBox.Size = new System.Drawing.Size(114, 16);
			this.jobMiddleCutCheckBox.TabIndex = 4;
			this.jobMiddleCutCheckBox.Text = "ジョブ途中カット(&M)";
			this.toolTip.SetToolTip(this.jobMiddleCutCheckBox, "フォーム中のページ毎に印刷します");
			this.jobMiddleCutCheckBox.UseVisualStyleBackColor = true;
			this.jobMiddleCutCheckBox.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// jobEndCutCheckBox
			// 
			this.jobEndCutCheckBox.AutoSize = true;
			this.jobEndCutCheckBox.Location = new System.Drawing.Point(12, 35);
			this.jobEndCutCheckBox.Name = "jobEndCutCheckBox";
			this.jobEndCutCheckBox.Size = new System.Drawing.Size(112, 16);
			this.jobEndCutCheckBox.TabIndex = 2;
			this.jobEndCutCheckBox.Text = "ジョブ終了カット(&E)";
			this.toolTip.SetToolTip(this.jobEndCutCheckBox, "フォーム単位での終了時にカットします");
			this.jobEndCutCheckBox.UseVisualStyleBackColor = true;
			this.jobEndCutCheckBox.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// jobStartCutCheckBox
			// 
			this.jobStartCutCheckBox.AutoSize = true;
			this.jobStartCutCheckBox.Location = new System.Drawing.Point(12, 12);
			this.jobStartCutCheckBox.Name = "jobStartCutCheckBox";
			this.jobStartCutCheckBox.Size = new System.Drawing.Size(112, 16);
			this.jobStartCutCheckBox.TabIndex = 0;
			this.jobStartCutCheckBox.Text = "ジョブ開始カット(&S)";
			this.toolTip.SetToolTip(this.jobStartCutCheckBox, "フォーム単位での先頭でカットします");
			this.jobStartCutCheckBox.UseVisualStyleBackColor = true;
			this.jobStartCutCheckBox.CheckedChanged += new System.EventHandler(this.cutPositionSelectChanged);
			// 
			// cutExplanationLabel
			// 
			this.cutExplanationLabel.Location = new System.Drawing.Point(15, 15);
			this.cutExplanationLabel.Name = "cutExplanationLabel";
			this.cutExplanationLabel.Size = new System.Drawing.Size(303, 70);
			this.cutExplanationLabel.TabIndex = 1;
			// 
			// cutImageList
			// 
			this.cutImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("cutImageList.ImageStream")));
			this.cutImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.cutImageList.Images.SetKeyName(0, "page1_cutIn.bmp");
			this.cutImageList.Images.SetKeyName(1, "page2_cutIn.bmp");
			this.cutImageList.Images.SetKeyName(2, "page1_cutRecord.bmp");
			this.cutImageList.Images.SetKeyName(3, "page2_cutRecord.bmp");
			this.cutImageList.Images.SetKeyName(4, "page1_notCut.bmp");
			this.cutImageList.Images.SetKeyName(5, "page2_notCut.bmp");
			this.cutImageList.Images.SetKeyName(6, "やじ.bmp");
			// 
			// printTypeImageList
			// 
			this.printTypeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("printTypeImageList.ImageStream")));
			this.printTypeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.printTypeImageList.Images.SetKeyName(0, "not_Group.bmp");
			this.printTypeImageList.Images.SetKeyName(1, "group.bmp");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.okButton);
			this.panel1.Controls.Add(this.cancelButton);
			this.panel1.Location = new System.Drawing.Point(326, 335);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(162, 25);
			this.panel1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cutExplanationLabel);
			this.groupBox1.Location = new System.Drawing.Point(158, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(330, 97);
			this.groupBox1.TabIndex = 55;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "設定情報";
			// 
			// LabelCutSettingForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(500, 367);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.formCutCheckBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cutSamplePanel);
			this.Controls.Add(this.inJobCutSettingGroupBox);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.jobMiddleCutCheckBox);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.jobEndCutCheckBox);
			this.Controls.Add(this.jobStartCutCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LabelCutSettingForm";
			this.Text = "カット間隔設定";
			this.Load += new System.EventHandler(this.LabelCutSettingForm_Load);
			this.cutSamplePanel.ResumeLayout(false);
			this.inJobCutSettingGroupBox.ResumeLayout(false);
			this.cutSettingPanel.ResumeLayout(false);
			this.cutSettingPanel.PerformLayout();
			this.dbCutPanel.ResumeLayout(false);
			this.dbCutPanel.PerformLayout();
			this.recordPerCutPageSettingPanel.ResumeLayout(false);
			this.recordPerCutPageSettingPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordCutPageNumericUpDown)).EndInit();
			this.jobPerCutPageSettingPanel.ResumeLayout(false);
			this.jobPerCutPageSettingPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cutNumNumericUpDown)).EndInit();
			this.groupCutInfoPanel.ResumeLayout(false);
			this.groupCutInfoPanel.PerformLayout();
			this.notDbCutPanel.ResumeLayout(false);
			this.notDbCutPanel.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region プロパティ

		/// <summary>
		/// カット位置情報を取得します。
		/// </summary>
		public CustomSettingInfo CutInfo
		{
			// Returns the same field the dialog edits. OK writes the selections into it, and
			// cutPositionSelectChanged also updates its CopiesFromRecordNum while the dialog is
			// open, even if the dialog is later cancelled.
			get
			{
				return cutInfo;
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// ラベルの登録
		/// </summary>
		private void LabelRegist()
		{
			// Arrows and sheets are added in their left-to-right order, giving 11 arrows and 10
			// sheets. The arrow at list index k lies between sheet labels k−1 and k, with index 0
			// before the first sheet and index 10 after the last. The fixed indexes in
			// SetArrowView depend on this order.
			labelCutPosList.Add(this.cutPos1);
			labelSheetList.Add(this.sheet1);
			labelCutPosList.Add(this.cutPos2);

			labelSheetList.Add(this.sheet2);
			labelCutPosList.Add(this.cutPos3);
			labelSheetList.Add(this.sheet3);

			labelCutPosList.Add(this.cutPos4);
			labelSheetList.Add(this.sheet4);
			labelCutPosList.Add(this.cutPos5);

			labelSheetList.Add(this.sheet5);
			labelCutPosList.Add(this.cutPos6);
			labelSheetList.Add(this.sheet6);

			labelCutPosList.Add(this.cutPos7);
			labelSheetList.Add(this.sheet7);
			labelCutPosList.Add(this.cutPos8);

			labelSheetList.Add(this.sheet8);
			labelCutPosList.Add(this.cutPos9);
			labelSheetList.Add(this.sheet9);

			labelCutPosList.Add(this.cutPos10);
			labelSheetList.Add(this.sheet10);
			labelCutPosList.Add(this.cutPos11);

			// This runs before SetControlEnable and SetView change any Checked value, because the
			// change handler those raise indexes these lists.
			this.ChangeSampleView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);

		}

		/// <summary>
		/// カット位置ラジオボタン選択時動作
		/// </summary>
		private void cutPositionSelectChanged(object sender, System.EventArgs e)
		{
			// The explanation is rebuilt from scratch because SetMessageInfo only appends.
			this.cutExplanationLabel.Text = string.Empty;
			// Keeps the settings object's copies-from-record flag in step with the record radio on
			// every change, before OK is pressed.
			this.cutInfo.CopiesFromRecordNum = this.perRecordCutRadioButton.Checked;
			this.SetMessageInfo();
			this.SetDataLabel();
			this.SetArrow();
			// With false, only the method's last rule applies: if no mode radio is checked, page
			// unit is checked, which raises this handler again.
			this.RadioEnableProtection(false);
			this.inJobCutSettingGroupBox.Enabled = this.jobMiddleCutCheckBox.Checked;

			// Page mode enables the count panel. Group mode enables the inner check box, and the
			// count panel only while that box is checked. Record mode disables both.
			if (this.pageUnitRadioButton.Checked)
			{
				this.jobPerCutPageSettingPanel.Enabled = true;
			}
			else
			{
				if (this.groupCutRadioButton.Checked)
				{
					this.groupCutCheckBox.Enabled = true;
					this.jobPerCutPageSettingPanel.Enabled = this.groupCutCheckBox.Checked;
				}
				else
				{
					this.jobPerCutPageSettingPanel.Enabled = false;
					this.groupCutCheckBox.Enabled = false;
				}
			}

			if (this.perRecordCutRadioButton.Checked)
			{
				// The record page spinner and its label follow the record-inner check box. Outside
				// record mode, only the label is disabled here.
				this.recordCutPageNumericUpDown.Enabled = this.recordInnerCutCheckBox.Checked;
				this.recordInnerPageLabel.Enabled = this.recordInnerCutCheckBox.Checked;
			}
			else
			{
				this.recordInnerPageLabel.Enabled = false;
			}
		}

		/// <summary>
		/// 上矢印ビュー設定
		/// </summary>
		private void SetArrow()
		{
			//上矢印 非表示
			if (!this.jobMiddleCutCheckBox.Checked)
			{
				//上矢印 表示なし
				this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.PAGE_NONE);
			}
			else
			{
				//連続ページ単位
				//グループ内
				if (this.pageUnitRadioButton.Checked || (this.groupCutRadioButton.Checked && this.groupCutCheckBox.Checked))
				{
					// Page unit, and group with inner cut, both take their pattern from the shared
					// count spinner. Its handler is called directly with null arguments, which it
					// does not read.
					this.cutNumNumericUpDown_ValueChanged(null, null);
				}

				//グループ単位
				//グループ内ではない
				if ((this.groupCutRadioButton.Checked) && !this.groupCutCheckBox.Checked)
				{
					// Plain group cut marks only the group boundaries.
					this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.GROUP);
				}

				//レコード単位
				if (this.perRecordCutRadioButton.Checked)
				{
					//レコード内はチェックされているか
					if (this.recordInnerCutCheckBox.Checked)
					{
						//レコード設定参照
						this.recordCutPageNumericUpDown_ValueChanged(null, null);
					}
					else
					{
						// Record cut without inner pages marks only the record boundaries.
						this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.DB);
					}
				}
			}
		}

		/// <summary>
		/// データラベルビュー設定
		/// </summary>
		private void SetDataLabel()
		{
			//ジョブ途中カットが無効な場合
			if (!this.jobMiddleCutCheckBox.Checked)
			{
				//非DB連続
				this.ChangeSampleView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);
				// With no middle cut, the preview is shown as one continuous run whatever the
				// radios say.
				this.PanelView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);
				return;
			}

			//グループ単位
			if (this.groupCutRadioButton.Checked)
			{
				// Each mode sets both the sheet colouring and the matching legend panel. The three
				// radios share one parent panel and are mutually exclusive, so at most one of
				// these blocks runs.
				this.ChangeSampleView(LabelCutSettingForm.LABEL_VIEW.GROUP);
				this.PanelView(LabelCutSettingForm.LABEL_VIEW.GROUP);
			}

			//連続ページ単位
			if (this.pageUnitRadioButton.Checked)
			{
				this.ChangeSampleView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);
				this.PanelView(LabelCutSettingForm.LABEL_VIEW.NOT_DB);
			}
			//レコード単位
			if (this.perRecordCutRadioButton.Checked)
			{
				this.ChangeSampleView(LabelCutSettingForm.LABEL_VIEW.DB);
				this.PanelView(LabelCutSettingForm.LABEL_VIEW.DB);
			}
		}

		/// <summary>
		/// カット情報ラベルの表示内容設定
		/// </summary>
		private void SetMessageInfo()
		{
			//用紙カット
			if (this.jobStartCutCheckBox.Checked)
			{
				// Lines are appended in a fixed order (start, end, form, then mode), so the text
				// does not depend on click order.
				this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.JOB_START];
			}
			//用紙終了カット
			if (this.jobEndCutCheckBox.Checked)
			{
				this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.JOB_END];
			}
			//フォームカット
			if (this.formCutCheckBox.Checked)
			{
				this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.FORM_CUT];
			}
			//連続ページ
			if (this.jobMiddleCutCheckBox.Checked)
			{
				//連続ページ単位
				if (this.pageUnitRadioButton.Checked)
				{
					this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.PAGE_UNIT];
				}
				//グループ単位
				else if (this.groupCutRadioButton.Checked)
				{
					this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.GROUP_UNIT];
				}
			}
			//レコード単位
			if (this.perRecordCutRadioButton.Checked)
			{
				//レコード内カットがチェックされている
				if (this.recordInnerCutCheckBox.Checked)
				{
					// This block sits outside the job-middle test, so a record line is added
					// whenever the record radio is checked.
					this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.RECORD_CUT];
				}
				//レコード内カットがチェックされていない
				else if (!this.recordInnerCutCheckBox.Checked)
				{
					this.cutExplanationLabel.Text += this.cutInfoStr[(int)LabelCutSettingForm.CUT_POSITION.RECORD_UNIT];
				}
			}
		}

		/// <summary>
		/// パネルビュー設定
		/// </summary>
		/// <param name="view">ビュータイプ</param>
		private void PanelView(LabelCutSettingForm.LABEL_VIEW view)
		{
			//非DB連続
			if (view == LabelCutSettingForm.LABEL_VIEW.NOT_DB)
			{
				// One of the three legend panels is made visible. Views other than NOT_DB, GROUP
				// and DB leave visibility unchanged.
				this.notDbCutPanel.Visible = true;
				this.dbCutPanel.Visible = false;
				this.groupCutInfoPanel.Visible = false;
			}
			//グループ
			else if (view == LabelCutSettingForm.LABEL_VIEW.GROUP)
			{
				this.notDbCutPanel.Visible = false;
				this.dbCutPanel.Visible = false;
				this.groupCutInfoPanel.Visible = true;
			}
			//DB連続
			else if (view == LabelCutSettingForm.LABEL_VIEW.DB)
			{
				this.notDbCutPanel.Visible = false;
				this.dbCutPanel.Visible = true;
				this.groupCutInfoPanel.Visible = false;
			}
		}

		/// <summary>
		/// 上矢印ビュー設定　指定ビュー
		/// </summary>
		/// <param name="view">カット矢印ビュー</param>
		private void SetArrowView(LabelCutSettingForm.LABEL_VIEW view)
		{
			//開始終了位置を非表示
			this.CutPositionAllClear();

			//開始位置表示
			this.labelCutPosList[0].Visible = this.jobStartCutCheckBox.Checked;
			// Start and end arrows follow their check boxes in every view. The last list entry is
			// the job-end slot.
			this.labelCutPosList[this.labelCutPosList.Count - 1].Visible = this.jobEndCutCheckBox.Checked;

			//カットが全て非表示
			if (view == LabelCutSettingForm.LABEL_VIEW.PAGE_NONE)
			{

			}
			//レコード単位
			else if (view == LabelCutSettingForm.LABEL_VIEW.DB)
			{
				// Gaps 4, 6 and 9 fall after the 4th, 6th and 9th sheets. This matches the 4, 2, 3
				// and 1 sheets that ChangeSampleView gives records 1–4.
				this.labelCutPosList[4].Visible = true;
				this.labelCutPosList[6].Visible = true;
				this.labelCutPosList[9].Visible = true;
			}
			//レコード単位
			else if (view == LabelCutSettingForm.LABEL_VIEW.DB2)
			{
				// Same result as the pitch overload with pitch 2: arrows {2, 4, 6, 8, 9}.
				this.labelCutPosList[2].Visible = true;
				this.labelCutPosList[4].Visible = true;
				this.labelCutPosList[6].Visible = true;
				this.labelCutPosList[8].Visible = true;
				this.labelCutPosList[9].Visible = true;
			}
			//グループ
			else if (view == LabelCutSettingForm.LABEL_VIEW.GROUP)
			{
				// Group boundaries every three sheets, matching ChangeSampleView's groupNum of 3.
				this.labelCutPosList[3].Visible = true;
				this.labelCutPosList[6].Visible = true;
				this.labelCutPosList[9].Visible = true;
			}
			//非レコード
			else if (view == LabelCutSettingForm.LABEL_VIEW.NOT_DB)
			{
				//ジョブ途中カットがチェックされていない場合
				if (!this.jobMiddleCutCheckBox.Checked)
				{
					// Returns after only the start and end arrows are set, so no inner arrows show
					// when job-middle cut is off.
					return;
				}

				//ジョブ開始・終了を除いたすべての矢印表示（1づつ飛ばし）
				for (int i = 1; i < this.labelCutPosList.Count - 1; i++)
				{
					// Indexes 1 to 9 give one arrow in every gap between sheets.
					this.labelCutPosList[i].Visible = true;
				}
			}
			//グループ
			else if (view == LabelCutSettingForm.LABEL_VIEW.GROUP2)
			{
				// Same result as the pitch overload with pitch 2: arrows {2, 3, 5, 6, 8, 9}.
				this.labelCutPosList[2].Visible = true;
				this.labelCutPosList[3].Visible = true;
				this.labelCutPosList[5].Visible = true;
				this.labelCutPosList[6].Visible = true;
				this.labelCutPosList[8].Visible = true;
				this.labelCutPosList[9].Visible = true;
			}
			//ジョブ開始・終了を除いたすべての矢印表示（１枚単位）
			else if (view == LabelCutSettingForm.LABEL_VIEW.ALL_PAGE)
			{
				//ジョブ開始・終了を除いたすべての矢印表示（1づつ飛ばし）
				for (int i = 1; i < this.labelCutPosList.Count - 1; i++)
				{
					this.labelCutPosList[i].Visible = true;
				}
			}
			//非レコード
			else if (view == LabelCutSettingForm.LABEL_VIEW.NOT_DB2)
			{
				// Every second gap, including index 10, the final slot.
				this.labelCutPosList[2].Visible = true;
				this.labelCutPosList[4].Visible = true;
				this.labelCutPosList[6].Visible = true;
				this.labelCutPosList[8].Visible = true;
				this.labelCutPosList[10].Visible = true;
			}
		}

		/// <summary>
		/// 上矢印非表示
		/// </summary>
		private void CutPositionAllClear()
		{
			for (int i = 0; i < this.labelCutPosList.Count; i++)
			{
				this.labelCutPosList[i].Visible = false;
			}
		}

		/// <summary>
		/// ビュー変更メソッド
		/// </summary>
		/// <param name="viewTyepe">カット位置のビュータイプ</param>
		private void ChangeSampleView(LabelCutSettingForm.LABEL_VIEW viewTyepe)
		{
			// Starts at 1 so the non-record numbering runs 1 to 10. The group branch overwrites it
			// for each sheet.
			int labelIndex = 1;

			// ALL_PAGE and PAGE_NONE match no case and leave the sheets as they were.
			switch (viewTyepe)
			{
				//レコード単位カット
				case LabelCutSettingForm.LABEL_VIEW.DB:
				case LabelCutSettingForm.LABEL_VIEW.DB2:
					//4部
					for (int i = 0; i < this.labelSheetList.Count; i++)
					{
						//レコード1
						if (i < 4)
						{
							// Sheets 1–4 are record 1, 5–6 record 2, 7–9 record 3 and 10 record 4.
							// These counts of 4, 2, 3 and 1 match the quantities in the record
							// legend texts.
							this.labelSheetList[i].Text = "1";
							this.labelSheetList[i].BackColor = this.r1Color;
						}
						//レコード2
						else if (i >= 4 && i < 6)
						{
							this.labelSheetList[i].Text = "2";
							this.labelSheetList[i].BackColor = this.r2Color;
						}
						//レコード3
						else if (i >= 6 && i < 9)
						{
							this.labelSheetList[i].Text = "3";
							this.labelSheetList[i].BackColor = this.r3Color;
						}
						//レコード4
						else
						{
							this.labelSheetList[i].Text = "4";
							this.labelSheetList[i].BackColor = this.r4Color;
						}
					}
					break;
				//グループ単位の場合
				case LabelCutSettingForm.LABEL_VIEW.GROUP:
				case LabelCutSettingForm.LABEL_VIEW.GROUP2:
					// Three sheets per group, so ten sheets give groups 1–3 with three sheets each
					// and group 4 with the last one.
					int groupNum = 3;
					for (int i = 0; i < this.labelSheetList.Count; i++)
					{
						//グループ1
						if (i < groupNum)
						{
							labelIndex = 1;
							this.labelSheetList[i].Text = labelIndex.ToString();
							this.labelSheetList[i].BackColor = this.g1Color;
						}
						//グループ2
						else if (i >= groupNum && i < groupNum + 3)
						{
							labelIndex = 2;
							this.labelSheetList[i].Text = labelIndex.ToString();
							this.labelSheetList[i].BackColor = this.g2Color;
						}
						//グループ3
						else if (i >= groupNum + 3 && i < groupNum + 6)
						{
							labelIndex = 3;
							this.labelSheetList[i].Text = labelIndex.ToString();
							this.labelSheetList[i].BackColor = this.g3Color;
						}
						//グループ4
						else
						{
							labelIndex = 4;
							this.labelSheetList[i].Text = labelIndex.ToString();
							this.labelSheetList[i].BackColor = this.g4Color;
						}
					}

					break;
				//非レコード単位カットの場合
				case LabelCutSettingForm.LABEL_VIEW.NOT_DB:
				case LabelCutSettingForm.LABEL_VIEW.NOT_DB2:
					for (int i = 0; i < this.labelSheetList.Count; i++)
					{
						// Plain numbering: sheet i shows i+1, all in the data colour.
						this.labelSheetList[i].Text = labelIndex.ToString();
						this.labelSheetList[i].BackColor = this.dataColor;
						labelIndex++;
					}

					break;

			}
			return;
		}

		/// <summary>
		/// OKボタン　クリック動作
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// SetInfo may stop early after a reset, but ExFuncUserSet and the OK result are set
			// either way.
			this.SetInfo();
			this.cutInfo.ExFuncUserSet = true;
			// okButton has no DialogResult in the designer, so the result is set here before
			// closing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// 情報設定
		/// </summary>
		private void SetInfo()
		{
			// When no cut at all is chosen, the settings are reset, and neither the position array
			// nor the middle-cut values are written.
			bool _result = this.SetJobMainCutPosition();
			if (!_result)
			{
				return;
			}
			this.SetCutPosition();
			this.SetJobMiddleCutPosition();

			// This method only sets LabelCut to true and never clears it. Form cut alone does not
			// set it.
			if (this.CutInfo.BJobStart || this.CutInfo.BJobMiddle || this.CutInfo.BJobEnd)
			{
				this.CutInfo.LabelCut = true;
			}
		}

		/// <summary>
		/// ジョブ開始、終了、ジョブ中カット値
		/// </summary>
		private bool SetJobMainCutPosition()
		{
			//用紙カット
			this.cutInfo.BJobStart = this.jobStartCutCheckBox.Checked;
			//用紙終了カット
			this.cutInfo.BJobEnd = this.jobEndCutCheckBox.Checked;
			//ジョブ途中カット
			this.cutInfo.BJobMiddle = this.jobMiddleCutCheckBox.Checked;
			//フォームカット
			this.cutInfo.BFormCut = this.formCutCheckBox.Checked;

			//全てチェックが入っていない場合
			if (!this.cutInfo.BJobEnd && !this.cutInfo.BJobMiddle && !this.cutInfo.BJobStart && !this.cutInfo.BFormCut)
			{
				// Resets the settings object through its own method when every cut box is off. The
				// false return tells SetInfo to stop.
				this.cutInfo.CutSettingInitialize();

				return false;
			}

			return true;
		}

		/// <summary>
		/// ジョブ途中カット值設定
		/// </summary>
		private void SetJobMiddleCutPosition()
		{
			// When job-middle is off, the mode flags and counts already in cutInfo are left as
			// they were.
			if (this.jobMiddleCutCheckBox.Checked)
			{
				//連続ページ単位
				this.cutInfo.BPageUnit = this.pageUnitRadioButton.Checked;
				//グループ単位
				this.cutInfo.BGroupUnit = this.groupCutRadioButton.Checked;
				//グループ内
				this.cutInfo.BGroupInnerCut = this.groupCutCheckBox.Checked;
				//レコード
				this.cutInfo.BRecordUnitCut = this.perRecordCutRadioButton.Checked;
				//レコード内
				this.cutInfo.BRecordInnerCut = this.recordInnerCutCheckBox.Checked;

				//ページ単位
				if (!this.cutInfo.BPageUnit)
				{
					// Counts of modes that are not selected are stored as 1.
					this.cutInfo.CutNumPage = 1;
				}
				else
				{
					this.cutInfo.CutNumPage = (int)this.cutNumNumericUpDown.Value;
				}
				//グループ内
				if (!this.cutInfo.BGroupInnerCut)
				{
					this.cutInfo.CutNumGroup = 1;
				}
				else
				{
					// Reads the same spinner as page unit, because both modes share
					// cutNumNumericUpDown.
					this.cutInfo.CutNumGroup = (int)this.cutNumNumericUpDown.Value;
				}

				//レコード単位
				if (!this.cutInfo.BRecordUnitCut)
				{
					this.cutInfo.CutNumRecord = 1;
				}
				else
				{
					// The spinner range of 1–9999 keeps the int cast exact.
					this.cutInfo.CutNumRecord = (int)this.recordCutPageNumericUpDown.Value;
				}
			}
		}

		/// <summary>
		/// カット位置配列値設定
		/// </summary>
		private void SetCutPosition()
		{
			// Nine flags by fixed slot: 0 start, 1 end, 2 form, 3 middle, 4 page unit (written
			// false here), 5 group unit, 6 group inner, 7 record unit, 8 record inner. A new array
			// is built each time and assigned whole.
			bool[] setCutPositionList = new bool[9];

			//ジョブ終了
			setCutPositionList[1] = this.jobEndCutCheckBox.Checked;
			//ジョブ開始
			setCutPositionList[0] = this.jobStartCutCheckBox.Checked;
			//グループ内
			setCutPositionList[6] = this.groupCutCheckBox.Checked;
			//連続ページ単位
			setCutPositionList[4] = false;
			//ジョブ途中
			setCutPositionList[3] = this.jobMiddleCutCheckBox.Checked;

			//グループ単位
			setCutPositionList[5] = this.groupCutRadioButton.Checked;
			//レコード単位
			setCutPositionList[7] = this.perRecordCutRadioButton.Checked;
			//レコード内
			if (this.perRecordCutRadioButton.Checked)
			{
				// Record inner counts only with the record radio checked. Slot 6 copies the
				// group-inner box without such a test.
				setCutPositionList[8] = this.recordInnerCutCheckBox.Checked;
			}
			else
			{
				setCutPositionList[8] = false;
			}

			//フォームカット
			setCutPositionList[2] = this.formCutCheckBox.Checked;

			this.cutInfo.BCutPositionList = setCutPositionList;
		}

		/// <summary>
		/// キャンセルボタン　クリック動作
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// The designer already gives this button DialogResult.Cancel. It is also set here
			// before Close.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// Form読込時の処理
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void LabelCutSettingForm_Load(object sender, System.EventArgs e)
		{
			// LabelRegist must run first, because the Checked changes made by the next two calls
			// raise cutPositionSelectChanged, which indexes the preview lists.
			this.LabelRegist();
			this.SetControlEnable();
			this.SetView(true);
		}

		/// <summary>
		/// コントロールの活性状態設定
		/// </summary>
		private void SetControlEnable()
		{
			// controlEnable is indexed by PrintCombiJudgement.CutControlEnable, so it must hold an entry for each
			// value used here. Each disabled control is also unchecked so an unavailable choice is
			// not saved.
			formCutCheckBox.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.FormCut];
			if (!formCutCheckBox.Enabled)
			{
				this.formCutCheckBox.Checked = false;
			}

			this.groupCutCheckBox.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupInnerCut];
			if (!this.groupCutCheckBox.Enabled)
			{
				this.groupCutCheckBox.Checked = false;
			}

			this.groupCutRadioButton.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupUnitCut];
			if (!this.groupCutRadioButton.Enabled)
			{
				this.groupCutRadioButton.Checked = false;
			}

			this.recordPerCutPageSettingPanel.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordInnerCut];
			this.recordInnerCutCheckBox.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordInnerCut];
			if (!this.recordInnerCutCheckBox.Enabled)
			{
				this.recordInnerCutCheckBox.Checked = false;
			}
			this.recordCutPageNumericUpDown.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordInnerCut];

			this.perRecordCutRadioButton.Enabled = this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordUnitCut];
			if (!this.perRecordCutRadioButton.Enabled)
			{
				this.perRecordCutRadioButton.Checked = false;
			}

			// Page unit is offered only when neither group-inner nor record-inner cut is
			// available.
			if (this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupInnerCut]
				|| this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordInnerCut])
			{
				this.pageUnitRadioButton.Enabled = false;
			}
			else
			{
				this.pageUnitRadioButton.Enabled = true;
				this.jobPerCutPageSettingPanel.Enabled = true;
			}

			//部単位
			//照合ではない
			if (this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupInnerCut] && !this.CutInfo.Collate)
			{
				// Group mode is preselected when group-inner is available, the job is not
				// collated, and the stored setting is not record cut.
				if (!this.CutInfo.BRecordUnitCut)
				{
					this.groupCutRadioButton.Checked = true;
				}
			}

			//レコード単位
			if (this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.RecordInnerCut])
			{
				// Record mode is preselected when record-inner is available and record cut is
				// stored.
				if (this.CutInfo.BRecordUnitCut)
				{
					this.perRecordCutRadioButton.Checked = true;
				}
			}

			// A stored page-unit setting is applied last, so it wins among these preselections.
			if (this.CutInfo.BPageUnit)
			{
				this.pageUnitRadioButton.Checked = true;
			}

			this.inJobCutSettingGroupBox.Enabled = this.jobMiddleCutCheckBox.Checked;
			// The count panel is enabled only when both GroupInnerCut and PageCut are allowed.
			// Later runs of the change handler recompute it from the radios.
			if (this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupInnerCut] && this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.PageCut])
			{
				this.jobPerCutPageSettingPanel.Enabled = true;
			}
			else
			{
				this.jobPerCutPageSettingPanel.Enabled = false;
			}
		}

		/// <summary>
		/// カット設定画面表示
		/// </summary>
		/// <param name="load">Form読込</param>
		private void SetView(bool load)
		{
			// Any exception during the restore ends it at that point and is discarded. One example
			// is a stored count outside the spinners' 1–9999 range, which NumericUpDown rejects.
			try
			{
				this.jobStartCutCheckBox.Checked = this.cutInfo.BJobStart;
				this.jobEndCutCheckBox.Checked = this.cutInfo.BJobEnd;
				this.jobMiddleCutCheckBox.Checked = this.cutInfo.BJobMiddle;
				this.formCutCheckBox.Checked = this.cutInfo.BFormCut;
				// Here the group radio is set only when the settings allow groups.
				if (this.cutInfo.BGroupEnable)
				{
					this.groupCutRadioButton.Checked = this.cutInfo.BGroupUnit;
				}

				// Restore order is page, group, then record. For the exclusive radios the last
				// true assignment wins, and because page and group-inner share one spinner, a
				// stored group count replaces the page count.
				this.SetContinueCutStatus();
				this.SetGroupCutStatus();
				this.SetRecordCutStatus();

				//印刷データ条件未設定対策
				RadioEnableProtection(load);
			}
			catch { }
		}

		/// <summary>
		/// RadioEnable未対策
		/// </summary>
		/// <param name="load">Form読込</param>
		private void RadioEnableProtection(bool load)
		{
			//連続ページが選択されている為 カットモードの更新が必要な場合
			if (load && pageUnitRadioButton.Checked && cutInfo.BPageUnit == false)
			{
				//レコード
				if (cutInfo.BRecordUnitCut)
				{
					//レコード単位
					this.perRecordCutRadioButton.Checked = true;
				}
				else
				{
					//グループ単位
					if (cutInfo.BGroupUnit)
					{
						// Reached on load when page unit is checked but not stored and record cut
						// is not stored. The stored group mode is restored instead. The change
						// handler's fallback can leave page unit checked here even though cutInfo
						// says otherwise.
						groupCutRadioButton.Checked = true;
					}
				}
			}

			// Second load rule, skipped if the first rule already switched modes. Example: page
			// unit checked with all three mode flags false and Copies = 3 ends on group mode.
			if (load && pageUnitRadioButton.Checked && cutInfo.BPageUnit == false)
			{
				if (cutInfo.BGroupUnit == false && cutInfo.BRecordUnitCut == false)
				{
					if (cutInfo.Copies > 1)
					{
						groupCutRadioButton.Checked = true;
					}
				}
			}

			//すべて選択されていない場合
			if (!pageUnitRadioButton.Checked && !groupCutRadioButton.Checked && !perRecordCutRadioButton.Checked)
			{
				//ページ単位選択
				pageUnitRadioButton.Checked = true;
			}
		}

		/// <summary>
		/// レコード単位に関する設定情報設定
		/// </summary>
		private void SetRecordCutStatus()
		{
			//レコード単位カット
			this.perRecordCutRadioButton.Checked = this.cutInfo.BRecordUnitCut;
			//レコード単位カット
			if (this.cutInfo.BRecordUnitCut)
			{
				// The inner check box and record spinner are restored only when record cut is
				// stored. Without an inner count the spinner goes back to 1.
				this.recordInnerCutCheckBox.Checked = this.cutInfo.BRecordInnerCut;
				//レコード内ページ 複数ページ
				if (this.cutInfo.BRecordInnerCut)
				{
					this.recordCutPageNumericUpDown.Value = this.cutInfo.CutNumRecord;
				}
				else
				{
					//レコード内ページ 1ページのみ
					this.recordCutPageNumericUpDown.Value = 1;
				}
			}
			else
			{
				//レコードないカットチェック外す
				this.recordInnerCutCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// 連続ページに関する設定情報設定
		/// </summary>
		private void SetContinueCutStatus()
		{
			//部単位当初指定
			this.pageUnitRadioButton.Checked = this.cutInfo.BPageUnit;
			//ページ単位
			if (this.cutInfo.BPageUnit)
			{
				// Only the page count is restored here. With page unit off, the spinner keeps its
				// value unless SetGroupCutStatus sets it.
				this.cutNumNumericUpDown.Value = this.cutInfo.CutNumPage;
			}
		}

		/// <summary>
		/// グループ単位に関する設定情報設定
		/// </summary>
		private void SetGroupCutStatus()
		{
			//部単位　チェック対面
			this.groupCutRadioButton.Checked = this.cutInfo.BGroupUnit;
			//グループ単位
			if (this.cutInfo.BGroupUnit)
			{
				//グループ
				if (this.controlEnable[(int)PrintCombiJudgement.CutControlEnable.GroupUnitCut])
				{
					//グループ内
					this.groupCutCheckBox.Checked = this.cutInfo.BGroupInnerCut;
					//グループ数
					if (this.cutInfo.BGroupInnerCut)
					{
						// The inner flag and count are restored only when GroupUnitCut is
						// available. Otherwise the check box keeps the state SetControlEnable
						// left.
						this.cutNumNumericUpDown.Value = this.cutInfo.CutNumGroup;
					}
				}
			}
			else
			{
				//グループ単位カットチェックを外す
				this.groupCutCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// レコード単位指定時充填設定情報変更動作
		/// </summary>
		private void recordCutPageNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//レコード単位カットの場合
			if ((int)this.recordCutPageNumericUpDown.Value > 1)
			{
				// Draws from the spinner value alone without checking the mode; SetArrow calls it
				// only in record mode with inner cut. Example: value 3 gives arrows {3, 4, 6, 9}.
				this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.DB2, (int)this.recordCutPageNumericUpDown.Value);
			}
			//１ページづつの場合
			else if ((int)this.recordCutPageNumericUpDown.Value == 1)
			{
				// A value of 1 means a cut after every sheet, so every gap gets an arrow.
				this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.ALL_PAGE);
			}
		}

		/// <summary>
		/// 連続ページ・グループ指定時充填設定情報変更動作
		/// </summary>
		private void cutNumNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			//グループ単位の場合
			if (this.groupCutCheckBox.Checked)
			{
				//グループ単位カットの場合
				if ((int)this.cutNumNumericUpDown.Value > 1)
				{
					// Tests the group-inner check box first, then page unit. With neither, the
					// arrows stay as they were. Example: group value 2 gives {2, 3, 5, 6, 8, 9}.
					this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.GROUP2, (int)this.cutNumNumericUpDown.Value);
				}
				//１ページづつの場合
				else if ((int)this.cutNumNumericUpDown.Value == 1)
				{
					this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.ALL_PAGE);
				}
			}
			//連続ページ単位の場合
			else if (this.pageUnitRadioButton.Checked)
			{
				//グループ単位カットの場合
				if ((int)this.cutNumNumericUpDown.Value > 1)
				{
					// Example: value 3 gives arrows {3, 6, 9}.
					this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.NOT_DB2, (int)this.cutNumNumericUpDown.Value);
				}
				//１ページづつの場合
				else if ((int)this.cutNumNumericUpDown.Value == 1)
				{
					this.SetArrowView(LabelCutSettingForm.LABEL_VIEW.ALL_PAGE);
				}
			}
		}

		/// <summary>
		/// クリックした時テキストを全選択
		/// </summary>
		/// <param name="sender">送信元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void cutNumericUpDowns_Enter(object sender, System.EventArgs e)
		{
			//連続・グループページ
			if (sender == this.cutNumNumericUpDown)
			{
				// Selects the whole text on entry so typing replaces the current number.
				this.cutNumNumericUpDown.Select(0, this.cutNumNumericUpDown.Text.Length);
			}
			//レコード内ページ
			else if (sender == this.recordCutPageNumericUpDown)
			{
				this.recordCutPageNumericUpDown.Select(0, this.recordCutPageNumericUpDown.Text.Length);
			}
		}

		/// <summary>
		/// カット矢印ピッチ指定ビュー
		/// </summary>
		/// <param name="view">カットビュー</param>
		/// <param name="pitch">カット矢印刷位置</param>
		private void SetArrowView(LabelCutSettingForm.LABEL_VIEW view, int pitch)
		{
			// A pitch below 1 would never advance the loops below, so the method returns before
			// changing anything.
			if (pitch < 1)
			{
				return;
			}

			//開始終了位置を非表示
			this.CutPositionAllClear();

			//開始位置表示
			this.labelCutPosList[0].Visible = this.jobStartCutCheckBox.Checked;
			this.labelCutPosList[this.labelCutPosList.Count - 1].Visible = this.jobEndCutCheckBox.Checked;

			//カットが全て非表示
			if (view == LabelCutSettingForm.LABEL_VIEW.PAGE_NONE)
			{

			}
			else if (view == LabelCutSettingForm.LABEL_VIEW.GROUP2)
			{
				// Each group block (gaps 0–2, 3–5, 6–8 and 9) restarts counting at its own
				// boundary. The boundary arrow always shows, and inner arrows fall every pitch
				// sheets within the group. The first block starts at pitch because gap 0 is the
				// job-start slot.
				for (int i = pitch; i < 3; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
				for (int i = 3; i < 6; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
				for (int i = 6; i < 9; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}

				for (int i = 9; i < this.labelCutPosList.Count - 1; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
			}
			//レコード単位
			else if (view == LabelCutSettingForm.LABEL_VIEW.DB2)
			{
				// Same per-block counting over the record blocks 0–3, 4–5, 6–8 and 9. For example,
				// pitch 2 gives {2, 4, 6, 8, 9}.
				for (int i = pitch; i < 4; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
				for (int i = 4; i < 6; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
				for (int i = 6; i < 9; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}

				for (int i = 9; i < this.labelCutPosList.Count - 1; i += pitch)
				{
					this.labelCutPosList[i].Visible = true;
				}
			}
			//非レコード
			else if (view == LabelCutSettingForm.LABEL_VIEW.NOT_DB2)
			{
				//ジョブ開始・終了を除いた矢印表示（ピッチ単位）
				for (int i = pitch; i < this.labelCutPosList.Count - 1; i += pitch)
				{
					// Counts from the start across all sheets, so a pitch of 10 or more shows no
					// inner arrows.
					this.labelCutPosList[i].Visible = true;
				}
			}
		}

		/// <summary>
		/// データベース連携時 部単位設定無効化
		/// </summary>
		/// <remarks>レコード単位選択可能　true:可能/false:不可能</remarks>
		internal void SetDBRecord(bool state)
		{
			// When record cut is not possible, this forces page unit. The value written to
			// CopiesFromRecordNum lasts only until the next selection change, which copies the
			// record radio's state.
			perRecordCutRadioButton.Enabled = state;
			cutInfo.CopiesFromRecordNum = state;
			if (!state)
			{
				pageUnitRadioButton.Checked = true;
			}
		}

		private void formCutCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Form cut affects only the explanation, so only the text is rebuilt, not the preview
			// or the enabled states.
			this.cutExplanationLabel.Text = string.Empty;
			this.SetMessageInfo();
		}

		/// <summary>
		/// 各NumericUpDownのIMEモードの設定
		/// </summary>
		private void SetImeMode()
		{
			// Sets single-byte alphanumeric IME input for both count spinners.
			this.cutNumNumericUpDown.ImeMode = ImeMode.Alpha;
			this.recordCutPageNumericUpDown.ImeMode = ImeMode.Alpha;
		}
		#endregion
	}
}
