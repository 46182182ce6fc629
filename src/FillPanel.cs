/*
 * Lets the user pick a fill kind (transparent, solid, hatch, image or gradient) with radio buttons
 * and shows that kind's editor panel under them. Initialize takes the current brush, stores it as
 * the remembered brush for its kind, checks the matching button and gives each editor its brush.
 * When the user switches kind, type_CheckedChanged swaps the editor through brushPanel_Changed,
 * sets Fill to a clone of that kind's remembered brush and raises Changed. TextFontIsOTF has to be
 * set before Initialize, which reads it to hide the kind choice and keep only the solid editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SysColor = System.Drawing.Color;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using HatchBrush = EvvoDex.Core.Common.HatchBrush;

namespace EvvoDex.Template
{
	public class FillPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One remembered brush per kind; selecting a kind puts a clone of it into Fill.
		/// </summary>
		private SolidBrush _transparentBrush = EvvoDex.Core.Common.Brushes.Transparent as SolidBrush;
		private SolidBrush _solidBrush = EvvoDex.Core.Common.Brushes.Black as SolidBrush;
		private HatchBrush _hatchBrush = new HatchBrush();
		private ImageBrush _imageBrush = new ImageBrush();
		private GradientBrush _gradientBrush = new GradientBrush();
		private RadioButton typeGradient;
		private RadioButton typeImage;
		private RadioButton typeHatch;
		private RadioButton typeSolid;
		private RadioButton typeNone;
		private Panel brushPanel;
		/// <summary>
		/// True only inside Initialize, so the Checked changes it makes neither replace Fill nor
		/// raise Changed, though the editor swap still runs.
		/// </summary>
		private bool _initializing;
		private EvvoDex.Core.Common.Brush _fill;
		private SolidBrushPanel _solidBrushPanel;
		private HatchBrushPanel _hatchBrushPanel;
		private ImageBrushPanel _imageBrushPanel;
		private GradientBrushPanel _gradientBrushPanel;
		private GroupBox groupBox1;
		private bool _textFontIsOTF;	// 選択したフォントの種類がOTFかどうか

/*************************************************************************************************/
/***************** プロパティ(制御用属性追加) *****************************************************/

		public EvvoDex.Core.Common.Brush Fill
		{
			get
			{
				return _fill;
			}
		}

		// OTFフォントかどうかを外部から取得できるようにする
		public bool TextFontIsOTF
		{
			get { return _textFontIsOTF; }
			set { _textFontIsOTF = value; }
		}

