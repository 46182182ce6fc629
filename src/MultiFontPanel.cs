/*
 * A font panel for several selected parts at once, holding a working font (_font), a text config
 * (_config) and four style flags. Initialize(partsCollection, manager) fills them from the first
 * selected, editable text element found, looking inside groups and frames, and falls back to
 * defaults when there is none. SetControls then loads the controls while _initializing is raised,
 * so the change events this causes are ignored. Each real user edit updates _font, _config or a
 * flag, then raises FontSizeChanged or ConfigChanged with a ChangeDataEvent value naming the
 * change. The panel writes nothing to the parts; subscribers read the public fields and apply
 * them.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using FontStyle = EvvoDex.Core.Common.FontStyle;

namespace EvvoDex.Template
{
	/// <summary>
	/// 複数選択時のフォントパネル
	/// </summary>
	/// <remarks>
	/// 選択の最初の文字要素の設定を表示します。変更すると、フォント名・大きさは FontSizeChanged、
	/// スタイルは ConfigChanged を、変更した設定を表す ChangeDataEvent を sender にして発生させます。
	/// 受け取る側は _font・_config・fontStyle～ON を読んで各要素に反映します。
	/// </remarks>
	public class MultiFontPanel : UserControl
	{
		#region 公開フィールド

		/// <summary>パネルのフォント</summary>
		public TextFont _font = new TextFont();
		/// <summary>パネルの文字設定</summary>
		public TextConfig _config = new TextConfig();

		/// <summary>太字</summary>
		public bool fontStyleBoldON;
		/// <summary>斜体</summary>
		public bool fontStyleItalicON;
		/// <summary>下線</summary>
		public bool fontStyleUnderLineON;
		/// <summary>取り消し線</summary>
		public bool fontStyleStrikeoutON;

		#endregion

		#region イベント

		/// <summary>文字のスタイルが変更されたときに発生します。</summary>
		public event EventHandler ConfigChanged;

		/// <summary>フォント名・大きさが変更されたときに発生します。</summary>
		public event EventHandler FontSizeChanged;

		/// <summary>
		/// The ChangeDataEvent goes in the sender slot and EventArgs stays empty, so handlers must
		/// cast sender to learn what changed; with no subscribers nothing is raised.
		/// </summary>
		private void OnConfigChanged(ChangeDataEvent changeEvent)
		{
			if (ConfigChanged != null)
			{
				ConfigChanged(changeEvent, EventArgs.Empty);
			}
		}

		private void OnFontSizeChanged(ChangeDataEvent changeEvent)
		{
			if (FontSizeChanged != null)
			{
				FontSizeChanged(changeEvent, EventArgs.Empty);
			}
		}

		#endregion

		#region 変数

		/// <summary>
		/// True only while SetControls runs; every change handler returns early while it is set, so
		/// loaded values are not reported as user edits.
		/// </summary>
		private bool _initializing;
		/// <summary>
		/// Limits in points, used to clamp typed sizes in comboBoxFontSize_TextChanged.
		/// </summary>
		private double _fontSizeMinimum;
		private double _fontSizeMaximum;

		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private EvvoDex.Library.Controls.FontNameComboBox comboBoxFontName;
		private EvvoDex.Library.Controls.FontSizeComboBox comboBoxFontSize;
		private NumericUpDown fontHeight;
		private NumericUpDown fontWidth;
		private CheckBox fontStyleBold;
		private CheckBox fontStyleItalic;
		private CheckBox fontStyleUnderline;
		private CheckBox fontStyleStrikeout;

		#endregion

		#region 初期化

		public MultiFontPanel()
		{
			InitializeComponent();

			comboBoxFontName.SetDefaultItems();
			comboBoxFontSize.SetDefaultItems();

			// FontPanel と同じ範囲（ポイント・mm）
			_fontSizeMinimum = UnitTypeConverter.ToValue(UnitType.Point, EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultUnit, EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize);
			_fontSizeMaximum = UnitTypeConverter.ToValue(UnitType.Point, EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultUnit, EvvoDex.Core.Common.ConfigSettings.TextFont.MaximumSize);
			double heightMinimum = UnitTypeConverter.ToValue(UnitType.Mm, EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultUnit, EvvoDex.Core.Common.ConfigSettings.TextFont.MinimumSize);
			double heightMaximum = UnitTypeConverter.ToValue(UnitType.Mm, EvvoDex.Core.Common.ConfigSettings.TextFont.DefaultUnit, EvvoDex.Core.Common.ConfigSettings.TextFont.MaximumSize);
			fontHeight.Minimum = Convert.ToDecimal(heightMinimum);
			fontHeight.Maximum = Convert.ToDecimal(heightMaximum);
			// 幅の範囲は高さの半分（FontPanel と同じ）
			fontWidth.Minimum = Convert.ToDecimal(heightMinimum / 2);
			// For example, a height range of 1 to 100 mm gives a width range of 0.5 to 50 mm.
			fontWidth.Maximum = Convert.ToDecimal(heightMaximum / 2);

			// The IME starts in alphanumeric mode for these numeric entries, so digits are not
			// typed as full-width characters.
			comboBoxFontSize.ImeMode = ImeMode.Alpha;
			fontHeight.ImeMode = ImeMode.Alpha;
			fontWidth.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// 選択されたパーツの最初の文字要素の設定を表示します。
		/// </summary>
		public void Initialize(PartsCollection partsCollection, ToolManager manager)
		{
			// The manager argument is not read; only the parts collection decides what is shown.
			FieldText fieldText = FindFieldText(partsCollection);
			if (fieldText == null)
			{
				Initialize();
				return;
			}
			_font = fieldText.Font.Clone();
			_config = fieldText.Config.Clone();
			SetControls();
		}

		/// <summary>
		/// 既定の設定に戻します。
		/// </summary>
		public void Initialize()
		{
			_font = new TextFont();
			_config = new TextConfig();
			SetControls();
		}

		/// <summary>
		/// 選択中の最初の文字要素（グループの中も探す）
		/// </summary>
		private static FieldText FindFieldText(PartsCollection partsCollection)
		{
			// Scans top-level parts in collection order and returns on the first selected,
			// editable part that yields a text element, even if later parts hold others.
			foreach (PartsBase parts in partsCollection)
			{
				if (!parts.Selected || !parts.Editable)
					continue;

				FieldText fieldText = GetFieldText(parts);
				if (fieldText != null)
				{
					return fieldText;
				}
			}
			return null;
		}

		/// <summary>
		/// Groups are searched depth-first, and the first match in a nested group wins. For a frame
		/// only its InternalParts is checked and not searched further. Any other part counts only
		/// if it is itself a FieldText.
		/// </summary>
		private static FieldText GetFieldText(PartsBase parts)
		{
			GroupBase group = parts as GroupBase;
			if (group != null)
			{
				foreach (PartsBase inParts in group.PartsList)
				{
					FieldText inText = GetFieldText(inParts);
					if (inText != null)
					{
						return inText;
					}
				}
				return null;
			}
			FrameBase frame = parts as FrameBase;
			if (frame != null)
			{
				return frame.InternalParts as FieldText;
			}
			return parts as FieldText;
		}

		private void SetControls()
		{
			_initializing = true;

			comboBoxFontName.FontName = _font.Name;
			comboBoxFontSize.FontSize = _font.GetFontSize(UnitType.Point);
			// NumericUpDown.Value throws when set outside Minimum..Maximum, so stored heights and
			// widths are clamped to the ranges set in the constructor.
			fontHeight.Value = Clamp(fontHeight, _config.GetFontHeight(UnitType.Mm));
			fontWidth.Value = Clamp(fontWidth, _config.GetFontWidth(UnitType.Mm));

			// Each flag is true when its bit is set in the font style.
			fontStyleBoldON = (_font.Style & FontStyle.Bold) > 0;
			fontStyleItalicON = (_font.Style & FontStyle.Italic) > 0;
			fontStyleUnderLineON = (_font.Style & FontStyle.Underline) > 0;
			fontStyleStrikeoutON = (_font.Style & FontStyle.Strikeout) > 0;
			fontStyleBold.Checked = fontStyleBoldON;
			fontStyleItalic.Checked = fontStyleItalicON;
			fontStyleUnderline.Checked = fontStyleUnderLineON;
			fontStyleStrikeout.Checked = fontStyleStrikeoutON;

			_initializing = false;
		}

		/// <summary>
		/// Example: with Minimum 1 and Maximum 50, a value of 60 becomes 50 and 0.5 becomes 1.
		/// </summary>
		private static decimal Clamp(NumericUpDown updown, double value)
		{
			decimal v = Convert.ToDecimal(value);
			return Math.Max(updown.Minimum, Math.Min(updown.Maximum, v));
		}

		#endregion

		#region イベントハンドラ

		private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			string name = comboBoxFontName.FontName;
			// An empty selection is ignored, so _font.Name is never set to an empty string from
			// here.
			if (!string.IsNullOrEmpty(name))
			{
				_font.Name = name;
				OnFontSizeChanged(ChangeDataEvent.FONT_FONT);
			}
		}

		private void comboBoxFontSize_TextChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			double size;
			// 数値として読めない入力（空や符号だけ）は無視する
			if (!double.TryParse(comboBoxFontSize.Text, out size))
				return;

			// Example: with limits 4 to 999 points, typing 1200 stores 999 and typing 2 stores 4.
			size = Math.Max(_fontSizeMinimum, Math.Min(_fontSizeMaximum, size));
			_font.SetFontSize(UnitType.Point, size);
			// Editing the point size switches the mode to Size, while height or width edits switch
			// it to WidthHeight, so the last kind of edit decides the mode receivers see.
			_config.FontSizeMode = FontSizeMode.Size;
			OnFontSizeChanged(ChangeDataEvent.FONT_SIZE);
		}

		private void fontHeight_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			_config.SetFontHeight(UnitType.Mm, Convert.ToDouble(fontHeight.Value));
			_config.FontSizeMode = FontSizeMode.WidthHeight;
			OnFontSizeChanged(ChangeDataEvent.FONT_HEIGHTSIZE);
		}

		private void fontWidth_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			_config.SetFontWidth(UnitType.Mm, Convert.ToDouble(fontWidth.Value));
			_config.FontSizeMode = FontSizeMode.WidthHeight;
			OnFontSizeChanged(ChangeDataEvent.FONT_WIDTHSIZE);
		}

		/// <summary>
		/// One handler serves all four style boxes and tells them apart by the sender reference;
		/// each flag is updated before its event fires.
		/// </summary>
		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == fontStyleBold)
			{
				fontStyleBoldON = fontStyleBold.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_BOLD);
			}
			else if (sender == fontStyleItalic)
			{
				fontStyleItalicON = fontStyleItalic.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_ITALIC);
			}
			else if (sender == fontStyleUnderline)
			{
				fontStyleUnderLineON = fontStyleUnderline.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_UNDERLING);
			}
			else if (sender == fontStyleStrikeout)
			{
				fontStyleStrikeoutON = fontStyleStrikeout.Checked;
				OnConfigChanged(ChangeDataEvent.FONT_STYLE_STRIKEOUT);
			}
		}

		private void numeric_Enter(object sender, EventArgs e)
		{
			// 入力時に全体を選択して、打ち込んだ数字で置き換えられるようにする
			NumericUpDown updown = (NumericUpDown)sender;
			// Runs on Enter, so a typed digit replaces the whole old value instead of being
			// inserted into it.
			updown.Select(0, updown.Text.Length);
		}

		#endregion

		#region デザイナ

		/// <summary>
		/// The handler is attached here, while InitializeComponent runs and before any value is
		/// loaded; SetControls guards against the events this causes.
		/// </summary>
		private static CheckBox NewCheck(string name, string text, int x, int y, int tabIndex, EventHandler handler)
		{
			CheckBox check = new CheckBox();
			check.AutoSize = true;
			check.Location = new System.Drawing.Point(x, y);
			check.Name = name;
			check.TabIndex = tabIndex;
			check.Text = text;
			check.UseVisualStyleBackColor = true;
			check.CheckedChanged += handler;
			return check;
		}

		private static Label NewLabel(string name, string text, int x, int y, int tabIndex)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(x, y);
			label.Name = name;
			label.TabIndex = tabIndex;
			label.Text = text;
			return label;
		}

		/// <summary>
		/// A single EventHandler instance is shared by the four style boxes. Layout is suspended
		/// while children are added and resumed at the end, and both numeric boxes are wrapped in
		/// BeginInit and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			EventHandler style = new EventHandler(this.fontStyle_CheckedChanged);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = NewLabel("label1", "フォント", 3, 21, 0);
			this.label2 = NewLabel("label2", "サイズ(pt)", 3, 49, 2);
			this.label3 = NewLabel("label3", "文字の高さ(mm)", 3, 75, 4);
			this.label4 = NewLabel("label4", "文字の幅(mm)", 3, 100, 6);
			this.comboBoxFontName = new EvvoDex.Library.Controls.FontNameComboBox();
			this.comboBoxFontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
			this.fontHeight = new System.Windows.Forms.NumericUpDown();
			this.fontWidth = new System.Windows.Forms.NumericUpDown();
			this.fontStyleBold = NewCheck("fontStyleBold", "太字", 10, 18, 0, style);
			this.fontStyleItalic = NewCheck("fontStyleItalic", "斜体", 128, 18, 1, style);
			this.fontStyleUnderline = NewCheck("fontStyleUnderline", "下線", 10, 40, 2, style);
			this.fontStyleStrikeout = NewCheck("fontStyleStrikeout", "取り消し線", 128, 40, 3, style);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new Control[] {
				this.label1, this.comboBoxFontName, this.label2, this.comboBoxFontSize,
				this.label3, this.fontHeight, this.label4, this.fontWidth });
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 126);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "フォント";
			// 
			// comboBoxFontName
			// 
			this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFontName.DropDownWidth = 200;
			this.comboBoxFontName.Location = new System.Drawing.Point(100, 17);
			this.comboBoxFontName.Name = "comboBoxFontName";
			this.comboBoxFontName.Size = new System.Drawing.Size(140, 20);
			this.comboBoxFontName.Sorted = true;
			this.comboBoxFontName.TabIndex = 1;
			this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontName_SelectedIndexChanged);
			// 
			// comboBoxFontSize
			// 
			this.comboBoxFontSize.Location = new System.Drawing.Point(136, 45);
			this.comboBoxFontSize.Name = "comboBoxFontSize";
			this.comboBoxFontSize.Size = new System.Drawing.Size(104, 20);
			this.comboBoxFontSize.TabIndex = 3;
			this.comboBoxFontSize.TextChanged += new System.EventHandler(this.comboBoxFontSize_TextChanged);
			// 
			// fontHeight
			// 
			this.fontHeight.DecimalPlaces = 2;
			this.fontHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontHeight.Location = new System.Drawing.Point(136, 71);
			this.fontHeight.Name = "fontHeight";
			this.fontHeight.Size = new System.Drawing.Size(104, 19);
			this.fontHeight.TabIndex = 5;
			this.fontHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontHeight.ValueChanged += new System.EventHandler(this.fontHeight_ValueChanged);
			this.fontHeight.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// fontWidth
			// 
			this.fontWidth.DecimalPlaces = 2;
			this.fontWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.fontWidth.Location = new System.Drawing.Point(136, 96);
			this.fontWidth.Name = "fontWidth";
			this.fontWidth.Size = new System.Drawing.Size(104, 19);
			this.fontWidth.TabIndex = 7;
			this.fontWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontWidth.ValueChanged += new System.EventHandler(this.fontWidth_ValueChanged);
			this.fontWidth.Enter += new System.EventHandler(this.numeric_Enter);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new Control[] {
				this.fontStyleBold, this.fontStyleItalic, this.fontStyleUnderline, this.fontStyleStrikeout });
			this.groupBox2.Location = new System.Drawing.Point(0, 132);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 64);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "スタイル";
			// 
			// MultiFontPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "MultiFontPanel";
			this.Size = new System.Drawing.Size(259, 202);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontWidth)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
