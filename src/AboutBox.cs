using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

using EvvoDex.Template.Common;

namespace EvvoDex.Template
{
	internal class AboutBox : Form
	{
        #region デザイナ
        private System.ComponentModel.IContainer components = null;
        private Button okButton;
        private Label labelProductName;
        private Panel infoPanel;
        private Label labelCopyright;
        private Label labelVersion;
        private PictureBox splashPictureBox;
        private Label labelProductkey;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.okButton = new Button();
            this.labelProductName = new Label();
            this.infoPanel = new Panel();
            this.labelProductkey = new Label();
            this.labelCopyright = new Label();
            this.labelVersion = new Label();
            this.splashPictureBox = new PictureBox();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splashPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new Point(414, 298);
            this.okButton.Margin = new Padding(1);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 21);
            this.okButton.TabIndex = 24;
            this.okButton.Text = "&OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new Point(3, 0);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(87, 12);
            this.labelProductName.TabIndex = 25;
            this.labelProductName.Text = "Product Name : ";
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.labelProductkey);
            this.infoPanel.Controls.Add(this.labelCopyright);
            this.infoPanel.Controls.Add(this.labelVersion);
            this.infoPanel.Controls.Add(this.labelProductName);
            this.infoPanel.Location = new Point(0, 273);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new Size(500, 55);
            this.infoPanel.TabIndex = 0;
            // 
            // labelProductkey
            // 
            this.labelProductkey.AutoSize = true;
            this.labelProductkey.Location = new Point(3, 34);
            this.labelProductkey.Name = "labelProductkey";
            this.labelProductkey.Size = new Size(73, 12);
            this.labelProductkey.TabIndex = 28;
            this.labelProductkey.Text = "ProductKey : ";
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new Point(3, 17);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(64, 12);
            this.labelCopyright.TabIndex = 27;
            this.labelCopyright.Text = "Copyright : ";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(236, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(54, 12);
            this.labelVersion.TabIndex = 26;
            this.labelVersion.Text = "Version : ";
            // 
            // splashPictureBox
            // 
            this.splashPictureBox.BackgroundImage = Properties.Resources.LabelCreateLITE_SP;
            this.splashPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.splashPictureBox.Location = new Point(0, 0);
            this.splashPictureBox.Margin = new Padding(0);
            this.splashPictureBox.Name = "splashPictureBox";
            this.splashPictureBox.Size = new Size(500, 300);
            this.splashPictureBox.TabIndex = 27;
            this.splashPictureBox.TabStop = false;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(499, 328);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.infoPanel);
            this.Controls.Add(this.splashPictureBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new Padding(9, 8, 9, 8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.Load += new EventHandler(this.AboutBox_Load);
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splashPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region フィールド
        //コモンから送られてくるプロダクトキー保持用
        private string commonProKey = string.Empty;
        //コモンから送られてくるバージョン保持用
        private string commonVersin = string.Empty;
        /// <summary>
        /// バージョンとプロダクトキー書き込む際の指定用
        /// </summary>
        private enum RegType
        {
            /// <summary>
            /// Only Version and ProductKey select a value in SetProKeyToReg; passing Count writes
            /// nothing.
            /// </summary>
            Version,
            ProductKey,
            Count,
        };
        #endregion

        #region プロパティ
        /// <summary>
        /// Write-only, and read only by AboutBox_Load, so it must be set before the dialog is
        /// shown.
        /// </summary>
        public string CommonProKey
        {
            set
            {
                commonProKey = value;
            }
        }
        /// <summary>
        /// Write-only. AboutBox_Load shows this value only when reading the registry throws.
        /// </summary>
        public string CommonVersin
        {
            set
            {
                commonVersin = value;
            }
        }
        #endregion
        public AboutBox()
        {
            InitializeComponent();

            this.labelProductName.Text = "Contoso LabelCreate SE";
            this.labelCopyright.Text = "Copyright Contoso Ltd. 2016 All Rights Reserved";
            // This fixed text stays unless the registry read in AboutBox_Load throws, in which
            // case commonVersin replaces it.
            this.labelVersion.Text = string.Format("{0} : {1}", Properties.Resources.regValueVersion, "1.3.3.0");

            // Replaces the designer's resource image with the one UtilityResource supplies.
            SetBackImage();
            UtilityResource.SetIcon(this);      //Icon
        }

        /// <summary>
        /// 背景のイメージを仕様設定ファイルのパス通りに変更する
        /// </summary>
        private void SetBackImage()
        {
            splashPictureBox.BackgroundImage = UtilityResource.GetBackGroundImage();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 表示時にコモンから送られてバージョンキーを表示する
        /// （バージョンアップ対策）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutBox_Load(object sender, EventArgs e)
        {
            // In demo mode the registry is never touched, and the label shows only the fixed demo
            // message.
            if (AppShareCommand.demoModeFlag)
            {
                labelProductkey.Text = "本アプリケーションは体験版です。";
                return;
            }
            //  プロダクトキー取得
            RegistryKey regkey = Registry.LocalMachine;
            string strKeyName = UtilityResource.GetRegKey();
            try
            {
                // OpenSubKey opens the key read-only and returns null when it does not exist, so a
                // missing key leaves the label at its designer text "ProductKey : ".
                regkey = regkey.OpenSubKey(strKeyName);
                //  オープン成功
                if (regkey != null)
                {
                    //製品キー
                    string strKey = (string)regkey.GetValue(Properties.Resources.regValueProduct);
                    if (!string.IsNullOrEmpty(strKey))
                    {
                        //  プロダクトキー
                        labelProductkey.Text = string.Format("{0} : {1}", Properties.Resources.regValueProduct, strKey);
                    }
                    else
                    {
                        // When the registry has no key yet, the passed-in value is shown and then
                        // stored, so a later open finds it in the registry. Any failure while
                        // writing is logged inside SetProKeyToReg and does not reach this catch.
                        labelProductkey.Text = string.Format("{0} : {1}", Properties.Resources.regValueProduct, commonProKey);
                        SetProKeyToReg(commonProKey, RegType.ProductKey);
                    }
                }
            }
            catch (Exception ex)
            {
                // These labels get the raw values with no "name : " prefix, unlike the normal
                // path.
                labelProductkey.Text = commonProKey;
                labelVersion.Text = commonVersin;

                CreateDebug.WriteLine(TraceLevel.Error,
                    "AboutBox::AboutBox_Load() : {0}", ex.Message);
            }
            finally
            {
                // regkey now refers to the opened subkey, or it is null when the subkey was
                // missing.
                if (regkey != null)
                {
                    regkey.Close();
                }
            }
        }

        /// <summary>
        /// CreateSubKey opens the key for writing, creating it if absent. A null key writes
        /// nothing, and only the Version and ProductKey types pick a value name. Exceptions are
        /// logged and swallowed.
        /// </summary>
        private void SetProKeyToReg(string key, RegType type)
        {
            RegistryKey regkey = Registry.LocalMachine;
            try
            {
                string strKeyName = UtilityResource.GetRegKey();

                regkey = regkey.CreateSubKey(strKeyName);

                if (key != null)
                {
                    if (type == RegType.Version)
                    {
                        regkey.SetValue(Properties.Resources.regValueVersion, key);
                    }
                    else if (type == RegType.ProductKey)
                    {
                        regkey.SetValue(Properties.Resources.regValueProduct, key);
                    }
                }
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(TraceLevel.Error,
                    "AboutBox::SetProKeyToReg() : {0}", ex.Message);
            }
            finally
            {
                regkey.Close();
            }
        }
    }
}