/*************************************************************************************************/

		// コンストラクタのオーバーロード
		public FillPanel( SysColor[] colors )
		{
			this.InitializeComponent();

			// Editors are built here but are added to brushPanel only when their kind is selected.
			this._solidBrushPanel = new SolidBrushPanel( colors );
			this._hatchBrushPanel = new HatchBrushPanel( colors );
			this._imageBrushPanel = new ImageBrushPanel();
			this._gradientBrushPanel = new GradientBrushPanel( colors );

		}
		// コンストラクタのオーバーロード(FILLPANEL親が何かを伝達する)
		public FillPanel( SysColor[] colors, FILLPANELPARENT parentPanel )
		{
			this.InitializeComponent();

			this._solidBrushPanel = new SolidBrushPanel( colors );
			this._hatchBrushPanel = new HatchBrushPanel( colors );
			this._imageBrushPanel = new ImageBrushPanel();
			this._gradientBrushPanel = new GradientBrushPanel( colors );

			// Only these two values change the caption; any other keeps the designer text.
			switch( parentPanel )
			{
				case FILLPANELPARENT.PANEL_STOROKE:
					groupBox1.Text = "線の種類";		// ペンと指定するとgroupBoxにペンの色が出てしまうので線とした
					break;
				case FILLPANELPARENT.PANEL_TEXT_BACK:
					groupBox1.Text = "背景の種類";
					break;
			}

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.typeGradient = new System.Windows.Forms.RadioButton();
			this.typeImage = new System.Windows.Forms.RadioButton();
			this.typeHatch = new System.Windows.Forms.RadioButton();
			this.typeSolid = new System.Windows.Forms.RadioButton();
			this.typeNone = new System.Windows.Forms.RadioButton();
			this.brushPanel = new System.Windows.Forms.Panel();
			this.groupBox1.SuspendLayout();
			this.brushPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.typeGradient );
			this.groupBox1.Controls.Add( this.typeImage );
			this.groupBox1.Controls.Add( this.typeHatch );
			this.groupBox1.Controls.Add( this.typeSolid );
			this.groupBox1.Controls.Add( this.typeNone );
			this.groupBox1.Location = new System.Drawing.Point( 0, 0 );
			this.groupBox1.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
			this.groupBox1.Size = new System.Drawing.Size( 256, 62 );
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "塗潰しの種類";
			// 
			// typeGradient
			// 
			this.typeGradient.AutoSize = true;
			this.typeGradient.Location = new System.Drawing.Point( 105, 40 );
			this.typeGradient.Name = "typeGradient";
			this.typeGradient.Size = new System.Drawing.Size( 85, 16 );
			this.typeGradient.TabIndex = 4;
			this.typeGradient.TabStop = true;
			this.typeGradient.Text = "グラデーション";
			this.typeGradient.UseVisualStyleBackColor = true;
			this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeImage
			// 
			this.typeImage.AutoSize = true;
			this.typeImage.Location = new System.Drawing.Point( 26, 40 );
			this.typeImage.Name = "typeImage";
			this.typeImage.Size = new System.Drawing.Size( 60, 16 );
			this.typeImage.TabIndex = 3;
			this.typeImage.TabStop = true;
			this.typeImage.Text = "イメージ";
			this.typeImage.UseVisualStyleBackColor = true;
			this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeHatch
			// 
			this.typeHatch.AutoSize = true;
			this.typeHatch.Location = new System.Drawing.Point( 190, 18 );
			this.typeHatch.Name = "typeHatch";
			this.typeHatch.Size = new System.Drawing.Size( 49, 16 );
			this.typeHatch.TabIndex = 2;
			this.typeHatch.TabStop = true;
			this.typeHatch.Text = "ハッチ";
			this.typeHatch.UseVisualStyleBackColor = true;
			this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeSolid
			// 
			this.typeSolid.AutoSize = true;
			this.typeSolid.Location = new System.Drawing.Point( 105, 18 );
			this.typeSolid.Name = "typeSolid";
			this.typeSolid.Size = new System.Drawing.Size( 47, 16 );
			this.typeSolid.TabIndex = 1;
			this.typeSolid.TabStop = true;
			this.typeSolid.Text = "単色";
			this.typeSolid.UseVisualStyleBackColor = true;
			this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeNone
			// 
			this.typeNone.AutoSize = true;
			this.typeNone.Location = new System.Drawing.Point( 26, 18 );
			this.typeNone.Name = "typeNone";
			this.typeNone.Size = new System.Drawing.Size( 47, 16 );
			this.typeNone.TabIndex = 0;
			this.typeNone.TabStop = true;
			this.typeNone.Text = "透明";
			this.typeNone.UseVisualStyleBackColor = true;
			this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// brushPanel
			// 
			this.brushPanel.AutoSize = true;
			this.brushPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.brushPanel.Controls.Add( this.groupBox1 );
			this.brushPanel.Location = new System.Drawing.Point( 3, 3 );
			this.brushPanel.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size( 256, 65 );
			this.brushPanel.TabIndex = 1;
			// 
			// FillPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add( this.brushPanel );
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "FillPanel";
			this.Size = new System.Drawing.Size( 259, 71 );
			this.EnabledChanged += new System.EventHandler(this.FillPanel_EnabledChanged);
			this.groupBox1.ResumeLayout( false );
			this.groupBox1.PerformLayout();
			this.brushPanel.ResumeLayout( false );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The button being cleared also fires this, but the Checked tests below mean it only
		/// clears the editor area and leaves Fill alone.
		/// </summary>
		private void type_CheckedChanged( object sender, EventArgs e )
		{
			this.brushPanel_Changed( sender );
			
			if( this._initializing )
				return;
			
			try
			{
				if( sender == this.typeNone && this.typeNone.Checked )
				{
					this._fill = this._transparentBrush.Clone();
					this.OnChanged();
				}
				else if( sender == this.typeSolid && this.typeSolid.Checked )
				{
					this._fill = this._solidBrush.Clone();
					this.OnChanged();
				}
				else if( sender == this.typeHatch && this.typeHatch.Checked )
				{
					this._fill = this._hatchBrush.Clone();
					this.OnChanged();
				}
				else if( sender == this.typeImage && this.typeImage.Checked )
				{
					// When Source.CanUse is true the source is cleared before cloning, so the new
					// Fill starts without the previous source.
					if( this._imageBrush.Source.CanUse )
						this._imageBrush.Source.Clear();

					this._fill = this._imageBrush.Clone();
					this.OnChanged();
				}
				else if( sender == this.typeGradient && this.typeGradient.Checked)
				{
					this._fill = this._gradientBrush.Clone();
					this.OnChanged();
				}
			}
			catch
			{
				// Any exception from a Clone or from a Changed handler ends here; if a handler
				// threw, Fill already holds the new clone.
				MessageBox.Show( "メモリ不足のため、正常動作ができません。", 
								Application.ProductName, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Exclamation );
			}
		}

		private void brushPanel_Changed( object sender )
		{
			// Walks backwards so each removal cannot shift the indexes still to be visited,
			// leaving only groupBox1.
			for( int i = this.brushPanel.Controls.Count - 1; i >= 0; i-- )
			{
				if( this.brushPanel.Controls[i] != this.groupBox1 )
					this.brushPanel.Controls.Remove( this.brushPanel.Controls[i] );
			}

			Point p = this.groupBox1.Location;
			// For example, groupBox1 at (0,0) with height 62 puts the editor at (0,65).
			int y = p.Y + this.groupBox1.Size.Height + 3;
			Point btmPoint = new Point( p.X, y );	// groupBoxの下に来る座標（直下）

			// Transparent has no editor, so the area stays empty.
			if( sender == this.typeNone )
			{
				return;
			}
			else if( sender == this.typeSolid )
			{
				if( this.typeSolid.Checked )
				{
					this.brushPanel.Controls.Add( this._solidBrushPanel );
					this._solidBrushPanel.Location = btmPoint;
				}
			}
			else if( sender == this.typeHatch )
			{
				if( this.typeHatch.Checked )
				{
					this.brushPanel.Controls.Add( this._hatchBrushPanel );
					this._hatchBrushPanel.Location = btmPoint;
				}
			}
			else if( sender == this.typeImage )
			{
				if( this.typeImage.Checked )
				{
					this.brushPanel.Controls.Add( this._imageBrushPanel );
					this._imageBrushPanel.Location = btmPoint;
				}
			}
			else if ( sender == this.typeGradient)
			{
				if (this.typeGradient.Checked)
				{
					this.brushPanel.Controls.Add(this._gradientBrushPanel);
					this._gradientBrushPanel.Location = btmPoint;
				}
			}
		}

		public void Initialize( EvvoDex.Core.Common.Brush fill, PartsBase parts, ImageTarget target)
		{
			this._initializing = true;
			this._fill = fill;
			// Only the remembered brush of the passed kind is replaced; the other kinds keep their
			// earlier brushes.
			switch( fill.Type )
			{
				case BrushType.None:
					this._transparentBrush = fill as SolidBrush;
					this.typeNone.Checked = true;
					break;
				case BrushType.Solid:
					this._solidBrush = fill as SolidBrush;
					this.typeSolid.Checked = true;
					break;
				case BrushType.Hatch:
					this._hatchBrush = fill as HatchBrush;
					this.typeHatch.Checked = true;
					break;
				case BrushType.Image:
					this._imageBrush = fill as ImageBrush;
					this.typeImage.Checked = true;
					break;
				case BrushType.Gradient:
					this._gradientBrush = fill as GradientBrush;
					this.typeGradient.Checked = true;
					break;
			}

			// Editors of unselected kinds show the brushes they were last given.
			this._solidBrushPanel.Initialize( this._solidBrush);
			this._hatchBrushPanel.Initialize( this._hatchBrush );
			this._imageBrushPanel.Initialize( this._imageBrush, parts, target );
			this._gradientBrushPanel.Initialize( this._gradientBrush);

			// OTF形式の場合は"Solid"フィル以外選択できないようにする
			this.typeNone.Enabled = !(_textFontIsOTF);
			this.typeHatch.Enabled = !(_textFontIsOTF);
			this.typeImage.Enabled = !(_textFontIsOTF);
			this.typeGradient.Enabled = !(_textFontIsOTF);

			if (_textFontIsOTF)
			{
				groupBox1.Visible = false;		// フィルの種類の枠組みを見えなくする
				// With the group box hidden, the solid editor moves to the top left.
				_solidBrushPanel.Location = new Point(0, 0);	// 位置を再設定
			}
			else
			{
				groupBox1.Visible = true;		// フィルの種類の枠組みを見えるようにする

				// A solid editor still at (0,0) with Solid checked was left there by an earlier
				// OTF call. Setting typeSolid again would raise no event while it is already
				// checked, so typeNone is checked first. Checking typeSolid then reruns
				// brushPanel_Changed, which puts the editor back under the group box, while
				// _initializing keeps Fill unchanged.
				if (_solidBrushPanel.Location.X == 0)
				{
					if (_solidBrushPanel.Location.Y == 0 && this.typeSolid.Checked)
					{
						typeNone.Checked = true;
						typeSolid.Checked = true;
					}
				}
			}

			this._initializing = false;
		}

		/// <summary>
		/// ImageBrushを再初期化する
		/// </summary>
		public void ResetBrush()
		{
			// Only the remembered image brush is replaced; Fill and the image editor keep their
			// current brushes until the next Initialize or selection.
			this._imageBrush = new ImageBrush();
		}

/******* チェンジ（IsChanged）イベント代理メソッド ******************/

		private EventHandler _changed;

		public event EventHandler Changed
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscriptions
			// cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this._changed += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this._changed -= value;
			}
		}

		protected void OnChanged()
		{
			// With no subscribers the delegate is null and nothing is raised.
			if (this._changed != null)
			{
				this._changed(this, EventArgs.Empty);
			}
		}
/*********************************************************************/


		private void FillPanel_EnabledChanged(object sender, EventArgs e)
		{
			this.brushPanel.Visible = true;
			// brushPanel stays visible and follows Enabled, so the kind buttons grey out rather
			// than disappear while the editors are hidden.
			this.brushPanel.Enabled = this.Enabled;
			this._solidBrushPanel.Visible = this.Enabled;
			this._hatchBrushPanel.Visible = this.Enabled;
			this._imageBrushPanel.Visible = this.Enabled;
			this._gradientBrushPanel.Visible = this.Enabled;
		}
	}
}
