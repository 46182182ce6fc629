/*
 * Hosts a WinForms NumericUpDown as a ToolStrip item. It clamps assigned values into range, sizes
 * the item to fit the maximum's digits, and re-raises the inner control's ValueChanged as its own
 * event. ToolStripControlHost calls the subscribe and unsubscribe overrides to attach and detach
 * the relay. While relaying, the item sets TManager.doEditUndoRedo to true and restores the
 * previous value afterwards. TManager must be assigned before the value changes while a handler is
 * attached, because the relay dereferences it.
 */
using System;
using System.Windows.Forms;

namespace EvvoDex.Template
{
    public class ToolStripNumericUpDown : ToolStripControlHost
	{
		public ToolStripNumericUpDown() : base(new NumericUpDown())
		{
		}

		public NumericUpDown NumericUpDown
		{
			get { return Control as NumericUpDown; }
		}

		public decimal Value
		{
			get { return NumericUpDown.Value; }
			set
			{
				// NumericUpDown.Value throws when given a value outside Minimum..Maximum, so the
				// catch clamps it instead. For example, with Maximum 100, assigning 250 stores
				// 100.
				try
				{
					NumericUpDown.Value = value;
				}
				catch
				{
					if (value > NumericUpDown.Maximum)
					{
						NumericUpDown.Value = NumericUpDown.Maximum;
					}
					if (value < NumericUpDown.Minimum)
					{
						NumericUpDown.Value = NumericUpDown.Minimum;
					}
				}
			}
		}

		/// <summary>
		/// .NET の NumericUpDown と同じく、最大値の桁数が入る幅を推奨サイズにします（Mono は幅 20 を返します）。
		/// </summary>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
		{
			// Measures the maximum as a whole number plus one extra digit, so Maximum 100 measures
			// "1000". It then adds the scrollbar width for the spin buttons and the item's
			// padding.
			System.Drawing.Size text = TextRenderer.MeasureText(NumericUpDown.Maximum.ToString("0") + "0", NumericUpDown.Font);
			return new System.Drawing.Size(text.Width + SystemInformation.VerticalScrollBarWidth + Padding.Horizontal, NumericUpDown.PreferredHeight + Padding.Vertical);
		}

		protected override void OnSubscribeControlEvents(Control control)
		{
			base.OnSubscribeControlEvents(control);
			NumericUpDown numericUpDown = (NumericUpDown)control;
			// The handler is removed again in OnUnsubscribeControlEvents. Delegates compare by
			// target and method, so the new EventHandler built there detaches this one.
			numericUpDown.ValueChanged += new EventHandler(NumericUpDown_OnValueChanged);
		}

		protected override void OnUnsubscribeControlEvents(Control control)
		{
			base.OnUnsubscribeControlEvents(control);
			NumericUpDown numericUpDown = (NumericUpDown)control;
			numericUpDown.ValueChanged -= new EventHandler(NumericUpDown_OnValueChanged);
		}

        private Template.Tools.ToolManager tManager;

        public Template.Tools.ToolManager TManager
        {
            get { return tManager; }
            set { tManager = value; }
        }

        public event EventHandler ValueChanged;
        private void NumericUpDown_OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                // Saves the flag first so that the finally block can put it back even if a handler
                // throws.
                bool tmp_dou = TManager.doEditUndoRedo;
                try
                {
                    TManager.doEditUndoRedo = true;
                    ValueChanged(this, e);
                }
                catch
                {
                }
                finally
                {
                    TManager.doEditUndoRedo = tmp_dou;
                }
            }
        }
	}
}
