/*
 * Shows a modal dialog that edits one coordinate of a guide bar's position, in millimetres. Before
 * showing the dialog, the caller sets `GuideBar`, `ClientBounds` and `AddForm`. On Load, edit mode
 * clamps the current position into the bounds and shows it, while add mode shows 0. The label text
 * follows the bar's orientation. OK rounds the entered value and writes it back to the bar's
 * Location: Y for a horizontal bar, X otherwise.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Tools;

namespace EvvoDex.Template.Dialogs
{
	/// <summary>
	/// ガイドバー位置設定ダイアログ
	/// </summary>
	public class GuideBarPosDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so it is shared by every instance of the dialog. The setter ignores null, so the
		/// last non-null bar stays in place.
		/// </summary>
		private static GuideBar _guideBar;
		private System.Drawing.RectangleF _clientBounds;
		private System.Windows.Forms.Label orientalLabel;
		private System.Windows.Forms.NumericUpDown numericUpDownPos;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancle;
		private System.Windows.Forms.Label label2;
		private bool addForm;
		public System.Windows.Forms.Panel panel3;
		public System.Windows.Forms.Panel panel4;

		///<summary>
		///必要なデザイナ変数です。
		///</summary>
		private System.ComponentModel.IContainer components;

		#region プロパティ
		
		/// <summary>
		/// Guidebarを取得/設定する
		/// </summary>
		public GuideBar GuideBar
		{
			set
			{
				if(value != null)
				{
					_guideBar = value;
				}
			}
			get{return _guideBar;}
		}

		/// <summary>
		/// Clientbounds を 取得/設定する
		/// </summary>
		public System.Drawing.RectangleF ClientBounds
		{
			get{return _clientBounds;}
			set{_clientBounds = value;}
		}

		private readonly UnitType _defaultUnit = EvvoDex.Core.Common.Drawing.Instance.OutputUnit;
		#endregion

		#region コンストラクタ

		public GuideBarPosDialog()
		{
			InitializeComponent();
			UtilityResource.SetIcon(this);
			this.numericUpDownPos.ImeMode = ImeMode.Alpha;
		}

		public bool AddForm
		{
			set { this.addForm = value; }
			get { return this.addForm; }
		}
		#endregion

		#region イベント・デリゲート

		private void GuideBarPosDialog_Load(object sender, EventArgs e)
		{
			// Without a guide bar, the designer defaults remain: the range is 0 to 9999 and the
			// label reads horizontal.
			if (this.GuideBar == null)
				return;

			if (!this.addForm)
			{
				this.SetGuideValue();
			}
			else
			{
				// Add mode leaves the designer range of 0 to 9999 in place rather than applying
				// `ClientBounds`.
				this.numericUpDownPos.Value = new decimal(0);
			}
			this.SetOrientationText();
		}
		#endregion

		#region 内部メソッド

		/// <summary>
		/// 設置方向に合わせて、線名称を設定する
		/// </summary>
		private void SetOrientationText()
		{
			if (this.GuideBar.Orientation == Orientation.Horizontal)
			{
				this.orientalLabel.Text = "水平線位置 :";
			}
			else
			{
				this.orientalLabel.Text = "垂直線位置 :";
			}
		}

		/// <summary>
		/// guilbarの値を画面設ける
		/// </summary>
		private void SetGuideValue()
		{
			// The range is set before Value, and the position is clamped, so the assigned Value
			// always lies within Minimum and Maximum. For example, with Top 10 and Bottom 200, a Y
			// of 250 is shown as 200.
			if (this.GuideBar.Orientation == Orientation.Horizontal)
			{
				this.numericUpDownPos.Minimum = Convert.ToDecimal(this.ClientBounds.Top);
				this.numericUpDownPos.Maximum = Convert.ToDecimal(this.ClientBounds.Bottom);
				float alg = this.GuideBar.Location.Y;
				if (alg < this.ClientBounds.Top)
					alg = this.ClientBounds.Top;
				if (alg > this.ClientBounds.Bottom)
					alg = this.ClientBounds.Bottom;
				this.numericUpDownPos.Value = Convert.ToDecimal(alg);

			}
			else
			{
				this.numericUpDownPos.Minimum = Convert.ToDecimal(this.ClientBounds.Left);
				this.numericUpDownPos.Maximum = Convert.ToDecimal(this.ClientBounds.Right);
				float alg = this.GuideBar.Location.X;
				if (alg < this.ClientBounds.Left)
					alg = this.ClientBounds.Left;
				if (alg > this.ClientBounds.Right)
					alg = this.ClientBounds.Right;
				this.numericUpDownPos.Value = Convert.ToDecimal(alg);
			}
		}
		#endregion

		private void btnOk_Click(object sender, EventArgs e)
		{
			// PointF is a struct, so this is a copy; it only takes effect through the assignment
			// back to Location at the end.
			PointF point = this.GuideBar.Location;
			if (this.GuideBar.Orientation == Orientation.Horizontal)
			{
				double val = Convert.ToDouble(this.numericUpDownPos.Value);
			    // Rounds to the box's 1 decimal place, away from zero, so 12.35 becomes 12.4.
			    val = Math.Round(val, this.numericUpDownPos.DecimalPlaces, MidpointRounding.AwayFromZero);
				point.Y = (float)val;
			}
			else
			{
                double val = Convert.ToDouble(this.numericUpDownPos.Value);
                val = Math.Round(val, this.numericUpDownPos.DecimalPlaces, MidpointRounding.AwayFromZero);
                point.X = (float)val;
			}
			this.GuideBar.Location = point;
		}

		///<summary>
		///使用されているリソースに後処理を実行します。
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.orientalLabel = new System.Windows.Forms.Label();
            this.numericUpDownPos = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPos)).BeginInit();
            this.SuspendLayout();
            // 
            // orientalLabel
            // 
            this.orientalLabel.AutoSize = true;
            this.orientalLabel.Location = new System.Drawing.Point(12, 13);
            this.orientalLabel.Name = "orientalLabel";
            this.orientalLabel.Size = new System.Drawing.Size(79, 12);
            this.orientalLabel.TabIndex = 0;
            this.orientalLabel.Text = "水平線位置　：";
            // 
            // numericUpDownPos
            // 
            this.numericUpDownPos.DecimalPlaces = 1;
            this.numericUpDownPos.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownPos.Location = new System.Drawing.Point(99, 11);
            this.numericUpDownPos.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownPos.Name = "numericUpDownPos";
            this.numericUpDownPos.Size = new System.Drawing.Size(63, 19);
            this.numericUpDownPos.TabIndex = 1;
            this.numericUpDownPos.Enter += new System.EventHandler(this.numericUpDownPos_Enter);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(105, 56);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(82, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancle.Location = new System.Drawing.Point(193, 56);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 21);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "キャンセル";
            this.btnCancle.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(169, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "mm";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(10, 48);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(265, 1);
            this.panel3.TabIndex = 64;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(157)))), ((int)(((byte)(161)))));
            this.panel4.Location = new System.Drawing.Point(10, 47);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(265, 1);
            this.panel4.TabIndex = 63;
            // 
            // GuideBarPosDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancle;
            this.ClientSize = new System.Drawing.Size(278, 89);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numericUpDownPos);
            this.Controls.Add(this.orientalLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuideBarPosDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ガイドバー位置";
            this.Load += new System.EventHandler(this.GuideBarPosDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void numericUpDownPos_Enter(object sender, EventArgs e)
		{
			// Selects the whole text on entry, so typing replaces the old value instead of adding
			// to it.
			this.numericUpDownPos.Select(0, numericUpDownPos.Text.Length);
		}

	}
}
