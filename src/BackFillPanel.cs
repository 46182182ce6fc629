/*
 * Lets the user choose a background brush type with five radio buttons and edit it in a matching
 * sub-panel shown beneath them. One cached brush is kept per type. Initialize stores the incoming
 * brush in its type's cache, checks that type's radio button and hands every cache to its
 * sub-panel. Checking a radio button swaps the visible sub-panel and, outside Initialize, replaces
 * Fill with a clone of that type's cache and raises Changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	public class BackFillPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// True only while Initialize runs; type_CheckedChanged then still swaps sub-panels but
		/// neither replaces _fill nor raises Changed.
		/// </summary>
		private bool _initializing = false;
		/// <summary>
		/// Makes the white reset of the solid cache happen once; it is set by the first Initialize
		/// with a non-solid brush or by SetSolidColorInitialize.
		/// </summary>
		private bool _solidColorInitialized = false;
		private Core.Common.Brush _fill;
		/// <summary>
		/// Per-type caches: Initialize replaces the one matching the incoming brush's type, each is
		/// given to its sub-panel, and the selected one is cloned into _fill.
		/// </summary>
		private EvvoDex.Core.Common.SolidBrush _transparentBrush=Core.Common.Brushes.Transparent as EvvoDex.Core.Common.SolidBrush;
		private EvvoDex.Core.Common.SolidBrush _solidBrush=Core.Common.Brushes.Black as EvvoDex.Core.Common.SolidBrush;
		private EvvoDex.Core.Common.HatchBrush _hatchBrush=new HatchBrush();
		private EvvoDex.Core.Common.ImageBrush _imageBrush=new ImageBrush();
		private EvvoDex.Core.Common.GradientBrush _gradientBrush=new GradientBrush();

		private SolidBrushPanel _solidBrushPanel;
		private HatchBrushPanel _hatchBrushPanel;
		private BackImageBrushPanel _imageBrushPanel;
		private GradientBrushPanel _gradientBrushPanel;
		/// <summary>
		/// Copied to the image sub-panel at the start of each Initialize, so it must be assigned
		/// before that call to reach it.
		/// </summary>
		public EvvoDex.Template.Tools.ToolManager manager;

		public Core.Common.Brush Fill
		{
			get
			{
				return _fill;
			}
		}

		private EventHandler mChanged;
		public event EventHandler Changed{add{mChanged+=value;}remove{mChanged-=value;}}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton typeGradient;
		private System.Windows.Forms.RadioButton typeImage;
		private System.Windows.Forms.RadioButton typeHatch;
		private System.Windows.Forms.RadioButton typeSolid;
		private System.Windows.Forms.RadioButton typeNone;

		public BackFillPanel( Color[] colors )
		{
			// この呼び出しはデザイナに必要です。
			InitializeComponent();

			// The color list reaches the solid, hatch and gradient editors only; the image editor
			// takes none.
			_solidBrushPanel=new SolidBrushPanel( colors );
			_hatchBrushPanel=new HatchBrushPanel( colors );
			_imageBrushPanel=new BackImageBrushPanel();
			_gradientBrushPanel=new GradientBrushPanel( colors );
		}

		public void Initialize( Core.Common.Brush fill , RectD bounds , EvvoDex.Template.Parts.BackGround bg )
		{
			_imageBrushPanel.manager = manager;

			_initializing=true;

			// When the incoming brush is not solid, the solid cache is set to white so that
			// switching to the solid type starts from white; this happens only the first time.
			if( fill.Type!=BrushType.Solid && !_solidColorInitialized )
			{
				_solidBrush.Color=Colors.White;
				_solidColorInitialized=true;
			}

			// Fill holds the caller's brush itself here, not a clone, until the user picks another
			// type.
			_fill=fill;
			
			// Setting Checked raises type_CheckedChanged, which shows the matching sub-panel;
			// because _initializing is true, Changed is not raised.
			switch( fill.Type )
			{
				case BrushType.None:
				default:
					_transparentBrush=fill as EvvoDex.Core.Common.SolidBrush;
					typeNone.Checked=true;
					break;
				case BrushType.Solid:
					_solidBrush=fill as EvvoDex.Core.Common.SolidBrush;
					typeSolid.Checked=true;
					break;
				case BrushType.Hatch:
					_hatchBrush=fill as EvvoDex.Core.Common.HatchBrush;
					typeHatch.Checked=true;
					break;
				case BrushType.Image:
					_imageBrush=fill as EvvoDex.Core.Common.ImageBrush;
					typeImage.Checked=true;
					break;
				case BrushType.Gradient:
					_gradientBrush=fill as EvvoDex.Core.Common.GradientBrush;
					typeGradient.Checked=true;
					break;
			}

			_solidBrushPanel.Initialize( _solidBrush );
			_hatchBrushPanel.Initialize( _hatchBrush );
			_imageBrushPanel.Initialize( _imageBrush , bounds , bg );
			_gradientBrushPanel.Initialize( _gradientBrush );

			_initializing=false;
		}

		public void SetSolidColorInitialize()
		{
			_solidBrush.Color=Colors.White;
			_solidColorInitialized=true;
		}

		/// <summary>
		/// Shared by all five radio buttons. A radio switch also raises this for the button being
		/// unchecked; for that call the sub-panel area is cleared but nothing is added, and no
		/// branch below matches because its Checked is false.
		/// </summary>
		private void type_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs before the _initializing check so the shown sub-panel also follows radio
			// changes made by Initialize.
			brushPanel_Changed(sender);

			if( _initializing ) return;
			// If Clone throws, _fill keeps its previous brush, Changed is not raised, and a
			// warning box titled with the product name is shown instead.
			try
			{
				if( sender==this.typeNone && this.typeNone.Checked)
				{
					_fill=_transparentBrush.Clone();
					OnChanged();
				}
				else if( sender==this.typeSolid && this.typeSolid.Checked)
				{
					_fill=_solidBrush.Clone();
					OnChanged();
				}
				else if( sender==this.typeHatch && this.typeHatch.Checked)
				{
					_fill=_hatchBrush.Clone();
					OnChanged();
				}
				else if( sender==this.typeImage && this.typeImage.Checked)
				{
					_fill=_imageBrush.Clone();
					OnChanged();
				}
				else if( sender==this.typeGradient && this.typeGradient.Checked)
				{
					_fill=_gradientBrush.Clone();
					OnChanged();
				}
			}
			catch
			{
				MessageBox.Show( "メモリ不足のため、正常動作ができません。" ,
								 Application.ProductName,
								 MessageBoxButtons.OK,
								 MessageBoxIcon.Exclamation );
			}
		}


		private void brushPanel_Changed( object sender )
		{
			// Walks backwards because each Remove shifts later indices; everything except the
			// radio group is taken out.
			for( int i=brushPanel.Controls.Count-1 ; i>=0 ; i-- )
			{
				if( brushPanel.Controls[i] != (Control)this.groupBox1 )
				{
					brushPanel.Controls.Remove( brushPanel.Controls[i] );
				}
			}

			// The new sub-panel goes 3 pixels below the radio group: with the designer values,
			// location (3,3) and height 62, p is (3, 68).
			Point rp=this.groupBox1.Location;
			int ry=rp.Y+this.groupBox1.Size.Height+3;
			Point p=new Point( rp.X , ry );

			// The transparent type has no editor, so the area is left with just the radio group.
			if( sender == typeNone )
			{
				return;
			}

			if( sender == typeSolid )
			{
				if( typeSolid.Checked )
				{
					brushPanel.Controls.Add( _solidBrushPanel );
					this._solidBrushPanel.Location=p;
				}
			}
			else if( sender == typeHatch )
			{
				if( typeHatch.Checked )
				{
					brushPanel.Controls.Add( this._hatchBrushPanel );
					this._hatchBrushPanel.Location=p;
				}
			}
			else if( sender == typeImage )
			{
				if( typeImage.Checked )
				{
					brushPanel.Controls.Add( this._imageBrushPanel );
					this._imageBrushPanel.Location=p;
				}
			}
			else if( sender == typeGradient )
			{
				if( typeGradient.Checked )
				{
					brushPanel.Controls.Add( this._gradientBrushPanel );
					this._gradientBrushPanel.Location=p;
				}
			}
		}

		/// <summary>
		/// Toggles all four editors, including those not currently attached to brushPanel, so the
		/// setting also holds after a later type switch.
		/// </summary>
		public void ChangePanelEditable( bool state )
		{
			_solidBrushPanel.Visible = state;
			_hatchBrushPanel.Visible = state;
			_imageBrushPanel.Visible = state;
			_gradientBrushPanel.Visible = state;
		}

		protected void OnChanged()
		{
			if(null!=this.mChanged)
			{
				this.mChanged(this, System.EventArgs.Empty);
			}
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.brushPanel = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.typeGradient = new System.Windows.Forms.RadioButton();
			this.typeImage = new System.Windows.Forms.RadioButton();
			this.typeHatch = new System.Windows.Forms.RadioButton();
			this.typeSolid = new System.Windows.Forms.RadioButton();
			this.typeNone = new System.Windows.Forms.RadioButton();
			this.brushPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// brushPanel
			// 
			this.brushPanel.AutoSize = true;
			this.brushPanel.Controls.Add(this.groupBox1);
			this.brushPanel.Location = new System.Drawing.Point(0, 0);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(262, 72);
			this.brushPanel.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.typeGradient);
			this.groupBox1.Controls.Add(this.typeImage);
			this.groupBox1.Controls.Add(this.typeHatch);
			this.groupBox1.Controls.Add(this.typeSolid);
			this.groupBox1.Controls.Add(this.typeNone);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 62);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "背景の種類";
			// 
			// typeGradient
			// 
			this.typeGradient.AutoSize = true;
			this.typeGradient.Location = new System.Drawing.Point(85, 40);
			this.typeGradient.Name = "typeGradient";
			this.typeGradient.Size = new System.Drawing.Size(85, 16);
			this.typeGradient.TabIndex = 4;
			this.typeGradient.TabStop = true;
			this.typeGradient.Text = "グラデーション";
			this.typeGradient.UseVisualStyleBackColor = true;
			this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeImage
			// 
			this.typeImage.AutoSize = true;
			this.typeImage.Location = new System.Drawing.Point(6, 40);
			this.typeImage.Name = "typeImage";
			this.typeImage.Size = new System.Drawing.Size(60, 16);
			this.typeImage.TabIndex = 3;
			this.typeImage.TabStop = true;
			this.typeImage.Text = "イメージ";
			this.typeImage.UseVisualStyleBackColor = true;
			this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeHatch
			// 
			this.typeHatch.AutoSize = true;
			this.typeHatch.Location = new System.Drawing.Point(170, 18);
			this.typeHatch.Name = "typeHatch";
			this.typeHatch.Size = new System.Drawing.Size(49, 16);
			this.typeHatch.TabIndex = 2;
			this.typeHatch.TabStop = true;
			this.typeHatch.Text = "ハッチ";
			this.typeHatch.UseVisualStyleBackColor = true;
			this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeSolid
			// 
			this.typeSolid.AutoSize = true;
			this.typeSolid.Location = new System.Drawing.Point(85, 18);
			this.typeSolid.Name = "typeSolid";
			this.typeSolid.Size = new System.Drawing.Size(47, 16);
			this.typeSolid.TabIndex = 1;
			this.typeSolid.TabStop = true;
			this.typeSolid.Text = "単色";
			this.typeSolid.UseVisualStyleBackColor = true;
			this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeNone
			// 
			this.typeNone.AutoSize = true;
			this.typeNone.Location = new System.Drawing.Point(6, 18);
			this.typeNone.Name = "typeNone";
			this.typeNone.Size = new System.Drawing.Size(47, 16);
			this.typeNone.TabIndex = 0;
			this.typeNone.TabStop = true;
			this.typeNone.Text = "透明";
			this.typeNone.UseVisualStyleBackColor = true;
			this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// BackFillPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.brushPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BackFillPanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(268, 78);
			this.brushPanel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
