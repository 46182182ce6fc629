/*
 * Edits the data source, symbology and input of a CFT barcode held inside a DataFrame. Initialize
 * must run before the event handlers, because most of them cast _parts.InternalParts to
 * FieldBarcodeCft. Initialize copies the barcode's state into the controls with _initializing set,
 * so the change events raised by that copying are ignored. After that, the handlers write control
 * values back into the barcode or the frame, mostly between BeginUpdate and EndUpdate(true).
 * MaskCtrl then switches which input group is shown for fixed, merge or macro data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Dialogs;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	/// <summary>
	/// CFTバーコードの共通プロパティパネルです (データ種類、コード種類、入力データ)
	/// </summary>
	public class BarcodeCommonPanelCFT : UserControl
	{
		/// <summary>
		/// 初期化中かどうか
		/// </summary>
		private bool _initializing;

		/// <summary>
		/// パーツ
		/// </summary>
		private DataFrame _parts;

		/// <summary>
		/// 列名
		/// </summary>
		private string[] _columnNames;

		/// <summary>
		/// 1行データ(テストデータ)
		/// </summary>
		public List<String> OneLineData
		{
			get { return oneLineData; }
			set { oneLineData = value; }
		}
		private List<String> oneLineData;

		/// <summary>
		/// コード種類の表示名です。並びは BarcodeTypes の 0～8 と同じです
		/// </summary>
		private static readonly string[] barcodeTypes = new string[] {
			"JAN8",
			"JAN13",
			"UPC-A",
			"UPC-E",
			"NW-7",
			"ITF",
			"Code39",
			"Code128",
			"GS1-128" };

		/// <summary>
		/// コンストラクタです
		/// </summary>
		public BarcodeCommonPanelCFT()
		{
			InitializeComponent();

			// Item positions must follow the BarcodeTypes values, since the selected index is cast
			// straight to the enum in both directions; BeginUpdate and EndUpdate keep the list
			// from redrawing for each item.
			codeType.BeginUpdate();
			codeType.Items.Clear();
			codeType.Items.AddRange(barcodeTypes);
			codeType.EndUpdate();

			//入力部分の位置を調整
			this.groupBox4.Location = this.groupBox3.Location;

			// groupBox4 has been moved onto groupBox3's position above, and MaskCtrl shows only
			// one of the two, so the merge list takes the input box's place; the input box starts
			// in half-width alphanumeric IME mode.
			this.textBox1.ImeMode = ImeMode.Alpha;
		}

		/// <summary>
		/// パネルを初期化します
		/// </summary>
		/// <param name="parts">CFTバーコードを内部要素に持つ枠</param>
		/// <param name="columnNames">列名</param>
		public void Initialize(DataFrame parts, string[] columnNames)
		{
			// Set first so the CheckedChanged, SelectedIndexChanged and TextChanged events raised
			// by the assignments below return early instead of writing back into the barcode.
			this._initializing = true;

			this._parts = parts;
			this._columnNames = columnNames;
			// This cast throws InvalidCastException if the frame's internal part is not a
			// FieldBarcodeCft; the handlers make the same cast.
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;

			// When DataType is one of these three values, exactly one of the three buttons ends up
			// checked.
			this.radioButton1.Checked = barcode.DataType == DataTypes.Fix;
			this.insertionRadioButton.Checked = barcode.DataType == DataTypes.Variable;
			this.macroRadioButton.Checked = barcode.DataType == DataTypes.Macro;

			int index = (int)barcode.BarcodeType;
			// An enum value outside the nine display names leaves nothing selected; e.g.
			// BarcodeType 7 selects "Code128", while 9 gives -1.
			this.codeType.SelectedIndex = (index >= 0 && index < barcodeTypes.Length) ? index : -1;

			// In macro mode the input box shows the evaluated result, MacroAns, and MaskCtrl
			// disables it; the expression itself goes to its own box.
			if (barcode.DataType == DataTypes.Macro)
			{
				this.textBox1.Text = barcode.MacroAns;
				this.macroValueTextBox.Text = barcode.MacroExpression;
			}
			else
			{
				this.textBox1.Text = barcode.FixedText;
			}

			//差し込みリストの設定
			this.insertionListBox.Items.Clear();
			// With a null column list the merge list stays empty, and nothing can be selected in
			// it.
			if (_columnNames != null)
			{
				this.insertionListBox.Items.AddRange(_columnNames);
			}
			this.insertionListBox.SelectedIndex = -1;
			if (barcode.DataType == DataTypes.Variable && _columnNames != null)
			{
				// Frame column indexes count from DataColumnFirstIndex; e.g. with a first data
				// index of 2, ColumnIndex 5 selects list item 3. A result out of range selects
				// nothing.
				int i = this._parts.ColumnIndex - ConfigSettings.FrameTable.DataColumnFirstIndex;
				this.insertionListBox.SelectedIndex = (i >= 0 && i < this.insertionListBox.Items.Count) ? i : -1;
			}

			// Runs while _initializing is still set and after every value is loaded, so the
			// visible groups match the barcode's DataType.
			this.MaskCtrl();

			this._initializing = false;
		}

		/// <summary>
		/// データ種類が変更された時の処理です
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			RadioButton button = sender as RadioButton;
			// Switching options raises CheckedChanged both on the button turning off and on the
			// one turning on; only the checked one is handled, so the barcode is updated once.
			if (button == null || !button.Checked)
			{
				return;
			}

			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;

			// Brackets the change so the frame treats it as one update, which EndUpdate(true)
			// closes.
			this._parts.BeginUpdate();
			if (sender == this.radioButton1)
			{
				barcode.DataType = DataTypes.Fix;
				// FixedText is read after UpdateCode, so the box shows the value as it stands once
				// the code has been regenerated.
				barcode.UpdateCode();
				this.textBox1.Text = barcode.FixedText;
				// 固定値は枠線を描きません
				this._parts.Stroke = EvvoDex.Core.Common.Pens.Transparent;
			}
			else if (sender == this.insertionRadioButton)
			{
				barcode.DataType = DataTypes.Variable;
				// 差し込みは枠のテキストを表示します
				barcode.VariableText = this._parts.Text;
				// Merge and macro frames get the frame's default pen, which undoes the transparent
				// stroke set for fixed data.
				this._parts.Stroke = ConfigSettings.FrameBase.DefaultPen;
			}
			else if (sender == this.macroRadioButton)
			{
				barcode.DataType = DataTypes.Macro;
				// Switching to macro applies the expression already in the macro box and shows its
				// result in the disabled input box.
				barcode.MacroExpression = this.macroValueTextBox.Text;
				this.textBox1.Text = barcode.MacroAns;
				this._parts.Stroke = ConfigSettings.FrameBase.DefaultPen;
			}
			this._parts.EndUpdate(true);

			// Runs after EndUpdate so the visible groups follow the new DataType.
			this.MaskCtrl();
		}

		/// <summary>
		/// コード種類が変更された時の処理です
		/// </summary>
		private void codeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and that cannot be mapped to a type.
			if (this._initializing || this.codeType.SelectedIndex < 0)
			{
				return;
			}
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;
			BarcodeTypes type = (BarcodeTypes)this.codeType.SelectedIndex;
			// Choosing the current type again returns here, so the bar width is not reset to the
			// type's default.
			if (type == barcode.BarcodeType)
			{
				return;
			}

			this._parts.BeginUpdate();
			barcode.BarcodeType = type;
			// 種類ごとの既定のバー幅にし、データを新しい種類で設定し直します
			barcode.SetTypeChecngeDefaultBarWidth();
			barcode.UpdateCode();
			// Bounds are copied from the frame after UpdateCode, so the barcode keeps the frame's
			// rectangle whatever the regenerated code holds.
			barcode.Bounds = this._parts.Bounds;
			this._parts.EndUpdate(true);
		}

		/// <summary>
		/// 入力データが変更された時の処理です
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;
			// Only fixed data is written back; in macro mode code fills this box from MacroAns,
			// and that TextChanged must not overwrite FixedText.
			if (barcode.DataType == DataTypes.Fix)
			{
				this._parts.BeginUpdate();
				barcode.FixedText = this.textBox1.Text;
				this._parts.EndUpdate(true);
			}
		}

		/// <summary>
		/// 入力データのキー入力を、コード種類に使える文字と長さに限ります
		/// </summary>
		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;
			// The filter applies only when the type index falls within barCodeIputInfo, and
			// otherwise every key is accepted; the text length and selection length let the check
			// allow for the selected text that the key will replace.
			if ((int)barcode.BarcodeType < FieldBarcodeCft.barCodeIputInfo.Length &&
				!barcode.isValidChar(e.KeyChar, this.textBox1.TextLength, this.textBox1.SelectionLength))
			{
				// Setting Handled drops the character before it reaches the text box.
				e.Handled = true;
			}
		}

		/// <summary>
		/// 差し込み列が選択された時の処理です
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this._initializing || this.insertionListBox.SelectedItem == null)
			{
				return;
			}
			// 項目は "番号: 列名" の形で、": " の後ろを列名とします
			string work = this.insertionListBox.SelectedItem.ToString();
			// e.g. "3: Name" gives pos 1 and the column name "Name"; the frame's column is set
			// directly, without BeginUpdate and EndUpdate.
			int pos = work.IndexOf(": ");
			this._parts.ColumnName = work.Substring(pos + 2);
		}

		/// <summary>
		/// マクロ式が変更された時の処理です
		/// </summary>
		private void macroValueTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;
			if (barcode.DataType == DataTypes.Macro)
			{
				this._parts.BeginUpdate();
				barcode.MacroExpression = this.macroValueTextBox.Text;
				this._parts.EndUpdate(true);
				// Set after EndUpdate, so the box shows the result of the new expression.
				this.textBox1.Text = barcode.MacroAns;
			}
		}

		/// <summary>
		/// マクロの編集ボタンが押された時の処理です
		/// </summary>
		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			MacroWizardDialog dialog = new MacroWizardDialog();
			dialog.ColumnNames = this._columnNames;
			dialog.OneLineData = this.OneLineData;
			// プレビューで使う現在の差し込みレコードのフィールド名とデータ
			System.Collections.ArrayList fieldDatas = null;
			System.Collections.ArrayList fieldNames = null;
			// Replaces both lists with the current merge record's field names and values, which
			// the wizard uses for its preview.
			AppShareCommand.ChangeFieldData(ref fieldDatas, ref fieldNames);
			dialog.FieldNames = fieldNames;
			dialog.FieldDatas = fieldDatas;
			dialog.MacroExpression = this.macroValueTextBox.Text;
			// Only OK writes back; setting macroValueTextBox.Text fires
			// macroValueTextBox_TextChanged, which applies the expression when DataType is Macro.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				this.macroValueTextBox.Text = dialog.MacroExpression;
			}
		}

		/// <summary>
		/// データ種類に合わせてコントロールを切り替えます
		/// </summary>
		private void MaskCtrl()
		{
			FieldBarcodeCft barcode = (FieldBarcodeCft)this._parts.InternalParts;
			// Macro counts as fixed for layout: it shows the input group (disabled, holding the
			// result) and the macro box, while only merge data shows the column list.
			bool bFix = barcode.DataType == DataTypes.Fix || barcode.DataType == DataTypes.Macro;
			bool bMacro = barcode.DataType == DataTypes.Macro;

			this.groupBox3.Visible = bFix;
			this.textBox1.Enabled = !bMacro;
			this.groupBox4.Visible = !bFix;
			this.btnWizard.Visible = bMacro;
			this.changeValueGroupBox.Visible = bMacro;
		}

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.insertionRadioButton = new System.Windows.Forms.RadioButton();
			this.macroRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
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
			this.groupBox1.Controls.Add(this.radioButton1);
			this.groupBox1.Controls.Add(this.macroRadioButton);
			this.groupBox1.Controls.Add(this.insertionRadioButton);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 51);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "データ種類";
			// 
			// codeType
			// 
			this.codeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.codeType.FormattingEnabled = true;
			this.codeType.Location = new System.Drawing.Point(16, 19);
			this.codeType.Name = "codeType";
			this.codeType.Size = new System.Drawing.Size(189, 20);
			this.codeType.TabIndex = 0;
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
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(9, 20);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(209, 19);
			this.textBox1.TabIndex = 0;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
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
			// insertionListBox
			// 
			this.insertionListBox.FormattingEnabled = true;
			this.insertionListBox.ItemHeight = 12;
			this.insertionListBox.Location = new System.Drawing.Point(9, 19);
			this.insertionListBox.Name = "insertionListBox";
			this.insertionListBox.Size = new System.Drawing.Size(205, 148);
			this.insertionListBox.TabIndex = 0;
			this.insertionListBox.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.insertionListBox);
			this.groupBox4.Location = new System.Drawing.Point(3, 177);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(224, 179);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "差し込み列";
			// 
			// macroValueTextBox
			// 
			this.macroValueTextBox.Location = new System.Drawing.Point(9, 20);
			this.macroValueTextBox.Multiline = true;
			this.macroValueTextBox.Name = "macroValueTextBox";
			this.macroValueTextBox.Size = new System.Drawing.Size(209, 67);
			this.macroValueTextBox.TabIndex = 0;
			this.macroValueTextBox.TextChanged += new System.EventHandler(this.macroValueTextBox_TextChanged);
			// 
			// changeValueGroupBox
			// 
			this.changeValueGroupBox.Controls.Add(this.macroValueTextBox);
			this.changeValueGroupBox.Location = new System.Drawing.Point(3, 177);
			this.changeValueGroupBox.Name = "changeValueGroupBox";
			this.changeValueGroupBox.Size = new System.Drawing.Size(224, 97);
			this.changeValueGroupBox.TabIndex = 4;
			this.changeValueGroupBox.TabStop = false;
			this.changeValueGroupBox.Text = "マクロ式";
			this.changeValueGroupBox.Visible = false;
			// 
			// btnWizard
			// 
			this.btnWizard.Location = new System.Drawing.Point(66, 286);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new System.Drawing.Size(86, 23);
			this.btnWizard.TabIndex = 5;
			this.btnWizard.Text = "マクロの編集";
			this.btnWizard.UseVisualStyleBackColor = true;
			this.btnWizard.Visible = false;
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// BarcodeCommonPanelCFT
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
			this.Name = "BarcodeCommonPanelCFT";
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

		private IContainer components = null;
		private RadioButton radioButton1;
		private RadioButton insertionRadioButton;
		private RadioButton macroRadioButton;
		private GroupBox groupBox1;
		private ComboBox codeType;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private TextBox textBox1;
		private GroupBox groupBox4;
		private ListBox insertionListBox;
		private Button btnWizard;
		private GroupBox changeValueGroupBox;
		private TextBox macroValueTextBox;

		#endregion
	}
}
