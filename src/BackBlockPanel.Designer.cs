namespace EvvoDex.Template
{
    partial class BackBlockPanel
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.visible = new System.Windows.Forms.CheckBox();
            this.printable = new System.Windows.Forms.CheckBox();
            this.editable = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.GroupBox lineGroupBox1 = new System.Windows.Forms.GroupBox();
            lineGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineGroupBox1
            // 
            lineGroupBox1.Controls.Add(this.visible);
            lineGroupBox1.Controls.Add(this.printable);
            lineGroupBox1.Controls.Add(this.editable);
            lineGroupBox1.Location = new System.Drawing.Point(3, 3);
            lineGroupBox1.Name = "groupBox1";
            lineGroupBox1.Size = new System.Drawing.Size(256, 39);
            lineGroupBox1.TabIndex = 6;
            lineGroupBox1.TabStop = false;
            lineGroupBox1.Text = "対象";
            // 
            // visible
            // 
            this.visible.AutoSize = true;
            this.visible.Location = new System.Drawing.Point(156, 18);
            this.visible.Name = "visible";
            this.visible.Size = new System.Drawing.Size(72, 16);
            this.visible.TabIndex = 2;
            this.visible.Text = "表示対象";
            this.visible.UseVisualStyleBackColor = true;
            this.visible.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // printable
            // 
            this.printable.AutoSize = true;
            this.printable.Location = new System.Drawing.Point(81, 18);
            this.printable.Name = "printable";
            this.printable.Size = new System.Drawing.Size(72, 16);
            this.printable.TabIndex = 1;
            this.printable.Text = "印刷対象";
            this.printable.UseVisualStyleBackColor = true;
            this.printable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // editable
            // 
            this.editable.AutoSize = true;
            this.editable.Location = new System.Drawing.Point(6, 18);
            this.editable.Name = "editable";
            this.editable.Size = new System.Drawing.Size(72, 16);
            this.editable.TabIndex = 0;
            this.editable.Text = "編集対象";
            this.editable.UseVisualStyleBackColor = true;
            this.editable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // BackBlockPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(lineGroupBox1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BackBlockPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(265, 48);
            lineGroupBox1.ResumeLayout(false);
            lineGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox printable;
        private System.Windows.Forms.CheckBox editable;
        private System.Windows.Forms.CheckBox visible;
    }
}
