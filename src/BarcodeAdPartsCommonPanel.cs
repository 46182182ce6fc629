/*
 * Edits the common attributes of a BarcodeAd object: code type, input data, cell pitch, cell
 * adjustment, quiet zone and two colours. The constructor fills the code-type list from CodeList
 * and loads the shared colour palette into both colour pickers. Initialize copies the object's
 * values into the controls. After that, each control's change handler writes the edited value
 * straight back into the object. The handlers rely on Initialize having set _parts first. The
 * static palette subscription made in the constructor is removed again in Dispose.
 */
namespace EvvoDex.Template
{
	using System;
	
	using System.Windows.Forms;

	using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.Barcode;
	using EvvoDex.Core.Common;
	using EvvoDex.Core.Drawing.Fx20;

	//2005.10.28 アドオンのパーツに対応
	using EvvoDex.Library.Barcode;

	using QRMAKERADLib;

	/// <summary>
	/// バーコードの共通属性を設定するパネル
	/// </summary>
	public class BarcodeAdPartsCommonPanel : UserControl
	{
		/// <summary>
		/// True while Initialize is filling the controls, so the change handlers do not write those
		/// same values back into the object.
		/// </summary>
		private bool _initializing = false;
		/// <summary>
		/// Object being edited; it is set by Initialize and is the target of every change handler.
		/// </summary>
		private BarcodeAd _parts = null;		
		private System.ComponentModel.IContainer components = null;
		private EvvoDex.Library.Controls.ColorPickerButton foreWColor;
		private EvvoDex.Library.Controls.ColorPickerButton foreBColor;
		private System.Windows.Forms.NumericUpDown quietZone;
		private System.Windows.Forms.NumericUpDown cellAdjust;
		private System.Windows.Forms.NumericUpDown cellPitch;
		private System.Windows.Forms.TextBox inputData;
		private System.Windows.Forms.ComboBox codeType;

		/// <summary>
		/// 選択できるコードの一覧
		/// </summary>
		protected internal static readonly QrMakerCodeList[] CodeList = new QrMakerCodeList[]
		{
			new QrMakerCodeList(enumCodeType.QR,"QR Code"),
			new QrMakerCodeList(enumCodeType.MaxiCode,"MaxiCode"),
			new QrMakerCodeList(enumCodeType.PDF417,"PDF417"),
			new QrMakerCodeList(enumCodeType.DataMatrix,"DataMatrix"),
			new QrMakerCodeList(enumCodeType.RSS,"RSS(GS1 Databar)"),
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="isFrame">図枠か？</param>
		public BarcodeAdPartsCommonPanel(bool isFrame)
		{
			this.InitializeComponent();
			
			//コード種類
			this.codeType.BeginUpdate ();
			// Each combo index equals its CodeList index, so SelectedIndex maps directly back to
			// CodeList; keep both in the same order.
			this.codeType.Items.Clear ();
			
			for ( int i = 0, iCount = CodeList.GetLength( 0 ) ; i < iCount ; i++ )
			{
				this.codeType.Items.Add( CodeList[ i ].BarcodeName );
			}
			this.codeType.EndUpdate ();

			//入力可能か
			this.inputData.Enabled = !isFrame;

			this.foreBColor.Colors = ColorPalette.Current.Colors;
			this.foreBColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreBColor.UserFilePath = ColorPalette.UserPathName;
			this.foreBColor.DefaultFilePath = ColorPalette.DefaultPathName;

			this.foreWColor.Colors = ColorPalette.Current.Colors;
			this.foreWColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreWColor.UserFilePath = ColorPalette.UserPathName;
			this.foreWColor.DefaultFilePath = ColorPalette.DefaultPathName;
			
			// The event is static, so it holds this panel until Dispose detaches the handler.
			ColorPalette.PaletteChanged +=new EventHandler(colorPalette_PaletteChanged);
		}
		/// <summary>
		/// プロパティをパネルに反映する
		/// </summary>
		/// <param name="parts">対象オブジェクト</param>
		public void Initialize(BarcodeAd parts)
		{
			_initializing = true;
			try
			{

			_parts = parts;

			// If the object's type is not in CodeList, GetCodetypeListIndex returns 0 and QR Code
			// is shown.
			this.codeType.SelectedIndex = this.GetCodetypeListIndex( _parts.CodeType
		);
			
			this.inputData.Text = _parts.InputData;
			
			// The object stores the pitch in its own CellUnit, but the control always shows
			// millimetres, so the value is converted here and converted back in
			// numericUpDowns_ValueChanged.
			this.cellPitch.Value = Convert.ToDecimal(UnitTypeConverter.ToValue(UnitType.Mm,_parts.CellUnit,_parts.CellPitch));

			this.cellAdjust.Value = (decimal)_parts.CellAdjust;

			this.quietZone.Value = (decimal)_parts.QuietZone;

			this.foreBColor.Color = _parts.ForeBColor;
			this.foreWColor.Color = _parts.ForeWColor;
			
			}
			finally
			{
				// Resets the flag even when setting a control throws, for example a NumericUpDown
				// value outside its Minimum or Maximum.
				_initializing = false;
			}
		}
		private void codeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_initializing)return;
			// Reads the enum from CodeList at the selected combo index.
			_parts.CodeType =(QRMAKERADLib.enumCodeType) CodeList[this.codeType.SelectedIndex].CodeType;
		}

