/*
 * Builds a tabbed property editor for a table part and keeps it in step with that table in both
 * directions. The constructor places five editor panels on tab pages. Assigning Parts accepts only
 * a TableAtl, moves the handlers for its fill, border and line style events from the old table to
 * the new one, and reloads every panel through InitializeProperty. Each panel's Changed event
 * writes its value back to the table, and _initializing makes those handlers return early while
 * panels are being loaded. The style handlers detach themselves during each update, so a Changed
 * event raised by that update does not call them again.
 */
namespace EvvoDex.Template {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using EvvoDex.Core.Common;
    using Color = System.Drawing.Color;
    using EvvoDex.Core.Drawing;
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Figures;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Library.Controls;
    using EvvoDex.Library.Image;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.Database;
    using EvvoDex.Template.Parts;
    using EvvoDex.Core.Parts.Tables;
    using Pen = EvvoDex.Core.Common.Pen;

    // TableProperty
    public class TableProperty : UserControl {
        /// <summary>
        /// InitializeComponent has to run first, because it creates the tab pages that the panels
        /// are added to. The fill panel and both stroke panels share one color array.
        /// </summary>
        public TableProperty() {
            this.InitializeComponent();

            // カラー
            Color[] col = PropertyManager.System_Drawing_Color_Array;

            // 表
            _tablePanel = new TablePanel();
            _tablePanel.Dock = DockStyle.Fill;
            _tablePanel.BackColor = Color.Transparent;
            _tablePanel.Changed +=new EventHandler(_tablePanel_Changed);
            this.tablePage.Controls.Add(_tablePanel);

            // 背景
            _cellPanel = new FillPanel(col);
            _cellPanel.Dock = DockStyle.Fill;
            _cellPanel.BackColor = Color.Transparent;
            _cellPanel.Changed +=new EventHandler(_cellPanel_Changed);
            this.cellPage.Controls.Add(_cellPanel);

            // 外枠
            _borderPanel = new MultiStrokePanel(col);
            // The border and line panels use the same handler methods that are later attached to
            // the table's BorderStyle and LineStyle events. Those methods cast sender to
            // ChangeDataEvent, so every source must raise Changed with a ChangeDataEvent as sender
            // or the cast throws.
            _borderPanel.Changed += new EventHandler(this.borderStyle_Changed);
            _borderPanel.Dock = DockStyle.Fill;
            _borderPanel.BackColor = Color.Transparent;
            this.borderPage.Controls.Add(_borderPanel);

            // 罫線
            _linePanel = new MultiStrokePanel(col);
            _linePanel.Changed += new EventHandler(this.lineStyle_Changed);
            _linePanel.Dock = DockStyle.Fill;
            _linePanel.BackColor = Color.Transparent;
            this.linePage.Controls.Add(_linePanel);

            // ブロック
            _blockPanel = new BlockPanel();
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
            this.blockPage.Controls.Add(_blockPanel);

            // These delegate fields are used for every += and -= on the table's style events in
            // the Parts setter and in the handlers.
            this.fillStyle_Changed_EventHandler = new System.EventHandler(this.fillStyle_Changed);
            this.borderStyle_Changed_EventHandler = new System.EventHandler(this.borderStyle_Changed);
            this.lineStyle_Changed_EventHandler = new System.EventHandler(this.lineStyle_Changed);
        }

