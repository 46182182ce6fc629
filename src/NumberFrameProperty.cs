/*
 * Provides a property editor for a number frame part: the settings tab writes the initial value,
 * increment, digit counts, format flags, prefix and suffix straight into the bound CftNumberFrame,
 * then rebuilds a ten-line sample list from the part's indexer. Assigning Parts calls
 * InitializeProperty, which raises _initializing so that loading values into the controls does not
 * write them back as edits. The font, fill, stroke, background and block panels are created once
 * in the constructor and docked into their tab pages. For a Text frame they are bound to the
 * frame's inner text part, and Changed events from the fill and background panels copy the chosen
 * fill back onto that inner part.
 */
namespace EvvoDex.Template
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using EvvoDex.Core.Common;
  using Color = System.Drawing.Color;
  using EvvoDex.Core.Parts.Frames;
  using PropertyPages = EvvoDex.Template.Properties.Resources;

  // NumberFrameProperty
  public class NumberFrameProperty : UserControl
  {
    /// <summary>
    /// Set only while InitializeProperty runs. textBox_TextChanged, digits_ValueChanged,
    /// checkBox_CheckedChanged and formatPerRecordCheckBox_CheckedChanged return at once while it
    /// is true, so control events raised by loading values do not write back into the part.
    /// </summary>
    private bool _initializing;
    private EvvoDex.Template.Parts.CftNumberFrame _parts;
  
    private FontPanel _textFontPanel;
    private FillPanel _textFillPanel;
    private StrokePanel _textStrokePanel;
    private FillPanel  _textBackPanel;
    private BarcodeAdPartsCommonPanel _barcodeCommonPanel;
    private BarcodeAdSettingsPanel _barcodeSettingsPanel;
    private BlockPanel _blockPanel;
    private System.ComponentModel.IContainer components;
    private TabControl tabControl1;
    private TabPage framePage;
    private ListBox sample;
    private TabPage textFontPage;
    private TabPage textFillPage;
    private TabPage textStrokePage;
    private TabPage blockPage;
    private RadioButton radioButton2;
    private TextBox increment;
    private TextBox initial;
    private NumericUpDown integralDigits;
    private NumericUpDown decimalDigits;
    private CheckBox zeroFill;
    private CheckBox thousandsSeparator;
    private CheckBox hexadecimal;
    private TextBox prefixText;
    private TextBox suffixText;
    private TabPage barcodeSettingsPage;
    private TabPage barcodeCommonPage;
    private GroupBox groupBox4;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private GroupBox groupBox3;
    private GroupBox numberingTypeGroupBox;
    private RadioButton perPageRadioButton;
    private RadioButton perSheetRadioButton;
    private CheckBox formatPerRecordCheckBox;
    
    /// <summary>
    /// Throws ArgumentNullException on null and returns true only for a CftNumberFrame.
    /// </summary>
    public bool IsSupportedParts(EvvoDex.Core.Parts.PartsBase parts)
    {
      if(parts == null)
      {
        throw new ArgumentNullException();
      }
      return (parts is EvvoDex.Template.Parts.CftNumberFrame);
    }

    private Panel framePageMainPanel;
    public EvvoDex.Core.Parts.PartsBase Parts
    {
      get { return _parts; }
      // A null value throws through IsSupportedParts. Any other unsupported part is ignored and
      // the previous part stays bound. An accepted part triggers a full reload of every page.
      set
      {
        if(IsSupportedParts(value))
        {
          _parts      = value as EvvoDex.Template.Parts.CftNumberFrame;
          InitializeProperty();
        }
      }
    }

    /// <summary>
    /// Passed to the block panel in InitializeProperty, so set it before assigning Parts. It
    /// defaults to a 100 by 100 rectangle at the origin.
    /// </summary>
    public RectD DeskBounds;
    private TabPage textBackPage;

    // コンストラクタ
    public NumberFrameProperty()
    {
      DeskBounds                = new RectD(0.0, 0.0, 100.0f, 100.0f);
      InitializeComponent();

      Color[] col	  = Template.PropertyManager.System_Drawing_Color_Array;
      framePage.BackColor       = Template.PropertyManager.PageBackColor;
      textFontPage.BackColor    = Template.PropertyManager.PageBackColor;
      textFillPage.BackColor    = Template.PropertyManager.PageBackColor;
      textStrokePage.BackColor  = Template.PropertyManager.PageBackColor;
      textBackPage.BackColor    = PropertyManager.PageBackColor;
      barcodeCommonPage.BackColor = PropertyManager.PageBackColor;
      barcodeSettingsPage.BackColor = PropertyManager.PageBackColor;
      blockPage.BackColor       = Template.PropertyManager.PageBackColor;
      framePageMainPanel.BackColor = PropertyManager.PanelBackColor;
      // The designer adds all eight pages. Clearing them here leaves the control with no tabs
      // until InitializeProperty adds the set for the bound frame type.
      tabControl1.TabPages.Clear();
      SetImeMode();

      // Each sub-panel is created once, docked to fill its page and given the panel colour. Later
      // bindings only re-initialize these panels; SetDefault is the exception and replaces three
      // of them.
      _textFontPanel            = new FontPanel();
      this.textFontPage.Controls.Add(this._textFontPanel);
      _textFontPanel.Dock       = DockStyle.Fill;
      _textFontPanel.BackColor  = PropertyManager.PanelBackColor;

      _textFillPanel            = new FillPanel(col);
      _textFillPanel.Changed    += new EventHandler(_fillPanel_Changed);
      this.textFillPage.Controls.Add(this._textFillPanel);
      _textFillPanel.Dock       = DockStyle.Fill;
      _textFillPanel.BackColor  = PropertyManager.PanelBackColor;

      _textStrokePanel          = new StrokePanel(col);
      this.textStrokePage.Controls.Add(this._textStrokePanel);
      _textStrokePanel.Dock     = DockStyle.Fill;
      _textStrokePanel.BackColor= PropertyManager.PanelBackColor;

      // The background page reuses FillPanel in its text-back mode, and its Changed handler writes
      // to the frame fill instead of the font fill.
      _textBackPanel            = new FillPanel(col, FILLPANELPARENT.PANEL_TEXT_BACK);
      _textBackPanel.Changed    += new EventHandler(_backPanel_Changed);
      this.textBackPage.Controls.Add(_textBackPanel);
      _textBackPanel.Dock       = System.Windows.Forms.DockStyle.Fill;
      _textBackPanel.BackColor  = PropertyManager.PanelBackColor;

      _barcodeCommonPanel       = new Template.BarcodeAdPartsCommonPanel(true);
      barcodeCommonPage.Controls.Add(this._barcodeCommonPanel);
      _barcodeCommonPanel.Dock  = DockStyle.Fill;
      _barcodeCommonPanel.BackColor = PropertyManager.PanelBackColor;

      _barcodeSettingsPanel     = new BarcodeAdSettingsPanel();
      barcodeSettingsPage.Controls.Add(this._barcodeSettingsPanel);
      _barcodeSettingsPanel.Dock= DockStyle.Fill;
      _barcodeSettingsPanel.BackColor = PropertyManager.PanelBackColor;

      _blockPanel               = new BlockPanel();
      blockPage.Controls.Add(_blockPanel);
      _blockPanel.Dock          = System.Windows.Forms.DockStyle.Fill;
      _blockPanel.BackColor     = PropertyManager.PanelBackColor;
      tabControl1.SizeMode      = TabSizeMode.FillToRight;
    }

    // プロパティ初期化
    public void InitializeProperty()
    {
      _initializing             = true;
      
      if(this._parts != null)
      {
        // Having the font page present marks that the Text tab set is already installed. The pages
        // are cleared and re-added only when it is missing, as on the first bind after the
        // constructor.
        bool framePage_exist   = tabControl1.TabPages.Contains(this.textFontPage);
        // The number settings and sample are loaded before the frame type is checked, so they are
        // filled in even when the switch below throws.
        InitializeFramePage();

        _blockPanel.Initialize(this._parts, this.DeskBounds);

        switch((this._parts as EvvoDex.Core.Parts.Frames.FrameBase).FrameType)
        {

          case EvvoDex.Core.Parts.Frames.FrameTypes.Text:
            if(!framePage_exist)
            {
              tabControl1.TabPages.Clear();
              this.tabControl1.TabPages.Add(framePage);
              this.tabControl1.TabPages.Add(this.textFontPage);
              this.textFillPage.Text = PropertyPages.TabName_CharColorString;
              this.tabControl1.TabPages.Add(this.textFillPage);
              this.tabControl1.TabPages.Add(this.textStrokePage);
              this.tabControl1.TabPages.Add(this.textBackPage);
              this.tabControl1.TabPages.Add(blockPage);
            }
            // All four text panels share this inner text part, so their edits act on the same
            // object. The font panel also receives the outer frame through SetDataFrame.
            Parts.TextBaseAtl atl = (this._parts as EvvoDex.Core.Parts.Frames.FrameBase).InternalParts as Parts.TextBaseAtl;
            this._textFontPanel.Initialize(atl);
            this._textFillPanel.Initialize(atl.Font.Fill, atl, ImageTarget.Fill);
            this._textStrokePanel.Initialize(atl, atl.Font.Stroke,true, false);
            this._textBackPanel.Initialize(atl.Frame.Fill, atl, ImageTarget.Fill);
            this._textFontPanel.SetDataFrame(this._parts);
            break;
          // Image, Barcode and FieldBarcodeCft fall through to default and throw
          // NotSupportedException, as does any other type.
          case EvvoDex.Core.Parts.Frames.FrameTypes.Image:
          case EvvoDex.Core.Parts.Frames.FrameTypes.Barcode:
          case EvvoDex.Core.Parts.Frames.FrameTypes.FieldBarcodeCft:

          default:
            throw new NotSupportedException();
        }

        // The loop stops one short of the last page. With the six Text tabs, i runs from 0 to 4,
        // so the block page at index 5 stays enabled even when the part is not Editable.
        for(int i = 0; i<tabControl1.TabPages.Count-1; i++)
        {
          tabControl1.TabPages[i].Enabled = ((EvvoDex.Core.Parts.PartsBase)this._parts).Editable;
        }
        // In the lite product the sub-panels and four group boxes are disabled.
        // numberingTypeGroupBox stays enabled.
        if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
        {
          _textFontPanel.Enabled = false;
          _textFillPanel.Enabled = false;
          _textStrokePanel.Enabled = false;
          _textBackPanel.Enabled = false;
          _blockPanel.Enabled = false;

          this.groupBox1.Enabled = false;
          this.groupBox2.Enabled = false;
          this.groupBox3.Enabled = false;
          this.groupBox4.Enabled = false;
        }
      }
      _initializing = false;
    }

    /// <summary>
    /// Disposes the fill, stroke and background panels and replaces them with new ones built on the
    /// current palette, re-subscribing the Changed handlers. The new panels stay unbound until
    /// InitializeProperty runs again. The font and block panels are kept.
    /// </summary>
    public void SetDefault()
    {
      Color[] col	            = Template.PropertyManager.System_Drawing_Color_Array;
      _textFillPanel.Dispose();
      _textFillPanel          = new Template.FillPanel(col);
      _textFillPanel.Changed  += new EventHandler(_fillPanel_Changed);
      this.textFillPage.Controls.Add(this._textFillPanel);
      _textFillPanel.Dock     = System.Windows.Forms.DockStyle.Fill;
      _textFillPanel.BackColor= Template.PropertyManager.PanelBackColor;
      
      _textStrokePanel.Dispose();
      _textStrokePanel        = new Template.StrokePanel(col);
      this.textStrokePage.Controls.Add(this._textStrokePanel);
      _textStrokePanel.Dock   = DockStyle.Fill;
      _textStrokePanel.BackColor= PropertyManager.PanelBackColor;
      
      _textBackPanel.Dispose();
      _textBackPanel          = new Template.FillPanel(col, FILLPANELPARENT.PANEL_TEXT_BACK);
      _textBackPanel.Changed  += new System.EventHandler(this._backPanel_Changed);
      textBackPage.Controls.Add(_textBackPanel);
      _textBackPanel.Dock     = System.Windows.Forms.DockStyle.Fill;
      _textBackPanel.BackColor= PropertyManager.PanelBackColor;
    }

    public void ResetBrush()
    {
      this._textFillPanel.ResetBrush();
      this._textStrokePanel.ResetBrush();
      this._textBackPanel.ResetBrush();
    }

    // 枠プロパティ初期化
    private void InitializeFramePage()
    {
      // The digit counts are assigned as text, so the NumericUpDown parses them the same way as
      // typed input.
      initial.Text              = Convert.ToString(this._parts.Initial);
      increment.Text            = Convert.ToString(this._parts.Increment);
      integralDigits.Text       = Convert.ToDecimal(this._parts.IntegralDigits).ToString();
      decimalDigits.Text        = Convert.ToDecimal(this._parts.DecimalDigits).ToString();
      hexadecimal.Checked       =this._parts.Hexadecimal;
      thousandsSeparator.Checked=this._parts.ThousandsSeparator;
      zeroFill.Checked          = this._parts.ZeroFill;
      prefixText.Text           = this._parts.PrefixText;
      suffixText.Text           = this._parts.SuffixText;
      // Per_Sheet checks the box and Per_Page clears it. Any other value leaves the box as it was.
      Parts.CftNumberFrame.NumberingType type = _parts.UpType;
      switch(type)
      {
        case EvvoDex.Template.Parts.CftNumberFrame.NumberingType.Per_Page:
          formatPerRecordCheckBox.Checked = false;
          break;
        case EvvoDex.Template.Parts.CftNumberFrame.NumberingType.Per_Sheet:
          formatPerRecordCheckBox.Checked = true;
          break;
      }
      updateSample();
    }

    // サンプル更新
    private void updateSample()
    {
      // Fills the list with ten entries, the part's indexer at 0 through 9, so the list shows how
      // the current settings format the first ten numbers.
      sample.Items.Clear();
      for(uint i = 0; i < 10; i++)
      {
        sample.Items.Add(this._parts[i]);
      }
    }

    // 初期値／増分／接頭字／接尾字変更イベントハンドラ
    private void textBox_TextChanged(object sender, EventArgs e)
    {
      if(_initializing)
      {
        return;
      }
      // Empty text is ignored, which lets the user clear the box while typing.
      if(sender == initial)
      {
        if(initial.Text == string.Empty)
        {
          return;
        }
        try
        {
          double tmp  = Convert.ToDouble(initial.Text);
          // The range check counts characters as well as value, including any sign and decimal
          // point. For example, "1234567.5" has 9 characters, more than 8, so it becomes
          // "99999999". Setting Text raises TextChanged again, and that second pass stores the
          // clamped value and refreshes the sample, so the early return loses nothing.
          if((tmp < -99999999.0) || ((tmp < 0) && (initial.Text.Length > 9)))
          {
            tmp = -99999999.0;
            initial.Text = "-99999999";

            return;
          }
          if((tmp > 99999999.0) || ((tmp >= 0) && (initial.Text.Length > 8)))
          {
            tmp = 99999999.0;
            initial.Text  = "99999999";

            return;
          }
          this._parts.Initial    = tmp;
        }
        catch
        {
          // Text that cannot be parsed, such as a lone "-", stores 0 while the box keeps what was
          // typed.
          this._parts.Initial    = 0.0;
        }
      }
      else if(sender == increment)
      {
        if(increment.Text == string.Empty)
        {
          return;
        }
        // Follows the same clamping as the initial value. An unparsable increment leaves the
        // stored Increment unchanged instead of resetting it to zero.
        try
        {
          double tmp  = Convert.ToDouble(increment.Text);
          if((tmp < -99999999.0) || ((tmp < 0) && (increment.Text.Length > 9)))
          {
            tmp = -99999999.0;
            increment.Text = "-99999999";
            return;
          }
          if((tmp > 99999999.0) || ((tmp >= 0) && (increment.Text.Length > 8)))
          {
            tmp = 99999999.0;
            increment.Text  = "99999999";
            return;
          }
          this._parts.Increment  = tmp;
        }
        catch
        {
        }
      }
      else if(sender == prefixText)
      {
        // Prefix and suffix are stored verbatim, including an empty string.
        this._parts.PrefixText  = prefixText.Text;
      }
      else if(sender == suffixText)
      {
        this._parts.SuffixText  = suffixText.Text;
      }
      // Only edits that reach this point refresh the sample. The clamping branches return early
      // and rely on the re-raised event.
      updateSample();
    }

    // 桁数変更イベントハンドラ
    private void digits_ValueChanged(object sender, EventArgs e)
    {
      if(_initializing)
      {
        return;
      }
      if(sender == integralDigits)
      {
        // The limits come from the designer: 1 to 12 integral digits and 0 to 3 decimal digits.
        if((integralDigits.Value > integralDigits.Maximum) || (integralDigits.Value < integralDigits.Minimum))
        {
          return;
        }
        this._parts.IntegralDigits = Convert.ToInt32(integralDigits.Value);
      }
      else if(sender == decimalDigits)
      {
        if((decimalDigits.Value > decimalDigits.Maximum) || (decimalDigits.Value < decimalDigits.Minimum))
        {
          return;
        }
        this._parts.DecimalDigits  = Convert.ToInt32(decimalDigits.Value);
      }
      
      updateSample();
    }

    // 桁数Enterイベントハンドラ
    private void digits_Enter(object sender, EventArgs e)
    {
      // Selects the whole text on entry so that typing replaces the old count.
      if(sender == integralDigits)
      {
        this.integralDigits.Select(0, this.integralDigits.Text.Length);
      }
      else if(sender == decimalDigits)
      {
        this.decimalDigits.Select(0, this.decimalDigits.Text.Length);
      }
    }

    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
      if(_initializing)
      {
        return;
      }
      if(sender == hexadecimal)
      {
        this._parts.Hexadecimal       = hexadecimal.Checked;
      }
      else if(sender == thousandsSeparator)
      {
        this._parts.ThousandsSeparator  = thousandsSeparator.Checked;
      }
      else if(sender == zeroFill)
      {
        this._parts.ZeroFill      = zeroFill.Checked;
      }

      updateSample();
    }

    /// <summary>
    /// This handler does not check _initializing and does not refresh the sample. It copies the
    /// panel's fill onto the inner text part's font.
    /// </summary>
    private void _fillPanel_Changed(object sender, EventArgs e)
    {
      Parts.TextBaseAtl atl	= _parts.InternalParts as Parts.TextBaseAtl;
      atl.Font.Fill		= _textFillPanel.Fill;
    }

    private void formatPerRecordCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if(_initializing) return;
      if(_parts == null)
      {
        return;
      }
      // The UpType change is wrapped in BeginUpdate and EndUpdate(true) on the part. The sample
      // list is not rebuilt here.
      _parts.BeginUpdate();
      if(formatPerRecordCheckBox.Checked == true)
      {
        this._parts.UpType = EvvoDex.Template.Parts.CftNumberFrame.NumberingType.Per_Sheet;
      }
      else
      {
        this._parts.UpType = EvvoDex.Template.Parts.CftNumberFrame.NumberingType.Per_Page;
      }
      _parts.EndUpdate(true);
    }

    /// <summary>
    /// Passes the flag straight to the block panel.
    /// </summary>
    internal void TargetGroupEnable(bool state)
    {
      this._blockPanel.TagretGroupEnable(state);
    }

    private void _backPanel_Changed(object sender, EventArgs e)
    {
      // Copies the background panel's fill onto the inner text part's frame, which is separate
      // from the font fill set above.
      Parts.TextBaseAtl atl     = _parts.InternalParts as Parts.TextBaseAtl;
      atl.Frame.Fill            = _textBackPanel.Fill;
    }

    private void SetImeMode()
    {
      // Only the four numeric inputs are switched to alphanumeric IME. The prefix and suffix boxes
      // keep their default mode.
      this.initial.ImeMode = ImeMode.Alpha;
      this.increment.ImeMode = ImeMode.Alpha;
      this.integralDigits.ImeMode = ImeMode.Alpha;
      this.decimalDigits.ImeMode = ImeMode.Alpha;
    }

    /// <summary> 
    /// 使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container, then the base control.
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// Builds the designer layout. initial, increment, prefixText and suffixText share
    /// textBox_TextChanged, and the three format check boxes share checkBox_CheckedChanged. The
    /// per-page and per-sheet radio buttons are hidden, and formatPerRecordCheckBox sits in their
    /// place in the options group.
    /// </summary>
    private void InitializeComponent()
    {
      groupBox4 = new System.Windows.Forms.GroupBox();
      this.sample = new System.Windows.Forms.ListBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.increment = new System.Windows.Forms.TextBox();
      this.initial = new System.Windows.Forms.TextBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.zeroFill = new System.Windows.Forms.CheckBox();
      this.integralDigits = new System.Windows.Forms.NumericUpDown();
      this.thousandsSeparator = new System.Windows.Forms.CheckBox();
      this.hexadecimal = new System.Windows.Forms.CheckBox();
      this.decimalDigits = new System.Windows.Forms.NumericUpDown();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.prefixText = new System.Windows.Forms.TextBox();
      this.suffixText = new System.Windows.Forms.TextBox();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.framePage = new System.Windows.Forms.TabPage();
      this.framePageMainPanel = new System.Windows.Forms.Panel();
      this.numberingTypeGroupBox = new System.Windows.Forms.GroupBox();
      this.formatPerRecordCheckBox = new System.Windows.Forms.CheckBox();
      this.perPageRadioButton = new System.Windows.Forms.RadioButton();
      this.perSheetRadioButton = new System.Windows.Forms.RadioButton();
      this.textFontPage = new System.Windows.Forms.TabPage();
      this.textFillPage = new System.Windows.Forms.TabPage();
      this.textStrokePage = new System.Windows.Forms.TabPage();
      this.textBackPage = new System.Windows.Forms.TabPage();
      this.barcodeCommonPage = new System.Windows.Forms.TabPage();
      this.barcodeSettingsPage = new System.Windows.Forms.TabPage();
      this.blockPage = new System.Windows.Forms.TabPage();
      this.radioButton2 = new System.Windows.Forms.RadioButton();
      System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
      System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
      this.groupBox4.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.integralDigits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.decimalDigits)).BeginInit();
      this.groupBox3.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.framePage.SuspendLayout();
      this.framePageMainPanel.SuspendLayout();
      this.numberingTypeGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new System.Drawing.Point(125, 20);
      label2.Name = "label2";
      label2.Size = new System.Drawing.Size(29, 12);
      label2.TabIndex = 2;
      label2.Text = "増分";
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new System.Drawing.Point(6, 20);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(41, 12);
      label1.TabIndex = 0;
      label1.Text = "初期値";
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Location = new System.Drawing.Point(6, 20);
      label3.Name = "label3";
      label3.Size = new System.Drawing.Size(41, 12);
      label3.TabIndex = 0;
      label3.Text = "整数部";
      // 
      // label4
      // 
      label4.AutoSize = true;
      label4.Location = new System.Drawing.Point(125, 20);
      label4.Name = "label4";
      label4.Size = new System.Drawing.Size(41, 12);
      label4.TabIndex = 2;
      label4.Text = "小数部";
      // 
      // label5
      // 
      label5.AutoSize = true;
      label5.Location = new System.Drawing.Point(6, 20);
      label5.Name = "label5";
      label5.Size = new System.Drawing.Size(29, 12);
      label5.TabIndex = 0;
      label5.Text = "先頭";
      // 
      // label6
      // 
      label6.AutoSize = true;
      label6.Location = new System.Drawing.Point(6, 44);
      label6.Name = "label6";
      label6.Size = new System.Drawing.Size(29, 12);
      label6.TabIndex = 2;
      label6.Text = "末尾";
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.sample);
      this.groupBox4.Location = new System.Drawing.Point(3, 190);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(256, 147);
      this.groupBox4.TabIndex = 3;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "サンプル";
      // 
      // sample
      // 
      this.sample.FormattingEnabled = true;
      this.sample.ItemHeight = 12;
      this.sample.Location = new System.Drawing.Point(6, 17);
      this.sample.Name = "sample";
      this.sample.Size = new System.Drawing.Size(244, 124);
      this.sample.TabIndex = 0;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(label2);
      this.groupBox1.Controls.Add(label1);
      this.groupBox1.Controls.Add(this.increment);
      this.groupBox1.Controls.Add(this.initial);
      this.groupBox1.Location = new System.Drawing.Point(3, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(256, 41);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "設定";
      // 
      // increment
      // 
      this.increment.Location = new System.Drawing.Point(176, 17);
      this.increment.Name = "increment";
      this.increment.Size = new System.Drawing.Size(55, 19);
      this.increment.TabIndex = 3;
      this.increment.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // initial
      // 
      this.initial.Location = new System.Drawing.Point(60, 17);
      this.initial.Name = "initial";
      this.initial.Size = new System.Drawing.Size(55, 19);
      this.initial.TabIndex = 1;
      this.initial.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.zeroFill);
      this.groupBox2.Controls.Add(this.integralDigits);
      this.groupBox2.Controls.Add(this.thousandsSeparator);
      this.groupBox2.Controls.Add(label3);
      this.groupBox2.Controls.Add(this.hexadecimal);
      this.groupBox2.Controls.Add(label4);
      this.groupBox2.Controls.Add(this.decimalDigits);
      this.groupBox2.Location = new System.Drawing.Point(3, 50);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(256, 63);
      this.groupBox2.TabIndex = 1;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "桁数";
      // 
      // zeroFill
      // 
      this.zeroFill.AutoSize = true;
      this.zeroFill.Location = new System.Drawing.Point(164, 41);
      this.zeroFill.Name = "zeroFill";
      this.zeroFill.Size = new System.Drawing.Size(65, 16);
      this.zeroFill.TabIndex = 6;
      this.zeroFill.Text = "ゼロ埋め";
      this.zeroFill.UseVisualStyleBackColor = true;
      this.zeroFill.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // integralDigits
      // 
      this.integralDigits.Location = new System.Drawing.Point(60, 17);
      this.integralDigits.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.integralDigits.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.integralDigits.Name = "integralDigits";
      this.integralDigits.Size = new System.Drawing.Size(55, 19);
      this.integralDigits.TabIndex = 1;
      this.integralDigits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.integralDigits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.integralDigits.ValueChanged += new System.EventHandler(this.digits_ValueChanged);
      this.integralDigits.Enter += new System.EventHandler(this.digits_Enter);
      // 
      // thousandsSeparator
      // 
      this.thousandsSeparator.AutoSize = true;
      this.thousandsSeparator.Location = new System.Drawing.Point(88, 41);
      this.thousandsSeparator.Name = "thousandsSeparator";
      this.thousandsSeparator.Size = new System.Drawing.Size(68, 16);
      this.thousandsSeparator.TabIndex = 5;
      this.thousandsSeparator.Text = "桁区切り";
      this.thousandsSeparator.UseVisualStyleBackColor = true;
      this.thousandsSeparator.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // hexadecimal
      // 
      this.hexadecimal.AutoSize = true;
      this.hexadecimal.Location = new System.Drawing.Point(20, 41);
      this.hexadecimal.Name = "hexadecimal";
      this.hexadecimal.Size = new System.Drawing.Size(60, 16);
      this.hexadecimal.TabIndex = 4;
      this.hexadecimal.Text = "16進数";
      this.hexadecimal.UseVisualStyleBackColor = true;
      this.hexadecimal.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // decimalDigits
      // 
      this.decimalDigits.Location = new System.Drawing.Point(176, 17);
      this.decimalDigits.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
      this.decimalDigits.Name = "decimalDigits";
      this.decimalDigits.Size = new System.Drawing.Size(55, 19);
      this.decimalDigits.TabIndex = 3;
      this.decimalDigits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.decimalDigits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.decimalDigits.ValueChanged += new System.EventHandler(this.digits_ValueChanged);
      this.decimalDigits.Enter += new System.EventHandler(this.digits_Enter);
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.prefixText);
      this.groupBox3.Controls.Add(this.suffixText);
      this.groupBox3.Controls.Add(label5);
      this.groupBox3.Controls.Add(label6);
      this.groupBox3.Location = new System.Drawing.Point(3, 119);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(256, 65);
      this.groupBox3.TabIndex = 2;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "追加文字列";
      // 
      // prefixText
      // 
      this.prefixText.Location = new System.Drawing.Point(55, 17);
      this.prefixText.Name = "prefixText";
      this.prefixText.Size = new System.Drawing.Size(195, 19);
      this.prefixText.TabIndex = 1;
      this.prefixText.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // suffixText
      // 
      this.suffixText.Location = new System.Drawing.Point(55, 41);
      this.suffixText.Name = "suffixText";
      this.suffixText.Size = new System.Drawing.Size(195, 19);
      this.suffixText.TabIndex = 3;
      this.suffixText.TextChanged += new System.EventHandler(this.textBox_TextChanged);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.framePage);
      this.tabControl1.Controls.Add(this.textFontPage);
      this.tabControl1.Controls.Add(this.textFillPage);
      this.tabControl1.Controls.Add(this.textStrokePage);
      this.tabControl1.Controls.Add(this.textBackPage);
      this.tabControl1.Controls.Add(this.barcodeCommonPage);
      this.tabControl1.Controls.Add(this.barcodeSettingsPage);
      this.tabControl1.Controls.Add(this.blockPage);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(277, 476);
      this.tabControl1.TabIndex = 1;
      // 
      // framePage
      // 
      this.framePage.AutoScroll = true;
      this.framePage.BackColor = System.Drawing.Color.Transparent;
      this.framePage.Controls.Add(this.framePageMainPanel);
      this.framePage.Location = new System.Drawing.Point(4, 38);
      this.framePage.Margin = new System.Windows.Forms.Padding(0);
      this.framePage.Name = "framePage";
      this.framePage.Padding = new System.Windows.Forms.Padding(3);
      this.framePage.Size = new System.Drawing.Size(269, 434);
      this.framePage.TabIndex = 3;
      this.framePage.Text = "設定";
      this.framePage.UseVisualStyleBackColor = true;
      // 
      // framePageMainPanel
      // 
      this.framePageMainPanel.AutoScroll = true;
      this.framePageMainPanel.AutoSize = true;
      this.framePageMainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.framePageMainPanel.BackColor = System.Drawing.Color.Transparent;
      this.framePageMainPanel.Controls.Add(this.groupBox1);
      this.framePageMainPanel.Controls.Add(this.numberingTypeGroupBox);
      this.framePageMainPanel.Controls.Add(this.groupBox4);
      this.framePageMainPanel.Controls.Add(this.groupBox3);
      this.framePageMainPanel.Controls.Add(this.groupBox2);
      this.framePageMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.framePageMainPanel.Location = new System.Drawing.Point(3, 3);
      this.framePageMainPanel.Margin = new System.Windows.Forms.Padding(0);
      this.framePageMainPanel.Name = "framePageMainPanel";
      this.framePageMainPanel.Size = new System.Drawing.Size(263, 428);
      this.framePageMainPanel.TabIndex = 5;
      // 
      // numberingTypeGroupBox
      // 
      this.numberingTypeGroupBox.Controls.Add(this.formatPerRecordCheckBox);
      this.numberingTypeGroupBox.Controls.Add(this.perPageRadioButton);
      this.numberingTypeGroupBox.Controls.Add(this.perSheetRadioButton);
      this.numberingTypeGroupBox.Location = new System.Drawing.Point(3, 343);
      this.numberingTypeGroupBox.Name = "numberingTypeGroupBox";
      this.numberingTypeGroupBox.Size = new System.Drawing.Size(256, 48);
      this.numberingTypeGroupBox.TabIndex = 4;
      this.numberingTypeGroupBox.TabStop = false;
      this.numberingTypeGroupBox.Text = "オプション";
      // 
      // formatPerRecordCheckBox
      // 
      this.formatPerRecordCheckBox.AutoSize = true;
      this.formatPerRecordCheckBox.Location = new System.Drawing.Point(20, 19);
      this.formatPerRecordCheckBox.Name = "formatPerRecordCheckBox";
      this.formatPerRecordCheckBox.Size = new System.Drawing.Size(162, 16);
      this.formatPerRecordCheckBox.TabIndex = 2;
      this.formatPerRecordCheckBox.Text = "レコードごとに値を初期化する";
      this.formatPerRecordCheckBox.UseVisualStyleBackColor = true;
      this.formatPerRecordCheckBox.CheckedChanged += new System.EventHandler(this.formatPerRecordCheckBox_CheckedChanged);
      // 
      // perPageRadioButton
      // 
      this.perPageRadioButton.AutoSize = true;
      this.perPageRadioButton.Checked = true;
      this.perPageRadioButton.Location = new System.Drawing.Point(20, 18);
      this.perPageRadioButton.Name = "perPageRadioButton";
      this.perPageRadioButton.Size = new System.Drawing.Size(171, 16);
      this.perPageRadioButton.TabIndex = 1;
      this.perPageRadioButton.TabStop = true;
      this.perPageRadioButton.Text = "レコードごとに値を初期化しない";
      this.perPageRadioButton.UseVisualStyleBackColor = true;
      this.perPageRadioButton.Visible = false;
      // 
      // perSheetRadioButton
      // 
      this.perSheetRadioButton.AutoSize = true;
      this.perSheetRadioButton.Location = new System.Drawing.Point(20, 40);
      this.perSheetRadioButton.Name = "perSheetRadioButton";
      this.perSheetRadioButton.Size = new System.Drawing.Size(161, 16);
      this.perSheetRadioButton.TabIndex = 0;
      this.perSheetRadioButton.Text = "レコードごとに値を初期化する";
      this.perSheetRadioButton.UseVisualStyleBackColor = true;
      this.perSheetRadioButton.Visible = false;
      // 
      // textFontPage
      // 
      this.textFontPage.AutoScroll = true;
      this.textFontPage.BackColor = System.Drawing.Color.Transparent;
      this.textFontPage.Location = new System.Drawing.Point(4, 21);
      this.textFontPage.Margin = new System.Windows.Forms.Padding(0);
      this.textFontPage.Name = "textFontPage";
      this.textFontPage.Padding = new System.Windows.Forms.Padding(3);
      this.textFontPage.Size = new System.Drawing.Size(269, 451);
      this.textFontPage.TabIndex = 6;
      this.textFontPage.Text = "フォント";
      this.textFontPage.UseVisualStyleBackColor = true;
      // 
      // textFillPage
      // 
      this.textFillPage.AutoScroll = true;
      this.textFillPage.BackColor = System.Drawing.Color.Transparent;
      this.textFillPage.Location = new System.Drawing.Point(4, 21);
      this.textFillPage.Margin = new System.Windows.Forms.Padding(0);
      this.textFillPage.Name = "textFillPage";
      this.textFillPage.Padding = new System.Windows.Forms.Padding(3);
      this.textFillPage.Size = new System.Drawing.Size(269, 451);
      this.textFillPage.TabIndex = 8;
      this.textFillPage.Text = "塗潰し";
      this.textFillPage.UseVisualStyleBackColor = true;
      // 
      // textStrokePage
      // 
      this.textStrokePage.AutoScroll = true;
      this.textStrokePage.Location = new System.Drawing.Point(4, 21);
      this.textStrokePage.Margin = new System.Windows.Forms.Padding(0);
      this.textStrokePage.Name = "textStrokePage";
      this.textStrokePage.Padding = new System.Windows.Forms.Padding(3);
      this.textStrokePage.Size = new System.Drawing.Size(269, 451);
      this.textStrokePage.TabIndex = 9;
      this.textStrokePage.Text = "輪郭";
      this.textStrokePage.UseVisualStyleBackColor = true;
      // 
      // textBackPage
      // 
      this.textBackPage.Location = new System.Drawing.Point(4, 21);
      this.textBackPage.Name = "textBackPage";
      this.textBackPage.Size = new System.Drawing.Size(269, 451);
      this.textBackPage.TabIndex = 13;
      this.textBackPage.Text = "背景";
      this.textBackPage.UseVisualStyleBackColor = true;
      // 
      // barcodeCommonPage
      // 
      this.barcodeCommonPage.AutoScroll = true;
      this.barcodeCommonPage.Location = new System.Drawing.Point(4, 21);
      this.barcodeCommonPage.Margin = new System.Windows.Forms.Padding(0);
      this.barcodeCommonPage.Name = "barcodeCommonPage";
      this.barcodeCommonPage.Padding = new System.Windows.Forms.Padding(3);
      this.barcodeCommonPage.Size = new System.Drawing.Size(269, 451);
      this.barcodeCommonPage.TabIndex = 12;
      this.barcodeCommonPage.Text = "共通";
      this.barcodeCommonPage.UseVisualStyleBackColor = true;
      // 
      // barcodeSettingsPage
      // 
      this.barcodeSettingsPage.AutoScroll = true;
      this.barcodeSettingsPage.Location = new System.Drawing.Point(4, 38);
      this.barcodeSettingsPage.Margin = new System.Windows.Forms.Padding(0);
      this.barcodeSettingsPage.Name = "barcodeSettingsPage";
      this.barcodeSettingsPage.Padding = new System.Windows.Forms.Padding(3);
      this.barcodeSettingsPage.Size = new System.Drawing.Size(269, 434);
      this.barcodeSettingsPage.TabIndex = 11;
      this.barcodeSettingsPage.Text = "バーコード";
      this.barcodeSettingsPage.UseVisualStyleBackColor = true;
      // 
      // blockPage
      // 
      this.blockPage.AutoScroll = true;
      this.blockPage.Location = new System.Drawing.Point(4, 38);
      this.blockPage.Margin = new System.Windows.Forms.Padding(0);
      this.blockPage.Name = "blockPage";
      this.blockPage.Padding = new System.Windows.Forms.Padding(3);
      this.blockPage.Size = new System.Drawing.Size(269, 434);
      this.blockPage.TabIndex = 10;
      this.blockPage.Text = "ブロック";
      this.blockPage.UseVisualStyleBackColor = true;
      // 
      // radioButton2
      // 
      this.radioButton2.AutoSize = true;
      this.radioButton2.Location = new System.Drawing.Point(6, 73);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new System.Drawing.Size(58, 17);
      this.radioButton2.TabIndex = 2;
      this.radioButton2.TabStop = true;
      this.radioButton2.Text = "下揃え";
      this.radioButton2.UseVisualStyleBackColor = true;
      // 
      // NumberFrameProperty
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.tabControl1);
      this.Name = "NumberFrameProperty";
      this.Size = new System.Drawing.Size(277, 476);
      this.groupBox4.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.integralDigits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.decimalDigits)).EndInit();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.framePage.ResumeLayout(false);
      this.framePage.PerformLayout();
      this.framePageMainPanel.ResumeLayout(false);
      this.numberingTypeGroupBox.ResumeLayout(false);
      this.numberingTypeGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
