/*
 * Edits a text part through a tab control. One page has a text box for the string, and the other
 * pages each hold a font, fill, stroke, shadow or block panel. Assigning Parts accepts only
 * TextBaseAtl instances and then loads every panel through InitializeProperty. Text edits go to
 * FixText for a FieldText part and to Text otherwise. Fill changes go to the part's font fill.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template
{
	/// <summary>
	/// TextProperty の概要の説明です。
	/// </summary>
	public class TextProperty : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage strokePage;
        private System.Windows.Forms.TabPage fillPage;
        private System.Windows.Forms.TabPage shadowPage;
        private System.Windows.Forms.TabPage fontPage;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.TabPage textPage;
		private System.Windows.Forms.TextBox textBox1;
		
		/// <summary>
		/// Set while InitializeProperty loads the panels, so that filling textBox1 does not write
		/// the same text back into the part.
		/// </summary>
		private bool			_initializing;
		private Parts.TextBaseAtl	_parts;

		private FontPanel		_fontPanel;
		private StrokePanel		_strokePanel;
		private FillPanel		_fillPanel;
		private ShadowPanel		_shadowPanel;
		private BlockPanel      _blockPanel;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Web フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.textPage = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.fontPage = new System.Windows.Forms.TabPage();
            this.fillPage = new System.Windows.Forms.TabPage();
            this.strokePage = new System.Windows.Forms.TabPage();
            this.shadowPage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.textPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.textPage);
            this.tabControl1.Controls.Add(this.fontPage);
            this.tabControl1.Controls.Add(this.fillPage);
            this.tabControl1.Controls.Add(this.strokePage);
            this.tabControl1.Controls.Add(this.shadowPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // textPage
            // 
            this.textPage.AutoScroll = true;
            this.textPage.Controls.Add(this.textBox1);
            this.textPage.Location = new System.Drawing.Point(4, 21);
            this.textPage.Name = "textPage";
            this.textPage.Padding = new System.Windows.Forms.Padding(3);
            this.textPage.Size = new System.Drawing.Size(250, 450);
            this.textPage.TabIndex = 5;
            this.textPage.Text = "文字";
            this.textPage.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(238, 183);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "文字を入力してください";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // fontPage
            // 
            this.fontPage.AutoScroll = true;
            this.fontPage.Location = new System.Drawing.Point(4, 21);
            this.fontPage.Name = "fontPage";
            this.fontPage.Padding = new System.Windows.Forms.Padding(3);
            this.fontPage.Size = new System.Drawing.Size(250, 450);
            this.fontPage.TabIndex = 3;
            this.fontPage.Text = "フォント";
            this.fontPage.UseVisualStyleBackColor = true;
            // 
            // fillPage
            // 
            this.fillPage.AutoScroll = true;
            this.fillPage.Location = new System.Drawing.Point(4, 21);
            this.fillPage.Name = "fillPage";
            this.fillPage.Padding = new System.Windows.Forms.Padding(3);
            this.fillPage.Size = new System.Drawing.Size(250, 450);
            this.fillPage.TabIndex = 1;
            this.fillPage.Text = "塗潰し";
            this.fillPage.UseVisualStyleBackColor = true;
            // 
            // strokePage
            // 
            this.strokePage.AutoScroll = true;
            this.strokePage.Location = new System.Drawing.Point(4, 21);
            this.strokePage.Name = "strokePage";
            this.strokePage.Padding = new System.Windows.Forms.Padding(3);
            this.strokePage.Size = new System.Drawing.Size(250, 450);
            this.strokePage.TabIndex = 0;
            this.strokePage.Text = "輪郭";
            this.strokePage.UseVisualStyleBackColor = true;
            // 
            // shadowPage
            // 
            this.shadowPage.AutoScroll = true;
            this.shadowPage.Location = new System.Drawing.Point(4, 21);
            this.shadowPage.Name = "shadowPage";
            this.shadowPage.Padding = new System.Windows.Forms.Padding(3);
            this.shadowPage.Size = new System.Drawing.Size(250, 450);
            this.shadowPage.TabIndex = 2;
            this.shadowPage.Text = "影";
            this.shadowPage.UseVisualStyleBackColor = true;
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(250, 450);
            this.blockPage.TabIndex = 4;
            this.blockPage.Text = "ブロック";
            this.blockPage.UseVisualStyleBackColor = true;
            // 
            // TextProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "TextProperty";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.textPage.ResumeLayout(false);
            this.textPage.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        public bool IsSupportedParts(PartsBase parts)
        {
            // Null throws instead of returning false, so assigning null to Parts also throws.
            if (parts == null) throw new ArgumentNullException();

            return parts is Parts.TextBaseAtl;
        }

        public PartsBase Parts
        {
            get { return _parts; }
            set {
                // An unsupported part is ignored, and the previous part and panel contents stay as
                // they were.
                if (IsSupportedParts(value)){
                    _parts = value as Parts.TextBaseAtl;
					InitializeProperty();
				}
            }
        }

        /// <summary>
        /// Passed to the block panel only inside InitializeProperty, so set it before assigning
        /// Parts for it to take effect.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);

		public TextProperty()
		{
			InitializeComponent();


			// The fill, stroke and shadow panels all share this one color array.
			System.Drawing.Color[] colors = PropertyManager.System_Drawing_Color_Array;
			
			_fontPanel = new FontPanel();
			fontPage.Controls.Add(_fontPanel);
			_fontPanel.Dock		 = DockStyle.Fill;
			_fontPanel.BackColor = Color.Transparent;
		
			_fillPanel = new FillPanel(colors);
			_fillPanel.Changed += new System.EventHandler(this._fillPanel_Changed);
			fillPage.Controls.Add(_fillPanel);
			_fillPanel.Dock = DockStyle.Fill;
			_fillPanel.BackColor = Color.Transparent;

			_strokePanel = new StrokePanel(colors);
			strokePage.Controls.Add(_strokePanel);
			_strokePanel.Dock		 = DockStyle.Fill;
			_strokePanel.BackColor = Color.Transparent;

			_shadowPanel = new ShadowPanel(colors);
			shadowPage.Controls.Add(_shadowPanel);
			_shadowPanel.Dock		 = DockStyle.Fill;
			_shadowPanel.BackColor = Color.Transparent;
            //ブロックパネル
            _blockPanel = new BlockPanel();
            blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
           
        }

		public void InitializeProperty()
		{
			_initializing = true;

			// With no part assigned, the panels keep whatever they showed before.
			if(_parts != null){
				InitializeTextPage();
				_fontPanel.Initialize(_parts);
                _fillPanel.Initialize(_parts.Font.Fill, _parts, ImageTarget.Fill);
				_strokePanel.Initialize(_parts, _parts.Font.Stroke, true, false);
				// The shadow panel keeps this shadow object and writes its own edits into it.
				_shadowPanel.Initialize(_parts.Shadow, _parts);
                _blockPanel.Initialize(_parts,DeskBounds);
			}
			_initializing = false;
		}

		public void ResetBrush()
		{
			_fillPanel.ResetBrush();
		}

		private void InitializeTextPage()
		{
			// A frame's text field draws its fixed text (FixText), not Text.
			Parts.FieldText field = _parts as Parts.FieldText;
			textBox1.Text = (field != null) ? field.FixText : _parts.Text;
		}

		// Private methods
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if(_initializing)
				return;

			// Chooses the same property that InitializeTextPage read, so the box reads and writes
			// one consistent field.
			Parts.FieldText field = _parts as Parts.FieldText;
			if (field != null)
				field.FixText = textBox1.Text;
			else
				_parts.Text   = textBox1.Text;
		}

		private void _fillPanel_Changed(object sender, System.EventArgs e)
		{
			// The new fill is stored on the part's font, the same place InitializeProperty loaded
			// it from.
			_parts.Font.Fill = _fillPanel.Fill;
		}

		internal void TargetGroupEnable(bool state)
		{
            // Forwards the state only to the block panel.
            _blockPanel.TagretGroupEnable(state);
		}
	}
}
