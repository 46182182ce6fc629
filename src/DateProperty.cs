/*
 * Edits a date part through a user control. The Parts setter accepts only a DateBase and then
 * InitializeProperty loads its date, time, mode and offsets into the controls and hands its inner
 * text frame to the font, fill, stroke and block panels. While loading, _initializing is set, so
 * the picker, radio, offset and format handlers return early and only user edits are written back
 * to the part. Choosing a culture fills the format list with sample strings of the part's date,
 * and choosing one stores the matching pattern in the part's Format. DeskBounds is read during
 * initialization, so set it before Parts.
 */
namespace EvvoDex.Template {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	using EvvoDex.Core.Parts;
	using EvvoDex.Core.Parts.Frames;
	using EvvoDex.Template.Parts;
	using EvvoDex.Core.Common;
	using Color = System.Drawing.Color;
	using EvvoDex.Core.Drawing;

	public partial class DateProperty : UserControl {
		/// <summary>
		/// A null argument throws, so assigning null to Parts throws rather than clearing the
		/// editor.
		/// </summary>
		public bool IsSupportedParts(PartsBase parts) {
			if(parts == null) {
				throw new ArgumentNullException();
			}
			return(parts is DateBase);
		}
		/// <summary>
		/// 編集対象のパーツを取得/設定します。
		/// </summary>
		public PartsBase Parts {
			get {
				return _parts;
			}
			// A part that is not a DateBase is ignored silently and the previous part stays
			// loaded.
			set {
				if(IsSupportedParts(value)) {
					_parts = value as DateBase;
					InitializeProperty();
				}
			}
		}

		/// <summary>
		/// Only passed to the block panel in InitializeProperty; later changes have no effect until
		/// the next load.
		/// </summary>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);

		private bool _initializing = false;

		private DateBase _parts = null;
		private FontPanel _fontPanel = null;
		private StrokePanel _strokePanel = null;
		private FillPanel _fillPanel = null;
		private BlockPanel _blockPanel = null;

		/// <summary>
		/// Kept across parts so a reload restores the last chosen culture.
		/// </summary>
		private CultureInfo _culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// Maps sample output to the pattern that produced it; when two patterns give the same
		/// text, the first one is kept.
		/// </summary>
		private Dictionary<string, string> _patternDictionary = new Dictionary<string, string>();

		public DateProperty() {
			InitializeComponent();

			// The same color array feeds both the fill and stroke panels.
			Color[] colors = EvvoDex.Template.PropertyManager.System_Drawing_Color_Array;

			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			this.cultureComboBox.Items.AddRange(cultures);
			this.cultureComboBox.ValueMember = "DisplayName";

			this._fontPanel = new FontPanel();
			this.fontPage.Controls.Add(this._fontPanel);
			this._fontPanel.Dock = DockStyle.Fill;
			this._fontPanel.BackColor = Color.Transparent;

			this._fillPanel = new FillPanel(colors);
			// Only the fill panel's change event is handled here; fills are copied back to the
			// text frame by _fillPanel_Changed.
			this._fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			this.fillPage.Controls.Add(this._fillPanel);
			this._fillPanel.Dock = DockStyle.Fill;
			this._fillPanel.BackColor = Color.Transparent;

			this._strokePanel = new StrokePanel(colors);
			this.strokePage.Controls.Add(this._strokePanel);
			this._strokePanel.Dock = DockStyle.Fill;
			this._strokePanel.BackColor = Color.Transparent;

			this._blockPanel = new BlockPanel();
			this.blockPage.Controls.Add(this._blockPanel);
			this._blockPanel.Dock = DockStyle.Fill;
			this._blockPanel.BackColor = Color.Transparent;
		}

		public void InitializeProperty() {
			_initializing = true;
			if(this._parts != null) {
				// InternalParts is expected to be a TextBaseAtl, since the panel calls below read
				// txtFrame and its Font.
				TextBaseAtl txtFrame = this._parts.InternalParts as TextBaseAtl;

				InitializeDatePage();

				this._fontPanel.Initialize(txtFrame);
				this._fillPanel.Initialize(txtFrame.Font.Fill, txtFrame, ImageTarget.Fill);
				this._strokePanel.Initialize(txtFrame, txtFrame.Font.Stroke, true, false);
				_blockPanel.Initialize(this._parts, this.DeskBounds);
			}
			_initializing = false;
		}
		private void InitializeDatePage() {
			// Both pickers take the same value; one shows its date part and the other its time
			// part.
			this.datePicker.Value = this._parts.DateTime;
			this.timePicker.Value = this._parts.DateTime;

			this.radioButton1.Checked = this._parts.DateTimeSpecified == DateTimeSpecified.Fixed;
			this.radioButton2.Checked = this._parts.DateTimeSpecified == DateTimeSpecified.Current;
			this.radioButton3.Checked = this._parts.DateTimeSpecified == DateTimeSpecified.Offset;

			this.offsetYears.Value = Convert.ToDecimal(this._parts.OffsetYears);
			this.offsetMonths.Value = Convert.ToDecimal(this._parts.OffsetMonths);
			this.offsetDays.Value = Convert.ToDecimal(this._parts.OffsetDays);

			// The offset spinners are editable only in Offset mode.
			this.offsetYears.Enabled =
			this.offsetMonths.Enabled =
			this.offsetDays.Enabled = this.radioButton3.Checked;

			// The culture handler has no _initializing check, so this assignment can rebuild the
			// format list from the new part's DateTime.
			this.cultureComboBox.SelectedItem = this._culture;
		}

