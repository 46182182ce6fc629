/*
 * A WinForms property panel that edits a barcode frame's data source (fixed, column insertion or
 * macro), its barcode type and its input text. Initialize loads every setting from the
 * FieldBarcode held in the frame's InternalParts while _initializing is true, so the event
 * handlers ignore these programmatic control changes. After that, each handler writes the user's
 * edits back to that part, and most of them wrap the writes in BeginUpdate/EndUpdate(true) on the
 * frame. MaskCtrl then shows either the text-input group or the column-list group, depending on
 * the part's DataType.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Barcode;

using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Dialogs;
using System.Collections.Generic;
using EvvoDex.Library.ExpressionParser;

namespace EvvoDex.Template
{
	/// <summary>
	/// バーコードの共通プロパティパネルです
	/// </summary>
	public class BarcodeCommonPanel : UserControl
	{
        /// <summary>
        /// 初期化中かどうか
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// パーツ
        /// </summary>
        private EvvoDex.Core.Parts.Frames.DataFrame _parts;

		/// <summary>
		/// 列名
		/// </summary>
		private string[] _columnNames;

     	#region 1行データ

     	/// <summary>
		/// 1行データ(テストデータ)
		/// </summary>
		public List<String> OneLineData
		{
			// Used only to pass sample row data to the macro wizard in btnWizard_Click.
			get { return oneLineData; }
			set { oneLineData = value; }
		}

		/// <summary>
		/// 1行データ(テストデータ)
		/// </summary>
		private List<String> oneLineData;

		#endregion 1行データ
     	/// <summary>
		/// バーコードタイプのリストコレクションです
		/// </summary>
		private string[] barcodeTypes = new string[] {
															"Jan8", 
															"Jan13", 
															"UpcA",
															"UpcE", 
															"Nw7",
															"Itf", 
															"Code39",
															"Code128", 
															"GS1-128"};

        #region 初期化

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public BarcodeCommonPanel()
        {
            // The designer controls must exist before codeType is filled and the groups are
            // repositioned below.
            InitializeComponent();

            //バーコードタイプをセットする
            codeType.BeginUpdate();
            codeType.Items.Clear();
            // The entries must match BarcodeTypes enum names, except "GS1-128", because
            // codeType_SelectedIndexChanged maps any other entry back with Enum.Parse.
            codeType.Items.AddRange(barcodeTypes);
            codeType.EndUpdate();

            //入力部分の位置を調整
            this.groupBox4.Location = this.groupBox3.Location;

            // The user cannot pick macro, but Initialize can still check this button when the
            // part's DataType is already Macro.
            this.macroRadioButton.Enabled = false;

            // Sets the IME to alphanumeric input for typing barcode data.
            this.textBox1.ImeMode = ImeMode.Alpha;
        }


		/// <summary>
		/// 差し込みプロパティ変更無効
		/// </summary>
		private void ChangeControlEnableForBundle()
		{
			this.insertionListBox.Enabled = false;
			this.insertionRadioButton.Enabled = false;
        }
        #endregion 初期化

        #region プロパティ
        /// <summary>
        /// パネルを初期化します
        /// </summary>
        /// <param name="parts">パーツ</param>
        /// <param name="columnNames">列名</param>
        public void Initialize(DataFrame parts, string[] columnNames)
		{
			//初期化状態にする
			this._initializing = true;

			//パーツとして設定する
			this._parts = parts;
			this._columnNames = columnNames;
            // The rest of Initialize reads all of its settings from this cast part.
            var barcodePart = this._parts.InternalParts as EvvoDex.Template.Parts.FieldBarcode;

            //データ種類の設定
            this.radioButton1.Checked = false;
			// Checking one radio button in groupBox1 unchecks the others, so clearing these two
			// first leaves exactly the matching DataType's button checked.
			this.insertionRadioButton.Checked = false;

			if (barcodePart.DataType == DataTypes.Fix)
			{
				//固定値の設定
				this.radioButton1.Checked = true;
			}
			else if (barcodePart.DataType == DataTypes.Variable)
			{
				//差し込みの設定
				this.insertionRadioButton.Checked = true;
			}
			else if (barcodePart.DataType == DataTypes.Macro)
			{
				//マクロの設定
				this.macroRadioButton.Checked = true;
			}

			//コード種類の設定
            if (barcodePart.BarcodeType == BarcodeTypes.EAN128)
            {
                // EAN128 is shown under the label "GS1-128" because that label is not an enum
                // name.
                this.codeType.SelectedItem = "GS1-128";

            }
            else
            {
                // Other types are selected by their enum name; for example, BarcodeTypes.Jan13
                // selects "Jan13".
                this.codeType.SelectedItem = barcodePart.BarcodeType.ToString();
            }

            //入力データ
            this.textBox1.Text = barcodePart.Code;

            //差し込みリストの設定
            if (IsColumnsNameChanged(this.insertionListBox))
			{
				// The list is rebuilt only when the column names differ, so repeated Initialize
				// calls with the same columns keep the existing items.
				this.insertionListBox.Items.Clear();
				
                if(_columnNames != null)
				{
					this.insertionListBox.Items.AddRange(_columnNames);
				}
			}
			// The selection is cleared first so that a stale column stays unselected unless the
			// Variable branch below picks one.
			this.insertionListBox.SelectedIndex = -1;
            
			if(barcodePart.DataType == DataTypes.Variable && _columnNames != null)
			{
				// The list index is ColumnIndex − DataColumnFirstIndex; one outside the list selects
				// nothing. This selection does not store a column name, because the guard in the
				// list handler skips it.
				int i = this._parts.ColumnIndex - EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex;
				this.insertionListBox.SelectedIndex = (i >= 0 && i < this.insertionListBox.Items.Count) ? i : -1;
			}

            
            //プロパティマスク実施
			this.MaskCtrl();

			//初期化中を解除
			this._initializing = false;
		}
        #endregion プロパティ

        #region イベントハンドラ
        /// <summary>
        /// データ種類が変更された時の処理です
        /// </summary>
        /// <remarks>
        /// this._initialize が TRUE だったら、何もしません
        /// 選択されたデータ種類を現在のパーツに設定し、コントロールの表示を切り替えます。
        /// </remarks>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this._initializing)
			{
				return;
			}

			FieldBarcode parts = (FieldBarcode)this._parts.InternalParts;

            ///固定値が選択された時の処理
            if (sender == this.radioButton1 && radioButton1.Checked)
			{

				this.textBox1.Enabled = true;

				btnWizard.Visible = false;
				this.changeValueGroupBox.Visible = false;


				// Switching to fixed clears the code, and the empty text is shown in textBox1; if
				// the box held text, this assignment fires textBox1_TextChanged, which stores ""
				// again and recomputes Code128Code.
				this._parts.BeginUpdate();
				parts.Code = "";
				parts.DataType = DataTypes.Fix;
				this.textBox1.Text = parts.Code;
				// Fixed frames get a transparent stroke, while insertion and macro use the default
				// pen.
				this._parts.Stroke = EvvoDex.Core.Common.Pens.Transparent;
				this._parts.EndUpdate(true);			
			}

            ///データが選択された時の処理
            if (sender == this.insertionRadioButton && insertionRadioButton.Checked)
			{
				btnWizard.Visible = false;
				this.changeValueGroupBox.Visible = false;

				this._parts.BeginUpdate();
				parts.DataType = DataTypes.Variable;
                // Insertion takes its code from the frame's Text, not from the text box.
                parts.Code = this._parts.Text;
				this._parts.Stroke = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameBase.DefaultPen;
				this._parts.EndUpdate(true);				
			}

            ///マクロが選択された時の処理
            if (sender == this.macroRadioButton && macroRadioButton.Checked)
			{
				// In macro mode the text box is read-only for the user; its text comes from the
				// wizard's evaluated answer.
				this.textBox1.Enabled = false;
				btnWizard.Visible = true;
				this.changeValueGroupBox.Visible = true;

				this._parts.BeginUpdate();
				parts.DataType = DataTypes.Macro;
                this._parts.Stroke = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameBase.DefaultPen;
				this._parts.EndUpdate(true);

			}
            // Each user click raises CheckedChanged twice, once for the button losing its check
            // and once for the button gaining it. The branches above act only for the button
            // becoming checked, but MaskCtrl runs both times.
            this.MaskCtrl();
		}
        /// <summary>
        /// Writes the chosen barcode type back to the part and refreshes its bounds and its
        /// insertion code inside one update block.
        /// </summary>
        private void codeType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			///初期化中は何もしない
            if (this._initializing)
            {
                return;
            }



            var parts = this._parts.InternalParts as FieldBarcode;

            this._parts.BeginUpdate();

            //GS1-128
            if (this.codeType.SelectedItem.ToString() == barcodeTypes[8])
            {
                // barcodeTypes[8] is the "GS1-128" label, which maps to EAN128.
                parts.BarcodeType = BarcodeTypes.EAN128;
            }
            else
            {
                // For example, "Code39" parses to BarcodeTypes.Code39.
                parts.BarcodeType = (BarcodeTypes)(Enum.Parse
                (typeof(BarcodeTypes), this.codeType.SelectedItem.ToString()));
            }

            parts.Bounds = this._parts.Bounds;

            if (parts.DataType == DataTypes.Variable)
            {
                // As in the insertion radio branch, a Variable part's code is refreshed from the
                // frame's Text.
                parts.Code = this._parts.Text;
            }

            this._parts.EndUpdate(true);
        }

		/// <summary>
		/// 入力選択が変更された時の処理です
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if(this._initializing)
			{
				return;
			}
			
			//現在のパーツの本来のオブジェクトを取得する
			FieldBarcode parts = (FieldBarcode)this._parts.InternalParts;
			parts.Code = this.textBox1.Text;

            // The error flag is read right after Code is set. If it is true, it is forced back to
            // true after Code128Code is assigned, so that assignment cannot clear it. A false flag
            // is left to whatever the Code128Code assignment sets.
            bool bError = parts.IsCodeError;

            parts.Code128Code = BarcodeFunctions.TextToCode128Chara(this.textBox1.Text);

            if (bError == true)
            {
                parts.IsCodeError = true;
            }
		}

		/// <summary>
		/// リストの選択が変更された時の処理です
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this._initializing)
			{
				return;
			}

			///差込の場合
			if (sender == this.insertionListBox)
			{
					// The text after the first ": " becomes the column name; for example, "3:
					// Price" gives pos 1 and len 8−3=5, so the name is "Price".
					string work = insertionListBox.SelectedItem.ToString();
					int pos = work.IndexOf(": ");
					int len = work.Length - (pos + 2);
					this._parts.ColumnName = work.Substring(pos + 2, len);
			}
        }

		/// <summary>
		/// マクロの編集ボタンが押された時の処理です
		/// </summary>
		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			// The wizard starts from the column names, the sample row and the last macro
			// expression kept in macroValueTextBox.
			MacroWizardDialog dialog = new MacroWizardDialog();
			dialog.ColumnNames = this._columnNames;
			dialog.OneLineData = this.OneLineData;
			dialog.MacroExpression = this.macroValueTextBox.Text;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				//マクロ式を評価して入力データに反映する
				EvvoDex.Template.Common.Expression expression = new EvvoDex.Template.Common.Expression();
				expression.Expression = dialog.MacroExpression;
				// The evaluated answer goes into textBox1, which raises textBox1_TextChanged and
				// stores it as the part's Code. The expression text itself is kept for the next
				// edit.
				EasyVariant answer = expression.Answer;
				this.textBox1.Text = answer.TextValue;
				this.macroValueTextBox.Text = dialog.MacroExpression;
			}
		}
        #endregion イベントハンドラ

        #region 内部処理

        /// <summary>
		/// 列名が変更されているかを確認します
		/// </summary>
		/// <param name="listBox">ListBoxコントロール</param>
		/// <returns>状態(true：変更、false：未変更)</returns>
		private bool IsColumnsNameChanged(ListBox listBox)
		{
			// Returns true when _columnNames is null, when the counts differ, or at the first
			// index where the names differ; for example, list {"A","B"} against {"A","C"} returns
			// true at i=1.
			bool bRet = false;

			//列名がNULL以外の場合は項目と列名を比較する
			if (_columnNames != null)
			{
				//ListBox の要素数と列数が等しいとき
				if (listBox.Items.Count == _columnNames.Length)
				{
					for (int i = 0; i < listBox.Items.Count; i++)
					{
						//名前を比較し合致しなければブレイク
						if ((string)listBox.Items[i] != _columnNames[i])
						{
							bRet = true;
							break;
						}
					}
				}
				//ListBox の要素数と列数が違うとき
				else
				{
					bRet = true;
				}
			}
			//列名がNULLの場合は変更ありとみなす
			else
			{
				bRet = true;
			}

			return bRet;
		}
        
		/// <summary>
		/// ユーザーコントロールをマスクします
		/// </summary>
		private void MaskCtrl()
		{
			FieldBarcode parts = (FieldBarcode)this._parts.InternalParts;
            // Macro shares the fixed layout because its evaluated value is shown in the text box.
            bool bFix = parts.DataType == DataTypes.Fix || parts.DataType == DataTypes.Macro;

			this.groupBox3.Visible = bFix;
			this.groupBox3.Enabled = bFix;
			// The constructor moved groupBox4 to groupBox3's location, so only one of the two
			// groups is visible in that slot. changeValueGroupBox sits at groupBox4's designer
			// location and is shown in macro mode.
			this.groupBox4.Visible = !bFix;
			this.groupBox4.Enabled = !bFix;
		}
        #endregion 内部処理

        #region 破棄処理

        /// <summary>
		/// 使用しているリソースをすべてクリーンアップします
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合はtrue、破棄しない場合はfalse</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true; base.Dispose runs in
			// both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion 破棄処理
		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.insertionRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.macroRadioButton = new System.Windows.Forms.RadioButton();
            this.codeType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.insertionListBox = new System.Windows.Forms.ListBox();
            this.btnWizard = new System.Windows.Forms.Button();
            this.changeValueGroupBox = new System.Windows.Forms.GroupBox();
            this.macroValueTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.changeValueGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(17, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "固定";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // insertionRadioButton
            // 
            this.insertionRadioButton.AutoSize = true;
            this.insertionRadioButton.Location = new System.Drawing.Point(141, 20);
            this.insertionRadioButton.Name = "insertionRadioButton";
            this.insertionRadioButton.Size = new System.Drawing.Size(67, 16);
            this.insertionRadioButton.TabIndex = 2;
            this.insertionRadioButton.TabStop = true;
            this.insertionRadioButton.Text = "差し込み";
            this.insertionRadioButton.UseVisualStyleBackColor = true;
            this.insertionRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.macroRadioButton);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.insertionRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "データ種類";
            // 
            // macroRadioButton
            // 
            this.macroRadioButton.AutoSize = true;
            this.macroRadioButton.Location = new System.Drawing.Point(81, 20);
            this.macroRadioButton.Name = "macroRadioButton";
            this.macroRadioButton.Size = new System.Drawing.Size(49, 16);
            this.macroRadioButton.TabIndex = 1;
            this.macroRadioButton.TabStop = true;
            this.macroRadioButton.Text = "マクロ";
            this.macroRadioButton.UseVisualStyleBackColor = true;
            this.macroRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // codeType
            // 
            this.codeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.codeType.FormattingEnabled = true;
            this.codeType.Location = new System.Drawing.Point(16, 19);
            this.codeType.Name = "codeType";
            this.codeType.Size = new System.Drawing.Size(189, 20);
            this.codeType.TabIndex = 2;
            this.codeType.SelectedIndexChanged += new System.EventHandler(this.codeType_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.codeType);
            this.groupBox2.Location = new System.Drawing.Point(3, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 52);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "コード種類";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Location = new System.Drawing.Point(3, 118);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(224, 53);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "入力データ";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(9, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(209, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.insertionListBox);
            this.groupBox4.Location = new System.Drawing.Point(3, 177);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(224, 179);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "差し込み列";
            // 
            // insertionListBox
            // 
            this.insertionListBox.FormattingEnabled = true;
            this.insertionListBox.ItemHeight = 12;
            this.insertionListBox.Location = new System.Drawing.Point(9, 19);
            this.insertionListBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.insertionListBox.Name = "insertionListBox";
            this.insertionListBox.Size = new System.Drawing.Size(205, 148);
            this.insertionListBox.TabIndex = 2;
            this.insertionListBox.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // btnWizard
            // 
            this.btnWizard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnWizard.Location = new System.Drawing.Point(66, 286);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.Size = new System.Drawing.Size(86, 23);
            this.btnWizard.TabIndex = 5;
            this.btnWizard.Text = "マクロの編集";
            this.btnWizard.UseVisualStyleBackColor = true;
            this.btnWizard.Visible = false;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // changeValueGroupBox
            // 
            this.changeValueGroupBox.Controls.Add(this.macroValueTextBox);
            this.changeValueGroupBox.Location = new System.Drawing.Point(3, 177);
            this.changeValueGroupBox.Name = "changeValueGroupBox";
            this.changeValueGroupBox.Size = new System.Drawing.Size(224, 97);
            this.changeValueGroupBox.TabIndex = 6;
            this.changeValueGroupBox.TabStop = false;
            this.changeValueGroupBox.Text = "マクロ式";
            this.changeValueGroupBox.Visible = false;
            // 
            // macroValueTextBox
            // 
            this.macroValueTextBox.Location = new System.Drawing.Point(9, 20);
            this.macroValueTextBox.Multiline = true;
            this.macroValueTextBox.Name = "macroValueTextBox";
            this.macroValueTextBox.Size = new System.Drawing.Size(209, 67);
            this.macroValueTextBox.TabIndex = 2;
            // 
            // BarcodeCommonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.changeValueGroupBox);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "BarcodeCommonPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(228, 362);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.changeValueGroupBox.ResumeLayout(false);
            this.changeValueGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private RadioButton radioButton1;
        private RadioButton insertionRadioButton;
        private IContainer components;

        private GroupBox groupBox1;
        private ComboBox codeType;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox textBox1;
        private GroupBox groupBox4;
        /// <summary>
        /// Its item indexes map to frame columns through the DataColumnFirstIndex offset used in
        /// Initialize.
        /// </summary>
        private ListBox insertionListBox;
        private RadioButton macroRadioButton;
        private Button btnWizard;
        private GroupBox changeValueGroupBox;
        private TextBox macroValueTextBox;
        #endregion Windows Form Designer generated code
    }
}
