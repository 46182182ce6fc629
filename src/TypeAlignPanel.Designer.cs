namespace EvvoDex.Template
{
    partial class TypeAlignPanel
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.fontStyleBold = new System.Windows.Forms.CheckBox();
            this.fontStyleItalic = new System.Windows.Forms.CheckBox();
            this.comboBoxFontSize = new EvvoDex.Library.Controls.FontSizeComboBox();
            this.comboBoxFontName = new EvvoDex.Library.Controls.FontNameComboBox();
            this.unitFontSize = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            // Declarations
            System.Windows.Forms.GroupBox groupBox4;
            System.Windows.Forms.GroupBox groupBox5;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label11;

            // Initialization
            groupBox4 = new System.Windows.Forms.GroupBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            label8 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();

            // Controls Setting
            groupBox4.Controls.Add(fontStyleBold);
            groupBox4.Controls.Add(fontStyleItalic);
            groupBox4.Location = new System.Drawing.Point(3, 133);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(116, 40);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "スタイル";

            fontStyleBold.AutoSize = true;
            fontStyleBold.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            fontStyleBold.Location = new System.Drawing.Point(6, 18);
            fontStyleBold.Name = "fontStyleBold";
            fontStyleBold.Size = new System.Drawing.Size(48, 16);
            fontStyleBold.TabIndex = 0;
            fontStyleBold.Text = "太字";
            fontStyleBold.UseVisualStyleBackColor = true;
            fontStyleBold.CheckedChanged += new System.EventHandler(fontStyle_CheckedChanged);

            fontStyleItalic.AutoSize = true;
            fontStyleItalic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            fontStyleItalic.Location = new System.Drawing.Point(60, 18);
            fontStyleItalic.Name = "fontStyleItalic";
            fontStyleItalic.Size = new System.Drawing.Size(48, 16);
            fontStyleItalic.TabIndex = 1;
            fontStyleItalic.Text = "斜体";
            fontStyleItalic.UseVisualStyleBackColor = true;
            fontStyleItalic.CheckedChanged += new System.EventHandler(fontStyle_CheckedChanged);

            groupBox5.Controls.Add(comboBoxFontSize);
            groupBox5.Controls.Add(comboBoxFontName);
            groupBox5.Controls.Add(unitFontSize);
            groupBox5.Controls.Add(label8);
            groupBox5.Controls.Add(label11);
            groupBox5.Location = new System.Drawing.Point(3, 57);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(237, 70);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "フォント";
            
            comboBoxFontSize.FormattingEnabled = true;
            comboBoxFontSize.Location = new System.Drawing.Point(70, 44);
            comboBoxFontSize.Name = "comboBoxFontSize";
            comboBoxFontSize.Size = new System.Drawing.Size(60, 20);
            comboBoxFontSize.TabIndex = 3;
            comboBoxFontSize.TextChanged += new System.EventHandler(comboBoxFontSize_TextChanged);
            
            comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFontName.DropDownWidth = 180;
            comboBoxFontName.FormattingEnabled = true;
            comboBoxFontName.Location = new System.Drawing.Point(70, 18);
            comboBoxFontName.Name = "comboBoxFontName";
            comboBoxFontName.Size = new System.Drawing.Size(160, 20);
            comboBoxFontName.Sorted = true;
            comboBoxFontName.TabIndex = 1;
            comboBoxFontName.SelectedIndexChanged += new System.EventHandler(comboBoxFontName_SelectedIndexChanged);

            unitFontSize.AutoSize = true;
            unitFontSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            unitFontSize.Location = new System.Drawing.Point(136, 52);
            unitFontSize.Name = "unitFontSize";
            unitFontSize.Size = new System.Drawing.Size(15, 12);
            unitFontSize.TabIndex = 4;
            unitFontSize.Text = "pt";

            label8.AutoSize = true;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(6, 47);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(34, 12);
            label8.TabIndex = 2;
            label8.Text = "サイズ";

            label11.AutoSize = true;
            label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label11.Location = new System.Drawing.Point(6, 21);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(29, 12);
            label11.TabIndex = 0;
            label11.Text = "名前";

            groupBox1.Controls.Add(this.panel1);
            groupBox1.Location = new System.Drawing.Point(3, 179);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 222);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "パターン";

            panel1.AutoScroll = true;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(this.pictureBox1);
            panel1.Location = new System.Drawing.Point(13, 18);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(209, 194);
            panel1.TabIndex = 2;

            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 191);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);

            groupBox2.Controls.Add(this.radioButton2);
            groupBox2.Controls.Add(this.radioButton1);
            groupBox2.Location = new System.Drawing.Point(125, 133);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(115, 40);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "文字の向き";

            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(60, 18);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(47, 16);
            radioButton2.TabIndex = 1;
            radioButton2.TabStop = true;
            radioButton2.Text = "正立";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(this.direction_CheckedChanged);

            radioButton1.AutoSize = true;
            radioButton1.Location = new System.Drawing.Point(6, 18);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(47, 16);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "標準";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += new System.EventHandler(this.direction_CheckedChanged);

            groupBox3.Controls.Add(this.textBox1);
            groupBox3.Location = new System.Drawing.Point(3, 3);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(237, 48);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "文字";

            textBox1.Location = new System.Drawing.Point(6, 18);
            textBox1.MaxLength = 32;
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(225, 19);
            textBox1.TabIndex = 0;
            textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(groupBox4);
            this.Controls.Add(groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TypeAlignPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(245, 450);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox fontStyleBold;
        private System.Windows.Forms.CheckBox fontStyleItalic;
        private EvvoDex.Library.Controls.FontSizeComboBox comboBoxFontSize;
        private EvvoDex.Library.Controls.FontNameComboBox comboBoxFontName;
        private System.Windows.Forms.Label unitFontSize;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBox1;
    }
}