        // このユーザー コントロールで使用されているすべてのリソースをクリーンアップします。
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コードの自動生成 
        // コンポーネント デザイナ サポート メソッド - コード エディタで
        // このメソッドの内容を変更しないでください。
        private void InitializeComponent() {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tablePage = new System.Windows.Forms.TabPage();
            this.cellPage = new System.Windows.Forms.TabPage();
            this.borderPage = new System.Windows.Forms.TabPage();
            this.linePage = new System.Windows.Forms.TabPage();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tablePage);
            this.tabControl1.Controls.Add(this.cellPage);
            this.tabControl1.Controls.Add(this.borderPage);
            this.tabControl1.Controls.Add(this.linePage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // tablePage
            // 
            this.tablePage.AutoScroll = true;
            this.tablePage.Location = new System.Drawing.Point(4, 21);
            this.tablePage.Name = "tablePage";
            this.tablePage.Padding = new System.Windows.Forms.Padding(3);
            this.tablePage.Size = new System.Drawing.Size(250, 450);
            this.tablePage.TabIndex = 5;
            this.tablePage.Text = "表";
            this.tablePage.UseVisualStyleBackColor = true;
            // 
            // cellPage
            // 
            this.cellPage.AutoScroll = true;
            this.cellPage.Location = new System.Drawing.Point(4, 21);
            this.cellPage.Name = "cellPage";
            this.cellPage.Padding = new System.Windows.Forms.Padding(3);
            this.cellPage.Size = new System.Drawing.Size(250, 450);
            this.cellPage.TabIndex = 1;
            this.cellPage.Text = "背景";
            this.cellPage.UseVisualStyleBackColor = true;
            // 
            // borderPage
            // 
            this.borderPage.AutoScroll = true;
            this.borderPage.Location = new System.Drawing.Point(4, 21);
            this.borderPage.Name = "borderPage";
            this.borderPage.Padding = new System.Windows.Forms.Padding(3);
            this.borderPage.Size = new System.Drawing.Size(250, 450);
            this.borderPage.TabIndex = 0;
            this.borderPage.Text = "外枠";
            this.borderPage.UseVisualStyleBackColor = true;
            // 
            // linePage
            // 
            this.linePage.AutoScroll = true;
            this.linePage.Location = new System.Drawing.Point(4, 21);
            this.linePage.Name = "linePage";
            this.linePage.Padding = new System.Windows.Forms.Padding(3);
            this.linePage.Size = new System.Drawing.Size(250, 450);
            this.linePage.TabIndex = 2;
            this.linePage.Text = "罫線";
            this.linePage.UseVisualStyleBackColor = true;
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
            // TableProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "TableProperty";
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion コードの自動生成 

        /// <summary>
        /// A null part throws ArgumentNullException, so Parts cannot be cleared by assigning null.
        /// The result is true only when the part is a TableAtl.
        /// </summary>
        public bool IsSupportedParts(PartsBase parts) {
            if (parts == null) {
                throw new ArgumentNullException();
            }

            return (parts is TableAtl);
        }

        public PartsBase Parts {
            get { return _parts; }
            // An unsupported part is ignored without error, so the previous table and the panel
            // contents stay as they were.
            set { 
                if (this.IsSupportedParts(value)) {
                    // The handlers always act on _parts. If they stayed attached to the old table,
                    // a style change on that table would be written into the newly assigned one.
                    if (_parts != null) {
                        // セル設定 イベント 削除
                        _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;
                        // 枠の線 イベント 削除
                        _parts.TableInfo.BorderStyle.Changed -= borderStyle_Changed_EventHandler;
                        // 罫線 イベント 削除
                        _parts.TableInfo.LineStyle.Changed -= lineStyle_Changed_EventHandler;
                    }
                    _parts = value as TableAtl;

                    // Because IsSupportedParts passed, value is a TableAtl and this branch always
                    // runs.
                    if (_parts != null) {
                        // セル設定 イベント 追加
                        _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
                        // 枠の線 イベント 追加
                        _parts.TableInfo.BorderStyle.Changed += borderStyle_Changed_EventHandler;
                        // 罫線 イベント 追加
                        _parts.TableInfo.LineStyle.Changed += lineStyle_Changed_EventHandler;
                    }

                    this.InitializeProperty();
                }
            }
        }

        /// <summary> デスクの範囲 </summary>
        public RectD DeskBounds = new RectD(0.0, 0.0, 100.0, 100.0);

        /// <summary>
        /// The flag stays set while panels are loaded, so any Changed events they raise during
        /// Initialize do not write back into the table. If _parts is null, no panel is touched.
        /// There is no try/finally, so an exception from any Initialize leaves the flag set, and
        /// every handler below then returns early.
        /// </summary>
        public void InitializeProperty() {
            _initializing = true;

            if (_parts != null) {
                _tablePanel.Initialize(_parts);

                _cellPanel.Initialize(_parts.TableInfo.FillStyle, _parts, ImageTarget.Fill);

                // These collections are fields reused on every load, so they are emptied before
                // being refilled.
                _borderPartsCollection.Clear();
                this.MakeTempPartsCollection(true, _borderPartsCollection);
                _borderPanel.Initialize(_borderPartsCollection, false);

                _linePartsCollection.Clear();
                this.MakeTempPartsCollection(false, _linePartsCollection);
                // If the table reports no inner line pens, the line panel is disabled and not
                // reinitialized, so it keeps whatever it showed before.
                if( _linePartsCollection.Count > 0 ) {
                    _linePanel.Enabled = true;
                    _linePanel.Initialize(_linePartsCollection, false);
                } else {
                    _linePanel.Enabled = false;
                }

                _blockPanel.Initialize(_parts, DeskBounds);
            }
            _initializing = false;
        }

        /// <summary>
        /// Builds one selected LineAtl for each pen from GetCellLineStyles, using true for border
        /// pens and false for inner line pens. Each stroke is a clone, so the stroke panel edits
        /// copies and not the table's own pens. The returned list is emptied once its pens have
        /// been cloned.
        /// </summary>
        private void MakeTempPartsCollection(bool border, PartsCollection partsCollection) {
            List<Pen> pens = _parts.GetCellLineStyles(border);

            // 仮パーツコレクションを作る

            foreach( Pen pen in pens ) {
                LineAtl la = new LineAtl();
                la.Selected = true;
                la.Stroke = pen.Clone();
                partsCollection.Add(la);
            }

            pens.Clear();
        }

        #region イベント 

        // 表 イベント
        private void _tablePanel_Changed(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            // Resizes the table to the row and column counts currently shown in the panel.
            _parts.ChangeRowColumn(_tablePanel.RowCount, _tablePanel.ColumnCount);
        }

        // セル設定 イベント
        private void _cellPanel_Changed(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            // The table's fill handler is detached while the panel's fill is applied to all cells.
            // Otherwise a FillStyle change raised by the update would run fillStyle_Changed and
            // apply the table's fill a second time.
            _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;

            _parts.UpdateCellStyleAll(_cellPanel.Fill, null);

            _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
        }

        // セル設定 イベント
        private void fillStyle_Changed(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            _parts.TableInfo.FillStyle.Changed -= fillStyle_Changed_EventHandler;

            // Reapplies the table's own FillStyle to every cell whenever that style reports a
            // change.
            _parts.UpdateCellStyleAll(_parts.TableInfo.FillStyle, null);

            _parts.TableInfo.FillStyle.Changed += fillStyle_Changed_EventHandler;
        }

        // 枠の線 イベント
        private void borderStyle_Changed(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            _parts.TableInfo.BorderStyle.Changed -= borderStyle_Changed_EventHandler;

            // Sender names the one stroke property that changed. For example, STROKE_SIZE copies
            // only the panel pen's width into BorderStyle. Any value other than the two tested,
            // such as a color change, copies a clone of the brush. The panel's stroke is read even
            // when the call comes from the table's BorderStyle event.
            ChangeDataEvent eventArg = (ChangeDataEvent)sender;
            Pen pen = _borderPanel.Stroke;

            if (eventArg == ChangeDataEvent.STROKE_DASHSTYLE) {
                _parts.TableInfo.BorderStyle.DashStyle = pen.DashStyle;
            } else if (eventArg == ChangeDataEvent.STROKE_SIZE) {
                _parts.TableInfo.BorderStyle.Width = pen.Width;
            } else {
                // The brush is cloned so the table's border style does not share a brush object
                // with the panel's pen.
                _parts.TableInfo.BorderStyle.Brush = pen.Brush.Clone();
            }

            // Pushes the updated border style to every border cell of the table.
            _parts.UpdateBorderStyleAll(_parts.TableInfo.BorderStyle, null);

            _parts.TableInfo.BorderStyle.Changed += borderStyle_Changed_EventHandler;
        }

        // 罫線 イベント
        private void lineStyle_Changed(object sender, EventArgs e) {
            if (_initializing) {
                return;
            }

            _parts.TableInfo.LineStyle.Changed -= lineStyle_Changed_EventHandler;

            // Works the same way as the border handler, but takes the value from _linePanel and
            // applies it to the inner rule lines through LineStyle.
            ChangeDataEvent eventArg = (ChangeDataEvent)sender;
            Pen pen = _linePanel.Stroke;

            if (eventArg == ChangeDataEvent.STROKE_DASHSTYLE) {
                _parts.TableInfo.LineStyle.DashStyle = pen.DashStyle;
            } else if (eventArg == ChangeDataEvent.STROKE_SIZE) {
                _parts.TableInfo.LineStyle.Width = pen.Width;
            } else {
                _parts.TableInfo.LineStyle.Brush = pen.Brush.Clone();
            }

            _parts.UpdateLineStyleAll(_parts.TableInfo.LineStyle, null);

            _parts.TableInfo.LineStyle.Changed += lineStyle_Changed_EventHandler;
        }
        #endregion イベント 

        #region フィールド 
        private IContainer components;
        private TabControl tabControl1;
        private TabPage borderPage;
        private TabPage cellPage;
        private TabPage linePage;
        private TabPage blockPage;
        private TabPage tablePage;

        /// <summary>
        /// Set only during InitializeProperty, and checked first by every handler.
        /// </summary>
        bool _initializing = false;

        // データ
        TableAtl _parts;
        /// <summary>
        /// These hold temporary line parts made from the table's pens, so the stroke panels can
        /// edit them without touching the table's pens directly.
        /// </summary>
        PartsCollection _borderPartsCollection = new PartsCollection();
        PartsCollection _linePartsCollection = new PartsCollection();

        // パネル
        TablePanel _tablePanel;
        FillPanel _cellPanel;
        MultiStrokePanel _borderPanel;
        MultiStrokePanel _linePanel;
        BlockPanel _blockPanel;

        // イベント
        private System.EventHandler
            fillStyle_Changed_EventHandler,
            borderStyle_Changed_EventHandler,
            lineStyle_Changed_EventHandler;
        #endregion フィールド 
    }
}
