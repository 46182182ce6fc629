/*
 * Provides a WinForms panel that edits a stroke pen: dash style, width in millimetres, line join,
 * start, end and dash caps, arrow angle and length, plus the pen's brush through an embedded
 * FillPanel. Initialize has to run before any edit. It stores the pen, loads every control from it
 * while _initializing blocks the change handlers, and decides which controls are enabled. After
 * that, each change handler writes its control's value straight onto the stored pen, which callers
 * read through Stroke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts;
using DashStyle = EvvoDex.Core.Common.DashStyle;
using LineCap = EvvoDex.Core.Common.LineCap;
using LineJoin = EvvoDex.Core.Common.LineJoin;

namespace EvvoDex.Template
{
	/// <summary>
	/// 枠線の設定を行うパネル。
	/// </summary>
	public class StrokePanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 単位を表します。
		/// </summary>
		private const UnitType _defaultUnit = UnitType.Mm;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region コントロール変数

		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.ComboBox endCap;
		private System.Windows.Forms.ComboBox startCap;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.ComboBox lineJoin;
		private System.Windows.Forms.ComboBox dashStyle;
		private System.Windows.Forms.ComboBox dashCap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblArrowDegrees;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label lblArrowLengthUnit;
		private System.Windows.Forms.NumericUpDown ArrowLength;
		private System.Windows.Forms.Label lblArrowLength;
		private System.Windows.Forms.Label lblArrowDegreesUnit;
		private System.Windows.Forms.NumericUpDown ArrowDegrees;
		/// <summary>
		/// True only while Initialize loads values into the controls, so that the ValueChanged and
		/// SelectedIndexChanged handlers return early instead of writing those same values back
		/// into _stroke.
		/// </summary>
		private bool _initializing = false;

		#endregion

		#region Disposeオーバーライド

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		///  コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.lblArrowLengthUnit = new System.Windows.Forms.Label();
			this.ArrowLength = new System.Windows.Forms.NumericUpDown();
			this.lblArrowLength = new System.Windows.Forms.Label();
			this.lblArrowDegreesUnit = new System.Windows.Forms.Label();
			this.ArrowDegrees = new System.Windows.Forms.NumericUpDown();
			this.lblArrowDegrees = new System.Windows.Forms.Label();
			this.dashCap = new System.Windows.Forms.ComboBox();
			this.lineJoin = new System.Windows.Forms.ComboBox();
			this.endCap = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.startCap = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.unitWidth = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.brushPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ArrowLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowDegrees)).BeginInit();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 20);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(17, 12);
			label2.TabIndex = 0;
			label2.Text = "幅";
			//
			// groupBox3
			//
			groupBox3.Controls.Add(this.groupBox4);
			groupBox3.Controls.Add(this.dashCap);
			groupBox3.Controls.Add(this.lineJoin);
			groupBox3.Controls.Add(this.endCap);
			groupBox3.Controls.Add(this.label4);
			groupBox3.Controls.Add(this.label3);
			groupBox3.Controls.Add(this.startCap);
			groupBox3.Controls.Add(this.label6);
			groupBox3.Controls.Add(this.label5);
			groupBox3.Location = new System.Drawing.Point(3, 52);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(256, 159);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "形状";
			//
			// groupBox4
			//
			this.groupBox4.Controls.Add(this.lblArrowLengthUnit);
			this.groupBox4.Controls.Add(this.ArrowLength);
			this.groupBox4.Controls.Add(this.lblArrowLength);
			this.groupBox4.Controls.Add(this.lblArrowDegreesUnit);
			this.groupBox4.Controls.Add(this.ArrowDegrees);
			this.groupBox4.Controls.Add(this.lblArrowDegrees);
			this.groupBox4.Location = new System.Drawing.Point(6, 73);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(242, 77);
			this.groupBox4.TabIndex = 9;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "矢印";
			//
			// lblArrowLengthUnit
			//
			this.lblArrowLengthUnit.AutoSize = true;
			this.lblArrowLengthUnit.Location = new System.Drawing.Point(126, 47);
			this.lblArrowLengthUnit.Name = "lblArrowLengthUnit";
			this.lblArrowLengthUnit.Size = new System.Drawing.Size(23, 12);
			this.lblArrowLengthUnit.TabIndex = 13;
			this.lblArrowLengthUnit.Text = "mm";
			//
			// ArrowLength
			//
			this.ArrowLength.DecimalPlaces = 1;
			this.ArrowLength.Increment = new decimal(new int[] {
																	1,
																	0,
																	0,
																	65536});
			this.ArrowLength.Location = new System.Drawing.Point(46, 45);
			this.ArrowLength.Maximum = new decimal(new int[] {
																 10000,
																 0,
																 0,
																 0});
			this.ArrowLength.Minimum = new decimal(new int[] {
																 1,
																 0,
																 0,
																 65536});
			this.ArrowLength.Name = "ArrowLength";
			this.ArrowLength.Size = new System.Drawing.Size(74, 19);
			this.ArrowLength.TabIndex = 12;
			this.ArrowLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ArrowLength.Value = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.ArrowLength.ValueChanged += new System.EventHandler(this.ArrowLength_ValueChanged);
			this.ArrowLength.Enter += new System.EventHandler(this.Arrow_Enter);
			//
			// lblArrowLength
			//
			this.lblArrowLength.AutoSize = true;
			this.lblArrowLength.Location = new System.Drawing.Point(11, 49);
			this.lblArrowLength.Name = "lblArrowLength";
			this.lblArrowLength.Size = new System.Drawing.Size(25, 12);
			this.lblArrowLength.TabIndex = 11;
			this.lblArrowLength.Text = "長さ";
			//
			// lblArrowDegreesUnit
			//
			this.lblArrowDegreesUnit.AutoSize = true;
			this.lblArrowDegreesUnit.Location = new System.Drawing.Point(127, 21);
			this.lblArrowDegreesUnit.Name = "lblArrowDegreesUnit";
			this.lblArrowDegreesUnit.Size = new System.Drawing.Size(17, 12);
			this.lblArrowDegreesUnit.TabIndex = 10;
			this.lblArrowDegreesUnit.Text = "度";
			//
			// ArrowDegrees
			//
			this.ArrowDegrees.DecimalPlaces = 1;
			this.ArrowDegrees.Increment = new decimal(new int[] {
																	1,
																	0,
																	0,
																	65536});
			this.ArrowDegrees.Location = new System.Drawing.Point(46, 17);
			this.ArrowDegrees.Maximum = new decimal(new int[] {
																  180,
																  0,
																  0,
																  0});
			this.ArrowDegrees.Minimum = new decimal(new int[] {
																  1,
																  0,
																  0,
																  65536});
			this.ArrowDegrees.Name = "ArrowDegrees";
			this.ArrowDegrees.Size = new System.Drawing.Size(74, 19);
			this.ArrowDegrees.TabIndex = 9;
			this.ArrowDegrees.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ArrowDegrees.Value = new decimal(new int[] {
																30,
																0,
																0,
																0});
			this.ArrowDegrees.ValueChanged += new System.EventHandler(this.ArrowDegrees_ValueChanged);
			this.ArrowDegrees.Enter += new System.EventHandler(this.Arrow_Enter);
			//
			// lblArrowDegrees
			//
			this.lblArrowDegrees.AutoSize = true;
			this.lblArrowDegrees.Location = new System.Drawing.Point(11, 21);
			this.lblArrowDegrees.Name = "lblArrowDegrees";
			this.lblArrowDegrees.Size = new System.Drawing.Size(29, 12);
			this.lblArrowDegrees.TabIndex = 8;
			this.lblArrowDegrees.Text = "角度";
			//
			// dashCap
			//
			this.dashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashCap.FormattingEnabled = true;
			this.dashCap.Items.AddRange(new object[] {
														 "平坦",
														 "丸み",
														 "四角形",
														 "三角形"});
			this.dashCap.Location = new System.Drawing.Point(182, 18);
			this.dashCap.Name = "dashCap";
			this.dashCap.Size = new System.Drawing.Size(60, 20);
			this.dashCap.TabIndex = 1;
			this.dashCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			//
			// lineJoin
			//
			this.lineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineJoin.FormattingEnabled = true;
			this.lineJoin.Items.AddRange(new object[] {
														  "鋭角",
														  "面取り",
														  "角丸"});
			this.lineJoin.Location = new System.Drawing.Point(66, 18);
			this.lineJoin.Name = "lineJoin";
			this.lineJoin.Size = new System.Drawing.Size(60, 20);
			this.lineJoin.TabIndex = 3;
			this.lineJoin.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			//
			// endCap
			//
			this.endCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endCap.FormattingEnabled = true;
			this.endCap.Items.AddRange(new object[] {
														"平坦",
														"丸み",
														"四角形",
														"三角形"});
			this.endCap.Location = new System.Drawing.Point(182, 44);
			this.endCap.Name = "endCap";
			this.endCap.Size = new System.Drawing.Size(60, 20);
			this.endCap.TabIndex = 7;
			this.endCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(133, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "破線";
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "接合点";
			//
			// startCap
			//
			this.startCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startCap.FormattingEnabled = true;
			this.startCap.Items.AddRange(new object[] {
														  "平坦",
														  "丸み",
														  "四角形",
														  "三角形"});
			this.startCap.Location = new System.Drawing.Point(66, 44);
			this.startCap.Name = "startCap";
			this.startCap.Size = new System.Drawing.Size(60, 20);
			this.startCap.TabIndex = 5;
			this.startCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			//
			// label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(133, 47);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "終了点";
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "開始点";
			//
			// groupBox2
			//
			groupBox2.Controls.Add(this.unitWidth);
			groupBox2.Controls.Add(this.width);
			groupBox2.Controls.Add(label2);
			groupBox2.Location = new System.Drawing.Point(142, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(117, 43);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "幅";
			//
			// unitWidth
			//
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(86, 25);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(23, 12);
			this.unitWidth.TabIndex = 2;
			this.unitWidth.Text = "mm";
			//
			// width
			//
			this.width.DecimalPlaces = 1;
			this.width.Increment = new decimal(new int[] {
															 1,
															 0,
															 0,
															 65536});
			this.width.Location = new System.Drawing.Point(30, 18);
			this.width.Maximum = new decimal(new int[] {
														   50,
														   0,
														   0,
														   0});
			this.width.Minimum = new decimal(new int[] {
														   1,
														   0,
														   0,
														   65536});
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(50, 19);
			this.width.TabIndex = 1;
			this.width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.width.Value = new decimal(new int[] {
														 1,
														 0,
														 0,
														 65536});
			this.width.ValueChanged += new System.EventHandler(this.strokeWidth_ValueChanged);
			this.width.Enter += new System.EventHandler(this.strokeWidth_Enter);
			//
			// groupBox1
			//
			groupBox1.Controls.Add(this.dashStyle);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(133, 43);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "実線/点線の種類";
			//
			// dashStyle
			//
			this.dashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashStyle.FormattingEnabled = true;
			this.dashStyle.Items.AddRange(new object[] {
														   "実線",
														   "破線",
														   "一点鎖線",
														   "二点鎖線",
														   "点線"});
			this.dashStyle.Location = new System.Drawing.Point(41, 17);
			this.dashStyle.Name = "dashStyle";
			this.dashStyle.Size = new System.Drawing.Size(82, 20);
			this.dashStyle.TabIndex = 1;
			this.dashStyle.SelectedIndexChanged += new System.EventHandler(this.dashStyle_SelectedIndexChanged);
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 0;
			label1.Text = "種類";
			//
			// brushPanel
			//
			this.brushPanel.AutoSize = true;
			this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.brushPanel.Location = new System.Drawing.Point(0, 218);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(0, 0);
			this.brushPanel.TabIndex = 9;
			//
			// StrokePanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox3);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "StrokePanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 224);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ArrowLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ArrowDegrees)).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// 変更された線。
		/// </summary>
		private EvvoDex.Core.Common.Pen _stroke;
		/// <summary>
		/// 変更された線。
		/// </summary>
		public EvvoDex.Core.Common.Pen Stroke
		{
			// Holds whatever pen Initialize received, with the edits made by the handlers applied
			// to it; stays null until Initialize runs.
			get { return _stroke; }
		}

		private FillPanel _fillPanel;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StrokePanel(Color[] colors)
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// The fill panel edits the pen's brush; its Changed event copies FillPanel.Fill into
			// _stroke.Brush.
			this._fillPanel = new FillPanel(colors, FILLPANELPARENT.PANEL_STOROKE);
			this._fillPanel.Changed += new System.EventHandler(this._fillPanel_Changed);
			this._fillPanel.AutoScroll = false;
			this.brushPanel.Controls.Add(this._fillPanel);

			_fillPanel.Location = new System.Drawing.Point(0, 0);
			_fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_fillPanel.BackColor = Color.Transparent;

			this.SetImeMode();
		}

		/// <summary>
		/// ブラシセレクターからの変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _fillPanel_Changed(object sender, System.EventArgs e)
		{
			//ブラシ設定
			_stroke.Brush = this._fillPanel.Fill;
		}

		/// <summary>
		/// Passed to the fill panel only when the part is a TextBaseAtl; it stays NON unless the
		/// internal Initialize overload sets it.
		/// </summary>
		private ImageTarget _taregt = ImageTarget.NON;


		/// <summary>
		/// 四角形の設定をコントロールする
		/// </summary>
		/// <param name="state"></param>
		public void QuadrangleCtrl(bool state)
		{
			this.lineJoin.Enabled = state;
			this.label3.Enabled = this.lineJoin.Enabled;
		}

		#region 初期化

		/// <summary>
		/// GUI の初期化。
		/// </summary>
		internal void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled, ImageTarget target)
		{
			// Recorded before delegating because the public overload reads _taregt when it
			// initializes the fill panel.
			this._taregt = target;
			this.Initialize(parts, stroke, closed, lineJoinEnabled);
		}
		
		
		/// <summary>
		/// GUI の初期化。
		/// </summary>
		public void Initialize(EvvoDex.Core.Parts.PartsBase parts, EvvoDex.Core.Common.Pen stroke, bool closed, bool lineJoinEnabled)
		{
			_initializing = true;

			_stroke = stroke;

			// LineCapcombo
			startCap.Items.Clear();
			endCap.Items.Clear();
			// The cap lists are rebuilt on every call so that the extra arrow entry appears only
			// for LineAtl parts. The position of each entry is used directly as the LineCap value.
			startCap.Items.AddRange(new object[]{"平坦",
													"丸み",
													"四角形",
													"三角形"});
			endCap.Items.AddRange(new object[]{"平坦",
												  "丸み",
												  "四角形",
												  "三角形"});
			if(parts is EvvoDex.Template.Parts.LineAtl)
			{
				startCap.Items.Add("矢印");
				endCap.Items.Add("矢印");
			}

			// Each combo index is the enum value cast to int, so the item order must match the
			// enum order. The width box shows the pen width converted to millimetres.
			dashStyle.SelectedIndex = (int)_stroke.DashStyle;
			width.Text = Convert.ToDecimal(_stroke.GetPenWidth(_defaultUnit)).ToString();

			lineJoin.SelectedIndex      = (int)_stroke.LineJoin;
			startCap.SelectedIndex      = (int)_stroke.StartCap;
            endCap.SelectedIndex        = (int)_stroke.EndCap;
			dashCap.SelectedIndex       = (int)_stroke.DashCap;

			lineJoin.Enabled = lineJoinEnabled;
            startCap.Enabled = !closed;
            endCap.Enabled   = !closed;
			// A dash cap only has an effect on a non-solid line, so the dash cap combo and its
			// label are disabled for Solid.
			dashCap.Enabled = (_stroke.DashStyle != DashStyle.Solid);

			this.label4.Enabled = this.dashCap.Enabled;
			this.label3.Enabled = this.lineJoin.Enabled;
			this.label5.Enabled = this.startCap.Enabled;
			this.label6.Enabled = this.endCap.Enabled;
			this.label4.Enabled = this.dashCap.Enabled;

			// Uses the caps just loaded from the pen to decide whether the arrow angle and length
			// controls are usable.
			this.setArrowDefault();
			this.ArrowDegrees.Text = _stroke.ArrowDegrees.ToString();
			this.ArrowLength.Text = _stroke.ArrowLength.ToString();
			
			
			if(parts is EvvoDex.Template.Parts.TextBaseAtl)
			{
				this._fillPanel.Initialize(_stroke.Brush,parts,this._taregt);
			}
			else
			{
				this._fillPanel.Initialize(_stroke.Brush,parts,ImageTarget.Line);
			}

			// If an arrow box already has focus, its text is selected; the event args are not
			// read, so null is accepted.
			this.Arrow_Enter(this.ActiveControl, null);
			
			_initializing = false;
		}
		
		#endregion


		/// <summary>
		/// 矢印関連のコントロールの状態を設定する
		/// </summary>
		private void setArrowDefault()
		{
			// The non-short-circuit | tests both caps; an arrow on either end enables all six
			// arrow controls, otherwise all six are disabled.
			bool arrowEnable = false;

			//始端、終端に矢印が設定されている場合はコントロールは使用可能
			if(_stroke.StartCap == LineCap.Arrow | _stroke.EndCap == LineCap.Arrow)
			{
				arrowEnable = true;
			}

			lblArrowDegrees.Enabled         = arrowEnable;
			lblArrowDegreesUnit.Enabled 	= arrowEnable;
			lblArrowLength.Enabled 	        = arrowEnable;
			lblArrowLengthUnit.Enabled      = arrowEnable;
			ArrowDegrees.Enabled            = arrowEnable;
			ArrowLength.Enabled             = arrowEnable;
		}

		/// <summary>
		/// ブラシの情報を初期化する
		/// </summary>
		public void ResetBrush()
		{
			this._fillPanel.ResetBrush();
		}
		
		#region イベントハンドラ

		private void dashStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			if(sender == dashStyle)
			{
				int i = dashStyle.SelectedIndex;
				// Guards against a SelectedIndex of -1, meaning no selection, or any index that
				// has no DashStyle value; in either case the pen is left unchanged.
				if(Enum.IsDefined(typeof(DashStyle), i))
				{
					_stroke.DashStyle = (DashStyle)i;
				}
			}

			// Recomputed from the pen rather than from the combo, so the state stays correct even
			// when the index was rejected.
			dashCap.Enabled = (_stroke.DashStyle != DashStyle.Solid);
			this.label4.Enabled = this.dashCap.Enabled;
		}

		private void strokeWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			// The decimal box value is in millimetres; for example, 0.5 becomes SetPenWidth(Mm,
			// 0.5).
			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(width.Value));
		}

		private void ArrowDegrees_ValueChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			_stroke.ArrowDegrees = Convert.ToDouble(ArrowDegrees.Value);
		}

		private void ArrowLength_ValueChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			_stroke.ArrowLength = Convert.ToDouble(ArrowLength.Value);
		}
				
		private void strokeWidth_Enter(object sender, System.EventArgs e)
		{
			// Selects the whole text on entry so that typing replaces the old width.
			width.Select(0, width.Text.Length);
		}
		
		private void Arrow_Enter(object sender, System.EventArgs e)
		{
			if(sender == this.ArrowDegrees)
			{
				this.ArrowDegrees.Select(0, this.ArrowDegrees.Text.Length);
			}
			else if(sender == this.ArrowLength)
			{
				this.ArrowLength.Select(0, this.ArrowLength.Text.Length);
			}
		}
		
		
		/// <summary>
		/// IMEモードの設定(全角/半角)
		/// </summary>
		private void SetImeMode()
		{
			//線の幅
			this.width.ImeMode = ImeMode.Alpha;
			// Alpha IME mode keeps numeric input in half-width characters.
			this.ArrowDegrees.ImeMode = ImeMode.Alpha;
			this.ArrowLength.ImeMode = ImeMode.Alpha;
			
		}



		#endregion

		private void strokeCap_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			int i;

			if(sender == lineJoin)
			{
				i = lineJoin.SelectedIndex;
				if(Enum.IsDefined(typeof(LineJoin), i))
					_stroke.LineJoin = (LineJoin)i;
				// Focus is moved back to the join combo after the pen is updated.
				lineJoin.Focus();
			}
			else if(sender == dashCap)
			{
				i = dashCap.SelectedIndex;
				if(Enum.IsDefined(typeof(LineCap), i))
					_stroke.DashCap = (LineCap)i;
			}
			else if(sender == startCap)
			{
				i = startCap.SelectedIndex;
				if(Enum.IsDefined(typeof(LineCap), i))
				{
					_stroke.StartCap = (LineCap)i;
					// Recomputed after every accepted cap change; for example, choosing the arrow
					// entry on the end cap enables the angle and length boxes, and switching both
					// caps away from arrow disables them again.
					this.setArrowDefault();
				}
			}
			else if(sender == endCap)
			{
				i = endCap.SelectedIndex;
				if(Enum.IsDefined(typeof(LineCap), i))
				{
					_stroke.EndCap = (LineCap)i;
					this.setArrowDefault();
				}
			}
		}
	}
}
