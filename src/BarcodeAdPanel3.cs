/*
 * Provides a Windows Forms panel that edits the MaxiCode, Data Matrix and GS1 DataBar/Composite
 * settings of a BarcodeAd. Initialize must be called first. It stores the object and shows only
 * the group box for its CodeType. It then loads the current values into the controls, all while
 * _initializing is set, so the change handlers do not write back. After that, each handler writes
 * its edited value straight into the shared _parts. The combo box and check box handlers also call
 * maskControls(false) to refresh which controls are enabled, while each control's Tag lists the
 * code types it applies to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Library.Barcode;
using QRMAKERADLib;

namespace EvvoDex.Template
{
	public class BarcodeAdPanel3: UserControl
	{
		private IContainer components;
		private GroupBox gs1GroupBox;
		private NumericUpDown rssHeight;
		private GroupBox dataMatrixGroupBox;
		private CheckBox qrVersionAuto;
		private NumericUpDown qrVersion;
		private ComboBox dmxModel;
		private GroupBox maxiGroupBox;
		private ComboBox maxiCodeMode;
		private ComboBox comboBoxRssExpColumn;
		private Label label3;
		private Label label8;

		/// <summary>
		/// Set only inside Initialize; without it, assigning SelectedItem or Value there would fire
		/// the handlers and overwrite _parts with half-loaded values.
		/// </summary>
		private bool _initializing;
		private BarcodeAd _parts;

		private const short rssExpColumnDefault = 4;

		/// <summary>
		/// Top-left slot that a lone visible group box is moved to, so it does not sit below hidden
		/// boxes.
		/// </summary>
		private Point grouBoxDefLoc = new Point(3, 3);

		public BarcodeAdPanel3()
		{
			InitializeComponent();
			// The designer's text items are replaced with the enum values themselves, so
			// SelectedItem holds an enum and the casts in comboBoxes_SelectedIndexChanged work;
			// the copy into object[] is needed because AddRange takes object[].
			Array enumAry = Enum.GetValues(typeof(enumMaxiCodeMode));
			int arrayLength = enumAry.Length;
			object[] cloneAry = new object[arrayLength];
			Array.Copy(enumAry, cloneAry, arrayLength);

			this.maxiCodeMode.BeginUpdate();
			maxiCodeMode.Items.Clear();
			maxiCodeMode.Items.AddRange(cloneAry);
			this.maxiCodeMode.EndUpdate();

			enumAry = Enum.GetValues(typeof(enumDmxModel));
			arrayLength = enumAry.Length;
			cloneAry = new object[arrayLength];
			Array.Copy(enumAry, cloneAry, arrayLength);

			this.dmxModel.BeginUpdate();

			this.dmxModel.Items.Clear();
			this.dmxModel.Items.AddRange(cloneAry);
			this.dmxModel.EndUpdate();

			SetImeMode();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コントロールの初期化

		private void InitializeComponent()
		{
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.gs1GroupBox = new System.Windows.Forms.GroupBox();
			this.comboBoxRssExpColumn = new System.Windows.Forms.ComboBox();
			this.rssHeight = new System.Windows.Forms.NumericUpDown();
			this.dataMatrixGroupBox = new System.Windows.Forms.GroupBox();
			this.qrVersionAuto = new System.Windows.Forms.CheckBox();
			this.qrVersion = new System.Windows.Forms.NumericUpDown();
			this.dmxModel = new System.Windows.Forms.ComboBox();
			this.maxiGroupBox = new System.Windows.Forms.GroupBox();
			this.maxiCodeMode = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label tmpLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label tmpLabel2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label tmpLabel3 = new System.Windows.Forms.Label();
			this.gs1GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rssHeight)).BeginInit();
			this.dataMatrixGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrVersion)).BeginInit();
			this.maxiGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(6, 46);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 12);
			this.label8.TabIndex = 2;
			this.label8.Text = "水平シンボル数";
			// 
			// tmpLabel2
			// 
			tmpLabel2.AutoSize = true;
			tmpLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			tmpLabel2.Location = new System.Drawing.Point(6, 21);
			tmpLabel2.Name = "label2";
			tmpLabel2.Size = new System.Drawing.Size(58, 12);
			tmpLabel2.TabIndex = 0;
			tmpLabel2.Text = "モデル番号";
			// 
			// tmpLabel
			// 
			tmpLabel.AutoSize = true;
			tmpLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			tmpLabel.Location = new System.Drawing.Point(6, 21);
			tmpLabel.Name = "label1";
			tmpLabel.Size = new System.Drawing.Size(58, 12);
			tmpLabel.TabIndex = 0;
			tmpLabel.Text = "モデル番号";
			// 
			// tmpLabel3
			// 
			tmpLabel3.AutoSize = true;
			tmpLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			tmpLabel3.Location = new System.Drawing.Point(6, 21);
			tmpLabel3.Name = "label6";
			tmpLabel3.Size = new System.Drawing.Size(45, 12);
			tmpLabel3.TabIndex = 0;
			tmpLabel3.Text = "バー高さ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(6, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "バージョン";
			// 
			// gs1GroupBox
			// 
			this.gs1GroupBox.Controls.Add(this.comboBoxRssExpColumn);
			this.gs1GroupBox.Controls.Add(this.label8);
			this.gs1GroupBox.Controls.Add(this.rssHeight);
			this.gs1GroupBox.Controls.Add(tmpLabel3);
			this.gs1GroupBox.Location = new System.Drawing.Point(3, 203);
			this.gs1GroupBox.Name = "gs1GroupBox";
			this.gs1GroupBox.Size = new System.Drawing.Size(256, 69);
			this.gs1GroupBox.TabIndex = 3;
			this.gs1GroupBox.TabStop = false;
			this.gs1GroupBox.Text = "GS1データバー";
			// 
			// comboBoxRssExpColumn
			// 
			this.comboBoxRssExpColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRssExpColumn.FormattingEnabled = true;
			this.comboBoxRssExpColumn.Items.AddRange(new object[] {
            "2",
            "4",
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20"});
			this.comboBoxRssExpColumn.Location = new System.Drawing.Point(100, 43);
			this.comboBoxRssExpColumn.Name = "comboBoxRssExpColumn";
			this.comboBoxRssExpColumn.Size = new System.Drawing.Size(60, 20);
			this.comboBoxRssExpColumn.TabIndex = 4;
			this.comboBoxRssExpColumn.Tag = "RSS, Composite";
			this.comboBoxRssExpColumn.SelectedIndexChanged += new System.EventHandler(this.comboBoxRssExpColumn_SelectedIndexChanged);
			// 
			// rssHeight
			// 
			this.rssHeight.Location = new System.Drawing.Point(100, 19);
			this.rssHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.rssHeight.Name = "rssHeight";
			this.rssHeight.Size = new System.Drawing.Size(60, 19);
			this.rssHeight.TabIndex = 1;
			this.rssHeight.Tag = "RSS, Composite";
			this.rssHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.rssHeight.Value = new decimal(new int[] {
            33,
            0,
            0,
            0});
			this.rssHeight.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.rssHeight.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// dataMatrixGroupBox
			// 
			this.dataMatrixGroupBox.Controls.Add(this.qrVersionAuto);
			this.dataMatrixGroupBox.Controls.Add(this.qrVersion);
			this.dataMatrixGroupBox.Controls.Add(this.label3);
			this.dataMatrixGroupBox.Controls.Add(this.dmxModel);
			this.dataMatrixGroupBox.Controls.Add(tmpLabel2);
			this.dataMatrixGroupBox.Location = new System.Drawing.Point(3, 53);
			this.dataMatrixGroupBox.Name = "dataMatrixGroupBox";
			this.dataMatrixGroupBox.Size = new System.Drawing.Size(256, 69);
			this.dataMatrixGroupBox.TabIndex = 1;
			this.dataMatrixGroupBox.TabStop = false;
			this.dataMatrixGroupBox.Text = "Data Matrix";
			// 
			// qrVersionAuto
			// 
			this.qrVersionAuto.AutoSize = true;
			this.qrVersionAuto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.qrVersionAuto.Location = new System.Drawing.Point(166, 45);
			this.qrVersionAuto.Name = "qrVersionAuto";
			this.qrVersionAuto.Size = new System.Drawing.Size(48, 16);
			this.qrVersionAuto.TabIndex = 4;
			this.qrVersionAuto.Tag = "QR, DataMatrix";
			this.qrVersionAuto.Text = "自動";
			this.qrVersionAuto.UseVisualStyleBackColor = true;
			this.qrVersionAuto.CheckedChanged += new System.EventHandler(this.checkBoxes_CheckedChanged);
			// 
			// qrVersion
			// 
			this.qrVersion.Location = new System.Drawing.Point(100, 44);
			this.qrVersion.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.qrVersion.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.qrVersion.Name = "qrVersion";
			this.qrVersion.Size = new System.Drawing.Size(60, 19);
			this.qrVersion.TabIndex = 3;
			this.qrVersion.Tag = "QR, DataMatrix";
			this.qrVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.qrVersion.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.qrVersion.ValueChanged += new System.EventHandler(this.numericUpDowns_ValueChanged);
			this.qrVersion.Enter += new System.EventHandler(this.numericUpDowns_Enter);
			// 
			// dmxModel
			// 
			this.dmxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dmxModel.FormattingEnabled = true;
			this.dmxModel.Items.AddRange(new object[] {
            "L（7%）",
            "M（15%）",
            "Q（25%）",
            "H（30%）"});
			this.dmxModel.Location = new System.Drawing.Point(100, 18);
			this.dmxModel.Name = "dmxModel";
			this.dmxModel.Size = new System.Drawing.Size(130, 20);
			this.dmxModel.TabIndex = 1;
			this.dmxModel.Tag = "DataMatrix";
			this.dmxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// maxiGroupBox
			// 
			this.maxiGroupBox.Controls.Add(this.maxiCodeMode);
			this.maxiGroupBox.Controls.Add(tmpLabel);
			this.maxiGroupBox.Location = new System.Drawing.Point(3, 3);
			this.maxiGroupBox.Name = "maxiGroupBox";
			this.maxiGroupBox.Size = new System.Drawing.Size(256, 44);
			this.maxiGroupBox.TabIndex = 0;
			this.maxiGroupBox.TabStop = false;
			this.maxiGroupBox.Text = "Maxi Code";
			// 
			// maxiCodeMode
			// 
			this.maxiCodeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxiCodeMode.FormattingEnabled = true;
			this.maxiCodeMode.Items.AddRange(new object[] {
            "L（7%）",
            "M（15%）",
            "Q（25%）",
            "H（30%）"});
			this.maxiCodeMode.Location = new System.Drawing.Point(100, 18);
			this.maxiCodeMode.Name = "maxiCodeMode";
			this.maxiCodeMode.Size = new System.Drawing.Size(130, 20);
			this.maxiCodeMode.TabIndex = 1;
			this.maxiCodeMode.Tag = "MaxiCode";
			this.maxiCodeMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxes_SelectedIndexChanged);
			// 
			// BarcodeAdPanel3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.dataMatrixGroupBox);
			this.Controls.Add(this.maxiGroupBox);
			this.Controls.Add(this.gs1GroupBox);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "BarcodeAdPanel3";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(265, 278);
			this.gs1GroupBox.ResumeLayout(false);
			this.gs1GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rssHeight)).EndInit();
			this.dataMatrixGroupBox.ResumeLayout(false);
			this.dataMatrixGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrVersion)).EndInit();
			this.maxiGroupBox.ResumeLayout(false);
			this.maxiGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion コントロールの初期化

		/// <summary>Initialize panel in parameters</summary>
		/// <param name="parts">target Parts</param>
		public void Initialize(BarcodeAd parts)
		{
			_initializing = true;

			_parts = parts;

			switch (_parts.CodeType)
			{
				case enumCodeType.MaxiCode:
					maxiGroupBox.Visible = true;
					dataMatrixGroupBox.Visible = false;
					gs1GroupBox.Visible = false;
					break;
				case enumCodeType.DataMatrix:
					maxiGroupBox.Visible = false;
					dataMatrixGroupBox.Visible = true;
					// The Maxi box is hidden here, so the Data Matrix box moves up from its
					// designer position to the top.
					dataMatrixGroupBox.Location = grouBoxDefLoc;
					gs1GroupBox.Visible = false;
					break;
				case enumCodeType.Composite:
				case enumCodeType.RSS:
					maxiGroupBox.Visible = false;
					dataMatrixGroupBox.Visible = false;
					gs1GroupBox.Visible = true;
					gs1GroupBox.Location = grouBoxDefLoc;
					// Items are strings, so the stored column count is compared in its string
					// form; a stored 5, for example, matches nothing and is reset to 4 in _parts
					// as well.
					bool match = comboBoxRssExpColumn.Items.Contains(_parts.RssExpColumn.ToString());
					if (match)
					{
						this.comboBoxRssExpColumn.SelectedItem = _parts.RssExpColumn.ToString();
					}
					else
					{
						// 一致する項目がない場合は、デフォルト値を設定する。
						_parts.RssExpColumn = 4;
						this.comboBoxRssExpColumn.SelectedItem = _parts.RssExpColumn.ToString();
					}

					// NumericUpDown throws if the value is outside Minimum..Maximum; rssHeight has
					// Minimum 1 and the default Maximum of 100.
					rssHeight.Value = _parts.RssHeight;
					break;
				default:
					maxiGroupBox.Visible = false;
					dataMatrixGroupBox.Visible = false;
					gs1GroupBox.Visible = false;
					break;
			}

			// These are loaded for every code type, whichever group box is visible.
			maxiCodeMode.SelectedItem = _parts.MaxiCodeMode;
			dmxModel.SelectedItem = _parts.DmxModel;
			// A QRversion of 0 means automatic; the spinner then just shows its Minimum, 1.
			qrVersionAuto.Checked = _parts.QRversion == 0;
			this.qrVersion.Value = qrVersionAuto.Checked ? qrVersion.Minimum : _parts.QRversion;

			// Runs after all values are loaded, because enabling depends on qrVersionAuto.Checked
			// and on _parts.
			maskControls(true);

			_initializing = false;
		}

		/// <summary>
		/// Handle SelectedIndexChanged event on comboboxes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == this.maxiCodeMode)
			{
				_parts.MaxiCodeMode = ((enumMaxiCodeMode)maxiCodeMode.SelectedItem);
			}
			else if (sender == this.dmxModel)
			{
				_parts.DmxModel = (enumDmxModel)this.dmxModel.SelectedItem;
				// Changing the model changes the allowed version range, so the spinner's Maximum
				// is recomputed at once.
				setDataMatrixControls();
			}

			maskControls(false);
		}

		/// <summary>
		/// Handle ValueChanged event on NumericUpDown inputs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void numericUpDowns_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == this.qrVersion)
			{
				_parts.QRversion = Convert.ToInt16(qrVersion.Value);
			}
			else if (sender == this.rssHeight)
			{
				_parts.RssHeight = Convert.ToInt16(this.rssHeight.Value);
			}
		}

		/// <summary>
		/// Handle Enter event on NumericUpDown inputs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void numericUpDowns_Enter(object sender, EventArgs e)
		{
			if (sender == this.qrVersion)
			{
				// Selects the whole text on entry, so typing replaces the number instead of
				// inserting into it.
				this.qrVersion.Select(0, this.qrVersion.Text.Length);
			}
			else if (sender == this.rssHeight)
			{
				this.rssHeight.Select(0, this.rssHeight.Text.Length);
			}
		}

		/// <summary>
		/// Handle CheckedChanged event on checkboxes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxes_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (sender == this.qrVersionAuto)
			{
				// Checking stores 0 (automatic); unchecking stores whatever value the spinner
				// currently shows.
				_parts.QRversion = Convert.ToInt16(qrVersionAuto.Checked ? 0 : qrVersion.Value);
			}

			maskControls(false);
		}

		/// <summary>Set maximum value of DataMatrix Version</summary>
		private void setDataMatrixControls()
		{
			// The version spinner is shared through its Tag with QR, but its limit is only
			// adjusted for Data Matrix.
			if (_parts.CodeType != enumCodeType.DataMatrix)
				return;

			// For example, model eDmM gives a maximum of 6, and every other model gives 24.
			decimal limitVersion = 24;

			if (_parts.DmxModel == enumDmxModel.eDmM)
			{
				limitVersion = 6;
			}
			this.qrVersion.Maximum = limitVersion;
		}

		/// <summary>
		/// Enable panel controls
		/// </summary>
		/// <param name="isInit"></param>
		private void maskControls(bool isInit)
		{
			// The first pass sets enabling by Tag and the version limit; later calls only refresh
			// the states that depend on current values.
			if (isInit)
			{
				maskControls(this.dataMatrixGroupBox);
				maskControls(this.maxiGroupBox);
				maskControls(this.gs1GroupBox);

				setDataMatrixControls();
			}

			switch (_parts.CodeType)
			{
				case enumCodeType.DataMatrix:				// DataMatrix
					this.qrVersion.Enabled = !qrVersionAuto.Checked;
					this.label3.Enabled = qrVersion.Enabled;
					break;

				case enumCodeType.RSS:				// GS1 データバー
					// The horizontal symbol count applies only to the expanded model, and its
					// label follows the combo box.
					comboBoxRssExpColumn.Enabled = _parts.RssModel == enumRSSModel.eRSSExpanded;
					label8.Enabled = comboBoxRssExpColumn.Enabled;
					break;

				case enumCodeType.Composite:				// 合成シンボル
					switch (_parts.CompositeModel)
					{
						case enumCompositeModel.eCompositeRSSExpanded:			// RSS-Expanded
						case enumCompositeModel.eCompositeRSSExpandedStacked:	// RSS-Expanded Stacked
							comboBoxRssExpColumn.Enabled = true;
							label8.Enabled = comboBoxRssExpColumn.Enabled;
							break;
						default:
							comboBoxRssExpColumn.Enabled = false;
							label8.Enabled = comboBoxRssExpColumn.Enabled;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Search controls in container, for each control, enable / disable control according to given tag value
		/// </summary>
		/// <param name="searchControl">Container</param>
		private void maskControls(Control searchControl)
		{
			bool enable;
			// Only direct children are checked; untagged controls such as labels are always
			// enabled.
			foreach (Control control in searchControl.Controls)
			{
				enable = false;

				if (control.Tag == null)
				{
					enable = true;
				}
				else
				{
					string controlTag = control.Tag.ToString();

					string[] codeTypes = controlTag.Split(',');
					foreach (string name in codeTypes)
					{
						// Each comma-separated name must be an enumCodeType member, or Enum.Parse
						// throws.
						enumCodeType ct = (enumCodeType)Enum.Parse(typeof(enumCodeType), name);
						if (ct == _parts.CodeType)
						{
							enable = true;
							break;
						}
					}
				}
				control.Enabled = enable;
			}
		}

		/// <summary>
		/// Handle SelectedIndexChanged event for ComboBoxRssExpColumn
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxRssExpColumn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			short selectedRssExpColumn;
			// Items are strings; with no selection SelectedItem is null, TryParse fails and
			// RssExpColumn keeps its value.
			bool isParse = Int16.TryParse(comboBoxRssExpColumn.SelectedItem as string, out selectedRssExpColumn);
			if (isParse)
			{
				_parts.RssExpColumn = selectedRssExpColumn;
			}
		}

		/// <summary>
		/// Set IME Mode
		/// </summary>
		private void SetImeMode()
		{
			// Numeric inputs are put in alphanumeric IME mode so digits are typed directly.
			this.qrVersion.ImeMode = ImeMode.Alpha;
			this.rssHeight.ImeMode = ImeMode.Alpha;
		}
	}
}