		private void inputData_TextChanged(object sender, System.EventArgs e)
		{
			if(_initializing)return;

			_parts.InputData = this.inputData.Text;
		}

		private void numericUpDowns_ValueChanged(object sender, System.EventArgs e)
		{
			if(_initializing)return;
			
			if(sender == this.cellPitch)
			{
				double value = Convert.ToDouble(this.cellPitch.Value);
				// Converts the millimetre value back into the object's CellUnit.
				_parts.CellPitch = 
					Convert.ToDouble(UnitTypeConverter.ToValue(_parts.CellUnit,UnitType.Mm,value));
			}
			else if (sender == this.cellAdjust)
			{
				_parts.CellAdjust= Convert.ToInt16(this.cellAdjust.Value);
			}
			else if(sender == this.quietZone)
			{
				_parts.QuietZone = Convert.ToInt16(this.quietZone.Value);
			}
		}
		/// <summary>
		/// Called from each picker's ColorChanged event, not from a click.
		/// </summary>
		private void colorButtons_Click(object sender, System.EventArgs e)
		{
			if(_initializing)return;

			if(sender == this.foreBColor)
			{
				_parts.ForeBColor = this.foreBColor.Color;
			}
			else if(sender == this.foreWColor)
			{
				_parts.ForeWColor = this.foreWColor.Color;
			}
		}

		#region ユーティリティ

		/// <summary>
		/// Matches by enum name through ToString and returns the first match, so DataMatrix gives
		/// 3; it returns 0 when no entry matches.
		/// </summary>
		private int  GetCodetypeListIndex( System.Enum codetypeValue )
		{
			int ret = 0;

			for ( int i = 0, iCount = CodeList.GetLength( 0 ) ; i < iCount ; i++ )
			{
				if ( CodeList[ i ].CodeType.ToString() == codetypeValue.ToString() )
				{
					ret = i;
					break;
				}
			}

			return ret;
		}
		private void colorPalette_PaletteChanged(object sender, EventArgs e)
		{
			this.foreBColor.Colors = ColorPalette.Current.Colors;
			this.foreBColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreBColor.UserFilePath = ColorPalette.UserPathName;
			this.foreBColor.DefaultFilePath = ColorPalette.DefaultPathName;

			this.foreWColor.Colors = ColorPalette.Current.Colors;
			this.foreWColor.ListSize = ColorPalette.Current.DisplaySize;
			this.foreWColor.UserFilePath = ColorPalette.UserPathName;
			this.foreWColor.DefaultFilePath = ColorPalette.DefaultPathName;
		}

