using System;
using System.Windows.Forms;
using EvvoDex.Template.Printing;
namespace EvvoDex.Template
{
	/// <summary>
	/// BarcodeValueAdjustForm の概要の説明です。
	/// </summary>
	public class BarcodeValueAdjustForm : System.Windows.Forms.Form
	{
		public string PrinterName { get; set; } = string.Empty;
		private int barValue;
		private bool initializing;
		private NileDevDefine.PAPERINFO paperInfo;
		private byte[] dev;
		private bool useHighQualityPaper;
		private uint paperMediaType;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label printerNameLabel;
		private System.Windows.Forms.Label PaperNameLabel;
		private System.Windows.Forms.NumericUpDown barcodeValueNumericButton;
		private System.Windows.Forms.Button printButton;
		private System.Windows.Forms.Button cancelButton;
		public System.Windows.Forms.Panel panel3;
		public System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.CheckBox checkBoxHeighQuality;
		private System.Windows.Forms.Label labelMediaType;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.GroupBox groupPaperType;
		private System.Windows.Forms.GroupBox groupBoxAdjust;
		private System.Windows.Forms.Label labelPaperType;
		private System.Windows.Forms.Label label5;

		public BarcodeValueAdjustForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			UtilityResource.SetIcon(this);
		}
		public byte[] Dev{
			set{dev=value;}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.printerNameLabel = new System.Windows.Forms.Label();
			this.PaperNameLabel = new System.Windows.Forms.Label();
			this.barcodeValueNumericButton = new System.Windows.Forms.NumericUpDown();
			this.printButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.checkBoxHeighQuality = new System.Windows.Forms.CheckBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.labelMediaType = new System.Windows.Forms.Label();
			this.groupPaperType = new System.Windows.Forms.GroupBox();
			this.labelPaperType = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxAdjust = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.barcodeValueNumericButton)).BeginInit();
			this.groupPaperType.SuspendLayout();
			this.groupBoxAdjust.SuspendLayout();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 81);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "プリンター名";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "用紙名";
			//
			// printerNameLabel
			//
			this.printerNameLabel.AutoSize = true;
			this.printerNameLabel.Location = new System.Drawing.Point(70, 81);
			this.printerNameLabel.Name = "printerNameLabel";
			this.printerNameLabel.Size = new System.Drawing.Size(45, 12);
			this.printerNameLabel.TabIndex = 1;
			this.printerNameLabel.Text = "： xxxxx";
			//
			// PaperNameLabel
			//
			this.PaperNameLabel.AutoSize = true;
			this.PaperNameLabel.Location = new System.Drawing.Point(71, 25);
			this.PaperNameLabel.Name = "PaperNameLabel";
			this.PaperNameLabel.Size = new System.Drawing.Size(66, 12);
			this.PaperNameLabel.TabIndex = 3;
			this.PaperNameLabel.Text = "： 4×5インチ";
			//
			// barcodeValueNumericButton
			//
			this.barcodeValueNumericButton.Location = new System.Drawing.Point(83, 23);
			this.barcodeValueNumericButton.Maximum = new decimal(new int[] {
			12,
			0,
			0,
			0});
			this.barcodeValueNumericButton.Name = "barcodeValueNumericButton";
			this.barcodeValueNumericButton.Size = new System.Drawing.Size(53, 19);
			this.barcodeValueNumericButton.TabIndex = 6;
			//
			// printButton
			//
			this.printButton.Location = new System.Drawing.Point(11, 50);
			this.printButton.Name = "printButton";
			this.printButton.Size = new System.Drawing.Size(156, 21);
			this.printButton.TabIndex = 7;
			this.printButton.Text = "テストパターン印刷(&P)";
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			//
			// cancelButton
			//
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(243, 244);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 21);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			//
			// panel3
			//
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Location = new System.Drawing.Point(6, 234);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(318, 1);
			this.panel3.TabIndex = 8;
			//
			// panel4
			//
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.BackColor = System.Drawing.Color.FromArgb(157, 157, 161);
			this.panel4.Location = new System.Drawing.Point(6, 233);
			this.panel4.Margin = new System.Windows.Forms.Padding(0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(318, 1);
			this.panel4.TabIndex = 61;
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "調整値(&A)";
			//
			// okButton
			//
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(162, 244);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 21);
			this.okButton.TabIndex = 9;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			//
			// checkBoxHeighQuality
			//
			this.checkBoxHeighQuality.AutoSize = true;
			this.checkBoxHeighQuality.Location = new System.Drawing.Point(202, 48);
			this.checkBoxHeighQuality.Name = "checkBoxHeighQuality";
			this.checkBoxHeighQuality.Size = new System.Drawing.Size(100, 16);
			this.checkBoxHeighQuality.TabIndex = 4;
			this.checkBoxHeighQuality.Text = "高品位用紙(&H)";
			this.checkBoxHeighQuality.UseVisualStyleBackColor = true;
			this.checkBoxHeighQuality.CheckedChanged += new System.EventHandler(this.checkBoxHeighQuality_CheckedChanged);
			//
			// Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(10, 49);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(53, 12);
			this.Label4.TabIndex = 62;
			this.Label4.Text = "用紙種類";
			//
			// labelMediaType
			//
			this.labelMediaType.AutoSize = true;
			this.labelMediaType.Location = new System.Drawing.Point(71, 49);
			this.labelMediaType.Name = "labelMediaType";
			this.labelMediaType.Size = new System.Drawing.Size(101, 12);
			this.labelMediaType.TabIndex = 63;
			this.labelMediaType.Text = "： 薄紙マットコート紙";
			//
			// groupPaperType
			//
			this.groupPaperType.Controls.Add(this.labelPaperType);
			this.groupPaperType.Controls.Add(this.label5);
			this.groupPaperType.Controls.Add(this.label2);
			this.groupPaperType.Controls.Add(this.PaperNameLabel);
			this.groupPaperType.Controls.Add(this.checkBoxHeighQuality);
			this.groupPaperType.Controls.Add(this.Label4);
			this.groupPaperType.Controls.Add(this.labelMediaType);
			this.groupPaperType.Location = new System.Drawing.Point(13, 12);
			this.groupPaperType.Name = "groupPaperType";
			this.groupPaperType.Size = new System.Drawing.Size(308, 98);
			this.groupPaperType.TabIndex = 64;
			this.groupPaperType.TabStop = false;
			this.groupPaperType.Text = "用紙種類";
			//
			// labelPaperType
			//
			this.labelPaperType.AutoSize = true;
			this.labelPaperType.Location = new System.Drawing.Point(71, 73);
			this.labelPaperType.Name = "labelPaperType";
			this.labelPaperType.Size = new System.Drawing.Size(87, 12);
			this.labelPaperType.TabIndex = 65;
			this.labelPaperType.Text = "： ラベル/マーカー";
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 64;
			this.label5.Text = "用紙形状";
			//
			// groupBoxAdjust
			//
			this.groupBoxAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxAdjust.Controls.Add(this.label1);
			this.groupBoxAdjust.Controls.Add(this.printerNameLabel);
			this.groupBoxAdjust.Controls.Add(this.printButton);
			this.groupBoxAdjust.Controls.Add(this.label3);
			this.groupBoxAdjust.Controls.Add(this.barcodeValueNumericButton);
			this.groupBoxAdjust.Location = new System.Drawing.Point(13, 116);
			this.groupBoxAdjust.Name = "groupBoxAdjust";
			this.groupBoxAdjust.Size = new System.Drawing.Size(308, 108);
			this.groupBoxAdjust.TabIndex = 65;
			this.groupBoxAdjust.TabStop = false;
			this.groupBoxAdjust.Text = "微調整情報";
			//
			// BarcodeValueAdjustForm
			//
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(333, 273);
			this.Controls.Add(this.groupBoxAdjust);
			this.Controls.Add(this.groupPaperType);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BarcodeValueAdjustForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バーコード設定";
			this.Load += new System.EventHandler(this.BarcodeValueAdjustForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.barcodeValueNumericButton)).EndInit();
			this.groupPaperType.ResumeLayout(false);
			this.groupPaperType.PerformLayout();
			this.groupBoxAdjust.ResumeLayout(false);
			this.groupBoxAdjust.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void BarcodeValueAdjustForm_Load(object sender, System.EventArgs e)
		{
			this.initializing=true;

			/// プリンター情報取得
			bool ret=this.GetPaperInfo();
			if( !ret )
			{
				MessageBox.Show("プリンター 「"+PrinterName+"」 の情報取得に失敗しました。\r\n"+
					"プリンターの状態を確認して下さい。",
					"警告",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				this.Close();
			}

			this.SetValue(); /// 値設定

			this.initializing=false;
		}

		/// <summary>
		/// 設定値からコントロールに値を設定
		/// </summary>
		private void SetValue()
		{
			/// 調整値設定
			this.barValue=Program.ComSetting.BarcodeAdjust;
			/// 高品位用紙再設定
			this.useHighQualityPaper=Program.ComSetting.UseHighQualityPaper;

			/// プリンター名設定
			this.printerNameLabel.Text="： "+PrinterName;

			/// 用紙名設定
			this.PaperNameLabel.Text="： "+this.paperInfo.tcPaperName;

			/// 調整値設定
			this.barcodeValueNumericButton.Value=this.barValue;

			/// 高品位用紙チェックボタン
			this.checkBoxHeighQuality.Enabled
				=BarcodePropertyAdjuster.GetUseHighQualityPaperEnable();
			if(this.checkBoxHeighQuality.Enabled){
				this.checkBoxHeighQuality.Checked=this.useHighQualityPaper;
			}else{
				this.checkBoxHeighQuality.Checked=false; /// 使用不可能な場合はFalseizeする
			}

			/// 用紙種類設定
			this.labelMediaType.Text="： "
				+CFTPrinterSDK.GetMediaTypeText(this.paperMediaType);

			/// 用紙形状設定
			this.labelPaperType.Text
				="： "+CFTPrinterSDK.GetPaperTypeText(this.paperInfo.dwPaperType);

			/// バーコード微調整有効ADJUST判断用にPrinterNameをセット
			BarcodePropertyAdjuster.PrinterName
				=this.PrinterName;
			/// 微調整値の操作可能判断
			this.groupBoxAdjust.Enabled
				=BarcodePropertyAdjuster.GetBarAdjustEnable();

			/// UseHeighQuality状態がバーコード微調整を前回含めて変化させているかも知れないので、実行
			UseHeighQualityChanged();
		}

		/// <summary>
		/// 印刷ボタンクリック処理
		/// 内部で実体はDLLを利用するが、base.WritePrintPage()は利用しない。
		/// よって、PrintingFactoryを使っていない。
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e)
		{

			try{
				CFTPrinterSDK cftPrinterSDK=new CFTPrinterSDK();
				bool ret=cftPrinterSDK.WriteTestPrint(this.PrinterName,
					9u,
					1,ref this.paperInfo);
				if( !ret ){
					MessageBox.Show("印刷に失敗しました。プリンターの状態を確認して下さい。",
						"警告",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
				}

			}catch(System.Drawing.Printing.InvalidPrinterException invalid){
				CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error,
					"BarcodeValueAdjustForm.printButton_Click() Print Error!!! {0}",
					invalid.Message);
			}
		}

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(this.barcodeValueNumericButton.Enabled){
				Program.ComSetting.BarcodeAdjust=(int)this.barcodeValueNumericButton.Value;
			}
			if(this.checkBoxHeighQuality.Enabled){ /// 以下のタイミングでしか、高品位用紙はFalseに設定されないので、trueでEnableだったらEnableに設定しても良い
				Program.ComSetting.UseHighQualityPaper=this.checkBoxHeighQuality.Checked;
			}
		}

		/// <summary>
		/// プリンター情報取得
		/// </summary>
		/// <returns></returns>
		private bool GetPaperInfo()
		{
			bool result=false;
			bool cftPrinterOpen=false;
			CFTPrinterSDK cftPrinterSDK=new CFTPrinterSDK();

			try{
				cftPrinterOpen=cftPrinterSDK.CFTOpenPrinter(this.PrinterName);
				if( !cftPrinterOpen ){
					throw new Exception("cftPrinterSDK.CFTOpenPrinter() Error");
				}

				if(dev!=null){
					/// Devmodeをリフレクトさせる
					result= cftPrinterSDK.RefrectByteArrayDevmode(this.dev);
					if( !result ){
						throw new Exception("PrintManager.RefrectByteArrayDevmodeToSDK() Error");
					}
				}

				/// 用紙種類取得
				result=cftPrinterSDK.GetMediaType(ref this.paperMediaType);
				if( !result ){
					throw new Exception("PrintManager.GetMediaType() Error");
				}

				/// プリンター用紙情報を取得
				uint reserve=0;
				result=cftPrinterSDK.CFTGetPaperInfo(reserve,out this.paperInfo);
				if( !result ){
					throw new Exception("cftPrinterSDK.CFTGetPaperInfo() Error");
				}
			}catch(Exception ex){
				CreateDebug.WriteLine(
					System.Diagnostics.TraceLevel.Error,
					"# ERROR # BarcodeValueAdjustForm::GetPaperInfo() Error = "+ex.ToString());
			}finally{
				if(cftPrinterOpen){
					cftPrinterSDK.CFTClosePrinter();
					cftPrinterOpen=false;
				}
			}
			return result;
		}

		/// <summary>
		/// 高品位用紙モードチェック有無変更
		/// </summary>
		private void checkBoxHeighQuality_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.initializing){
				return;
			}
			/// メンバ変数に値格納
			this.useHighQualityPaper=this.checkBoxHeighQuality.Checked;

			/// 関連する値の変更
			this.UseHeighQualityChanged();
		}

		/// <summary>
		/// 高品位用紙選択時に、BarcodeAdjustを変更する場合にこのジャンプを通ってBarcodeAdjustを
		/// 変更する
		/// </summary>
		private void UseHeighQualityChanged()
		{
			/// 高品位用紙が有効な用紙が選択されていて、高品位が使用されている場合
			if(BarcodePropertyAdjuster.GetUseHighQualityPaperEnable() && this.useHighQualityPaper) {
				barValue=(int)this.barcodeValueNumericButton.Value;
				/// 所有している値が値を変更する前の値なので、BarcodePropertyAdjusterの値ではない
				this.barcodeValueNumericButton.Value=0;
				this.barcodeValueNumericButton.Enabled=false;
				this.label3.Enabled=false;
				return;
			}

			bool enable=BarcodePropertyAdjuster.GetBarAdjustEnable();
			this.groupBoxAdjust.Enabled=enable;
			this.label3.Enabled=enable;
			this.barcodeValueNumericButton.Enabled=enable;
			if(enable){
				this.barcodeValueNumericButton.Value=barValue;
			}else{
				/// Hiddenの値は0でも良い、Setは0でやる
				this.barcodeValueNumericButton.Value=0;
			}
		}
	}
}
