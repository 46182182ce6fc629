/*
 * Shows three check boxes bound to a parts object's Editable, Printable and Visible flags.
 * Initialize copies the flags into the boxes, and the shared CheckedChanged handler writes each
 * user change back, so Initialize must run before any box is toggled.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;


namespace EvvoDex.Template
{
    public partial class BackBlockPanel : UserControl
    {
        /// <summary>
        /// Raised only for changes to the editable box, and never during Initialize.
        /// </summary>
        public event EventHandler editSettingChanged;
        
        private readonly UnitType _defaultUnit = Drawing.Instance.OutputUnit;

        private bool _initializing;
        private PartsBase _parts;

        public BackBlockPanel()
        {
            InitializeComponent();
        }

        public void Initialize(PartsBase parts, RectD bounds)
        {
            // Setting Checked fires CheckedChanged, so this flag keeps the handler from writing
            // values back while loading.
            _initializing = true;
            _parts = parts;
            this.editable.Checked = _parts.Editable;
            this.printable.Checked = _parts.Printable;
            this.visible.Checked = _parts.Visible;
            _initializing = false;
        }

        private void blockTarget_CheckedChanged(object sender, EventArgs e)
        {
            if (_initializing) return;
            if (sender == this.editable)
            {
                _parts.Editable = this.editable.Checked;
                this.editSettingChanged?.Invoke(sender, EventArgs.Empty);
            }
            if (sender == this.printable)
            {
                _parts.Printable = this.printable.Checked;
            }
            if (sender == this.visible)
            {
                _parts.Visible = this.visible.Checked;
            }

        }
    }
}
