/*
 * Lets the user edit a working copy of the current color palette and save it. The constructor and
 * the default button both pass a cloned color array and display size to SetPalette, which rebuilds
 * the grid control. A double-click on the grid and the edit button both go through EditColor,
 * which changes _colors and the grid together. OK saves _colors as a new palette, and cancel
 * simply closes, because the current palette's own array is never written to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Template.CustomControls;

namespace EvvoDex.Template.Dialogs
{
	/// <summary>
	/// カラーパレットの編集ダイアログ
	/// </summary>
	/// <remarks>
	/// 色をダブルクリック（または「色の編集」）すると色編集ダイアログで色を変更できます。
	/// OK でユーザーのパレットファイルに保存し、色選択ボタンの一覧に反映します。
	/// </remarks>
	public class ColorPaletteDialog : Form
	{
		private Color[] _colors;
		private Size _displaySize;
		private ColorPickerSelectControlEx _selectControl;

		private Panel gridPanel;
		private Button editButton;
		private Button defaultButton;
		private Button okButton;
		private Button cancelButton;

		public ColorPaletteDialog()
		{
			InitializeComponent();
			UtilityResource.SetIcon(this);

			ColorPalette palette = ColorPalette.Current;
			// The clone matters because EditColor writes into _colors in place; without it, a
			// cancelled edit would still change the current palette's array.
			SetPalette((Color[])palette.Colors.Clone(), palette.DisplaySize);
		}

		/// <summary>
		/// 色の一覧を作り直します。
		/// </summary>
		private void SetPalette(Color[] colors, Size displaySize)
		{
			_colors = colors;
			_displaySize = displaySize;

			// The grid control is replaced rather than updated, so the old one is removed and
			// disposed first; on the first call, from the constructor, there is none yet.
			if (_selectControl != null)
			{
				gridPanel.Controls.Remove(_selectControl);
				_selectControl.Dispose();
			}
			_selectControl = new ColorPickerSelectControlEx(_colors, _displaySize, false);
			_selectControl.Location = new Point(0, 0);
			_selectControl.ColorDoubleClick += new EventHandler(selectControl_ColorDoubleClick);
			gridPanel.Controls.Add(_selectControl);
		}

		private void selectControl_ColorDoubleClick(object sender, EventArgs e)
		{
			EditColor();
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			EditColor();
		}

		/// <summary>
		/// 選択中の色を色編集ダイアログで変更します。
		/// </summary>
		private void EditColor()
		{
			int index = _selectControl.Index;
			// A negative index means nothing is selected, and an index past the end has no color
			// to edit; either way, nothing happens.
			if (index < 0 || index >= _colors.Length)
				return;

			using (ColorEditDialog dialog = new ColorEditDialog())
			{
				dialog.Color = _colors[index];
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_colors[index] = dialog.Color;
					// Both the array and the grid are updated, so what OK saves matches what the
					// grid shows.
					_selectControl.SetColor(index, dialog.Color);
				}
			}
		}

		private void defaultButton_Click(object sender, EventArgs e)
		{
			ColorPalette palette = ColorPalette.LoadDefault();
			SetPalette((Color[])palette.Colors.Clone(), palette.DisplaySize);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				// okButton's DialogResult is OK, so the form still closes with OK after the
				// warning when saving throws.
				ColorPalette.Save(new ColorPalette(_colors, _displaySize));
			}
			catch (Exception)
			{
				MessageBox.Show("カラーパレットを保存できませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void InitializeComponent()
		{
			this.gridPanel = new System.Windows.Forms.Panel();
			this.editButton = new System.Windows.Forms.Button();
			this.defaultButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// gridPanel
			// 
			this.gridPanel.AutoScroll = true;
			this.gridPanel.Location = new System.Drawing.Point(12, 12);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(210, 180);
			this.gridPanel.TabIndex = 0;
			// 
			// editButton
			// 
			this.editButton.Location = new System.Drawing.Point(232, 12);
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(90, 23);
			this.editButton.TabIndex = 1;
			this.editButton.Text = "色の編集...";
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// defaultButton
			// 
			this.defaultButton.Location = new System.Drawing.Point(232, 41);
			this.defaultButton.Name = "defaultButton";
			this.defaultButton.Size = new System.Drawing.Size(90, 23);
			this.defaultButton.TabIndex = 2;
			this.defaultButton.Text = "標準に戻す";
			this.defaultButton.UseVisualStyleBackColor = true;
			this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(166, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(247, 200);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ColorPaletteDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(334, 235);
			this.Controls.Add(this.gridPanel);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.defaultButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorPaletteDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "カラーパレット";
			this.ResumeLayout(false);
		}
	}
}
