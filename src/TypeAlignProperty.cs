/*
 * Property editor for TypeAlign parts, with five tabs that hold layout, fill, outline, shadow and
 * block panels built in the constructor. Assigning Parts with a supported part stores it and runs
 * InitializeProperty, which loads every panel from it while _initializing mutes change handling.
 * Only the layout and fill panels report back. The layout handler copies text, alignment,
 * direction and font into the part and, when the shape may change, recomputes the layout and
 * resizes the part back toward its earlier bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Template
{
	public class TypeAlignProperty : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage fillPage;
		private System.Windows.Forms.TabPage shadowPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage typeAlignPage;
		/// <summary>
		/// Set during InitializeProperty so Changed events raised while panels load do not write
		/// back into the part.
		/// </summary>
		private bool _initializing = false;
		private EvvoDex.Core.Parts.Text.TypeAlign _parts;

		private TypeAlignPanel _typeAlignPanel;
		private StrokePanel _strokePanel;
		private FillPanel _fillPanel;
		private ShadowPanel _shadowPanel;
		private BlockPanel _blockPanel;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.typeAlignPage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.shadowPage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.typeAlignPage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.shadowPage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			// 
			// typeAlignPage
			// 
			this.typeAlignPage.AutoScroll = true;
			this.typeAlignPage.Location = new System.Drawing.Point(4, 21);
			this.typeAlignPage.Name = "typeAlignPage";
			this.typeAlignPage.Padding = new System.Windows.Forms.Padding(3);
			this.typeAlignPage.Size = new System.Drawing.Size(250, 450);
			this.typeAlignPage.TabIndex = 5;
			this.typeAlignPage.Text = "曲線文字";
			this.typeAlignPage.UseVisualStyleBackColor = true;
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
			// TypeAlignProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl1);
			this.Name = "TypeAlignProperty";
			this.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsSupportedParts( EvvoDex.Core.Parts.PartsBase parts )
		{
			// Throws ArgumentNullException on null; any other part type returns false.
			if( parts == null ) throw new ArgumentNullException();

			if( parts is EvvoDex.Core.Parts.Text.TypeAlign ) return true;

			return false;
		}

		public EvvoDex.Core.Parts.PartsBase Parts
		{
			set
			{
				if( IsSupportedParts( value ) )
				{
					this._parts=( EvvoDex.Core.Parts.Text.TypeAlign )value;
					InitializeProperty();
				}
			}
			get
			{
				return this._parts;
			}
		}

		/// <summary>
		/// Handed to the block panel in InitializeProperty, so set it before Parts.
		/// </summary>
		public EvvoDex.Core.Common.RectD DeskBounds=new RectD( 0, 0, 100, 100 );

		public TypeAlignProperty()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// One shared color list for the fill, outline and shadow editors.
			Color[] colors=PropertyManager.System_Drawing_Color_Array;

			_typeAlignPanel=new TypeAlignPanel();
			_typeAlignPanel.Dock=DockStyle.Fill;
			_typeAlignPanel.BackColor=Color.Transparent;
			// Only the layout and fill panels are wired to handlers; outline, shadow and block
			// panels are not subscribed by this class.
			_typeAlignPanel.Changed += new EventHandler( _typeAlignPanel_Changed );
			this.typeAlignPage.Controls.Add( _typeAlignPanel );

			_fillPanel=new FillPanel( colors );
			_fillPanel.Changed += new EventHandler( _fillPanel_Changed );
			this.fillPage.Controls.Add(this._fillPanel);
			this._fillPanel.Dock=DockStyle.Fill;
			this._fillPanel.BackColor=Color.Transparent;

			_strokePanel=new StrokePanel( colors );
			this.strokePage.Controls.Add(this._strokePanel);
			this._strokePanel.Dock=DockStyle.Fill;
			this._strokePanel.BackColor=Color.Transparent;

			_shadowPanel=new ShadowPanel( colors );
			this.shadowPage.Controls.Add(this._shadowPanel);
			this._shadowPanel.Dock=DockStyle.Fill;
			this._shadowPanel.BackColor=Color.Transparent;

			_blockPanel=new BlockPanel();
			this.blockPage.Controls.Add(this._blockPanel);
			this._blockPanel.Dock=DockStyle.Fill;
			this._blockPanel.BackColor=Color.Transparent;

			// With Multiline set in the designer, FillToRight stretches the tabs across each row.
			this.tabControl1.SizeMode=TabSizeMode.FillToRight;
		}

		public void InitializeProperty()
		{
			_initializing=true;

			if( _parts != null )
			{
				_typeAlignPanel.Initialize( _parts );
				// The fill panel gets the font's current fill; its later edits are written back by
				// _fillPanel_Changed.
				_fillPanel.Initialize( _parts.Font.Fill , _parts , ImageTarget.OutLine );
				_strokePanel.Initialize( _parts , _parts.Font.Stroke , true , false );
				_shadowPanel.Initialize( _parts.Shadow , _parts );
				_blockPanel.Initialize( _parts , DeskBounds );
			}

			_initializing=false;
		}

		public void ResetBrush()
		{
			_fillPanel.ResetBrush();
		}

		private void _typeAlignPanel_Changed( object sender , EventArgs e )
		{
			if( _initializing ) return;

			// Change flags are taken before the panel values are copied in, since afterwards part
			// and panel would match.
			bool str=_parts.Text!=_typeAlignPanel.TypalText;
			bool aliign=( _parts.AlignStyle!=_typeAlignPanel.AlignStyle );
			bool chardir=( _parts.CharDir!=_typeAlignPanel.CharDir );
			_parts.Text=_typeAlignPanel.TypalText;
			_parts.AlignStyle=_typeAlignPanel.AlignStyle;
			_parts.CharDir=_typeAlignPanel.CharDir;
			_parts.Font=_typeAlignPanel.TypeAlignFont.Clone();

			// IsAlignCurve is read after AlignStyle was updated, so it reflects the new alignment.
			// Example: if only the direction changed, horz and vert are both false and the size
			// correction below is skipped.
			if( ( str && !_parts.IsAlignCurve ) || aliign || chardir )
			{
				bool horz = ( str && !_parts.IsAlignCurve ) || aliign;
				// Bounds before the layout is recomputed, used as the target size for the
				// correction loop.
				RectD baseRect = _parts.Bounds;
				bool vert = ( str && !_parts.IsAlignCurve ) || aliign;
				_parts.BeginUpdate();
				_parts.TypalStyleChanged( horz , vert );

				// For the two curve styles the target takes the new height, so only the width is
				// restored.
				if( _parts.AlignStyle == AlignStyle.CurveRit || _parts.AlignStyle == AlignStyle.CurveLef )
				{
					baseRect.Height = this._parts.Bounds.Height;
				}
				if( horz )
				{
					// Correction runs only when the part became narrower without growing taller.
					if( this._parts.Bounds.Size.Width < baseRect.Size.Width &&
						this._parts.Bounds.Size.Height <= baseRect.Size.Height )
					{
						int count = 0;
						EvvoDex.Core.Common.SizeD diff = baseRect.Size - this._parts.Bounds.Size;
						// Tolerance for the loop: 0.25 in millimetre units, 0.01 otherwise.
						double pitch = ( _parts.Unit==UnitType.Mm ? 0.25 : 0.01 );
						// Resize is repeated toward baseRect until both size differences are
						// within pitch; the count check stops it after at most 11 calls.
						while( Math.Abs( diff.Width ) > pitch || Math.Abs( diff.Height ) > pitch )
						{
							_parts.Resize( 65552u , _parts , baseRect ,
											0 );
							diff = baseRect.Size - this._parts.Bounds.Size;
							count++;
							if( count > 10 )
							{
								break;
							}
						}
					}
				}
				_parts.EndUpdate( true );
			}
			else if( str && _parts.IsAlignCurve )
			{
				// A text change under a curve alignment recomputes with both flags false and
				// without BeginUpdate/EndUpdate.
				bool horz = false;
				bool vert =	false;
				_parts.TypalStyleChanged( horz , vert );
			}
		}

		private void _fillPanel_Changed( object sender , EventArgs e )
		{
			if( _initializing ) return;
			// Stores the panel's Fill directly into the part's font.
			_parts.Font.Fill=_fillPanel.Fill;
		}

		internal void TargetGroupEnable( bool state )
		{
			this._blockPanel.TagretGroupEnable( state );
		}
	}
}
