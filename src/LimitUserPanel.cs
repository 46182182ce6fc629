/*
 * Lets the user pick which data columns stay editable in user mode. Each time the panel becomes
 * visible, it rebuilds a checked list from the shared data table's column names. Each box is
 * ticked when its name is already in the current document's Authority.EditableColumns. A change to
 * a tick writes the full ticked set back to that list and then calls the delegate passed in at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;

namespace EvvoDex.Template
{
	/// <summary>
	/// ユーザーモードのパネル：ユーザーモードで編集できる項目を選びます。
	/// </summary>
	/// <remarks>
	/// 選択を文書の権限（Authority.EditableColumns）に書き込み、渡されたデリゲートでデータウィンドウに反映させます。
	/// </remarks>
	public class LimitUserPanel : UserControl
	{
		/// <summary>
		/// Called after every change to a tick; when null, only the document's Authority is
		/// updated.
		/// </summary>
		private MainForm.DelegatePermitColumnEdit _permitColumnEdit;
		/// <summary>
		/// Set while the list is being filled, so the ItemCheck handler ignores any events that
		/// filling raises.
		/// </summary>
		private bool _initializing;

		private GroupBox groupBox1;
		private CheckedListBox columnsListBox;

		public LimitUserPanel(MainForm.DelegatePermitColumnEdit permitColumnEdit)
		{
			_permitColumnEdit = permitColumnEdit;
			InitializeComponent();
		}

		/// <summary>
		/// 表示されるたびに、現在の文書の列と権限で一覧を作り直します。
		/// </summary>
		private void LimitUserPanel_VisibleChanged(object sender, EventArgs e)
		{
			if (!Visible)
				return;

			_initializing = true;
			columnsListBox.Items.Clear();
			Document doc = AppShareCommand.nowDoc;
			if (doc != null && AppShareCommand.dbTable != null)
			{
				foreach (DataColumn column in AppShareCommand.dbTable.Columns)
				{
					// Names that come back empty are skipped, and a repeated name is listed once,
					// so the list never holds duplicates.
					string name = Printing.PrintCommonMethod.RejectColmunHeader(column.ColumnName);
					if (name != string.Empty && !columnsListBox.Items.Contains(name))
					{
						columnsListBox.Items.Add(name, doc.Authority.EditableColumns.Contains(name));
					}
				}
			}
			_initializing = false;
		}

		private void columnsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			Document doc = AppShareCommand.nowDoc;
			if (_initializing || doc == null)
				return;

			// ItemCheck は状態が変わる前に来るので、変わった後の一覧を作る
			List<string> columns = new List<string>();
			for (int i = 0; i < columnsListBox.Items.Count; i++)
			{
				// The item being changed still reports its old state, so its new value comes from
				// the event. Example: with A and B ticked, unticking B (index 1) gives [A].
				bool check = (i == e.Index) ? (e.NewValue == CheckState.Checked) : columnsListBox.GetItemChecked(i);
				if (check)
				{
					columns.Add((string)columnsListBox.Items[i]);
				}
			}
			// The whole list is replaced, so any editable name that has no item in the box is
			// dropped from Authority.
			doc.Authority.EditableColumns = columns;

			if (_permitColumnEdit != null)
			{
				_permitColumnEdit();
			}
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.columnsListBox = new System.Windows.Forms.CheckedListBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.columnsListBox);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 240);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "編集できる項目";
			// 
			// columnsListBox
			// 
			this.columnsListBox.CheckOnClick = true;
			this.columnsListBox.Location = new System.Drawing.Point(8, 18);
			this.columnsListBox.Name = "columnsListBox";
			this.columnsListBox.Size = new System.Drawing.Size(228, 214);
			this.columnsListBox.TabIndex = 0;
			this.columnsListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.columnsListBox_ItemCheck);
			// 
			// LimitUserPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "LimitUserPanel";
			this.Size = new System.Drawing.Size(250, 246);
			this.VisibleChanged += new System.EventHandler(this.LimitUserPanel_VisibleChanged);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