		#endregion

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップする
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄するか？</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches the static handler added in the constructor.
				ColorPalette.PaletteChanged -= colorPalette_PaletteChanged;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.foreWColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.foreBColor = new EvvoDex.Library.Controls.ColorPickerButton();
			this.quietZone = new System.Windows.Forms.NumericUpDown();
			this.cellAdjust = new System.Windows.Forms.NumericUpDown();
			this.cellPitch = new System.Windows.Forms.NumericUpDown();
			this.inputData = new System.Windows.Forms.TextBox();
			this.codeType = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.quietZone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.foreWColor);
			groupBox1.Controls.Add(this.foreBColor);
			groupBox1.Controls.Add(this.quietZone);
			groupBox1.Controls.Add(this.cellAdjust);
			groupBox1.Controls.Add(label8);
			groupBox1.Controls.Add(this.cellPitch);
			groupBox1.Controls.Add(label6);
			groupBox1.Controls.Add(label10);
			groupBox1.Controls.Add(label9);
			groupBox1.Controls.Add(label7);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(label5);
			groupBox1.Controls.Add(this.inputData);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label1);
			groupBox1.Controls.Add(this.codeType);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 226);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "共通設定";
			// 
			// foreWColor
			// 
			this.foreWColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foreWColor.AutoHeight = true;
			this.foreWColor.CanSelectTable = false;
			this.foreWColor.Color = System.Drawing.Color.Black;
			this.foreWColor.Colors = null;
			this.foreWColor.IsColorTable = false;
			this.foreWColor.ListSize = new System.Drawing.Size(5, 5);
			this.foreWColor.Location = new System.Drawing.Point(100, 197);
			this.foreWColor.Name = "foreWColor";
			this.foreWColor.Size = new System.Drawing.Size(75, 23);
			this.foreWColor.TabIndex = 16;
			this.foreWColor.TableSet = 0;
			this.foreWColor.UseVisualStyleBackColor = true;
			this.foreWColor.ColorChanged += new System.EventHandler(this.colorButtons_Click);
			// 
			// foreBColor
			// 
			this.foreBColor.Appearance = System.Windows.Forms.Appearance.Button;
			this.foreBColor.AutoHeight = true;
			this.foreBColor.CanSelectTable = false;
			this.foreBColor.Color = System.Drawing.Color.Black;
			this.foreBColor.Colors = null;
			this.foreBColor.IsColorTable = false;
			this.foreBColor.ListSize = new System.Drawing.Size(5, 5);
			this.foreBColor.Location = new System.Drawing.Point(100, 168);
			this.foreBColor.Name = "foreBColor";
			this.foreBColor.Size = new System.Drawing.Size(75, 23);
			this.foreBColor.TabIndex = 14;
			this.foreBColor.TableSet = 0;
			this.foreBColor.UseVisualStyleBackColor = true;
			this.foreBColor.ColorChanged += new System.EventHandler(this.colorButtons_Click);
			// 
			// quietZone
			// 
			this.quietZone.Location = new System.Drawing.Point(100, 143);
			this.quietZone.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.quietZone.Name = "quietZone";
			this.quietZone.Size = new System.Drawing.Size(60, 19);
			this.quietZone.TabIndex = 11;
			this.quietZone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.quietZone.Value = new decimal(new int[] { 5, 0, 0, 0 });
			this.quietZone.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			// 
			// cellAdjust
			// 
			this.cellAdjust.Location = new System.Drawing.Point(100, 118);
			this.cellAdjust.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			this.cellAdjust.Minimum = new decimal(new int[] { 5, 0, 0, int.MinValue });
			this.cellAdjust.Name = "cellAdjust";
			this.cellAdjust.Size = new System.Drawing.Size(60, 19);
			this.cellAdjust.TabIndex = 8;
			this.cellAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cellAdjust.Value = new decimal(new int[] { 1, 0, 0, 131072 });
			this.cellAdjust.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label8.Location = new System.Drawing.Point(166, 150);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(23, 12);
			label8.TabIndex = 12;
			label8.Text = "cell";
			// 
			// cellPitch
			// 
			this.cellPitch.DecimalPlaces = 2;
			this.cellPitch.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.cellPitch.Location = new System.Drawing.Point(100, 93);
			this.cellPitch.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
			this.cellPitch.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.cellPitch.Name = "cellPitch";
			this.cellPitch.Size = new System.Drawing.Size(60, 19);
			this.cellPitch.TabIndex = 5;
			this.cellPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cellPitch.Value = new decimal(new int[] { 1, 0, 0, 131072 });
			this.cellPitch.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label6.Location = new System.Drawing.Point(166, 125);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(21, 12);
			label6.TabIndex = 9;
			label6.Text = "dot";
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label10.Location = new System.Drawing.Point(6, 202);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(41, 12);
			label10.TabIndex = 15;
			label10.Text = "背景色";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label9.Location = new System.Drawing.Point(6, 173);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(37, 12);
			label9.TabIndex = 13;
			label9.Text = "バー色";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label7.Location = new System.Drawing.Point(6, 145);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(29, 12);
			label7.TabIndex = 10;
			label7.Text = "余白";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label4.Location = new System.Drawing.Point(166, 100);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(23, 12);
			label4.TabIndex = 6;
			label4.Text = "mm";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label5.Location = new System.Drawing.Point(6, 120);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(41, 12);
			label5.TabIndex = 7;
			label5.Text = "補正量";
			// 
			// inputData
			// 
			this.inputData.Location = new System.Drawing.Point(8, 56);
			this.inputData.Multiline = true;
			this.inputData.Name = "inputData";
			this.inputData.Size = new System.Drawing.Size(222, 31);
			this.inputData.TabIndex = 3;
			this.inputData.TextChanged += new System.EventHandler(this.inputData_TextChanged);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label3.Location = new System.Drawing.Point(6, 95);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(53, 12);
			label3.TabIndex = 4;
			label3.Text = "最小単位";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label2.Location = new System.Drawing.Point(6, 41);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(57, 12);
			label2.TabIndex = 2;
			label2.Text = "入力データ";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label1.Location = new System.Drawing.Point(6, 21);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(56, 12);
			label1.TabIndex = 0;
			label1.Text = "コード種類";
			// 
			// codeType
			// 
			this.codeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.codeType.FormattingEnabled = true;
			this.codeType.Location = new System.Drawing.Point(100, 18);
			this.codeType.Name = "codeType";
			this.codeType.Size = new System.Drawing.Size(130, 20);
			this.codeType.TabIndex = 1;
			this.codeType.SelectedIndexChanged += new System.EventHandler(this.codeType_SelectedIndexChanged);
			// 
			// BarcodeAdPartsCommonPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(groupBox1);
			this.Name = "BarcodeAdPartsCommonPanel";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(245, 234);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.quietZone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cellAdjust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cellPitch)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// QRMakerの１件分の定義
		/// </summary>
		protected internal struct QrMakerCodeList
		{
			/// <summary>
			/// コードの種類
			/// </summary>
			public System.Enum CodeType;
			/// <summary>
			/// バーコードの名称
			/// </summary>
			public string BarcodeName; 

			/// <summary>
			/// コードの定義を定数から作る
			/// </summary>
			/// <param name="codeType">バーコードの種類</param>
			/// <param name="barcodeName">バーコードの表示名</param>
			internal QrMakerCodeList(System.Enum codeType, string barcodeName)
			{
				this.CodeType = codeType;
				this.BarcodeName = barcodeName;
			}
			
		}
	}
}