		private void dateTimePicker_ValueChanged(object sender, EventArgs e) {
			if(_initializing) return;

			DateTime pickerDate = this.datePicker.Value;
			DateTime pickerTime = this.timePicker.Value;

			// Year, month and day come from the date picker and hour, minute and second from the
			// time picker; milliseconds are dropped.
			this._parts.DateTime = new DateTime(pickerDate.Year, pickerDate.Month, pickerDate.Day, pickerTime.Hour, pickerTime.Minute, pickerTime.Second);
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e) {
			if(_initializing) return;

			// CheckedChanged also fires on the button being unchecked; the Checked test lets only
			// the newly checked button set the mode.
			if(sender == this.radioButton1 && this.radioButton1.Checked) {
				this._parts.DateTimeSpecified = DateTimeSpecified.Fixed;
			} else if(sender == this.radioButton2 && this.radioButton2.Checked) {
				this._parts.DateTimeSpecified = DateTimeSpecified.Current;
			} else if(sender == this.radioButton3 && this.radioButton3.Checked) {
				this._parts.DateTimeSpecified = DateTimeSpecified.Offset;
			}

			this.offsetYears.Enabled =
			this.offsetMonths.Enabled =
			this.offsetDays.Enabled = this.radioButton3.Checked;
		}

		private void offsetValues_ValueChanged(object sender, EventArgs e) {
			if(_initializing) return;

			// Designer ranges bound these: years from -100 up to the spinner's maximum, months -11
			// to 11, days -364 to 364.
			if(sender == this.offsetYears) {
				this._parts.OffsetYears = Convert.ToInt32(this.offsetYears.Value);
			} else if(sender == this.offsetMonths) {
				this._parts.OffsetMonths = Convert.ToInt32(this.offsetMonths.Value);
			} else if(sender == this.offsetDays) {
				this._parts.OffsetDays = Convert.ToInt32(this.offsetDays.Value);
			}
		}

		private void cultureComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			CultureInfo culture = this.cultureComboBox.SelectedItem as CultureInfo;
			if(culture != null) {
				this._patternDictionary.Clear();
				// Each pattern is rendered with the part's current DateTime, so the list shows
				// concrete text rather than pattern codes.
				string[] patterns = culture.DateTimeFormat.GetAllDateTimePatterns();
				foreach(string pattern in patterns) {
					string parsed = this._parts.DateTime.ToString(pattern);
					if(!this._patternDictionary.ContainsKey(parsed)) {
						this._patternDictionary.Add(parsed, pattern);
					}
				}
				string[] parsedPatterns = new string[this._patternDictionary.Count];
				this._patternDictionary.Keys.CopyTo(parsedPatterns, 0);

				this.formatListBox.Items.Clear();
				// The list is sorted, so entries appear alphabetically by sample text, not in
				// pattern order.
				this.formatListBox.Items.AddRange(parsedPatterns);

				this._culture = culture;
			}
		}

		private void formatListBox_SelectedIndexChanged(object sender, EventArgs e) {
			if(_initializing) return;

			if(this.formatListBox.SelectedItem != null) {
				string item = this.formatListBox.SelectedItem.ToString();
				string format = string.Empty;
				// Lookup is by the displayed sample string, which is a dictionary key as long as
				// the list and dictionary were filled together.
				if(this._patternDictionary.TryGetValue(item, out format)) {
					this._parts.Format = format;
				}
			}
		}

		private void _fillPanel_Changed(object sender, EventArgs e) {
			// Unlike the other handlers, this runs even during initialization.
			TextBaseAtl txtFrame = this._parts.InternalParts as TextBaseAtl;
			txtFrame.Font.Fill = this._fillPanel.Fill;
		}

		internal void TargetGroupEnable(bool state) {
			_blockPanel.TagretGroupEnable(state);
		}
	}
}
