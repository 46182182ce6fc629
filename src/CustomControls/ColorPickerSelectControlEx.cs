/*
 * Shows a grid of color swatches, one owner-drawn radio button per color, and tracks which swatch
 * is selected. The constructor lays the swatches out as 20-pixel cells, row by row. A click on a
 * swatch updates `_index`, repaints the old and new swatches, and raises `ColorClick`. A
 * double-click raises `ColorDoubleClick`. Each swatch reads the parent's `Index` while painting,
 * so the selection state lives only in this control, and swatches must be children of it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EvvoDex.Template.CustomControls
{
	/// <summary>
	/// 色選択コントロール
	/// </summary>
	internal class ColorPickerSelectControlEx : System.Windows.Forms.Control
	{
		#region Color Radio Button

		/// <summary>
		/// ColorRadioButton class
		/// </summary>
		private class ColorRadioButton : RadioButton
		{
			#region 定数・変数定義

			private Color color;
			private int index;

			#endregion

			#region コンストラクタ/デストラクタ
			
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="color">色</param>
			/// <param name="index">Color Table index</param>
			public ColorRadioButton(Color color, int index)
			{
				this.color = color;
				this.index = index;

				// Shown as a flat push button with no border, so the Paint handler below draws
				// everything the user sees.
				Appearance = Appearance.Button;
				//初期値 枠が固定2pxなので
				FlatAppearance.BorderSize = 0;
				FlatStyle = FlatStyle.Flat;

				SetStyle(ControlStyles.StandardClick, true);
				Paint+=new PaintEventHandler(ColorRadioButton_Paint);
			}
			#endregion

			#region プロパティ
			
			/// <summary>
			/// 選択された色を取得/設定する
			/// </summary>
			public Color Color
			{
				get{return color;}
				set{color = value;}
			}
			
			/// <summary>
			/// Color index を取得する
			/// </summary>
			public int Index
			{
				get{return index;}
			}
			#endregion

			#region 内部メソッド

			/// <summary>
			/// For a full 20x20 repaint, the clip rectangle shrinks by 3 to a 14x14 fill with a
			/// black outline at (3,3). It then grows by 2 to an 18x18 ring at (1,1), drawn black
			/// for the selected swatch and white otherwise.
			/// </summary>
			private void ColorRadioButton_Paint(object sender, PaintEventArgs e)
			{
				Pen pen = new Pen(Brushes.Black);
				Brush brush = new SolidBrush(color);
				
				Rectangle rectangle = e.ClipRectangle;
				rectangle.Inflate(-3, -3);
				e.Graphics.FillRectangle(brush, rectangle);
				e.Graphics.DrawRectangle(pen, rectangle);

				Pen checkPen = null;

                // The cast works because the constructor adds every swatch to this control's
                // Controls.
                if(((ColorPickerSelectControlEx)this.Parent).Index == index)
				{
					checkPen = new Pen(Brushes.Black);
				}
				else
				{
					checkPen = new Pen(Brushes.White);
				}

				checkPen.DashStyle = DashStyle.Solid;
				rectangle.Inflate(2,2);
				e.Graphics.DrawRectangle(checkPen, rectangle);
				checkPen.Dispose();

				brush.Dispose();
				pen.Dispose();
			}
			#endregion
		}

		#endregion

		#region 定数・変数定義

		private ColorRadioButton[] boxes;
		/// <summary>
		/// Starts at 0, so swatch 0 is drawn as selected before any click.
		/// </summary>
		private int _index;

		#endregion

		#region プロパティ

		/// <summary>
		/// Color Indexを取得する
		/// </summary>
		public int Index
		{
			get{return _index;}
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="colors">colors</param>
		/// <param name="listSize">list layout size</param>
		/// <param name="autoHeight">auto height flag</param>
		public ColorPickerSelectControlEx(Color[] colors, Size listSize, bool autoHeight)
		{
			InitializeComponent();

			ClientSize = new Size(100, 100);
			base.BackColor = SystemColors.Window;

			// With null colors, boxes stays null and the control keeps its 100x100 size.
			if (colors != null)
			{
				boxes = new ColorRadioButton[colors.Length];
				
				int x, y, count=0;
				Point ptOrigin;

				if(autoHeight==true)
				{
					// Rows = ceil(colors / columns). For example, 10 colors in 4 columns gives
					// ceil(2.5) = 3 rows.
					listSize.Height = (int)Math.Ceiling((double)colors.Length/(double)listSize.Width);
				}
				
				// Each cell is 20 pixels, so 4 columns by 3 rows gives a client size of 81x60.
				ClientSize = new Size(listSize.Width*20+1, listSize.Height*20);

				for(y = 0; y < listSize.Height; y++)
				{
					for(x = 0; x < listSize.Width; x++)
					{
						// Guards the unfilled cells in the last row; with 10 colors in a 4x3 grid,
						// the last 2 cells stay empty.
						if(count < colors.Length)
						{
							// The cell center is offset by 10, and the bounds subtract 10 again,
							// so each swatch's top-left corner lands at (x*20, y*20).
							ptOrigin = new Point(x*20+10, y*20+10);
							boxes[count] = new ColorRadioButton(colors[count], count);
							boxes[count].CheckAlign = ContentAlignment.MiddleCenter;
							boxes[count].TextAlign = ContentAlignment.MiddleCenter;
							boxes[count].AutoSize = false;
							boxes[count].Bounds = new Rectangle(ptOrigin.X-10, ptOrigin.Y-10, 20, 20);
							boxes[count].Click+=new EventHandler(ColorPickerSelectControlEx_Click);
							boxes[count].MouseDoubleClick+=new System.Windows.Forms.MouseEventHandler(ColorPickerSelectControlEx_DoubleClick);
							Controls.Add(boxes[count]);
							count++;
						}
					}
				}
			}
		}

		#endregion

		#region イベント関数

		private void ColorPickerSelectControlEx_Click(object sender, EventArgs e)
		{
			bool flag=false;
			int previousIndex;

			foreach(ColorRadioButton button in boxes)
			{
				if(sender==button)
				{
					// Only a change of selection repaints the swatches, but `ColorClick` is still
					// raised when the selected swatch is clicked again.
					if(_index!=button.Index)
					{
						previousIndex = _index;
						_index = button.Index;
						InvalidateBtn(previousIndex);
						InvalidateBtn(_index);
					}

					flag=true;
					break;
				}
			}

			if(flag==true)
			{
				OnColorClick(this);
			}
		}

		private void ColorPickerSelectControlEx_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnColorDoubleClick(this);
		}
		#endregion

		#region プロトコライズメソッド

		/// <summary>
		/// 指定した色に設定する
		/// </summary>
		/// <param name="index"></param>
		/// <param name="color"></param>
		public void SetColor(int index, Color color)
		{
			// Matches by stored index; an index that matches no swatch changes nothing.
			foreach (ColorRadioButton button in boxes)
			{
				if(index==button.Index)
				{
					button.Color = color;
					button.Refresh();
					break;
				}
			}
		}
		
		/// <summary>
		/// 指定色配列で色を更新する
		/// </summary>
		/// <param name="colors">指定色配列</param>
		public void UpdateColors(Color[] colors)
		{
			// Assigns colors by position without repainting, so call `Redraw` afterwards. The
			// array needs at least as many entries as there are swatches.
			int index=0;
			foreach(ColorRadioButton button in boxes)
			{
				button.Color = colors[index];
				index++; 
			}
		}

		/// <summary>
		/// 再描画する
		/// </summary>
		public void Redraw()
		{
			foreach(ColorRadioButton button in boxes)
			{
				button.Refresh();
			}
		}

		#endregion

		#region Designer code

		private void InitializeComponent()
		{ 
			this.SuspendLayout();
			// 
			// ColorPickerSelectControlEx
			// 
			this.ResumeLayout(false);
		}

		#endregion

		#region 内部メソッド

		/// <summary>
		/// ボタンを再描画する
		/// </summary>
		/// <param name="index">Color Index</param>
		private void InvalidateBtn(int index)
		{
			// A negative index is skipped here.
			if(index >= 0)
			{
				foreach (ColorRadioButton button in boxes)
				{
					if(index==button.Index)
					{
						button.Refresh();
						break;
					}
				}
			}
		}
		#endregion

		#region  Color Clickイベント
		public event System.EventHandler ColorClick;
		protected virtual void OnColorClick(object sender)
		{
			// The sender passed on is the control itself, not the swatch that was clicked.
			if(ColorClick != null) ColorClick(sender, System.EventArgs.Empty);
		}
		#endregion

		#region  Color Double Clickイベント
		public event System.EventHandler ColorDoubleClick;
		protected virtual void OnColorDoubleClick(object sender)
		{
			if(ColorDoubleClick != null) ColorDoubleClick(sender, System.EventArgs.Empty);
		}
		#endregion

	}
}
