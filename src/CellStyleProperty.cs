/*
 * A modal dialog that edits the four border lines of a table's selected cell. Initialize clones
 * the table and the cell's four frame styles, so every edit works on copies. The preview picture
 * box paints those copies around an inset rectangle. A left click near a side applies the stroke
 * chosen in the line panel to that side; a right click loads that side's stroke into the panel.
 * Only the OK button writes the edited styles back to the original table. Initialize must run
 * before the form is shown, because painting reads the frame styles it fills in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts.Tables;
using FrameStyle = EvvoDex.Core.Parts.Tables.FrameStyle;
using EvvoDex.Core.Parts;

using EvvoDex.Template.Parts;
using EvvoDex.Template.CftDrawing.Fx20;

namespace EvvoDex.Template {
	/// <summary>
	/// 表セルの書式のプロパティ(CellStyleProperty の概要の説明)です。
	/// </summary>
	public class CellStyleProperty : System.Windows.Forms.Form {
		#region プライベート メンバー変数の定義

		/// <summary>
		/// The table passed to Initialize; it is changed only when OK is clicked.
		/// </summary>
		private EvvoDex.Template.Parts.TableAtl _orgParts = null;
		/// <summary>
		/// Clone of the table, used by the line panel and, while painting, for CompareLine and
		/// field data, so the original stays unchanged.
		/// </summary>
		private EvvoDex.Template.Parts.TableAtl _parts = null;
		private EvvoDex.Template.Parts.TableInfoAtl _tableInfo = new TableInfoAtl();
		/// <summary>
		/// Working copies of the cell's borders, indexed 0 top, 1 right, 2 bottom, 3 left, matching
		/// the preview point order and CheckHitPos.
		/// </summary>
		private FrameStyle[] _frameStyles = new FrameStyle[4];
		/// <summary>
		/// Side last set by a left click, or -1 before any.
		/// </summary>
		private int _selLine = -1;
		/// <summary>
		/// Preview cell rectangle inside the picture box; it stays empty until Initialize sets it.
		/// </summary>
		private Rectangle _cellRect = Rectangle.Empty;

		#endregion

		// 罫線タブページ
		private StrokePanel2 _linePanel = null;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage linePage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
	
		#region コンストラクション

        /// <summary>
        /// CellStyleProperty クラスのインスタンスを初期化します。
        /// </summary>
		public CellStyleProperty() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// インスタンス化
			Color[] clrArray = PropertyManager.System_Drawing_Color_Array;
			// The stroke editor on the line tab, built from the shared colour array; its Stroke is
			// what a left click applies.
			_linePanel		= new StrokePanel2(clrArray);

			// タブページに追加
			_linePanel.Dock		= DockStyle.Fill;

			_linePanel.BackColor = System.Drawing.Color.Transparent;

			linePage.Controls.Add( (Control)_linePanel);
		}

		#endregion

		#region パブリック メソッド

        /// <summary>
        /// 表セルの書式のプロパティの初期化を行います。
        /// </summary>
        /// <param name="parts">設定する部品情報。</param>
        public void Initialize(PartsBase parts) {
			// parts is expected to be a TableAtl, since the cast result is cloned at once.
			_orgParts = parts as TableAtl;
			_parts = (TableAtl)_orgParts.Clone();
			
			// Each of the first four styles is cloned so that clicks in the preview don't alter
			// the original cell before OK.
			FrameStyle[] frameStyles = _orgParts.GetFrameStyles(_orgParts.SelectedCell);
			for (int i = 0; i < 4; i++) {
				_frameStyles[i]	= frameStyles[i].Clone();
			}

			// The panel starts with the default line style of a new TableInfoAtl rather than with
			// any of the cell's sides.
			_linePanel.Initialize(_parts, _tableInfo.LineStyle.Clone(), false, false);

			Rectangle rect = pictureBox1.ClientRectangle;
			// The margin is a fifth of the client height on every side; e.g. a 192 by 142 client
			// area gives a margin of 28 and a cell rectangle of 136 by 86 at (28, 28).
			int marginSize = rect.Height / 5;
			_cellRect = rect;
			_cellRect.Inflate(-marginSize, -marginSize);
			pictureBox1.Refresh();
		}

		#endregion

		#region コントロール イベント

		// 説明文を表示
		private void CellStyleProperty_Load(object sender, System.EventArgs e)
		{
			// The label has AutoSize with a maximum width of 194, so this text wraps under the
			// preview.
			label1.Text = " プレビュー枠内を左クリックすると、選択している罫線のスタイルが適用されます。\r\n" +
						  " 右クリックした場合は、逆に、罫線のスタイルが反映されます。\r\n\r\n" +
						  "プレビューでは罫線の幅は5mmまで表示します。";
			
		}
		
		// ピクチャボックス描画時に呼ばれる
		private void pictureBox1_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;

			System.Drawing.Pen dashedPen = new System.Drawing.Pen(Color.FromArgb(255, 220, 220, 220), 2f);
			// Guide length is the cell's top margin less 8 pixels, so with a top of 28 each guide
			// is 20 long and stops 8 pixels from the edge. Each pair below draws a horizontal and
			// a vertical light gray segment outward from one corner, in the order top-left,
			// top-right, bottom-right, bottom-left.
			int shortSide = _cellRect.Top - 8;

			// ====== セルの四隅に、ガイドとしてL字の線を表示する ======

			// 上
			g.DrawLine(dashedPen,
				new Point(_cellRect.Left, _cellRect.Top),
				new Point(_cellRect.Left - shortSide -1 , _cellRect.Top)
			);
			g.DrawLine(dashedPen,
				new Point(_cellRect.Left, _cellRect.Top),
				new Point(_cellRect.Left, _cellRect.Top - shortSide)
			);

			// 右
			g.DrawLine(dashedPen,
				new Point(_cellRect.Right, _cellRect.Top),
				new Point(_cellRect.Right + shortSide, _cellRect.Top)
			);
			g.DrawLine(dashedPen,
				new Point(_cellRect.Right, _cellRect.Top),
				new Point(_cellRect.Right, _cellRect.Top - shortSide)
			);
			
			// 下 
			g.DrawLine(dashedPen,
				new Point(_cellRect.Right, _cellRect.Bottom),
				new Point(_cellRect.Right + shortSide , _cellRect.Bottom)
			);
			g.DrawLine(dashedPen,
				new Point(_cellRect.Right, _cellRect.Bottom),
				new Point(_cellRect.Right, _cellRect.Bottom + shortSide)
			);

			// 左
			g.DrawLine(dashedPen,
				new Point(_cellRect.Left, _cellRect.Bottom),
				new Point(_cellRect.Left - shortSide - 1, _cellRect.Bottom)
			);
			g.DrawLine(dashedPen,
				new Point(_cellRect.Left, _cellRect.Bottom),
				new Point(_cellRect.Left, _cellRect.Bottom + shortSide)
			);

			dashedPen.Dispose();

			// ====== プレビュー用罫線を表示する ======
			EvvoDex.Template.CftDrawing.Fx20.Drawing draw = (EvvoDex.Template.CftDrawing.Fx20.Drawing)EvvoDex.Core.Common.Drawing.Instance;
			// All drawing is done in pixels between BeginDraw and the EndDraw after the loop.
			draw.BeginDraw(g, UnitType.Pixel);
			PointD[] pts = new PointD[5];
			
			pts[0] = new PointD(_cellRect.Left, _cellRect.Top);
			pts[1] = new PointD(_cellRect.Right, _cellRect.Top);
			pts[2] = new PointD(_cellRect.Right, _cellRect.Bottom);
			pts[3] = new PointD(_cellRect.Left, _cellRect.Bottom);
			// Repeating the first corner closes the loop, so side i runs from pts[i] to pts[i + 1]
			// and the left side goes from bottom-left back to top-left.
			pts[4] = pts[0];

			for (int i = 0; i < 4; i++) {
				// A clone is used so that capping the width at 5 affects only the preview, not the
				// stored style.
				EvvoDex.Core.Common.Pen pn = _frameStyles[i].LineStyle.Clone();
				if( pn.Width > 5)
					pn.Width = 5;

				PointD pt0 = pts[i % 4];
				PointD pt1 = pts[i % 4 + 1];

				// 四隅の結合部分に合わせて線の端点を調整する
				double length = 0.0;
				// Each end of a side moves along the side by half the neighbouring side's width,
				// also capped at 5. When CompareLine of this side against the neighbour is zero or
				// more, the end is pushed outward to cover the corner joint; otherwise it is
				// pulled back and the neighbour covers it. E.g. for the top side with a right side
				// of width 4, length is 2, so the top's right end moves 2 outward or 2 inward. The
				// offset goes through UnitTypeConverter.ToValue with pixels and the pen's unit.
				if (i == 0)
				{
					//length が 正→加算、負→減算
					length = Math.Min( _frameStyles[1].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[0].LineStyle, _frameStyles[1].LineStyle))
						pt1.X += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt1.X -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);

					length = Math.Min( _frameStyles[3].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[0].LineStyle, _frameStyles[3].LineStyle))
						pt0.X -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt0.X += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
				}
				else if (i == 1) {
					length = Math.Min( _frameStyles[2].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[1].LineStyle, _frameStyles[2].LineStyle))
						pt1.Y += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt1.Y -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);

					length = Math.Min( _frameStyles[0].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[1].LineStyle, _frameStyles[0].LineStyle))
						pt0.Y -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt0.Y += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
				}
				else if (i == 2) {
					length = Math.Min( _frameStyles[3].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[2].LineStyle, _frameStyles[3].LineStyle))
						pt1.X -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt1.X += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);

					length = Math.Min( _frameStyles[1].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[2].LineStyle, _frameStyles[1].LineStyle))
						pt0.X += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt0.X -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
				}
				else{
					length = Math.Min( _frameStyles[0].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[3].LineStyle, _frameStyles[0].LineStyle))
						pt1.Y -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt1.Y += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);

					length = Math.Min( _frameStyles[2].LineStyle.Width, 5.0) / 2.0;
					if (0 <= _parts.CompareLine(_frameStyles[3].LineStyle, _frameStyles[2].LineStyle))
						pt0.Y += UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
					else
						pt0.Y -= UnitTypeConverter.ToValue(UnitType.Pixel, pn.Unit, length);
				}
            
				// Bounds of the segment, passed to DrawLine together with the end points.
				RectD brect = new RectD( pt0, pt1);
				// 多孔線、二重線 の端は半分程横に伸ばす
				if( pn.Brush.Type == BrushType.Hole || pn.Brush.Type == BrushType.Double) {
					// For hole and double lines the bounds are widened across the line by the pen
					// width, half on each side: vertically for top and bottom, horizontally for
					// left and right.
					double padding = UnitTypeConverter.ToValue( UnitType.Pixel, pn.Unit, pn.Width);
					if( i == 0 || i == 2) {
						brect.Y -= padding / 2;
						brect.Height += padding;
					}
					else {
						brect.X -= padding / 2;
						brect.Width += padding;
					}
				}
                
				// The clone's field names and data go to the drawing call along with the pen.
				draw.DrawLine(pn, brect, pt0, pt1, _parts.FieldNames, _parts.FieldDatas);
			}
			
			draw.EndDraw();
		}

        // クリック時に呼ばれる
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseーLeftdown
            if (e.Button == MouseButtons.Left)
            {
                // CheckHitPos gives the side under the pointer, or -1 when the click misses every
                // side band.
                int selLine = CheckHitPos(e.Location);

                if (selLine >= 0)
                {
                    _selLine = selLine;
                    // A clone is stored so that later edits in the panel don't change this side.
                    _frameStyles[_selLine].LineStyle = _linePanel.Stroke.Clone();
                    pictureBox1.Refresh();
                }
            }
            // MouseーRightdown
            else if (e.Button == MouseButtons.Right)
            {
                int selLine = CheckHitPos(e.Location);
                if (selLine >= 0)
                {
                    // A right click re-initializes the panel with a copy of the side's stroke so
                    // it can be applied elsewhere; the preview itself is not changed.
                    _linePanel.Initialize(_parts, _frameStyles[selLine].LineStyle.Clone(), false, false);
                }
            }
        }

		#endregion

		#region プライベート メソッド
        /// <summary>
        /// Tests four bands, each rangeSize pixels wide and centred on a side of the cell, and
        /// returns 0 top, 1 right, 2 bottom, 3 left or -1. rangeSize / 2 is 6 in integer division,
        /// so the top band covers Top - 6 to Top + 6. Corner points can fall in two bands, and the
        /// earlier test wins, so a point inside both the top and right bands returns 0.
        /// </summary>
        private int CheckHitPos(Point point)
        {
            Rectangle rect = Rectangle.Empty; ;
            int rangeSize = 13; // 範囲サイズ

            // 上
            rect = new Rectangle(_cellRect.X, _cellRect.Y - rangeSize / 2,
                                    _cellRect.Width, rangeSize);
            if (rect.Contains(point)) return 0;

            // 右
            rect = new Rectangle(_cellRect.Right - rangeSize / 2, _cellRect.Y,
                                    rangeSize, _cellRect.Height);
            if (rect.Contains(point)) return 1;

            // 下
            rect = new Rectangle(_cellRect.X, _cellRect.Bottom - rangeSize / 2,
                                    _cellRect.Width, rangeSize);
            if (rect.Contains(point)) return 2;

            // 左
            rect = new Rectangle(_cellRect.X - rangeSize / 2, _cellRect.Y,
                                    rangeSize, _cellRect.Height);
            if (rect.Contains(point)) return 3;

            return -1;
        }
		#endregion

        /// <summary>
        /// Writes the four edited styles into the original table's selected cell, then setting
        /// DialogResult closes the modal dialog with OK. The Cancel button closes it without this
        /// step, leaving the table as it was.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            _orgParts.UpdateFrameStyles(_orgParts.SelectedCell, _frameStyles);
            DialogResult = DialogResult.OK;
        }

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout places the preview at the left and the line tab at the right.
		/// cancelButton is also the form's CancelButton, so Escape cancels. The picture box Paint
		/// and MouseClick events and the form's Load event are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.linePage = new System.Windows.Forms.TabPage();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(347, 367);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(91, 21);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(445, 367);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(91, 21);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.linePage);
			this.tabControl1.Location = new System.Drawing.Point(232, 9);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(304, 345);
			this.tabControl1.TabIndex = 2;
			// 
			// linePage
			// 
			this.linePage.Location = new System.Drawing.Point(4, 22);
			this.linePage.Name = "linePage";
			this.linePage.Padding = new System.Windows.Forms.Padding(3);
			this.linePage.Size = new System.Drawing.Size(296, 319);
			this.linePage.TabIndex = 0;
			this.linePage.Text = "罫線";
			this.linePage.UseVisualStyleBackColor = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(13, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(194, 144);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 185);
			this.label1.MaximumSize = new System.Drawing.Size(194, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 12);
			this.label1.TabIndex = 4;
			// 
			// CellStyleProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(553, 399);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CellStyleProperty";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "セルの書式";
			this.Load += new System.EventHandler(this.CellStyleProperty_Load);
			this.tabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
