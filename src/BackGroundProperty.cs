/*
 * Edits a BackGround part through two tab pages: a fill panel that writes its Fill back to the
 * part, and a block panel loaded with the part and DeskBounds. Assigning Parts type-checks the
 * value and at once calls InitializeProperty, which loads both panels, so manager, PaperSize and
 * DeskBounds must be set before Parts. Fill edits flow from the fill panel's Changed event into
 * the part and then out through this control's own Changed event. The block panel's edit checkbox
 * decides whether the fill panel is editable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
    /// <summary>
    /// 背景のプロパティエディタ
    /// </summary>
    public class BackGroundProperty : UserControl
    {
        #region メンバ変数部

        /// <summary>
        /// Part being edited; it stays null until a supported part is assigned, and
        /// _fillPanel_Changed writes to it, so fill edits rely on Parts having been set first.
        /// </summary>
        private BackGround _parts;

        /// <summary>
        /// Handed to the fill panel on each InitializeProperty call, so a later change reaches the
        /// panel only on the next initialization.
        /// </summary>
        public Tools.ToolManager manager;

        private BackFillPanel _fillPanel;
        private BackBlockPanel _blockPanel;

        /// <summary>
        /// インターフェイスをサポートしているか
        /// </summary>
        /// <param name="parts">PartsBase</param>
        /// <returns>サポートしているか</returns>
        public bool IsSupportedParts(PartsBase parts)
        {
            // Null is rejected with an exception rather than answered with false, so assigning
            // null to Parts throws instead of clearing it.
            if (parts == null)
            {
                throw new ArgumentNullException();
            }

            return parts is BackGround;
        }

        public PartsBase Parts
        {
            get { return _parts; }
            set
            {
                // Unsupported parts are ignored without notice, and the previously edited part
                // stays in place.
                if (IsSupportedParts(value))
                {
                    _parts = value as BackGround;
                    InitializeProperty();
                }
            }
        }

        /// <summary>
        /// Passed to the block panel when a part is loaded; the default is a 100 by 100 area at the
        /// origin.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);
        /// <summary>
        /// Turned into a rectangle for the fill panel; with the empty default the fill panel gets
        /// an empty page area.
        /// </summary>
        public SizeD PaperSize = SizeD.Empty;

        #endregion

        #region 初期化部

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BackGroundProperty()
        {
            InitializeComponent();

            Color[] color = PropertyManager.System_Drawing_Color_Array;

            fillPage.BackColor = PropertyManager.PageBackColor;
            blockPage.BackColor = PropertyManager.PageBackColor;

            #region 背景塗り潰しパネル

            // The fill panel shares the PropertyManager color array, and its Changed event is the
            // only route by which fill edits reach the part.
            _fillPanel = new BackFillPanel(color);
            _fillPanel.Changed += new EventHandler(_fillPanel_Changed);
            fillPage.Controls.Add(_fillPanel);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = PropertyManager.PanelBackColor;

            #endregion

            #region ブロックパネル

            _blockPanel = new BackBlockPanel();
            blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = PropertyManager.PanelBackColor;
            _blockPanel.editSettingChanged+=new EventHandler(_blockPanel_editSettingChanged);

            #endregion

            tabControl1.SizeMode = TabSizeMode.FillToRight;
        }



        /// <summary>
        /// Raised by the block panel; a sender that cannot be cast to CheckBox makes the handler
        /// return without touching the fill panel.
        /// </summary>
        private void _blockPanel_editSettingChanged(object sender, EventArgs e)
        {        
            CheckBox cb = null;

            try
            {
                cb = (CheckBox)sender;
            }
            catch
            {
                return;
            }

            _fillPanel.ChangePanelEditable(cb.Checked);
        }

        /// <summary>
        /// プロパティの初期化
        /// </summary>
        public void InitializeProperty()
        {
            _fillPanel.manager = manager;

            if (_parts != null)
            {
                fillPage.Enabled = true;
                _fillPanel.Initialize(_parts.Fill, new RectD(PaperSize), _parts);
                _blockPanel.Initialize(_parts, DeskBounds);

                // Count - 1 leaves the last tab out: with the fill and block pages, only the fill
                // page follows the part's Editable flag, and the block page stays enabled.
                for (int i = 0; i < tabControl1.TabPages.Count - 1; i++)
                {
                    tabControl1.TabPages[i].Enabled = _parts.Editable;
                }
            }
        }

        /// <summary>
        /// プロパティを初期化
        /// </summary>
        public void SetDefault()
        {
            //プロパティを初期化
            Color[] color = PropertyManager.System_Drawing_Color_Array;
            // The old panel is disposed and a fresh one is built with a solid-color default, so
            // the Changed handler has to be attached again to the new instance; AutoScroll on the
            // fill page is turned on here and not in the constructor.
            _fillPanel.Dispose();
            _fillPanel = new BackFillPanel(color);
            _fillPanel.SetSolidColorInitialize();
            _fillPanel.Changed += new EventHandler(_fillPanel_Changed);
            fillPage.Controls.Add(_fillPanel);
            fillPage.AutoScroll = true;
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = PropertyManager.PanelBackColor;
        }

        #endregion

        #region 各変更の通知

        private void _fillPanel_Changed(object sender, EventArgs e)
        {
            // The panel's current fill is copied into the part before listeners are told, so
            // Changed subscribers see the updated part.
            _parts.Fill = _fillPanel.Fill;
            OnChanged();
        }

        public new event EventHandler Changed = null;

        /// <summary>
        /// Raises Changed with this control as sender; with no subscribers nothing happens.
        /// </summary>
        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        #endregion

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private TabControl tabControl1;
        private TabPage fillPage;
        private TabPage blockPage;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.fillPage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.fillPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // fillPage
            // 
            this.fillPage.BackColor = System.Drawing.Color.Transparent;
            this.fillPage.Location = new System.Drawing.Point(4, 21);
            this.fillPage.Margin = new System.Windows.Forms.Padding(0);
            this.fillPage.Name = "fillPage";
            this.fillPage.Padding = new System.Windows.Forms.Padding(3);
            this.fillPage.Size = new System.Drawing.Size(250, 450);
            this.fillPage.TabIndex = 1;
            this.fillPage.Text = "背景";
            // 
            // blockPage
            // 
            this.blockPage.AutoScroll = true;
            this.blockPage.BackColor = System.Drawing.Color.Transparent;
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Margin = new System.Windows.Forms.Padding(0);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.blockPage.Size = new System.Drawing.Size(250, 450);
            this.blockPage.TabIndex = 2;
            this.blockPage.Text = "ブロック";
            // 
            // BackGroundProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "BackGroundProperty";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
