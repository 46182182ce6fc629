/*
 * Confirmation dialog whose OK handler sets UserSettings.Current.ShowCopyNumInvalidMessageSetting
 * to true when messageHiddenCheckBox is checked, then closes the form.
 */
using System.Windows.Forms;

namespace EvvoDex.Template
{
    public partial class CopyNumInvalidConfirmationDialog : Form
    {
        public CopyNumInvalidConfirmationDialog()
        {
            InitializeComponent();

            UtilityResource.SetIcon(this);
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.messageHiddenCheckBox.Checked)
            {
                    UserSettings.Current.ShowCopyNumInvalidMessageSetting = true;
            }

            Close();
        }
    }
}
