/*
 * Shows a table's row and column counts in two spin boxes and raises Changed when the user alters
 * either one. Initialize loads a table's counts while _initializing is set, so those programmatic
 * changes raise no Changed. RowCount and ColumnCount read the box values back as ints. Both boxes
 * share one ValueChanged handler and one Enter handler wired in InitializeComponent, which the
 * constructor must run before it sets the limits.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Template.Parts;
using TableConfig = EvvoDex.Core.Parts.Tables.ConfigSettings;

namespace EvvoDex.Template
{
	/// <summary>
	/// 表の行数・列数を設定するパネル
	/// </summary>
	public class TablePanel : UserControl
	{
		/// <summary>
		/// Set only for the span of Initialize, so count_ValueChanged ignores the value changes
		/// that loading a table causes.
		/// </summary>
		private bool _initializing;

		private GroupBox groupBox1;
		private Label label1;
		private Label label2;
		private NumericUpDown rowCount;
		private NumericUpDown columnCount;

		/// <summary>行数・列数が変更されたときに発生します。</summary>
		public event EventHandler Changed;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TablePanel()
		{
			InitializeComponent();
			BackColor = PropertyManager.InnerPanelBackColor;

			// NumericUpDown.Value throws when set outside Minimum..Maximum, which is why
			// Initialize clamps to these limits.
			rowCount.Minimum = 1;
			rowCount.Maximum = TableConfig.Table.MaximumRows;
			columnCount.Minimum = 1;
			columnCount.Maximum = TableConfig.Table.MaximumColumns;
			rowCount.ImeMode = ImeMode.Alpha;
			columnCount.ImeMode = ImeMode.Alpha;
		}

		/// <summary>行数</summary>
		public int RowCount
		{
			get { return decimal.ToInt32(rowCount.Value); }
		}

		/// <summary>列数</summary>
		public int ColumnCount
		{
			get { return decimal.ToInt32(columnCount.Value); }
		}

		/// <summary>
		/// 表の行数・列数をパネルに表示します。
		/// </summary>
		public void Initialize(TableAtl table)
		{
			_initializing = true;
			// Clamping example: with a maximum of 50, a table of 80 rows gives Min(50, 80) = 50
			// and Max(1, 50) = 50; a count of 0 becomes 1.
			rowCount.Value = Math.Max(rowCount.Minimum, Math.Min(rowCount.Maximum, table.TableInfo.RowCount));
			columnCount.Value = Math.Max(columnCount.Minimum, Math.Min(columnCount.Maximum, table.TableInfo.ColumnCount));
			_initializing = false;
		}

		private void count_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
				return;

			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		private void count_Enter(object sender, EventArgs e)
		{
			// 入力時に全体を選択して、打ち込んだ数字で置き換えられるようにする
			NumericUpDown updown = (NumericUpDown)sender;
			updown.Select(0, updown.Text.Length);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.rowCount = new System.Windows.Forms.NumericUpDown();
			this.columnCount = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rowCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnCount)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.rowCount);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.columnCount);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "表";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "行数";
			// 
			// rowCount
			// 
			this.rowCount.Location = new System.Drawing.Point(136, 18);
			this.rowCount.Name = "rowCount";
			this.rowCount.Size = new System.Drawing.Size(104, 19);
			this.rowCount.TabIndex = 1;
			this.rowCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.rowCount.ValueChanged += new System.EventHandler(this.count_ValueChanged);
			this.rowCount.Enter += new System.EventHandler(this.count_Enter);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "列数";
			// 
			// columnCount
			// 
			this.columnCount.Location = new System.Drawing.Point(136, 43);
			this.columnCount.Name = "columnCount";
			this.columnCount.Size = new System.Drawing.Size(104, 19);
			this.columnCount.TabIndex = 3;
			this.columnCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnCount.ValueChanged += new System.EventHandler(this.count_ValueChanged);
			this.columnCount.Enter += new System.EventHandler(this.count_Enter);
			// 
			// TablePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "TablePanel";
			this.Size = new System.Drawing.Size(259, 78);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rowCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnCount)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
