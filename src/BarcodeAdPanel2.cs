/*
 * Edits the QR and PDF417 settings of a FieldBarcodeAd through one user control. The constructor
 * fills the combo boxes from enum values, and for CARD_SE it removes the QR model-number row.
 * Initialize must run before any user edit, because every handler reads or writes _parts. While
 * Initialize runs, _initializing stops the handlers from writing back. After that, each change is
 * copied into _parts, and setQrControls and maskControls recompute the version limit, the ECC
 * choices and which controls are enabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EvvoDex.Core.Drawing.Fx20;
using QRMAKERADLib;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template
{
	public partial class BarcodeAdPanel2 : UserControl
	{
		/// <summary>
		/// True while Initialize loads values into the controls, so the change handlers return
		/// without writing partial state back to _parts.
		/// </summary>
		private bool _initializing;
		private FieldBarcodeAd _parts;
		/// <summary>
		/// Holds the enumEccLevel values in enum order; setQrControls rebuilds the eccLevel list
		/// from indexes 0 to 3 of this array.
		/// </summary>
		private Object[] displayEccLevels;

		/// <summary>
		/// Where the PDF417 group box is moved when it is shown alone, which is the same point
		/// qrGroupBox occupies.
		/// </summary>
		private Point grouBoxDefLoc = new Point(3, 3);

		public BarcodeAdPanel2()
		{
			InitializeComponent();

			// モデル番号
			Array a = Enum.GetValues(typeof(enumModelNo));
			int len = a.Length;
			Object[] objList = new Object[len];
			Array.Copy(a, objList, len);
			this.modelNo.BeginUpdate();
			this.modelNo.Items.Clear();
			this.modelNo.Items.AddRange(objList);
			this.modelNo.EndUpdate();

			// 誤り訂正レベル
			a = Enum.GetValues(typeof(enumEccLevel));
			len = a.Length;
			displayEccLevels = new Object[len];
			Array.Copy(a, displayEccLevels, len);
			this.eccLevel.BeginUpdate();
			this.eccLevel.Items.Clear();
			this.eccLevel.Items.AddRange(displayEccLevels);
			this.eccLevel.EndUpdate();

			// PDF417 モデル番号
			a = Enum.GetValues(typeof(enumPDF417Model));
			len = a.Length;
			objList = new Object[len];
			Array.Copy(a, objList, len);
			this.pdf417Model.BeginUpdate();
			this.pdf417Model.Items.Clear();
			this.pdf417Model.Items.AddRange(objList);
			this.pdf417Model.EndUpdate();

			// PDF417 段高さ
			a = Enum.GetValues(typeof(enumPDF417HWratio));
			len = a.Length;
			objList = new Object[len];
			Array.Copy(a, objList, len);
			this.pdf417HWratio.BeginUpdate();
			this.pdf417HWratio.Items.Clear();
			this.pdf417HWratio.Items.AddRange(objList);
			this.pdf417HWratio.EndUpdate();

			// PDF417 エラー訂正レベル
			a = Enum.GetValues(typeof(enumPDF417Ecc));
			len = a.Length;
			objList = new Object[len];
			Array.Copy(a, objList, len);
			this.pdf417Ecc.BeginUpdate();
			this.pdf417Ecc.Items.Clear();
			this.pdf417Ecc.Items.AddRange(objList);
			this.pdf417Ecc.EndUpdate();

			// Removes the model row and closes the gap: offset is the version row's Y minus the
			// model row's Y (44 - 18 = 26), so each remaining control moves up 26 and the box
			// shrinks from 119 to 93 high.
			if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				Point l = qrVersion.Location;
				int offset = l.Y - modelNo.Location.Y;
				qrGroupBox.Controls.Remove(modelNo);
				qrGroupBox.Controls.Remove(label1);
				foreach (Control c in qrGroupBox.Controls)
				{
					Point p = c.Location;
					p = new Point(p.X, c.Location.Y);
					p.Y -= offset;
					c.Location = p;
				}
				{
					Size s = qrGroupBox.Size;
					s = new Size(s.Width, qrGroupBox.Size.Height);
					s.Height -= offset;
					qrGroupBox.Size = s;
				}
			}

			// 半角しか受け付けない
			SetImeMode();
		}

        /// <summary>
        /// The code type decides which group box is visible; DataMatrix and unknown types hide both
        /// boxes.
        /// </summary>
        public void Initialize(FieldBarcodeAd parts)
		{
			_initializing = true;

			_parts = parts;

            switch (_parts.CodeType)
            {
                case enumCodeType.QR:
                    qrGroupBox.Visible = true;
                    pdf417GroupBox.Visible = false;
                    break;
                case enumCodeType.PDF417:
                    qrGroupBox.Visible = false;
                    pdf417GroupBox.Visible = true;
                    pdf417GroupBox.Location = grouBoxDefLoc;
                    break;
                case enumCodeType.DataMatrix:
                default:
                    qrGroupBox.Visible = false;
                    pdf417GroupBox.Visible = false;
                    break;
            }

			// モデル番号
			modelNo.SelectedItem = _parts.ModelNo;

			// バージョン
			qrVersionAuto.Checked = (_parts.QRversion == 0);

			// バージョン
			// コンボボックスとの兼ね合いから文字列で格納する
			// 変換失敗した場合は最大値を表示する
			try
			{
				// A QRversion of 0 means automatic, and the minimum (1) is shown as a placeholder;
				// if setting the text throws, both the control and _parts take the current
				// Maximum.
				qrVersion.Text = qrVersionAuto.Checked ? qrVersion.Minimum.ToString() : _parts.QRversion.ToString();
			}
			catch
			{
				qrVersion.Value = qrVersion.Maximum;
				_parts.QRversion = (Int16)qrVersion.Maximum;
			}

			
			// エラー訂正レベル
			eccLevel.SelectedItem = _parts.EccLevel;

			// バイナリデータを含む
			ContainBinaryCheckBox.Checked = parts.ContainBinary;

			// モデル番号
			pdf417Model.SelectedItem = _parts.PDF417Model;

			// 段数
			pdf417RowAuto.Checked = (_parts.PDF417Row == 0);
			// A value of 0 means automatic here too, so the control shows its minimum of 3; any
			// stored value outside 3 to 90 makes the Value setter throw.
			pdf417Row.Value = pdf417RowAuto.Checked ? pdf417Row.Minimum : _parts.PDF417Row;

			// 桁数
			pdf417ColumnAuto.Checked = (_parts.PDF417Column == 0);
			pdf417Column.Value = pdf417ColumnAuto.Checked ? pdf417Column.Minimum : _parts.PDF417Column;

			// 段高さ
			pdf417HWratio.SelectedItem = _parts.PDF417HWratio;

			// 縦横比
			pdf417XYratio.Value = _parts.PDF417XYratio;

			// エラー訂正レベル
			pdf417Ecc.SelectedItem = _parts.PDF417Ecc;

			// Runs while _initializing is still true, so list rebuilds and Maximum changes made by
			// setQrControls do not trigger write-backs.
			maskControls(true);

			_initializing = false;
		}

		/// <summary>
		/// Routes by sender and stores the selected enum in _parts; a QR model change also
		/// re-limits the version and the ECC list.
		/// </summary>
		private void comboBoxes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// モデル番号
			if (sender == modelNo)
			{
				_parts.ModelNo = (enumModelNo)modelNo.SelectedItem;
				setQrControls();
				return;
			}

			// エラー訂正レベル
			if (sender == eccLevel)
			{
				_parts.EccLevel = (enumEccLevel)eccLevel.SelectedItem;
				return;
			}

			// モデル番号
			if (sender == pdf417Model)
			{
				_parts.PDF417Model = (enumPDF417Model)pdf417Model.SelectedItem;
				return;
			}

			// 段高さ
			if (sender == pdf417HWratio)
			{
				_parts.PDF417HWratio = (enumPDF417HWratio)pdf417HWratio.SelectedItem;
				return;
			}

			// エラー訂正レベル
			if (sender == pdf417Ecc)
			{
				_parts.PDF417Ecc = (enumPDF417Ecc)pdf417Ecc.SelectedItem;
				return;
			}
		}

		/// <summary>
		/// Converts the decimal value to Int16; the designer ranges (up to 90) fit easily.
		/// </summary>
		private void numericUpDowns_ValueChanged(object sender, System.EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// バージョン
			if (sender == qrVersion)
			{
				_parts.QRversion = Convert.ToInt16(qrVersion.Value);
				setQrControls();
			}

			// 段数
			else if (sender == pdf417Row)
			{
				_parts.PDF417Row = Convert.ToInt16(pdf417Row.Value);
			}

			// 桁数
			else if (sender == pdf417Column)
			{
				_parts.PDF417Column = Convert.ToInt16(pdf417Column.Value);
			}

			// 縦横比
			else if (sender == pdf417XYratio)
			{
				_parts.PDF417XYratio = Convert.ToInt16(pdf417XYratio.Value);
			}
		}
		/// <summary>
		/// Selects the whole text on focus, so typing replaces the number instead of appending to
		/// it.
		/// </summary>
		private void numericUpDowns_Enter(object sender, System.EventArgs e)
		{
			if (sender == qrVersion)
			{
				qrVersion.Select(0, qrVersion.Text.Length);
			}
			else if (sender == pdf417Row)
			{
				pdf417Row.Select(0, pdf417Row.Text.Length);
			}
			else if (sender == pdf417Column)
			{
				pdf417Column.Select(0, pdf417Column.Text.Length);
			}
			else if (sender == pdf417XYratio)
			{
				pdf417XYratio.Select(0, pdf417XYratio.Text.Length);
			}
		}

		/// <summary>
		/// A checked Auto box stores 0 in _parts, and an unchecked one stores the control's current
		/// value; afterwards only the enabled states are refreshed.
		/// </summary>
		private void checkBoxes_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// バージョン 自動
			if (sender == qrVersionAuto)
			{
				_parts.QRversion = Convert.ToInt16(qrVersionAuto.Checked ? 0 : qrVersion.Value);
				setQrControls();
			}

			// 段数 自動
			else if (sender == pdf417RowAuto)
			{
				_parts.PDF417Row = Convert.ToInt16(pdf417RowAuto.Checked ? 0 : pdf417Row.Value);
			}

			// 桁数 自動
			else if (sender == pdf417ColumnAuto)
			{
				_parts.PDF417Column = Convert.ToInt16(pdf417ColumnAuto.Checked ? 0 : pdf417Column.Value);
			}

			maskControls(false);
		}

		// QRCode設定値から動的にコンボボックスを制御する
		private void setQrControls()
		{
			// Does nothing unless the code type is QR, because these limits apply only to QR.
			if (_parts.CodeType != enumCodeType.QR)
			{
				return;
			}

			// Model 1 allows up to 14, model 2 up to 40 and model 3 up to 4; any other model keeps
			// 40. Lowering Maximum clamps qrVersion.Value.
			decimal maxVersion = 40;
			switch (_parts.ModelNo)
			{
				case enumModelNo.modelNo1: maxVersion = 14; break;
				case enumModelNo.modelNo2: maxVersion = 40; break;
				case enumModelNo.modelNo3: maxVersion = 4; break;
			}
			qrVersion.Maximum = maxVersion;

			// Remembers the current choice so it can be restored after the list is rebuilt.
			enumEccLevel nowEccLevel = (enumEccLevel)eccLevel.SelectedItem;

			eccLevel.Items.Clear();
			if (_parts.ModelNo != enumModelNo.modelNo3)
			{
				eccLevel.Items.Add(displayEccLevels[0]);
				eccLevel.Items.Add(displayEccLevels[1]);
				eccLevel.Items.Add(displayEccLevels[2]);
				eccLevel.Items.Add(displayEccLevels[3]);
			}
			else
			{
				// For model 3 the choices grow with the version: 1 gives L, 2 or 3 give L and M,
				// and 4 gives L, M and Q; 0 (automatic) falls to the default and gets all four.
				switch (_parts.QRversion)
				{
					case 1:
						eccLevel.Items.Add(displayEccLevels[0]);
						break;
					case 2:
					case 3:
						eccLevel.Items.Add(displayEccLevels[0]);
						eccLevel.Items.Add(displayEccLevels[1]);
						break;
					case 4:
						eccLevel.Items.Add(displayEccLevels[0]);
						eccLevel.Items.Add(displayEccLevels[1]);
						eccLevel.Items.Add(displayEccLevels[2]);
						break;
					default:
						eccLevel.Items.Add(displayEccLevels[0]);
						eccLevel.Items.Add(displayEccLevels[1]);
						eccLevel.Items.Add(displayEccLevels[2]);
						eccLevel.Items.Add(displayEccLevels[3]);
						break;
				}
			}
			// If the old level is no longer listed, the first item is chosen instead. For example,
			// model 3 at version 2 with H selected ends up on L.
			eccLevel.SelectedItem = nowEccLevel;

			if (eccLevel.SelectedItem == null)
			{
				eccLevel.SelectedIndex = 0;
			}
		}

		// 未使用コントロールのマスク処理
		private void maskControls(bool isInit)
		{
			// Only the initial pass enables or disables the controls by tag and then refreshes the
			// QR limits.
			if (isInit == true)
			{
				// 各コントロールをマスクをする。
				maskControls(qrGroupBox);
				maskControls(pdf417GroupBox);

                setQrControls();
			}

			// Controls whose Auto box is checked are disabled, and their labels follow them.
			switch (_parts.CodeType)
			{
				case enumCodeType.QR:
					// バージョン
					// バージョン 自動
					qrVersion.Enabled = !qrVersionAuto.Checked;
					label2.Enabled = qrVersion.Enabled;
					return;
				case enumCodeType.PDF417:
					// 段数
					pdf417Row.Enabled = !pdf417RowAuto.Checked;
					// 桁数
					pdf417Column.Enabled = !pdf417ColumnAuto.Checked;
					// 段高さ
					pdf417HWratio.Enabled = (pdf417RowAuto.Checked && pdf417ColumnAuto.Checked);
					// ラベル
					label5.Enabled = pdf417Row.Enabled;
					label6.Enabled = pdf417Column.Enabled;
					label7.Enabled = pdf417HWratio.Enabled;
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// A control without a Tag is always enabled. A Tag lists comma-separated code types, so a
		/// control tagged "QR, DataMatrix" is enabled when CodeType is either one. Enum.Parse
		/// throws on a name that is not an enumCodeType member.
		/// </summary>
		private void maskControls(Control searchControl)
		{
			foreach (Control c in searchControl.Controls)
			{
				bool targetFlg = false;
				if (c.Tag == null)
				{
					targetFlg = true;
				}
				else
				{
					string[] targetCodeType = c.Tag.ToString().Split(',');
					foreach (string s in targetCodeType)
					{
						enumCodeType eType = (enumCodeType)Enum.Parse(typeof(enumCodeType), s);
						if (eType == _parts.CodeType)
						{
							targetFlg = true;
							break;
						}
					}
				}
				c.Enabled = targetFlg;
			}
		}

		/// <summary>
		/// Not gated by _initializing, so it also runs when Initialize changes the check state.
		/// BeginUpdate and EndUpdate(true) bracket the change and the UpdateInputData call.
		/// </summary>
		private void ContainBinaryCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			_parts.BeginUpdate();

			_parts.ContainBinary = ContainBinaryCheckBox.Checked;

			//半角数字で入力すると2バイトのままだったのでここでセットしなおす
			if (!_parts.ContainBinary)
				_parts.IsInputDataError = false;

			_parts.UpdateInputData();

			_parts.EndUpdate(true);
		}
		#region IME制御 クラス付属
		// Imeを自動で制御しないものにはここでモード変更する。
		private void SetImeMode()
		{
			// These numeric boxes take half-width input only, so IME is set to Alpha.
			qrVersion.ImeMode = ImeMode.Alpha;
			pdf417Row.ImeMode = ImeMode.Alpha;
			pdf417Column.ImeMode = ImeMode.Alpha;
			pdf417XYratio.ImeMode = ImeMode.Alpha;
		}

		#endregion
	}
}
