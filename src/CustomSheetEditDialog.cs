/*
 * Builds a dialog that creates or edits one custom Paper: its sheet size, and either four print
 * margins or a layout of labels on the sheet, plus its group and product name. The caller
 * constructs it, calls FileReadCheck to load the standard sizes into a static list, then sets
 * CustomPapers, IsNew and, when editing, EditPaper before showing it. Load fills the size combo
 * and the controls from the working copy _editPaper. Each control event writes into that copy,
 * UpdateValues pushes the copy back into the controls, MaskControls shows the controls for the
 * current SurfacesType, and the picture box paints the sheet and lets the user drag labels. OK
 * checks names and geometry, then closes with DialogResult.OK, after which the caller reads
 * EditPaper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;
namespace EvvoDex.Template
{
	/// <summary>
	/// The paper's SurfacesType selects the editing mode: 0 is a plain sheet with four margins
	/// (typeFormal), 1 is a regular grid of one label repeated across and down (typeFixed), and 2
	/// is a set of labels placed one by one and dragged in the preview (typeFree). Most handlers
	/// branch on this value.
	/// </summary>
	public class CustomSheetEditDialog : Form
	{
		private const uint PAPER_EDGELESS_NO = 0;
		/// <summary>
		/// Identity of the last entry in the size combo. Choosing that entry opens
		/// CustomSheetDriverPaperDialog and takes the size from the printer driver instead of from
		/// the standard list.
		/// </summary>
		private const int DriverPaperID = 9999;
		/// <summary>
		/// Static, so it is shared by every instance of the dialog. The constructor clears it and
		/// FileReadCheck refills it, so a dialog must be constructed and FileReadCheck called
		/// before Load reads it.
		/// </summary>
		private static List<Paper> _systemPapers = new List<Paper>();
		private LabelPrintManager _printManager;
		/// <summary>
		/// Existing custom papers, read only by the OK button's duplicate-name checks. It must be
		/// set through CustomPapers before OK is pressed, or the foreach there meets null.
		/// </summary>
		private List<Paper> _customPapers;
		/// <summary>
		/// Working copy that every handler edits and the preview paints. In new mode Load replaces
		/// it with a fresh Paper; in edit mode it is the clone made by the EditPaper setter.
		/// </summary>
		private Paper _editPaper;
		private Paper _refPaper;
		/// <summary>
		/// Distinct group names taken from CustomPapers in first-seen order; Load copies them into
		/// the editable group combo.
		/// </summary>
		private List<string> _groupNameList = new List<string>();
		/// <summary>
		/// Entries of the size combo, in the same order as the combo items, so a combo index is
		/// also an index into this array. In both modes the entry at array index i carries id 280 +
		/// i, and the last entry is the driver entry.
		/// </summary>
		private FormalPaper[] formalPapers;
		private bool _isNew = true;
		/// <summary>
		/// True while Load fills the controls. The value-changed, type and size handlers return at
		/// once while it is set, so the assignments Load makes do not feed back into _editPaper or
		/// rebuild labels.
		/// </summary>
		private bool _initializing = true;
		/// <summary>
		/// Mouse position in picture-box pixels when a drag starts; MouseMove measures the whole
		/// drag from this point.
		/// </summary>
		private PointD _startPosition = PointD.Empty;
		/// <summary>
		/// -1 means no drag, 0 means the whole label is being moved, and 1 to 8 name a resize
		/// handle numbered clockwise from the top-left corner, as returned by GetEditMode.
		/// </summary>
		private int _editMode = -1;
		/// <summary>
		/// Index into _editPaper.LabelList of the label the controls show and edit. labelDelete
		/// sets it to -1 when the last label is removed, and the handlers that test it then skip
		/// the label work.
		/// </summary>
		private int _editLabelIndex;
		/// <summary>
		/// Rectangle of the dragged label in paper units, taken at mouse down. Each MouseMove
		/// rebuilds the label from this rectangle plus the total drag, so small errors do not build
		/// up from one move to the next.
		/// </summary>
		private RectD _editLabelRect = RectD.Empty;
		private IContainer components;
		private Label label1;
		private TextBox paperName;
		private PictureBox pictureBox1;
		private GroupBox groupBox1;
		private NumericUpDown sheetWidth;
		private ComboBox sheetSize;
		private Label label3;
		private Label label2;
		private Label label6;
		private Label label4;
		private NumericUpDown sheetHeight;
		private Label label5;
		private Button buttonOK;
		private Button buttonCancel;
		private GroupBox groupBox4;
		private RadioButton typeFixed;
		private RadioButton typeFormal;
		private GroupBox groupBox5;
		private Label label22;
		private NumericUpDown marginLeft;
		private NumericUpDown marginTop;
		private Label label25;
		private Label label24;
		private Label label23;
		private NumericUpDown marginRight;
		private NumericUpDown marginBottom;
		private Label label29;
		private Label label28;
		private Label label27;
		private Label label26;
		private RadioButton typeFree;
		private Label label30;
		private ComboBox groupCollection;
		public Panel panel3;
		public Panel panel4;
		private TextBox DriverPaperName;
		private TextBox DriverPaperNameSt;
		private Label label14;
		private Label label16;
		private NumericUpDown leftMargin;
		private Label label18;
		private NumericUpDown topMargin;
		private Label label20;
		private NumericUpDown horzSpace;
		private NumericUpDown vertSpace;
		private GroupBox groupBox3;
		private Button labelDelete;
		private Button labelAdd;
		private Label label8;
		private NumericUpDown vertNum;
		private Label label9;
		private NumericUpDown horzNum;
		private Label label7;
		private Label label15;
		private Label label17;
		private Label label19;
		private Label label21;
		private GroupBox groupBox6;
		private Label label13;
		private Label label12;
		private NumericUpDown labelHeight;
		private Label label10;
		private NumericUpDown labelWidth;
		private Label label11;
		/// <summary>
		/// Hidden by the constructor. Its state mirrors the paper's Edgeless flag, and MaskControls
		/// reads it to decide whether the type radio buttons may be enabled.
		/// </summary>
		private CheckBox CheckBoxMicroMargin;
		public List<Paper> CustomPapers
		{
			// Stores the list for the OK checks and rebuilds _groupNameList from it. A group that
			// appears on several papers is listed once, at its first position. A null value throws
			// in the foreach.
			set
			{
				_customPapers = value;
				_groupNameList.Clear();
				foreach (Paper paper in value)
				{
					string groupName = paper.GroupName;
					if (!_groupNameList.Contains(groupName))
					{
						_groupNameList.Add(groupName);
					}
				}
			}
		}
		public Paper EditPaper
		{
			get
			{
				return _editPaper;
			}
			set
			{
				// Clones the paper, so the caller's instance stays unchanged while the user edits.
				// The getter returns the edited clone. A null value throws, because Clone is
				// called on it.
				_editPaper = value.Clone();
			}
		}
		/// <summary>
		/// Defaults to true. When true, Load builds a fresh paper. When false, Load reads the paper
		/// set through EditPaper, and MaskControls keeps the type group disabled so the layout type
		/// cannot change.
		/// </summary>
		public bool IsNew
		{
			get
			{
				return _isNew;
			}
			set
			{
				_isNew = value;
			}
		}
		public Paper RefPaper
		{
			set
			{
				_refPaper = value;
			}
		}
		public CustomSheetEditDialog(LabelPrintManager PrintManager)
		{
			// InitializeComponent must run first, because the calls below touch the controls it
			// creates.
			this.InitializeComponent();
			this._printManager = PrintManager;
			// Empties the shared list so the FileReadCheck that follows loads the standard papers
			// from scratch rather than appending to papers left by an earlier dialog.
			CustomSheetEditDialog._systemPapers.Clear();
			UtilityResource.SetIcon(this);
			this.SetImeMode();
			this.CheckBoxMicroMargin.Visible = false;
		}
		/// <summary>
		/// Loads the standard paper sizes into the shared _systemPapers list from a file next to
		/// the executable. It returns false after showing a warning when PaperInfo.LoadPaper fails,
		/// and true otherwise, so the caller learns whether the sizes are available before showing
		/// the dialog.
		/// </summary>
		public bool FileReadCheck()
		{
			string path = Application.StartupPath;
			// The path is the startup folder, a directory separator, then the file name and
			// extension from settings, joined in that order.
			path = string.Concat(path, Path.DirectorySeparatorChar);
			path += Settings.Default.SystemPaperInfoFileName;
			path += Settings.Default.PaperInfoFileExtension;
			bool result;
			if (!PaperInfo.LoadPaper(path, CustomSheetEditDialog._systemPapers))
			{
				MessageBox.Show("定形用紙の読み込みに失敗したためダイアログを開けません。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Builds the size combo entries and the group list, then either creates a new paper from
		/// the preselected size or shows the paper being edited. It sets control bounds before any
		/// values, lets UpdateValues and MaskControls bring the controls in line with the paper,
		/// and clears _initializing last so the handlers start reacting only once everything is
		/// consistent.
		/// </summary>
		private void CustomSheetEditDialog_Load(object sender, EventArgs e)
		{
			this._initializing = true;
			if (this.IsNew)
			{
				// New mode gets one slot per standard paper plus the driver entry at the end.
				this.formalPapers = new FormalPaper[CustomSheetEditDialog._systemPapers.Count + 1];
				for (int i = 0; i < CustomSheetEditDialog._systemPapers.Count; i++)
				{
					this.formalPapers[i] = new FormalPaper(CustomSheetEditDialog._systemPapers[i], 280 + i);
				}
				this.formalPapers[CustomSheetEditDialog._systemPapers.Count].name = "ドライバー用紙サイズ...";
				this.formalPapers[CustomSheetEditDialog._systemPapers.Count].id = DriverPaperID;
				this.CheckBoxMicroMargin.Checked = false;
			}
			else
			{
				// Edit mode adds an extra first entry that describes the paper being edited, so
				// the array holds the standard papers plus two.
				this.formalPapers = new FormalPaper[CustomSheetEditDialog._systemPapers.Count + 2];
				// The fields are set in place on elements of a freshly allocated array. This works
				// because FormalPaper is a value type, so each element already exists as a default
				// value rather than as null.
				this.formalPapers[0].name = "カスタム用紙サイズ";
				this.formalPapers[0].unit = this._editPaper.Unit;
				this.formalPapers[0].width = this._editPaper.Width;
				this.formalPapers[0].height = this._editPaper.Length;
				// Margins are indexed as [0] left, [1] top, [2] right and [3] bottom. Every other
				// method in the dialog uses the same order.
				this.formalPapers[0].topmargin = this._editPaper.Margins[1];
				this.formalPapers[0].bottommargin = this._editPaper.Margins[3];
				this.formalPapers[0].rightmargin = this._editPaper.Margins[2];
				this.formalPapers[0].leftmargin = this._editPaper.Margins[0];
				this.formalPapers[0].id = this._editPaper.Identity;
				int systemIndex = 0;
				int paperIndex = 1;
				// The array index starts at 1 while the standard-list index starts at 0, so each
				// standard paper sits one slot later than in new mode, and its id still equals 280
				// plus its array index.
				while (paperIndex < CustomSheetEditDialog._systemPapers.Count + 1)
				{
					this.formalPapers[paperIndex] = new FormalPaper(CustomSheetEditDialog._systemPapers[systemIndex], 280 + paperIndex);
					paperIndex++;
					systemIndex++;
				}
				this.formalPapers[CustomSheetEditDialog._systemPapers.Count + 1].name = "ドライバー用紙サイズ...";
				this.formalPapers[CustomSheetEditDialog._systemPapers.Count + 1].id = DriverPaperID;
				// In edit mode the checkbox follows the paper's Edgeless flag. Setting Checked
				// raises MicroMargin_CheckedChanged whenever the value actually changes.
				this.CheckBoxMicroMargin.Checked = (this._editPaper.Edgeless != EDGELESS.PAPER_EDGELESS_NO);
			}
			this.groupCollection.Items.Clear();
			this.groupCollection.Items.AddRange(this._groupNameList.ToArray());
			// A group is preselected only when editing a paper and only if some groups exist. In
			// new mode the group text starts empty, and OK refuses an empty group name.
			if (this._groupNameList.Count > 0 && !this._isNew && this._editPaper != null)
			{
				this.groupCollection.SelectedItem = this._editPaper.GroupName;
			}
			// Combo items are shown through their Name member.
			this.sheetSize.DisplayMember = "Name";
			foreach (FormalPaper formalPaper in this.formalPapers)
			{
				this.sheetSize.Items.Add(formalPaper);
			}
			if (this._isNew)
			{
				int index;
				// The product type picks which settings name to preselect. FindString returns the
				// index of the first item whose text starts with that name. Because the result
				// indexes formalPapers directly, the name must be present among the entries.
				if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_SE || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
				{
					index = this.sheetSize.FindString(Settings.Default.PaperProductName_Label);
				}
				else
				{
					index = this.sheetSize.FindString(Settings.Default.PaperProductName_Card);
				}
				// _initializing is still true, so sheetSize_SelectedIndexChanged returns at once.
				// The new paper below therefore takes its size and margins straight from the
				// chosen entry.
				this.sheetSize.SelectedItem = this.formalPapers[index];
				// The fresh paper gets fixed group and company texts plus defaults from settings.
				// Its size and margins are copied from the preselected entry.
				this._editPaper = new Paper();
				this._editPaper.GroupName = "カスタム";
				this._editPaper.CompanyName = "(ユーザー)";
				this._editPaper.ProductName = Settings.Default.CustomPaperProductName;
				this._editPaper.Identity = 0;
				this._editPaper.SheetGenre = SheetGenre.Custom;
				this._editPaper.Width = this.formalPapers[index].width;
				this._editPaper.Length = this.formalPapers[index].height;
				this._editPaper.SheetUse = Settings.Default.SheetUse;
				this._editPaper.SheetSurfaces = Settings.Default.SheetSurfaces;
				this._editPaper.SurfacesType = Settings.Default.SurfacesType;
				this._editPaper.DefaultLandscape = Settings.Default.DefaultLandscape;
				this._editPaper.SheetUseDetail = Settings.Default.SheetUseDetail;
				this._editPaper.Reversible = Settings.Default.Reversible;
				this._editPaper.ReversiblePrint = Settings.Default.ReversiblePrint;
				this._editPaper.Unit = Settings.Default.PaperUnit;
				// The margin array is built in left, top, right, bottom order to match the indices
				// used everywhere else.
				this._editPaper.Margins = new double[]
				{
					this.formalPapers[index].leftmargin,
					this.formalPapers[index].topmargin,
					this.formalPapers[index].rightmargin,
					this.formalPapers[index].bottommargin
				};
			}
			else
			{
				this.paperName.Text = this._editPaper.ProductName;
				// Clears the selection first so no stale entry stays selected. Entry 0 carries
				// _editPaper.Identity and the loop starts at 0, so in edit mode the match always
				// stops at that first entry.
				this.sheetSize.SelectedIndex = -1;
				for (int i = 0; i < this.formalPapers.Length; i++)
				{
					if (this.formalPapers[i].id == this._editPaper.Identity)
					{
						this.sheetSize.SelectedIndex = i;
						break;
					}
				}
			}
			// The across and down counts are reset to 1, with maxima taken from settings. These
			// replace the maximum of 64 that InitializeComponent sets.
			this.horzNum.Minimum = Convert.ToDecimal(1);
			this.horzNum.Maximum = Convert.ToDecimal(Settings.Default.HorzLabelNum_Maximum);
			this.horzNum.Value = Convert.ToDecimal(1);
			this.vertNum.Minimum = Convert.ToDecimal(1);
			this.vertNum.Maximum = Convert.ToDecimal(Settings.Default.VertLabelNum_Maximum);
			this.vertNum.Value = Convert.ToDecimal(1);
			// Bounds must come before the value assignments below and before UpdateValues.
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, and
			// UpdateValues checks margins against these Maximum values.
			this.SetControlsMinMax();
			// For a plain sheet, UpdateValues leaves the label controls alone. They therefore get
			// the settings default label size in the paper's unit, with zero offsets and gaps,
			// here.
			if (this._editPaper.SurfacesType == 0)
			{
				double defaultWidth = (this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelWidth_Default : Settings.Default.LabelWidth_Default_Inch;
				double defaultLength = (this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelLength_Default : Settings.Default.LabelLength_Default_Inch;
				this.labelWidth.Value = Convert.ToDecimal(defaultWidth);
				this.labelHeight.Value = Convert.ToDecimal(defaultLength);
				this.leftMargin.Value = Convert.ToDecimal(0);
				this.topMargin.Value = Convert.ToDecimal(0);
				this.horzSpace.Value = Convert.ToDecimal(0);
				this.vertSpace.Value = Convert.ToDecimal(0);
			}
			// Pushes the paper into the controls. It must run after SetControlsMinMax, for the
			// range reasons given above.
			this.UpdateValues();
			// The radio buttons are set while _initializing is still true, so typeCheckedChanged
			// does not replace the paper's labels.
			this.typeFormal.Checked = (this._editPaper.SurfacesType == 0);
			this.typeFixed.Checked = (this._editPaper.SurfacesType != 0);
			// The Add and Delete buttons sit on the same row as the count controls. MaskControls
			// makes only one of the two sets visible at a time.
			this.labelAdd.Top = this.horzNum.Top;
			this.labelDelete.Top = this.labelAdd.Top;
			this.UpdateControlsForUnit();
			this.MaskControls();
			// Cleared last, so the events raised by the assignments above were all ignored.
			this._initializing = false;
		}
		/// <summary>
		/// CheckedChanged fires both for the radio button being cleared and for the one being set.
		/// The Checked tests let only the newly checked button act. Switching to a label type
		/// starts over with a single label of the default size at the sheet origin.
		/// </summary>
		private void typeCheckedChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			if (sender == this.typeFormal)
			{
				if (this.typeFormal.Checked)
				{
					// Plain-sheet mode: Dispose is called on the working paper, then the margin
					// controls are refilled from it. The micro-margin checkbox is enabled only in
					// this mode.
					this._editPaper.SurfacesType = 0;
					this._editPaper.Dispose();
					this.UpdateValues();
					this.MaskControls();
					this.pictureBox1.Refresh();
					this.CheckBoxMicroMargin.Enabled = true;
					return;
				}
			}
			else if ((sender == this.typeFixed || sender == this.typeFree) && (this.typeFixed.Checked || this.typeFree.Checked))
			{
				// typeFixed gives 1 and otherwise 2. Dispose is called before one new label is
				// added, and that label becomes the current one.
				this._editPaper.SurfacesType = (this.typeFixed.Checked ? 1 : 2);
				this._editPaper.Dispose();
				// Default label size in the paper's unit, placed once at the paper origin, so the
				// grid starts as one column by one row.
				SheetLabel sheetLabel = new SheetLabel();
				sheetLabel.Width = ((this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelWidth_Default : Settings.Default.LabelWidth_Default_Inch);
				sheetLabel.Length = ((this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelLength_Default : Settings.Default.LabelLength_Default_Inch);
				PointD location = PointD.Empty;
				sheetLabel.Locations.Add(location);
				this._editPaper.LabelList.Add(sheetLabel);
				this._editLabelIndex = 0;
				this._editMode = -1;
				this.UpdateValues();
				this.MaskControls();
				this.pictureBox1.Refresh();
				// Micro-margin printing is offered only for a plain sheet.
				this.CheckBoxMicroMargin.Enabled = false;
			}
		}
		/// <summary>
		/// Collects the names of the installed printers. Any exception while enumerating is
		/// swallowed, and whatever was collected so far is returned, possibly an empty list.
		/// IsGetPaperName treats an empty list as no printer driver installed.
		/// </summary>
		private List<string> GetInstalledPrinter()
		{
			List<string> printers = new List<string>();
			try
			{
				foreach (string printerName in PrinterSettings.InstalledPrinters)
				{
					printers.Add(printerName);
				}
			}
			catch
			{
			}
			return printers;
		}
		/// <summary>
		/// Returns true only when at least one printer is installed and the print manager reports
		/// that it can reach the printer. Each failure shows its own warning and returns false.
		/// </summary>
		public bool IsGetPaperName()
		{
            if (this.GetInstalledPrinter().Count == 0)
            {
                MessageBox.Show("プリンタードライバーがインストールされていません。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (!_printManager.CanPrinterAccess())
            {
                MessageBox.Show("プリンターにアクセスできません。セキュリティを確認してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Copies the chosen size entry into the working paper: its identity, unit, width, length,
        /// margins and micro-margin flag. Choosing the driver entry first runs the printer checks
        /// and the driver dialog, and that dialog's result replaces the entry.
        /// </summary>
        private void sheetSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._initializing)
			{
				return;
			}
			// The combo items are the FormalPaper values added in Load, unboxed into a local copy
			// here.
			FormalPaper formalPaper = (FormalPaper)this.sheetSize.SelectedItem;
			// The identity is set before the driver test because that test reads it from the
			// paper.
			this._editPaper.Identity = formalPaper.id;
			// Detaches numericUpDownValueChanged from the twelve measurement controls so the
			// sheetWidth and sheetHeight assignments below do not write half-updated values back.
			// Save and Restore must run in pairs: -= removes one subscription and += adds one, so
			// an extra Restore would make the handler run twice per change.
			this.SaveValueChangedEvenHandler();
			if (this._editPaper.Identity == DriverPaperID)
			{
				if (!this.IsGetPaperName())
				{
					// Falls back to the first entry when printers cannot be used. The assignment
					// raises this handler again for that entry.
					this.sheetSize.SelectedIndex = 0;
					return;
				}
				else
				{
					CustomSheetDriverPaperDialog customSheetDriverPaperDialog = new CustomSheetDriverPaperDialog(this._printManager);
					// On Cancel the sizes and margins are left as they were, and the handlers are
					// reattached before returning.
					if (customSheetDriverPaperDialog.ShowDialog() == DialogResult.Cancel)
					{
						this.RestoreValueChangedEvenHandler();
						return;
					}
					// From here on, the size chosen in the driver dialog is used in place of the
					// driver entry. Its name appears in the read-only boxes under the preview.
					formalPaper = customSheetDriverPaperDialog.Paper;
					this.DriverPaperNameSt.Visible = true;
					this.DriverPaperName.Visible = true;
					this.DriverPaperName.Text = formalPaper.name;
				}
			}
			else
			{
				this.DriverPaperNameSt.Visible = false;
				this.DriverPaperName.Visible = false;
			}
			// When the entry uses another unit, ChangeUnit converts the paper's values from the
			// old unit. The control bounds are then reset in the new unit before any new value is
			// assigned, and a plain sheet's label controls get the defaults for that unit.
			bool unitChanged = this._editPaper.Unit != formalPaper.unit;
			if (unitChanged)
			{
				UnitType oldUnit = this._editPaper.Unit;
				this._editPaper.Unit = formalPaper.unit;
				this._editPaper.ChangeUnit(formalPaper.unit, oldUnit);
				this.SetControlsMinMax();
				if (this._editPaper.SurfacesType == 0)
				{
					double defaultWidth = (this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelWidth_Default : Settings.Default.LabelWidth_Default_Inch;
					double defaultLength = (this._editPaper.Unit == UnitType.Mm) ? Settings.Default.LabelLength_Default : Settings.Default.LabelLength_Default_Inch;
					this.labelWidth.Value = Convert.ToDecimal(defaultWidth);
					this.labelHeight.Value = Convert.ToDecimal(defaultLength);
					this.leftMargin.Value = Convert.ToDecimal(0);
					this.topMargin.Value = Convert.ToDecimal(0);
					this.horzSpace.Value = Convert.ToDecimal(0);
					this.vertSpace.Value = Convert.ToDecimal(0);
				}
			}
			// Width and length go into both the paper and the controls. With the handlers
			// detached, the control assignments do not write back.
			this._editPaper.Width = formalPaper.width;
			this._editPaper.Length = formalPaper.height;
			this.sheetWidth.Value = Convert.ToDecimal(this._editPaper.Width);
			this.sheetHeight.Value = Convert.ToDecimal(this._editPaper.Length);
			// The entry's margins are copied using the left, top, right, bottom index order.
			this._editPaper.Margins[1] = formalPaper.topmargin;
			this._editPaper.Margins[0] = formalPaper.leftmargin;
			this._editPaper.Margins[2] = formalPaper.rightmargin;
			this._editPaper.Margins[3] = formalPaper.bottommargin;
			// A nonzero micromargin checks the box. Changing Checked raises
			// MicroMargin_CheckedChanged, which sets the paper's Edgeless flag.
			if (formalPaper.micromargin != 0u)
			{
				this.CheckBoxMicroMargin.Checked = true;
			}
			else
			{
				this.CheckBoxMicroMargin.Checked = false;
			}
            // Handlers are reattached before UpdateValues, MaskControls and the repaint, so later
            // user edits are written back again.
            RestoreValueChangedEvenHandler();
            UpdateValues();
            UpdateControlsForUnit();
            MaskControls();
            pictureBox1.Refresh();
        }
        /// <summary>
        /// Shared ValueChanged handler for every numeric control; the sender decides which part of
        /// the working paper changes. Sheet width and length are always written. Label controls
        /// edit the current label only when the type is 1 or 2 and a label exists. Margin controls
        /// edit the margins only for a plain sheet. Every path ends by refreshing the masks and the
        /// preview.
        /// </summary>
        private void numericUpDownValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
            {
                return;
            }
            if (sender == sheetWidth)
            {
                _editPaper.Width = (double)sheetWidth.Value;
            }
            else
            {
                if (sender == sheetHeight)
                {
                    _editPaper.Length = (double)sheetHeight.Value;
                }
                else
                {
                    if (_editPaper.SurfacesType != 0)
                    {
                        if (_editLabelIndex >= 0)
                        {
                            List<double> horzPositions = new List<double>();
                            // GetLabelPosInfo returns the row positions (Y values) and fills
                            // horzPositions with the column positions (X values) of the paper's
                            // labels. UpdateValues reads their counts as the across and down
                            // numbers.
                            List<double> vertPositions = AppShareCommand.GetLabelPosInfo(_editPaper, ref horzPositions);
                            SheetLabel sheetLabel = _editPaper.LabelList[_editLabelIndex];
                            if (sender == horzNum)
                            {
                                // Grows or shrinks the columns to the new count. Added columns
                                // continue from the last one, one label width plus one gap apart.
                                // With columns at [10, 55], width 40 and gap 5, raising the count
                                // to 4 adds 100 and 145.
                                int count = (int)horzNum.Value;
                                if (horzPositions.Count < count)
                                {
                                    // The extension starts from the last existing column, so at
                                    // least one column must exist.
                                    double last = horzPositions[horzPositions.Count - 1];
                                    int addCount = count - horzPositions.Count;
                                    for (int i = 0; i < addCount; i++)
                                    {
                                        double position = last + ((double)labelWidth.Value + (double)horzSpace.Value) * (double)(i + 1);
                                        horzPositions.Add(position);
                                    }
                                }
                                else
                                {
                                    if (horzPositions.Count > count)
                                    {
                                        // Removing keeps the first count columns and drops those
                                        // on the right.
                                        horzPositions.RemoveRange(count, horzPositions.Count - count);
                                    }
                                }
                                // Rebuilds the current label's Locations as the grid of every row
                                // crossed with every column.
                                ReconstLabelPosInfo(horzPositions, vertPositions);
                            }
                            else
                            {
                                if (sender == vertNum)
                                {
                                    int count = (int)vertNum.Value;
                                    if (vertPositions.Count < count)
                                    {
                                        double last = vertPositions[vertPositions.Count - 1];
                                        int addCount = count - vertPositions.Count;
                                        for (int j = 0; j < addCount; j++)
                                        {
                                            double position = last + ((double)labelHeight.Value + (double)vertSpace.Value) * (double)(j + 1);
                                            vertPositions.Add(position);
                                        }
                                    }
                                    else
                                    {
                                        if (vertPositions.Count > count)
                                        {
                                            vertPositions.RemoveRange(count, vertPositions.Count - count);
                                        }
                                    }
                                    ReconstLabelPosInfo(horzPositions, vertPositions);
                                }
                                else
                                {
                                    if (sender == labelWidth)
                                    {
                                        // In grid mode the columns are respaced from the first
                                        // column: x_k = x_0 + k·(width + gap). With x_0 = 10,
                                        // width 40 and gap 5, this gives 10, 55 and 100. In free
                                        // mode only the width changes.
                                        sheetLabel.Width = (double)labelWidth.Value;
                                        if (_editPaper.SurfacesType == 1)
                                        {
                                            List<double> newPositions = new List<double>();
                                            double first = horzPositions[0];
                                            for (int k = 0; k < horzPositions.Count; k++)
                                            {
                                                double position = first + (sheetLabel.Width + (double)horzSpace.Value) * (double)k;
                                                newPositions.Add(position);
                                            }
                                            ReconstLabelPosInfo(newPositions, vertPositions);
                                            newPositions.Clear();
                                        }
                                    }
                                    else
                                    {
                                        if (sender == labelHeight)
                                        {
                                            sheetLabel.Length = (double)labelHeight.Value;
                                            if (_editPaper.SurfacesType == 1)
                                            {
                                                List<double> newPositions = new List<double>();
                                                double first = vertPositions[0];
                                                for (int l = 0; l < vertPositions.Count; l++)
                                                {
                                                    double position = first + (sheetLabel.Length + (double)vertSpace.Value) * (double)l;
                                                    newPositions.Add(position);
                                                }
                                                ReconstLabelPosInfo(horzPositions, newPositions);
                                                newPositions.Clear();
                                            }
                                        }
                                        else
                                        {
                                            // Left offset. A grid shifts every column by the
                                            // difference between the new offset and the first
                                            // column, clamping each result at 0. With columns [10,
                                            // 55] and a new offset of 4, the shift is -6 and the
                                            // columns become [4, 49]. A free label just takes the
                                            // value as its X.
                                            if (sender == leftMargin)
                                            {
                                                double margin = (double)leftMargin.Value;
                                                if (_editPaper.SurfacesType == 1)
                                                {
                                                    double offset = margin - horzPositions[0];
                                                    if (offset != 0.0)
                                                    {
                                                        List<double> newPositions = new List<double>();
                                                        foreach (double position in horzPositions)
                                                        {
                                                            double moved = position + offset;
                                                            // Negative positions are clamped to the sheet edge.
                                                            if (moved < 0.0)
                                                            {
                                                                moved = 0.0;
                                                            }
                                                            newPositions.Add(moved);
                                                        }
                                                        ReconstLabelPosInfo(newPositions, vertPositions);
                                                        newPositions.Clear();
                                                    }
                                                }
                                                else
                                                {
                                                    // A free label has a single position, so its
                                                    // Locations list is rebuilt to hold just the updated
                                                    // point.
                                                    PointD location = sheetLabel.Locations[0];
                                                    location.X = margin;
                                                    sheetLabel.Locations.Clear();
                                                    sheetLabel.Locations.Add(location);
                                                }
                                            }
                                            else
                                            {
                                                if (sender == topMargin)
                                                {
                                                    double margin = (double)topMargin.Value;
                                                    if (_editPaper.SurfacesType == 1)
                                                    {
                                                        double offset = margin - vertPositions[0];
                                                        if (offset != 0.0)
                                                        {
                                                            List<double> newPositions = new List<double>();
                                                            foreach (double position in vertPositions)
                                                            {
                                                                double moved = position + offset;
                                                                if (moved < 0.0)
                                                                {
                                                                    moved = 0.0;
                                                                }
                                                                newPositions.Add(moved);
                                                            }
                                                            ReconstLabelPosInfo(horzPositions, newPositions);
                                                            newPositions.Clear();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        PointD location = sheetLabel.Locations[0];
                                                        location.Y = margin;
                                                        sheetLabel.Locations.Clear();
                                                        sheetLabel.Locations.Add(location);
                                                    }
                                                }
                                                else
                                                {
                                                    // Horizontal gap: columns are rebuilt from the first
                                                    // as first + m·(width + gap), using the label's
                                                    // current width.
                                                    if (sender == horzSpace)
                                                    {
                                                        double space = (double)horzSpace.Value;
                                                        List<double> newPositions = new List<double>();
                                                        double first = horzPositions[0];
                                                        for (int m = 0; m < horzPositions.Count; m++)
                                                        {
                                                            double position = first + (sheetLabel.Width + space) * (double)m;
                                                            newPositions.Add(position);
                                                        }
                                                        ReconstLabelPosInfo(newPositions, vertPositions);
                                                        newPositions.Clear();
                                                    }
                                                    else
                                                    {
                                                        if (sender == vertSpace)
                                                        {
                                                            double space = (double)vertSpace.Value;
                                                            List<double> newPositions = new List<double>();
                                                            double first = vertPositions[0];
                                                            for (int n = 0; n < vertPositions.Count; n++)
                                                            {
                                                                double position = first + (sheetLabel.Length + space) * (double)n;
                                                                newPositions.Add(position);
                                                            }
                                                            ReconstLabelPosInfo(horzPositions, newPositions);
                                                            newPositions.Clear();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The temporary position lists are emptied once the label has been
                            // rebuilt.
                            horzPositions.Clear();
                            vertPositions.Clear();
                        }
                    }
                    else
                    {
                        // Plain sheet: each margin control writes its own slot in the left, top,
                        // right, bottom order.
                        if (sender == marginTop)
                        {
                            _editPaper.Margins[1] = (double)marginTop.Value;
                        }
                        else
                        {
                            if (sender == marginLeft)
                            {
                                _editPaper.Margins[0] = (double)marginLeft.Value;
                            }
                            else
                            {
                                if (sender == marginBottom)
                                {
                                    _editPaper.Margins[3] = (double)marginBottom.Value;
                                }
                                else
                                {
                                    if (sender == marginRight)
                                    {
                                        _editPaper.Margins[2] = (double)marginRight.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any accepted change can alter which controls are enabled and how the sheet looks, so
            // both are refreshed.
            MaskControls();
            pictureBox1.Refresh();
        }
        /// <summary>
        /// When a numeric control gets focus, its whole text is selected, so typed digits replace
        /// the value rather than being inserted into it.
        /// </summary>
        private void cstmpaperNumericUpDowns_Enter(object sender, EventArgs e)
        {
            if (sender == sheetWidth)
            {
                sheetWidth.Select(0, (sheetWidth.Text).Length);
                return;
            }
            if (sender == sheetHeight)
            {
                sheetHeight.Select(0, (sheetHeight.Text).Length);
                return;
            }
            if (sender == horzNum)
            {
                horzNum.Select(0, (horzNum.Text).Length);
                return;
            }
            if (sender == vertNum)
            {
                vertNum.Select(0, (vertNum.Text).Length);
                return;
            }
            if (sender == labelWidth)
            {
                labelWidth.Select(0, (labelWidth.Text).Length);
                return;
            }
            if (sender == labelHeight)
            {
                labelHeight.Select(0, (labelHeight.Text).Length);
                return;
            }
            if (sender == leftMargin)
            {
                leftMargin.Select(0, (leftMargin.Text).Length);
                return;
            }
            if (sender == topMargin)
            {
                topMargin.Select(0, (topMargin.Text).Length);
                return;
            }
            if (sender == horzSpace)
            {
                horzSpace.Select(0, (horzSpace.Text).Length);
                return;
            }
            if (sender == vertSpace)
            {
                vertSpace.Select(0, (vertSpace.Text).Length);
                return;
            }
            if (sender == marginTop)
            {
                marginTop.Select(0, (marginTop.Text).Length);
                return;
            }
            if (sender == marginLeft)
            {
                marginLeft.Select(0, (marginLeft.Text).Length);
                return;
            }
            if (sender == marginRight)
            {
                marginRight.Select(0, (marginRight.Text).Length);
                return;
            }
            if (sender == marginBottom)
            {
                marginBottom.Select(0, (marginBottom.Text).Length);
            }
        }
        /// <summary>
        /// ImeMode.Alpha puts the numeric fields into half-width alphanumeric input, so digits
        /// typed with a Japanese IME go in directly instead of through composition.
        /// </summary>
        private void SetImeMode()
        {
            this.sheetWidth.ImeMode = ImeMode.Alpha;
            this.sheetHeight.ImeMode = ImeMode.Alpha;
            this.horzNum.ImeMode = ImeMode.Alpha;
            this.vertNum.ImeMode = ImeMode.Alpha;
            this.labelWidth.ImeMode = ImeMode.Alpha;
            this.labelHeight.ImeMode = ImeMode.Alpha;
            this.leftMargin.ImeMode = ImeMode.Alpha;
            this.topMargin.ImeMode = ImeMode.Alpha;
            this.horzSpace.ImeMode = ImeMode.Alpha;
            this.vertSpace.ImeMode = ImeMode.Alpha;

            this.marginTop.ImeMode = ImeMode.Alpha;
            this.marginLeft.ImeMode = ImeMode.Alpha;
            this.marginRight.ImeMode = ImeMode.Alpha;
            this.marginBottom.ImeMode = ImeMode.Alpha;
        }
        /// <summary>
        /// Writes every control value into the working paper in one pass, using the same steps as
        /// the per-control branches of numericUpDownValueChanged: sheet size, then across and down
        /// counts, label width and length, left and top offsets, and finally both gaps. OK calls it
        /// before any validation.
        /// </summary>
        private void numericValueGet()
        {
            this._editPaper.Width = (double)this.sheetWidth.Value;
            this._editPaper.Length = (double)this.sheetHeight.Value;
            if (this._editPaper.SurfacesType != 0)
            {
                if (this._editLabelIndex >= 0)
                {
                    List<double> horzPositions = new List<double>();
                    List<double> labelPosInfo = AppShareCommand.GetLabelPosInfo(this._editPaper, ref horzPositions);
                    SheetLabel sheetLabel = this._editPaper.LabelList[this._editLabelIndex];
                    // Across count first; the grid is rebuilt so the down count below starts from
                    // the updated columns.
                    int count = (int)this.horzNum.Value;
                    if (horzPositions.Count < count)
                    {
                        double last = horzPositions[horzPositions.Count - 1];
                        int addCount = count - horzPositions.Count;
                        for (int i = 0; i < addCount; i++)
                        {
                            double position = last + ((double)this.labelWidth.Value + (double)this.horzSpace.Value) * (double)(i + 1);
                            horzPositions.Add(position);
                        }
                    }
                    else if (horzPositions.Count > count)
                    {
                        horzPositions.RemoveRange(count, horzPositions.Count - count);
                    }
                    // Each step rewrites the label's Locations from the local position lists as
                    // they stand at that point.
                    this.ReconstLabelPosInfo(horzPositions, labelPosInfo);
                    count = (int)this.vertNum.Value;
                    if (labelPosInfo.Count < count)
                    {
                        double last = labelPosInfo[labelPosInfo.Count - 1];
                        int addCount = count - labelPosInfo.Count;
                        for (int j = 0; j < addCount; j++)
                        {
                            double position = last + ((double)this.labelHeight.Value + (double)this.vertSpace.Value) * (double)(j + 1);
                            labelPosInfo.Add(position);
                        }
                    }
                    else if (labelPosInfo.Count > count)
                    {
                        labelPosInfo.RemoveRange(count, labelPosInfo.Count - count);
                    }
                    this.ReconstLabelPosInfo(horzPositions, labelPosInfo);
                    // Width and length are applied before the offsets and gaps, because the
                    // respacing formulas use sheetLabel.Width and Length.
                    sheetLabel.Width = (double)this.labelWidth.Value;
                    if (this._editPaper.SurfacesType == 1)
                    {
                        List<double> newPositions = new List<double>();
                        double first = horzPositions[0];
                        for (int k = 0; k < horzPositions.Count; k++)
                        {
                            double position = first + (sheetLabel.Width + (double)this.horzSpace.Value) * (double)k;
                            newPositions.Add(position);
                        }
                        this.ReconstLabelPosInfo(newPositions, labelPosInfo);
                        newPositions.Clear();
                    }
                    sheetLabel.Length = (double)this.labelHeight.Value;
                    if (this._editPaper.SurfacesType == 1)
                    {
                        List<double> newPositions = new List<double>();
                        double first = labelPosInfo[0];
                        for (int l = 0; l < labelPosInfo.Count; l++)
                        {
                            double position = first + (sheetLabel.Length + (double)this.vertSpace.Value) * (double)l;
                            newPositions.Add(position);
                        }
                        this.ReconstLabelPosInfo(horzPositions, newPositions);
                        newPositions.Clear();
                    }
                    // Left offset: a grid is shifted so its first column lands on the value, and a
                    // free label takes it as its X.
                    double margin = (double)this.leftMargin.Value;
                    if (this._editPaper.SurfacesType == 1)
                    {
                        double offset = margin - horzPositions[0];
                        if (offset != 0.0)
                        {
                            List<double> newPositions = new List<double>();
                            foreach (double position in horzPositions)
                            {
                                double moved = position + offset;
                                if (moved < 0.0)
                                {
                                    moved = 0.0;
                                }
                                newPositions.Add(moved);
                            }
                            this.ReconstLabelPosInfo(newPositions, labelPosInfo);
                            newPositions.Clear();
                        }
                    }
                    else
                    {
                        PointD location = sheetLabel.Locations[0];
                        location.X = margin;
                        sheetLabel.Locations.Clear();
                        sheetLabel.Locations.Add(location);
                    }
                    margin = (double)this.topMargin.Value;
                    if (this._editPaper.SurfacesType == 1)
                    {
                        double offset = margin - labelPosInfo[0];
                        if (offset != 0.0)
                        {
                            List<double> newPositions = new List<double>();
                            foreach (double position in labelPosInfo)
                            {
                                double moved = position + offset;
                                if (moved < 0.0)
                                {
                                    moved = 0.0;
                                }
                                newPositions.Add(moved);
                            }
                            this.ReconstLabelPosInfo(horzPositions, newPositions);
                            newPositions.Clear();
                        }
                    }
                    else
                    {
                        PointD location = sheetLabel.Locations[0];
                        location.Y = margin;
                        sheetLabel.Locations.Clear();
                        sheetLabel.Locations.Add(location);
                    }
                    // The gaps are applied last, respacing columns and rows from the first
                    // position held in the local lists.
                    if (this._editPaper.SurfacesType == 1)
                    {
                        double space = (double)this.horzSpace.Value;
                        List<double> newPositions = new List<double>();
                        double first = horzPositions[0];
                        for (int m = 0; m < horzPositions.Count; m++)
                        {
                            double position = first + (sheetLabel.Width + space) * (double)m;
                            newPositions.Add(position);
                        }
                        this.ReconstLabelPosInfo(newPositions, labelPosInfo);
                        newPositions.Clear();
                    }
                    if (this._editPaper.SurfacesType == 1)
                    {
                        double space = (double)this.vertSpace.Value;
                        List<double> newPositions = new List<double>();
                        double first = labelPosInfo[0];
                        for (int n = 0; n < labelPosInfo.Count; n++)
                        {
                            double position = first + (sheetLabel.Length + space) * (double)n;
                            newPositions.Add(position);
                        }
                        this.ReconstLabelPosInfo(horzPositions, newPositions);
                        newPositions.Clear();
                    }
                    horzPositions.Clear();
                    labelPosInfo.Clear();
                    return;
                }
            }
            else
            {
                // A plain sheet only needs the four margin values, written in the left, top,
                // right, bottom order.
                this._editPaper.Margins[1] = (double)this.marginTop.Value;
                this._editPaper.Margins[0] = (double)this.marginLeft.Value;
                this._editPaper.Margins[3] = (double)this.marginBottom.Value;
                this._editPaper.Margins[2] = (double)this.marginRight.Value;
            }
        }
        private void groupCollection_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Appends a label sized from the width and height controls, placed at the sheet origin,
        /// and makes it current. UpdateValues then shows it in the controls, and the preview draws
        /// it with handles.
        /// </summary>
        private void labelAdd_Click(object sender, EventArgs e)
        {
		    var label = new SheetLabel
            {
                Width = (double)labelWidth.Value,
                Length = (double)labelHeight.Value
            };
		    PointD value = PointD.Empty;
			label.Locations.Add(value);
			_editPaper.LabelList.Add(label);
			// The new label is last in the list, so it becomes the one that later edits and drags
			// apply to.
			_editLabelIndex = _editPaper.LabelList.Count - 1;
			UpdateValues();
			MaskControls();
			pictureBox1.Refresh();
        }
		/// <summary>
		/// Removes the current label. Nothing happens on an empty list.
		/// </summary>
		private void labelDelete_Click(object sender, EventArgs e)
		{
			if (this._editPaper.LabelList.Count == 0)
			{
				return;
			}
			this._editPaper.LabelList.RemoveAt(this._editLabelIndex);
			// If the removed label was last, the index moves to the new last label. With 3 labels
			// and index 2, the count drops to 2, so the index becomes 1. Deleting the only label
			// leaves -1, and later UpdateValues, Paint and drag code skip label work.
			if (this._editLabelIndex >= this._editPaper.LabelList.Count)
			{
				this._editLabelIndex = this._editPaper.LabelList.Count - 1;
			}
			this.UpdateValues();
			this.MaskControls();
			this.pictureBox1.Refresh();
		}
		/// <summary>
		/// Returns false for group names reserved by the product. CARD_SE reserves three settings
		/// names and the other products reserve two. The comparison is an exact, case-sensitive
		/// string match.
		/// </summary>
		private bool CanAddGroupPaper(string groupName)
		{
            if (Program.pType == PRODUCT_TYPE.CARD_SE)
			{
				if (groupName == Settings.Default.SystemPaperGroupName1 || groupName == Settings.Default.OptionGroupPaper || groupName == Settings.Default.EllisGroupPaper)
				{
					return false;
				}
			}
			else if (groupName == Settings.Default.SystemPaperGroupName1 || groupName == Settings.Default.SystemPaperGroupName3)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Runs the checks in order: names present, group not reserved, no duplicate product name
		/// within the group, then geometry. Any failure shows a warning and returns, leaving the
		/// dialog open. Only when every check passes does it set DialogResult.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Control values are written into the paper first, so the checks below see what the
			// user entered.
			this.numericValueGet();
			// Trimmed, so names made only of spaces count as empty.
			string groupName = this.groupCollection.Text.Trim();
			string productName = this.paperName.Text.Trim();
			if (string.IsNullOrEmpty(groupName))
			{
				MessageBox.Show("グループ名を入力してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (string.IsNullOrEmpty(productName))
			{
				MessageBox.Show("用紙名を入力してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A reserved group name is rejected before any duplicate search is made.
			if (!this.CanAddGroupPaper(this.groupCollection.Text))
			{
				MessageBox.Show("指定のグループ名はシステム用に予約されていますので使用できません。\nグループ名を変更してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// For a new paper, a product name already used in the same group is refused. The same
			// name in a different group is allowed, because both fields must match.
			if (this._isNew)
			{
				foreach (Paper current in this._customPapers)
				{
					if (current.ProductName == productName && current.GroupName == groupName)
					{
						MessageBox.Show("指定の用紙名はすでに使われています。用紙名を変更してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				this._editPaper.GroupName = groupName;
				this._editPaper.ProductName = productName;
			}
			else
			{
				// Renaming an existing paper asks whether to save it as a separate paper; No
				// returns to the dialog. The new name must also be free within the target group.
				if (this._editPaper.ProductName != productName)
				{
					if (DialogResult.Yes != MessageBox.Show("用紙名が変更されています。別用紙で保存しますか？", Resources.Message_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						return;
					}
					foreach (Paper current in this._customPapers)
					{
						if (current.ProductName == productName && current.GroupName == groupName)
						{
							MessageBox.Show("指定の用紙名はすでに使われています。用紙名を変更してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
					this._editPaper.ProductName = productName;
				}
				// Moving to another group is refused if that group already holds a paper with the
				// product name.
				if (this._editPaper.GroupName != groupName)
				{
					foreach (Paper current in this._customPapers)
					{
						if (current.ProductName == productName && current.GroupName == groupName)
						{
							MessageBox.Show("指定のグループにはすでに同じ用紙名が使われています。用紙名を変更してください。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
					this._editPaper.GroupName = groupName;
				}
			}
			// Label layouts go through CheckLabels: 1 means a label runs past the sheet and 2
			// means two labels overlap. The summary text records the across and down counts; for 3
			// across and 4 down it reads "横3 x 縦4".
			if (this._editPaper.SurfacesType != 0)
			{
				int result = this.CheckLabels();
				if (result == 1)
				{
					MessageBox.Show("面付け設定が用紙サイズから、はみ出しています。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (result == 2)
				{
					MessageBox.Show("重なり合った面付け設定があります。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				this._editPaper.SheetSurfaces = string.Format("横{0} x 縦{1}", this.horzNum.Value.ToString(), this.vertNum.Value.ToString());
			}
			else
			{
				// A plain sheet's margins are compared as integers at the controls' precision:
				// tenths of a millimetre, or thousandths of an inch.
				double top = this._editPaper.Margins[1];
				double left = this._editPaper.Margins[0];
				double bottom = this._editPaper.Margins[3];
				double right = this._editPaper.Margins[2];
				// With a 210.0 mm sheet and 5.0 mm margins on each side, width becomes 2100 and
				// each margin 50. The check 50 > 2100 − 50 is false, so the paper passes. The
				// (int) casts drop any digits beyond that precision.
				double scale = (this._editPaper.Unit == UnitType.Inch) ? 1000.0 : 10.0;
				int topValue = (int)(top * scale);
				int leftValue = (int)(left * scale);
				int bottomValue = (int)(bottom * scale);
				int rightValue = (int)(right * scale);
				int widthValue = (int)(this._editPaper.Width * scale);
				int lengthValue = (int)(this._editPaper.Length * scale);
				// A margin pair equal to the full width passes, because the comparison is strict.
				if (leftValue > widthValue - rightValue)
				{
					MessageBox.Show("左右の余白が用紙の幅より大きくなっています。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (topValue > lengthValue - bottomValue)
				{
					MessageBox.Show("上下の余白が用紙の高さより大きくなっています。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// Setting DialogResult on a modal form closes it. Every earlier return keeps it open
			// for correction.
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Free layout only: a left press with at least one label starts a drag. The current label
		/// is hit-tested first, so it wins where labels overlap. Otherwise the first other label
		/// under the pointer becomes current. If nothing is hit, _editMode stays -1 and MouseMove
		/// does nothing.
		/// </summary>
		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (this._editPaper.SurfacesType != 2 || e.Button != MouseButtons.Left || this._editPaper.LabelList.Count <= 0)
			{
				return;
			}
			// Picture-box pixel coordinates; MouseMove measures the drag from here.
			this._startPosition = new PointD((double)e.X, (double)e.Y);
			SheetLabel sheetLabel = this._editPaper.LabelList[this._editLabelIndex];
			// In free mode each label's single position is Locations[0]. The rectangle is kept in
			// paper units and converted to pixels only for hit testing.
			this._editLabelRect = new RectD(sheetLabel.Locations[0], sheetLabel.Size);
			RectD rect = this.GetLabelRectInWindow(this._editLabelRect);
			this._editMode = this.GetEditMode(this._startPosition, rect);
			// Only when the current label was missed are the others tried, each converted to
			// window pixels and tested the same way.
			if (this._editMode < 0)
			{
				for (int i = 0; i < this._editPaper.LabelList.Count; i++)
				{
					if (i != this._editLabelIndex)
					{
						sheetLabel = this._editPaper.LabelList[i];
						this._editLabelRect = new RectD(sheetLabel.Locations[0], sheetLabel.Size);
						rect = this.GetLabelRectInWindow(this._editLabelRect);
						this._editMode = this.GetEditMode(this._startPosition, rect);
						if (this._editMode >= 0)
						{
							this._editLabelIndex = i;
							this.pictureBox1.Refresh();
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// During a drag, the label is rebuilt from the rectangle taken at mouse down plus the
		/// total pixel movement converted to paper units, then clamped to the sheet. On every move,
		/// dragging or not, the cursor shape is set from what lies under the pointer on the current
		/// label.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (this._editPaper.SurfacesType != 2 || this._editPaper.LabelList.Count <= 0)
			{
				return;
			}
			if (this._editMode >= 0)
			{
				SheetLabel sheetLabel = this._editPaper.LabelList[this._editLabelIndex];
				// PointD minus PointD gives the drag as a SizeD in pixels.
				SizeD delta = new PointD((double)e.X, (double)e.Y) - this._startPosition;
				// The pixel drag is scaled into the paper's unit so it can be added to the stored
				// rectangle.
				delta = this.ConvertPaperUnit(delta);
				// Mode 0 moves the whole label. LimitLocation pushes it back inside the sheet
				// without changing its size.
				if (this._editMode == 0)
				{
					PointD location = this._editLabelRect.TopLeft;
					location.Offset(delta.Width, delta.Height);
					location = this.LimitLocation(location, sheetLabel);
					sheetLabel.Locations.Clear();
					sheetLabel.Locations.Add(location);
				}
				else
				{
					PointD location = PointD.Empty;
					RectD newRect = RectD.Empty;
					// Each handle moves one corner while the opposite corner stays fixed. Edge
					// handles zero the movement across their edge: mode 2 (top) and mode 6
					// (bottom) keep the width, and mode 4 (right) and mode 8 (left) keep the
					// height. Dragging handle 5 of (10,10)-(50,30) by (+5,+2) gives
					// (10,10)-(55,32), so width 45 and height 22.
					switch (this._editMode)
					{
					case 1:
						location = this._editLabelRect.TopLeft;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(location, this._editLabelRect.BottomRight);
						break;
					case 2:
						// Clearing the X movement leaves only the top edge moving.
						delta.Width = 0.0;
						location = this._editLabelRect.TopLeft;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(location, this._editLabelRect.BottomRight);
						break;
					case 3:
						location = this._editLabelRect.TopRight;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(this._editLabelRect.BottomLeft, location);
						break;
					case 4:
						delta.Height = 0.0;
						location = this._editLabelRect.TopRight;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(this._editLabelRect.BottomLeft, location);
						break;
					case 5:
						location = this._editLabelRect.BottomRight;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(this._editLabelRect.TopLeft, location);
						break;
					case 6:
						delta.Width = 0.0;
						location = this._editLabelRect.BottomRight;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(this._editLabelRect.TopLeft, location);
						break;
					case 7:
						location = this._editLabelRect.BottomLeft;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(location, this._editLabelRect.TopRight);
						break;
					case 8:
						delta.Height = 0.0;
						location = this._editLabelRect.BottomLeft;
						location.Offset(delta.Width, delta.Height);
						newRect = new RectD(location, this._editLabelRect.TopRight);
						break;
					}
					// LimitSize crops the rectangle to the sheet and the label size limits. The
					// label's position and size are then all taken from the result.
					newRect = this.LimitSize(newRect);
					location = newRect.TopLeft;
					sheetLabel.Locations.Clear();
					sheetLabel.Locations.Add(location);
					sheetLabel.Width = newRect.Width;
					sheetLabel.Length = newRect.Height;
				}
				// The controls follow the drag live, and the preview is redrawn from the updated
				// label.
				this.UpdateValues();
				this.pictureBox1.Refresh();
			}
			// Cursor feedback uses only the current label, so hovering over another label shows
			// the arrow until it is clicked.
			SheetLabel currentLabel = this._editPaper.LabelList[this._editLabelIndex];
			RectD labelRect = new RectD(currentLabel.Locations[0], currentLabel.Size);
			labelRect = this.GetLabelRectInWindow(labelRect);
			PointD point = new PointD((double)e.X, (double)e.Y);
			int editMode = this.GetEditMode(point, labelRect);
			Cursor cursor = Cursors.Arrow;
			// Opposite corners share a diagonal cursor, and opposite edges share a straight one.
			// Outside the label the arrow stays.
			switch (editMode)
			{
			case 0:
				cursor = Cursors.SizeAll;
				break;
			case 1:
			case 5:
				cursor = Cursors.SizeNWSE;
				break;
			case 2:
			case 6:
				cursor = Cursors.SizeNS;
				break;
			case 3:
			case 7:
				cursor = Cursors.SizeNESW;
				break;
			case 4:
			case 8:
				cursor = Cursors.SizeWE;
				break;
			}
			this.pictureBox1.Cursor = cursor;
		}
		/// <summary>
		/// A left release in free layout ends the drag, so later moves only update the cursor.
		/// </summary>
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			if (this._editPaper.SurfacesType == 2 && e.Button == MouseButtons.Left && this._editPaper.LabelList.Count > 0)
			{
				this._editMode = -1;
			}
		}
		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Draws the sheet into the preview. The sheet is scaled to fit the client rectangle minus
		/// a 6-pixel border and is centred. The centring offset is converted to the drawing's output
		/// unit (pixels) before it goes into the transform matrix. The graphics state is saved and
		/// restored so the transform does not affect later drawing.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// The scale follows from comparing shapes. With a square 270×270 area (ratio 1.0) and
			// a portrait sheet of ratio about 0.71, the area ratio is the larger, so height
			// limits: scale = 270 / paper height in pixels, and the width is centred.
			Paper editPaper = this._editPaper;
			Graphics graphics = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState gstate = graphics.Save();
			Rectangle clientRectangle = this.pictureBox1.ClientRectangle;
			Rectangle rect = clientRectangle;
			rect.Inflate(-6, -6);
			UnitType unit = editPaper.Unit;
			// Paper width and length converted to device pixels at the surface's DPI, so their
			// ratio can be compared with the pixel drawing area.
			double paperWidth = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, editPaper.SheetWidth);
			double paperHeight = UnitTypeConverter.ToValue((double)graphics.DpiY, unit, editPaper.SheetLength);
			double paperRatio = paperWidth / paperHeight;
			double areaRatio = (double)rect.Width / (double)rect.Height;
			double scale = 1.0;
			if (areaRatio >= paperRatio)
			{
				scale = (double)rect.Height / paperHeight;
			}
			else
			{
				scale = (double)rect.Width / paperWidth;
			}
			paperWidth *= scale;
			paperHeight *= scale;
			double offsetX = ((double)clientRectangle.Width - paperWidth) / 2.0;
			double offsetY = ((double)clientRectangle.Height - paperHeight) / 2.0;
			offsetX = UnitTypeConverter.ToValue(UnitType.Pixel, (double)graphics.DpiX, offsetX);
			offsetY = UnitTypeConverter.ToValue(UnitType.Pixel, (double)graphics.DpiY, offsetY);
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix(Convert.ToSingle(scale), 0f, 0f, Convert.ToSingle(scale), Convert.ToSingle(offsetX), Convert.ToSingle(offsetY));
			graphics.Transform = matrix;
			// Plain sheets and grids are drawn in one call. In free layout the current index is
			// passed along, and the current label gets a red outline and eight black handle
			// squares.
			if (this._editPaper.SurfacesType != 2)
			{
				editPaper.Render(graphics);
			}
			else
			{
				editPaper.Render(graphics, this._editLabelIndex);
				// Skipped when no label is left after deletions.
				if (this._editLabelIndex >= 0)
				{
					EvvoDex.Core.Common.Drawing instance = EvvoDex.Core.Common.Drawing.Instance;
					instance.BeginDraw(graphics, unit);
					SheetLabel sheetLabel = this._editPaper.LabelList[this._editLabelIndex];
					RectD positionRect = new RectD(sheetLabel.Locations[0], sheetLabel.Size);
					EvvoDex.Core.Common.Pen pen = EvvoDex.Core.Common.Pens.Red;
					instance.DrawRectangle(null, pen, positionRect);
					pen = EvvoDex.Core.Common.Pens.Black;
					// The handles are listed in the same clockwise order as in GetEditMode,
					// starting at the top-left corner, so the squares drawn here match the handle
					// numbers hit-tested there.
					PointD[] handles = new PointD[]
					{
						positionRect.TopLeft,
						new PointD(positionRect.Center.X, positionRect.Top),
						positionRect.TopRight,
						new PointD(positionRect.Right, positionRect.Center.Y),
						positionRect.BottomRight,
						new PointD(positionRect.Center.X, positionRect.Bottom),
						positionRect.BottomLeft,
						new PointD(positionRect.Left, positionRect.Center.Y)
					};
					for (int i = 0; i < 8; i++)
					{
						PointD location = handles[i];
						// Each 5-unit square starts 2 units left of and above its point, so it
						// sits roughly centred on the handle.
						location.Offset(-2.0, -2.0);
						RectD handleRect = new RectD(location, new SizeD(5.0, 5.0));
						instance.DrawRectangle(null, pen, handleRect);
					}
					instance.EndDraw();
				}
			}
			// The margin outline appears only for a plain sheet and only when the user setting
			// turns it on.
			if (editPaper.SurfacesType == 0 && UserSettings.Current.MarginAreaVisible)
			{
				editPaper.RenderMargin(graphics);
			}
			// The graphics state is restored before the matrix is disposed.
			graphics.Restore(gstate);
			matrix.Dispose();
		}
		/// <summary>
		/// Converts the settings size limits from the settings unit into the paper's unit and
		/// applies them to the sheet, label, offset and gap controls. CARD_SE uses the card maxima
		/// for sheet and label size; the other products use the label maxima. The lower bound for
		/// offsets and gaps is 0.
		/// </summary>
		private void SetControlsMinMax()
		{
			this.sheetWidth.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Minimum));
			if (Program.pType != PRODUCT_TYPE.CARD_SE)
			{
				this.sheetWidth.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Label));
				this.sheetHeight.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Label));
				this.labelWidth.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Label));
				this.labelHeight.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Label));
			}
			else
			{
				this.sheetWidth.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Card));
				this.sheetHeight.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Card));
				this.labelWidth.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Card));
				this.labelHeight.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Card));
			}
			// Minimum sheet and label sizes are the same for every product.
			this.sheetHeight.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Minimum));
			this.labelWidth.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Minimum));
			this.labelHeight.Minimum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Minimum));
			// Offset and gap maxima always use the label-product limits, whatever the product
			// type.
			this.leftMargin.Minimum = Convert.ToDecimal(0.0);
			this.leftMargin.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Label));
			this.topMargin.Minimum = Convert.ToDecimal(0.0);
			this.topMargin.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Label));
			this.horzSpace.Minimum = Convert.ToDecimal(0.0);
			this.horzSpace.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperWidth_Maximum_Label));
			this.vertSpace.Minimum = Convert.ToDecimal(0.0);
			this.vertSpace.Maximum = Convert.ToDecimal(UnitTypeConverter.ToValue(this._editPaper.Unit, Settings.Default.PaperUnit, Settings.Default.PaperLength_Maximum_Label));
			// The plain-sheet margin controls allow 0 up to the product's maximum width or length.
			double minimum = 0.0;
			double maxWidth = 0.0;
			double maxLength = 0.0;
			if (Program.pType != PRODUCT_TYPE.CARD_SE)
			{
				maxWidth = Settings.Default.PaperWidth_Maximum_Label;
				maxLength = Settings.Default.PaperLength_Maximum_Label;
			}
			else
			{
				maxWidth = Settings.Default.PaperWidth_Maximum_Card;
				maxLength = Settings.Default.PaperLength_Maximum_Card;
			}
			this.marginTop.Minimum = (decimal)minimum;
			this.marginTop.Maximum = (decimal)maxLength;
			this.marginLeft.Minimum = (decimal)minimum;
			this.marginLeft.Maximum = (decimal)maxWidth;
			this.marginBottom.Minimum = (decimal)minimum;
			this.marginBottom.Maximum = (decimal)maxLength;
			this.marginRight.Minimum = (decimal)minimum;
			this.marginRight.Maximum = (decimal)maxWidth;
		}
		/// <summary>
		/// Pushes the working paper into the controls. For a label layout with a current label, it
		/// shows the counts, the size, the offsets and the gaps. For a plain sheet, it shows the
		/// four margins after replacing any out-of-range ones. With label types but no current
		/// label, only the sheet size is updated.
		/// </summary>
		private void UpdateValues()
        {
            sheetWidth.Value = Convert.ToDecimal(_editPaper.Width);
            sheetHeight.Value = Convert.ToDecimal(_editPaper.Length);
            if (_editPaper.SurfacesType != 0)
            {
                if (_editLabelIndex >= 0)
                {
                    SheetLabel sheetLabel = _editPaper.LabelList[_editLabelIndex];
                    List<double> horzPositions = new List<double>();
                    List<double> labelPosInfo = AppShareCommand.GetLabelPosInfo(_editPaper, ref horzPositions);
                    // The across and down counts are the numbers of column and row positions
                    // returned by GetLabelPosInfo.
                    horzNum.Value = Convert.ToDecimal(horzPositions.Count);
                    vertNum.Value = Convert.ToDecimal(labelPosInfo.Count);
                    labelWidth.Value = Convert.ToDecimal(sheetLabel.Width);
                    labelHeight.Value = Convert.ToDecimal(sheetLabel.Length);
                    // The offsets are the first column and first row; there must be at least one
                    // of each.
                    leftMargin.Value = Convert.ToDecimal(horzPositions[0]);
                    topMargin.Value = Convert.ToDecimal(labelPosInfo[0]);
                    // The gap is the second column minus the end of the first. Columns [10, 55]
                    // with width 40 give 55 − (10 + 40) = 5. A single column gives 0, and
                    // overlapping labels give a negative value, which is shown as 0.
                    double space = (horzPositions.Count > 1) ? (horzPositions[1] - (horzPositions[0] + sheetLabel.Width)) : 0.0;
                    if (space < 0.0)
                    {
                        space = 0.0;
                    }
                    horzSpace.Value = Convert.ToDecimal(space);
                    space = ((labelPosInfo.Count > 1) ? (labelPosInfo[1] - (labelPosInfo[0] + sheetLabel.Length)) : 0.0);
                    if (space < 0.0)
                    {
                        space = 0.0;
                    }
                    vertSpace.Value = Convert.ToDecimal(space);
                    return;
                }
            }
            else
            {
                // Each margin must lie between 0 and its control's Maximum. Any margin outside
                // that range is replaced by a settings default before the controls are set,
                // because NumericUpDown.Value throws outside its range. One warning covers all
                // replaced margins.
                bool invalidMargin = false;
                if (0.0 > _editPaper.Margins[1] || Convert.ToDecimal(_editPaper.Margins[1]) > marginTop.Maximum)
                {
                    invalidMargin = true;
                    _editPaper.Margins[1] = Settings.Default.MarginLeft_Default;
                }
                if (0.0 > _editPaper.Margins[0] || Convert.ToDecimal(_editPaper.Margins[0]) > marginLeft.Maximum)
                {
                    invalidMargin = true;
                    _editPaper.Margins[0] = Settings.Default.MarginLeft_Default;
                }
                if (0.0 > _editPaper.Margins[2] || Convert.ToDecimal(_editPaper.Margins[2]) > marginRight.Maximum)
                {
                    invalidMargin = true;
                    _editPaper.Margins[2] = Settings.Default.MarginLeft_Default;
                }
                if (0.0 > _editPaper.Margins[3] || Convert.ToDecimal(_editPaper.Margins[3]) > marginBottom.Maximum)
                {
                    invalidMargin = true;
                    _editPaper.Margins[3] = Settings.Default.MarginLeft_Default;
                }
                // The warning is shown once even when several margins were replaced.
                if (invalidMargin)
                {
                    MessageBox.Show("不正な余白サイズがみつかりました。余白サイズを変更します。", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Controls are filled in the top, left, bottom, right order from the same index
                // mapping as everywhere else.
                marginTop.Value = Convert.ToDecimal(_editPaper.Margins[1]);
                marginLeft.Value = Convert.ToDecimal(_editPaper.Margins[0]);
                marginBottom.Value = Convert.ToDecimal(_editPaper.Margins[3]);
                marginRight.Value = Convert.ToDecimal(_editPaper.Margins[2]);
            }
        }
		/// <summary>
		/// Sets the precision, step and unit text of every measurement control for the paper's
		/// unit. Any unit other than Inch is treated as millimetres. Nothing happens when no paper
		/// exists yet.
		/// </summary>
		private void UpdateControlsForUnit()
		{
			if (this._editPaper != null)
			{
				bool isMillimeter = this._editPaper.Unit != UnitType.Inch;
				// Millimetres use one decimal and 0.1 steps; inches use three decimals and 0.001
				// steps. These match the ×10 and ×1000 scales in the OK margin check.
				int decimalPlaces = isMillimeter ? 1 : 3;
				double increment = isMillimeter ? 0.1 : 0.001;
				string unitText = isMillimeter ? "mm" : "inch";
				this.sheetWidth.DecimalPlaces = decimalPlaces;
				this.sheetHeight.DecimalPlaces = decimalPlaces;
				this.labelWidth.DecimalPlaces = decimalPlaces;
				this.labelHeight.DecimalPlaces = decimalPlaces;
				this.leftMargin.DecimalPlaces = decimalPlaces;
				this.topMargin.DecimalPlaces = decimalPlaces;
				this.horzSpace.DecimalPlaces = decimalPlaces;
				this.vertSpace.DecimalPlaces = decimalPlaces;
				this.marginTop.DecimalPlaces = decimalPlaces;
				this.marginLeft.DecimalPlaces = decimalPlaces;
				this.marginBottom.DecimalPlaces = decimalPlaces;
				this.marginRight.DecimalPlaces = decimalPlaces;
				this.sheetWidth.Increment = (decimal)increment;
				this.sheetHeight.Increment = (decimal)increment;
				this.labelWidth.Increment = (decimal)increment;
				this.labelHeight.Increment = (decimal)increment;
				this.leftMargin.Increment = (decimal)increment;
				this.topMargin.Increment = (decimal)increment;
				this.horzSpace.Increment = (decimal)increment;
				this.vertSpace.Increment = (decimal)increment;
				this.marginTop.Increment = (decimal)increment;
				this.marginLeft.Increment = (decimal)increment;
				this.marginBottom.Increment = (decimal)increment;
				this.marginRight.Increment = (decimal)increment;
				this.label4.Text = unitText;
				this.label6.Text = unitText;
				this.label12.Text = unitText;
				this.label13.Text = unitText;
				this.label15.Text = unitText;
				this.label17.Text = unitText;
				this.label19.Text = unitText;
				this.label21.Text = unitText;
				this.label23.Text = unitText;
				this.label25.Text = unitText;
				this.label27.Text = unitText;
				this.label29.Text = unitText;
			}
		}
		/// <summary>
		/// Shows and enables controls for the current state. The type group is usable only for a
		/// new paper. The label group and the margin group occupy the same place on the form, and
		/// exactly one of them is visible. A grid shows the count controls, and a free layout shows
		/// Add and Delete.
		/// </summary>
		private void MaskControls()
		{
			this.groupCollection.Enabled = true;
			this.paperName.Enabled = true;
			// An existing paper keeps its layout type, because the whole type group is disabled
			// when editing.
			this.groupBox4.Enabled = this._isNew;
			// While micro-margin printing is on, the radio buttons keep the state
			// MicroMargin_CheckedChanged gave them.
			if (!this.CheckBoxMicroMargin.Checked)
			{
				this.typeFormal.Enabled = this._isNew;
				this.typeFixed.Enabled = this._isNew;
			}
			this.sheetWidth.Enabled = true;
			this.sheetHeight.Enabled = true;
			// Types 1 and 2 both use the label controls; only type 0 uses the margin group.
			bool labelType = this._editPaper.SurfacesType == 1 || this._editPaper.SurfacesType == 2;
			this.groupBox3.Visible = labelType;
			this.groupBox6.Visible = labelType;
			this.label7.Enabled = labelType;
			this.label8.Enabled = labelType;
			this.label9.Enabled = labelType;
			this.horzNum.Enabled = labelType;
			this.vertNum.Enabled = labelType;
			this.label10.Enabled = labelType;
			this.label11.Enabled = labelType;
			this.label12.Enabled = labelType;
			this.label13.Enabled = labelType;
			this.label14.Enabled = labelType;
			this.label15.Enabled = labelType;
			this.label15.Enabled = labelType;
			this.label17.Enabled = labelType;
			this.labelWidth.Enabled = labelType;
			this.labelHeight.Enabled = labelType;
			this.leftMargin.Enabled = labelType;
			this.topMargin.Enabled = labelType;
			this.label18.Enabled = labelType;
			this.label19.Enabled = labelType;
			this.label20.Enabled = labelType;
			this.label21.Enabled = labelType;
			this.groupBox5.Visible = !labelType;
			if (labelType)
			{
				// True for a grid and false for a free layout. It decides which of the two control
				// sets is shown.
				bool enabled = this._editPaper.SurfacesType == 1;
				this.label7.Visible = enabled;
				this.label8.Visible = enabled;
				this.label9.Visible = enabled;
				this.horzNum.Visible = enabled;
				this.vertNum.Visible = enabled;
				this.horzNum.Enabled = enabled;
				this.vertNum.Enabled = enabled;
				this.labelAdd.Visible = !enabled;
				this.labelDelete.Visible = !enabled;
				this.labelAdd.Enabled = !enabled;
				this.labelDelete.Enabled = !enabled;
				if (!enabled)
				{
					this.labelDelete.Enabled = (this._editPaper.LabelList.Count > 0);
					// Add stays enabled while the number of labels is below the maximum across
					// times the maximum down. If both maxima were 8, adding would stop at 64
					// labels.
					this.labelAdd.Enabled = (this._editPaper.LabelList.Count < Settings.Default.HorzLabelNum_Maximum * Settings.Default.VertLabelNum_Maximum);
				}
				bool horzSpaceEnabled = false;
				bool vertSpaceEnabled = false;
				if (enabled)
				{
					// Gaps can be edited only in a grid, and only in a direction with more than
					// one label.
					horzSpaceEnabled = (Convert.ToInt32(this.horzNum.Value) > 1);
					vertSpaceEnabled = (Convert.ToInt32(this.vertNum.Value) > 1);
				}
				this.horzSpace.Enabled = horzSpaceEnabled;
				this.vertSpace.Enabled = vertSpaceEnabled;
			}
		}
		/// <summary>
		/// Rewrites the current label's Locations as every row crossed with every column, rows
		/// outer and columns inner. Rows [0, 50] and columns [0, 40, 80] give (0,0), (40,0),
		/// (80,0), (0,50), (40,50), (80,50).
		/// </summary>
		private void ReconstLabelPosInfo(List<double> hposs, List<double> vposs)
		{
			SheetLabel sheetLabel = this._editPaper.LabelList[this._editLabelIndex];
			sheetLabel.Locations.Clear();
			foreach (double y in vposs)
			{
				foreach (double x in hposs)
				{
					PointD location = new PointD(x, y);
					sheetLabel.Locations.Add(location);
				}
			}
		}
		/// <summary>
		/// Detaches the shared value-changed handler from the twelve measurement controls. The
		/// count controls stay attached.
		/// </summary>
		private void SaveValueChangedEvenHandler()
		{
			this.sheetWidth.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.sheetHeight.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.labelWidth.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.labelHeight.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.leftMargin.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.topMargin.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.horzSpace.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.vertSpace.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.marginTop.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.marginLeft.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.marginBottom.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
			this.marginRight.ValueChanged -= new EventHandler(this.numericUpDownValueChanged);
		}
		/// <summary>
		/// Reattaches the handler removed by SaveValueChangedEvenHandler. Each call adds one
		/// subscription per control.
		/// </summary>
		private void RestoreValueChangedEvenHandler()
		{
			this.sheetWidth.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.sheetHeight.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.labelWidth.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.labelHeight.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.leftMargin.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.topMargin.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.horzSpace.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.vertSpace.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.marginTop.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.marginLeft.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.marginBottom.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
			this.marginRight.ValueChanged += new EventHandler(this.numericUpDownValueChanged);
		}
		/// <summary>
		/// Hit-tests a point against a rectangle, both in picture-box pixels. It returns 1 to 8 for
		/// a handle, numbered clockwise from the top-left corner, 0 for the interior, and -1 for
		/// outside. Handles are tested first, so a point on a handle near the edge counts as
		/// resize. For rect (100,100,40,20), the point (101,99) gives 1 and (120,110) gives 0.
		/// </summary>
		private int GetEditMode(PointD point, RectD rect)
		{
			int result = -1;
			// Corners and edge midpoints alternate, so odd numbers are corners and even numbers
			// are edges. MouseMove and the cursor switch rely on this.
			PointD[] handles = new PointD[]
			{
				rect.TopLeft,
				new PointD(rect.Center.X, rect.Top),
				rect.TopRight,
				new PointD(rect.Right, rect.Center.Y),
				rect.BottomRight,
				new PointD(rect.Center.X, rect.Bottom),
				rect.BottomLeft,
				new PointD(rect.Left, rect.Center.Y)
			};
			for (int i = 0; i < 8; i++)
			{
				PointD location = handles[i];
				// Each handle square is 5×5 pixels, starting 2 left of and above the handle point.
				location.Offset(-2.0, -2.0);
				RectD handleRect = new RectD(location, new SizeD(5.0, 5.0));
				if (handleRect.Contains(point))
				{
					result = i + 1;
					break;
				}
			}
			// The interior counts only when no handle was hit.
			if (result == -1 && rect.Contains(point))
			{
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// Turns a pixel movement in the preview into paper units. It uses the same fit-to-area
		/// scale as Paint, divides by it, then converts from device pixels into the paper's unit. A
		/// Graphics is created only to read the screen DPI and is disposed before returning.
		/// </summary>
		private SizeD ConvertPaperUnit(SizeD size)
		{
			Graphics graphics = this.pictureBox1.CreateGraphics();
			UnitType unit = this._editPaper.Unit;
			Rectangle clientRectangle = this.pictureBox1.ClientRectangle;
			Rectangle drawArea = clientRectangle;
			drawArea.Inflate(-6, -6);
			double paperWidth = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, this._editPaper.SheetWidth);
			double paperHeight = UnitTypeConverter.ToValue((double)graphics.DpiY, unit, this._editPaper.SheetLength);
			double paperRatio = paperWidth / paperHeight;
			double areaRatio = (double)drawArea.Width / (double)drawArea.Height;
			double scale = 1.0;
			if (areaRatio >= paperRatio)
			{
				scale = (double)drawArea.Height / paperHeight;
			}
			else
			{
				scale = (double)drawArea.Width / paperWidth;
			}
			// Dividing by the scale undoes the preview zoom and gives sizes in unzoomed device
			// pixels.
			double width = size.Width / scale;
			double height = size.Height / scale;
			width = UnitTypeConverter.ToValue(unit, (double)graphics.DpiX, width);
			height = UnitTypeConverter.ToValue(unit, (double)graphics.DpiX, height);
			graphics.Dispose();
			return new SizeD(width, height);
		}
		/// <summary>
		/// Keeps a label of unchanged size inside the sheet. Negative coordinates go to 0, then any
		/// overhang on the right or bottom is subtracted. With sheet width 100, label width 30 and
		/// X 80, the overhang is 10, so X becomes 70.
		/// </summary>
		private PointD LimitLocation(PointD location, SheetLabel sheetLabel)
		{
			if (location.X < 0.0)
			{
				location.X = 0.0;
			}
			if (location.Y < 0.0)
			{
				location.Y = 0.0;
			}
			// The overhang is how far the label's far edge passes the sheet edge; only a positive
			// value moves it.
			double overflow = location.X + sheetLabel.Width - this._editPaper.Width;
			if (overflow > 0.0)
			{
				location.X -= overflow;
			}
			overflow = location.Y + sheetLabel.Length - this._editPaper.Length;
			if (overflow > 0.0)
			{
				location.Y -= overflow;
			}
			return location;
		}
		/// <summary>
		/// Fits a resized rectangle in three steps: first crop whatever lies outside the sheet,
		/// then clamp the size to the label controls' Minimum and Maximum, and last move it back
		/// inside if the clamping pushed it past an edge. With sheet width 100, X −5 and width 30
		/// become X 0 and width 25.
		/// </summary>
		private RectD LimitSize(RectD rect)
		{
			RectD result = rect;
			if (result.X < 0.0)
			{
				result.Width += result.X;
				result.X = 0.0;
			}
			if (result.Y < 0.0)
			{
				result.Height += result.Y;
				result.Y = 0.0;
			}
			if (result.Right > this._editPaper.Width)
			{
				result.Width -= result.Right - this._editPaper.Width;
			}
			if (result.Bottom > this._editPaper.Length)
			{
				result.Height -= result.Bottom - this._editPaper.Length;
			}
			// Size limits come from the label controls, so they follow the current unit and
			// product.
			if (result.Width < (double)this.labelWidth.Minimum)
			{
				result.Width = (double)this.labelWidth.Minimum;
			}
			if (result.Width > (double)this.labelWidth.Maximum)
			{
				result.Width = (double)this.labelWidth.Maximum;
			}
			if (result.Height < (double)this.labelHeight.Minimum)
			{
				result.Height = (double)this.labelHeight.Minimum;
			}
			if (result.Height > (double)this.labelHeight.Maximum)
			{
				result.Height = (double)this.labelHeight.Maximum;
			}
			// Enlarging to the minimum size can push the rectangle out again, so its position is
			// corrected once more.
			if (result.X < 0.0)
			{
				result.X = 0.0;
			}
			if (result.Y < 0.0)
			{
				result.Y = 0.0;
			}
			if (result.Right > this._editPaper.Width)
			{
				result.X -= result.Right - this._editPaper.Width;
			}
			if (result.Bottom > this._editPaper.Length)
			{
				result.Y -= result.Bottom - this._editPaper.Length;
			}
			return result;
		}
		/// <summary>
		/// Checks the label layout before OK. It returns 0 when the layout fits, 1 when a label
		/// runs past the right or bottom of the sheet, and 2 when two free labels overlap. An
		/// overhang is reported ahead of an overlap.
		/// </summary>
		private int CheckLabels()
		{
			bool outOfPaper = false;
			bool overlapped = false;
			// For a grid, only the first label's positions are tested, since a grid is built from
			// that one label.
			if (this._editPaper.SurfacesType == 1)
			{
				SheetLabel sheetLabel = this._editPaper.LabelList[0];
				foreach (PointD location in sheetLabel.Locations)
				{
					if (location.X + sheetLabel.Width > this._editPaper.Width)
					{
						outOfPaper = true;
						break;
					}
					if (location.Y + sheetLabel.Length > this._editPaper.Length)
					{
						outOfPaper = true;
						break;
					}
				}
			}
			else
			{
				foreach (SheetLabel sheetLabel in this._editPaper.LabelList)
				{
					PointD location = sheetLabel.Locations[0];
					if (location.X + sheetLabel.Width > this._editPaper.Width)
					{
						outOfPaper = true;
						break;
					}
					if (location.Y + sheetLabel.Length > this._editPaper.Length)
					{
						outOfPaper = true;
						break;
					}
				}
				// Overlap is tested only when no free label overhangs. Each pair is compared once,
				// and the loops stop at the first overlap.
				if (!outOfPaper)
				{
					for (int i = 0; i < this._editPaper.LabelList.Count - 1 && !overlapped; i++)
					{
						SheetLabel firstLabel = this._editPaper.LabelList[i];
						RectD rect = new RectD(firstLabel.Locations[0], firstLabel.Size);
						for (int j = i + 1; j < this._editPaper.LabelList.Count && !overlapped; j++)
						{
							SheetLabel secondLabel = this._editPaper.LabelList[j];
							RectD rect2 = new RectD(secondLabel.Locations[0], secondLabel.Size);
							// The intersection of the two rectangles is taken; it is non-empty
							// only when its left is below its right and its top is below its
							// bottom.
							double left = Math.Max(rect.Left, rect2.Left);
							double top = Math.Max(rect.Top, rect2.Top);
							double right = Math.Min(rect.Right, rect2.Right);
							double bottom = Math.Min(rect.Bottom, rect2.Bottom);
							// Strict comparisons mean labels that only touch do not count. A at
							// (0,0,10,10) and B at (10,0,10,10) give left = right = 10, so they do
							// not overlap.
							if (left < right && top < bottom)
							{
								overlapped = true;
							}
						}
					}
				}
			}
			int result = 0;
			if (outOfPaper)
			{
				result = 1;
			}
			else if (overlapped)
			{
				result = 2;
			}
			return result;
		}
		/// <summary>
		/// Maps a rectangle in paper units to picture-box pixels, using the same fit-to-area scale
		/// and centring as Paint. MouseDown and MouseMove use it to hit-test labels and handles.
		/// The centring offsets stay in pixels here and are added after scaling.
		/// </summary>
		private RectD GetLabelRectInWindow(RectD rect)
		{
			Graphics graphics = this.pictureBox1.CreateGraphics();
			UnitType unit = this._editPaper.Unit;
			Rectangle clientRectangle = this.pictureBox1.ClientRectangle;
			Rectangle drawArea = clientRectangle;
			drawArea.Inflate(-6, -6);
			double paperWidth = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, this._editPaper.SheetWidth);
			double paperHeight = UnitTypeConverter.ToValue((double)graphics.DpiY, unit, this._editPaper.SheetLength);
			double paperRatio = paperWidth / paperHeight;
			double areaRatio = (double)drawArea.Width / (double)drawArea.Height;
			double scale = 1.0;
			if (areaRatio >= paperRatio)
			{
				scale = (double)drawArea.Height / paperHeight;
			}
			else
			{
				scale = (double)drawArea.Width / paperWidth;
			}
			paperWidth *= scale;
			paperHeight *= scale;
			double offsetX = ((double)clientRectangle.Width - paperWidth) / 2.0;
			double offsetY = ((double)clientRectangle.Height - paperHeight) / 2.0;
			PointD location = rect.Location;
			// Position: convert to device pixels, apply the zoom, then add the centring offset.
			location.X = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, location.X) * scale + offsetX;
			location.Y = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, location.Y) * scale + offsetY;
			SizeD size = rect.Size;
			size.Width = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, size.Width) * scale;
			size.Height = UnitTypeConverter.ToValue((double)graphics.DpiX, unit, size.Height) * scale;
			RectD result = new RectD(location, size);
			graphics.Dispose();
			return result;
		}
		/// <summary>
		/// Selects the whole name when the box gets focus, so typing replaces it.
		/// </summary>
		private void paperName_Enter(object sender, EventArgs e)
		{
			this.paperName.SelectAll();
		}
		/// <summary>
		/// Turning micro-margin printing on disables the label types and the margin controls,
		/// forces the plain-sheet type, zeroes the margin controls and sets Edgeless to YES.
		/// Turning it off re-enables those controls and sets Edgeless to NO.
		/// </summary>
		private void MicroMargin_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = !this.CheckBoxMicroMargin.Checked;
			this.typeFixed.Enabled = enabled;
			this.typeFree.Enabled = enabled;
			this.marginTop.Enabled = enabled;
			this.marginLeft.Enabled = enabled;
			this.marginBottom.Enabled = enabled;
			this.marginRight.Enabled = enabled;
			// Checking typeFormal raises typeCheckedChanged, which turns the paper into a plain
			// sheet unless _initializing is set.
			if (!enabled && !this.typeFormal.Checked)
			{
				this.typeFormal.Checked = true;
			}
			// The margins are zeroed through the controls; when their handlers are attached and
			// _initializing is false, those handlers copy the zeros into the paper's margins.
			if (this.CheckBoxMicroMargin.Checked)
			{
				this.marginTop.Value = default(decimal);
				this.marginLeft.Value = default(decimal);
				this.marginBottom.Value = default(decimal);
				this.marginRight.Value = default(decimal);
				this._editPaper.Edgeless = EDGELESS.PAPER_EDGELESS_YES;
			}
			else
			{
				this._editPaper.Edgeless = EDGELESS.PAPER_EDGELESS_NO;
			}
			this.pictureBox1.Refresh();
		}
		/// <summary>
		/// Disposes the form's components and the working paper as well. EditPaper returns that
		/// same object, so a caller must read what it needs before the form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing && this._editPaper != null)
			{
				this._editPaper.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates and lays out the controls and wires the events. Every numeric control shares
		/// numericUpDownValueChanged and cstmpaperNumericUpDowns_Enter. buttonCancel returns Cancel
		/// and is the CancelButton, and buttonOK is the AcceptButton. The label group and margin
		/// group share one location, and typeFree starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.paperName = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.sheetHeight = new System.Windows.Forms.NumericUpDown();
			this.sheetWidth = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.sheetSize = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.typeFree = new System.Windows.Forms.RadioButton();
			this.typeFixed = new System.Windows.Forms.RadioButton();
			this.typeFormal = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.marginRight = new System.Windows.Forms.NumericUpDown();
			this.marginBottom = new System.Windows.Forms.NumericUpDown();
			this.marginLeft = new System.Windows.Forms.NumericUpDown();
			this.marginTop = new System.Windows.Forms.NumericUpDown();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.groupCollection = new System.Windows.Forms.ComboBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.DriverPaperName = new System.Windows.Forms.TextBox();
			this.DriverPaperNameSt = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.leftMargin = new System.Windows.Forms.NumericUpDown();
			this.label18 = new System.Windows.Forms.Label();
			this.topMargin = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.horzSpace = new System.Windows.Forms.NumericUpDown();
			this.vertSpace = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.labelHeight = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.labelDelete = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.labelAdd = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.vertNum = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.horzNum = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.CheckBoxMicroMargin = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.sheetHeight).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.sheetWidth).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.marginRight).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.marginBottom).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.marginLeft).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.marginTop).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.leftMargin).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.topMargin).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.horzSpace).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.vertSpace).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.labelHeight).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.labelWidth).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.vertNum).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.horzNum).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "用紙名(&N)";
			this.paperName.Location = new System.Drawing.Point(86, 39);
			this.paperName.MaxLength = 64;
			this.paperName.Name = "paperName";
			this.paperName.Size = new System.Drawing.Size(445, 19);
			this.paperName.TabIndex = 3;
			this.paperName.Enter += new System.EventHandler(this.paperName_Enter);
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(20, 136);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(281, 281);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.sheetHeight);
			this.groupBox1.Controls.Add(this.sheetWidth);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.sheetSize);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(314, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(230, 109);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "用紙";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(171, 75);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 12);
			this.label6.TabIndex = 7;
			this.label6.Text = "mm";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(171, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "mm";
			this.sheetHeight.DecimalPlaces = 1;
			this.sheetHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.sheetHeight.Location = new System.Drawing.Point(91, 68);
			this.sheetHeight.Name = "sheetHeight";
			this.sheetHeight.Size = new System.Drawing.Size(74, 19);
			this.sheetHeight.TabIndex = 6;
			this.sheetHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sheetHeight.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.sheetHeight.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.sheetWidth.DecimalPlaces = 1;
			this.sheetWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.sheetWidth.Location = new System.Drawing.Point(91, 45);
			this.sheetWidth.Name = "sheetWidth";
			this.sheetWidth.Size = new System.Drawing.Size(74, 19);
			this.sheetWidth.TabIndex = 3;
			this.sheetWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sheetWidth.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.sheetWidth.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 75);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "用紙高さ(&H)";
			this.sheetSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sheetSize.FormattingEnabled = true;
			this.sheetSize.Location = new System.Drawing.Point(91, 19);
			this.sheetSize.MaxDropDownItems = 9;
			this.sheetSize.Name = "sheetSize";
			this.sheetSize.Size = new System.Drawing.Size(134, 20);
			this.sheetSize.TabIndex = 1;
			this.sheetSize.SelectedIndexChanged += new System.EventHandler(this.sheetSize_SelectedIndexChanged);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 47);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "用紙幅(&W)";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "用紙サイズ(&S)";
			this.buttonOK.Location = new System.Drawing.Point(348, 467);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 21);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(440, 467);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 21);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.groupBox4.Controls.Add(this.typeFree);
			this.groupBox4.Controls.Add(this.typeFixed);
			this.groupBox4.Controls.Add(this.typeFormal);
			this.groupBox4.Location = new System.Drawing.Point(20, 72);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(281, 48);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "フォームデザイン";
			this.typeFree.AutoSize = true;
			this.typeFree.Location = new System.Drawing.Point(206, 21);
			this.typeFree.Name = "typeFree";
			this.typeFree.Size = new System.Drawing.Size(63, 16);
			this.typeFree.TabIndex = 2;
			this.typeFree.TabStop = true;
			this.typeFree.Text = "フリー(&F)";
			this.typeFree.UseVisualStyleBackColor = true;
			this.typeFree.Visible = false;
			this.typeFree.CheckedChanged += new System.EventHandler(this.typeCheckedChanged);
			this.typeFixed.AutoSize = true;
			this.typeFixed.Location = new System.Drawing.Point(99, 21);
			this.typeFixed.Name = "typeFixed";
			this.typeFixed.Size = new System.Drawing.Size(74, 16);
			this.typeFixed.TabIndex = 1;
			this.typeFixed.TabStop = true;
			this.typeFixed.Text = "面付け(&M)";
			this.typeFixed.UseVisualStyleBackColor = true;
			this.typeFixed.CheckedChanged += new System.EventHandler(this.typeCheckedChanged);
			this.typeFormal.AutoSize = true;
			this.typeFormal.Location = new System.Drawing.Point(15, 21);
			this.typeFormal.Name = "typeFormal";
			this.typeFormal.Size = new System.Drawing.Size(62, 16);
			this.typeFormal.TabIndex = 0;
			this.typeFormal.TabStop = true;
			this.typeFormal.Text = "定形(&K)";
			this.typeFormal.UseVisualStyleBackColor = true;
			this.typeFormal.CheckedChanged += new System.EventHandler(this.typeCheckedChanged);
			this.groupBox5.Controls.Add(this.marginRight);
			this.groupBox5.Controls.Add(this.marginBottom);
			this.groupBox5.Controls.Add(this.marginLeft);
			this.groupBox5.Controls.Add(this.marginTop);
			this.groupBox5.Controls.Add(this.label29);
			this.groupBox5.Controls.Add(this.label28);
			this.groupBox5.Controls.Add(this.label27);
			this.groupBox5.Controls.Add(this.label26);
			this.groupBox5.Controls.Add(this.label25);
			this.groupBox5.Controls.Add(this.label24);
			this.groupBox5.Controls.Add(this.label23);
			this.groupBox5.Controls.Add(this.label22);
			this.groupBox5.Location = new System.Drawing.Point(314, 187);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(202, 130);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "余白";
			this.marginRight.DecimalPlaces = 1;
			this.marginRight.Location = new System.Drawing.Point(85, 92);
			this.marginRight.Name = "marginRight";
			this.marginRight.Size = new System.Drawing.Size(74, 19);
			this.marginRight.TabIndex = 9;
			this.marginRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.marginRight.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.marginRight.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.marginBottom.DecimalPlaces = 1;
			this.marginBottom.Location = new System.Drawing.Point(85, 67);
			this.marginBottom.Name = "marginBottom";
			this.marginBottom.Size = new System.Drawing.Size(74, 19);
			this.marginBottom.TabIndex = 6;
			this.marginBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.marginBottom.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.marginBottom.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.marginLeft.DecimalPlaces = 1;
			this.marginLeft.Location = new System.Drawing.Point(85, 42);
			this.marginLeft.Name = "marginLeft";
			this.marginLeft.Size = new System.Drawing.Size(74, 19);
			this.marginLeft.TabIndex = 3;
			this.marginLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.marginLeft.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.marginLeft.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.marginTop.DecimalPlaces = 1;
			this.marginTop.Location = new System.Drawing.Point(85, 17);
			this.marginTop.Name = "marginTop";
			this.marginTop.Size = new System.Drawing.Size(74, 19);
			this.marginTop.TabIndex = 1;
			this.marginTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.marginTop.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.marginTop.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(165, 99);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(23, 12);
			this.label29.TabIndex = 10;
			this.label29.Text = "mm";
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(10, 94);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(33, 12);
			this.label28.TabIndex = 8;
			this.label28.Text = "右(&R)";
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(165, 74);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(23, 12);
			this.label27.TabIndex = 7;
			this.label27.Text = "mm";
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(10, 69);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(33, 12);
			this.label26.TabIndex = 5;
			this.label26.Text = "下(&B)";
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(165, 49);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(23, 12);
			this.label25.TabIndex = 4;
			this.label25.Text = "mm";
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(10, 44);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(31, 12);
			this.label24.TabIndex = 3;
			this.label24.Text = "左(&L)";
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(165, 24);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(23, 12);
			this.label23.TabIndex = 2;
			this.label23.Text = "mm";
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(10, 19);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(32, 12);
			this.label22.TabIndex = 0;
			this.label22.Text = "上(&T)";
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(21, 11);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(59, 12);
			this.label30.TabIndex = 0;
			this.label30.Text = "グループ(&G)";
			this.groupCollection.FormattingEnabled = true;
			this.groupCollection.Location = new System.Drawing.Point(86, 8);
			this.groupCollection.Name = "groupCollection";
			this.groupCollection.Size = new System.Drawing.Size(216, 20);
			this.groupCollection.TabIndex = 1;
			this.groupCollection.SelectedIndexChanged += new System.EventHandler(this.groupCollection_SelectedIndexChanged);
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Location = new System.Drawing.Point(9, 458);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(540, 1);
			this.panel3.TabIndex = 10;
			this.panel4.BackColor = System.Drawing.Color.FromArgb(157, 157, 161);
			this.panel4.Location = new System.Drawing.Point(9, 457);
			this.panel4.Margin = new System.Windows.Forms.Padding(0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(540, 1);
			this.panel4.TabIndex = 58;
			this.DriverPaperName.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.DriverPaperName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DriverPaperName.Location = new System.Drawing.Point(20, 441);
			this.DriverPaperName.Name = "DriverPaperName";
			this.DriverPaperName.ReadOnly = true;
			this.DriverPaperName.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.DriverPaperName.Size = new System.Drawing.Size(281, 12);
			this.DriverPaperName.TabIndex = 8;
			this.DriverPaperName.TabStop = false;
			this.DriverPaperNameSt.BackColor = System.Drawing.SystemColors.Control;
			this.DriverPaperNameSt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DriverPaperNameSt.Location = new System.Drawing.Point(20, 423);
			this.DriverPaperNameSt.Name = "DriverPaperNameSt";
			this.DriverPaperNameSt.ReadOnly = true;
			this.DriverPaperNameSt.Size = new System.Drawing.Size(114, 12);
			this.DriverPaperNameSt.TabIndex = 7;
			this.DriverPaperNameSt.TabStop = false;
			this.DriverPaperNameSt.Text = "選択ドライバー用紙名：";
			this.DriverPaperNameSt.Visible = false;
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(13, 122);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(55, 12);
			this.label14.TabIndex = 7;
			this.label14.Text = "左余白(&L)";
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(13, 149);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(56, 12);
			this.label16.TabIndex = 10;
			this.label16.Text = "上余白(&T)";
			this.leftMargin.DecimalPlaces = 1;
			this.leftMargin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.leftMargin.Location = new System.Drawing.Point(103, 118);
			this.leftMargin.Name = "leftMargin";
			this.leftMargin.Size = new System.Drawing.Size(74, 19);
			this.leftMargin.TabIndex = 8;
			this.leftMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.leftMargin.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.leftMargin.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(13, 176);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(69, 12);
			this.label18.TabIndex = 13;
			this.label18.Text = "左右間隔(&V)";
			this.topMargin.DecimalPlaces = 1;
			this.topMargin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.topMargin.Location = new System.Drawing.Point(103, 145);
			this.topMargin.Name = "topMargin";
			this.topMargin.Size = new System.Drawing.Size(74, 19);
			this.topMargin.TabIndex = 11;
			this.topMargin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.topMargin.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.topMargin.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(13, 203);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(68, 12);
			this.label20.TabIndex = 16;
			this.label20.Text = "上下間隔(&Z)";
			this.horzSpace.DecimalPlaces = 1;
			this.horzSpace.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.horzSpace.Location = new System.Drawing.Point(103, 172);
			this.horzSpace.Name = "horzSpace";
			this.horzSpace.Size = new System.Drawing.Size(74, 19);
			this.horzSpace.TabIndex = 14;
			this.horzSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.horzSpace.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.horzSpace.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.vertSpace.DecimalPlaces = 1;
			this.vertSpace.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.vertSpace.Location = new System.Drawing.Point(103, 197);
			this.vertSpace.Name = "vertSpace";
			this.vertSpace.Size = new System.Drawing.Size(74, 19);
			this.vertSpace.TabIndex = 17;
			this.vertSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.vertSpace.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.vertSpace.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.groupBox3.Controls.Add(this.label21);
			this.groupBox3.Controls.Add(this.groupBox6);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.labelDelete);
			this.groupBox3.Controls.Add(this.label17);
			this.groupBox3.Controls.Add(this.labelAdd);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.vertSpace);
			this.groupBox3.Controls.Add(this.vertNum);
			this.groupBox3.Controls.Add(this.horzSpace);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.horzNum);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.leftMargin);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.topMargin);
			this.groupBox3.Location = new System.Drawing.Point(314, 187);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(230, 230);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "面付け";
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(183, 201);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(23, 12);
			this.label21.TabIndex = 18;
			this.label21.Text = "mm";
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.labelHeight);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.labelWidth);
			this.groupBox6.Controls.Add(this.label11);
			this.groupBox6.Location = new System.Drawing.Point(12, 45);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(202, 66);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "一面のサイズ";
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(171, 47);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(23, 12);
			this.label13.TabIndex = 0;
			this.label13.Text = "mm";
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(171, 17);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(23, 12);
			this.label12.TabIndex = 2;
			this.label12.Text = "mm";
			this.labelHeight.DecimalPlaces = 1;
			this.labelHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.labelHeight.Location = new System.Drawing.Point(91, 42);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(74, 19);
			this.labelHeight.TabIndex = 5;
			this.labelHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelHeight.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.labelHeight.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(15, 15);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(33, 12);
			this.label10.TabIndex = 0;
			this.label10.Text = "幅(&O)";
			this.labelWidth.DecimalPlaces = 1;
			this.labelWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.labelWidth.Location = new System.Drawing.Point(91, 13);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(74, 19);
			this.labelWidth.TabIndex = 1;
			this.labelWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.labelWidth.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.labelWidth.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(15, 42);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(40, 12);
			this.label11.TabIndex = 3;
			this.label11.Text = "高さ(&P)";
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(183, 174);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(23, 12);
			this.label19.TabIndex = 15;
			this.label19.Text = "mm";
			this.labelDelete.Location = new System.Drawing.Point(105, 42);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(68, 21);
			this.labelDelete.TabIndex = 6;
			this.labelDelete.Text = "削除";
			this.labelDelete.UseVisualStyleBackColor = true;
			this.labelDelete.Click += new System.EventHandler(this.labelDelete_Click);
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(183, 149);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(23, 12);
			this.label17.TabIndex = 12;
			this.label17.Text = "mm";
			this.labelAdd.Location = new System.Drawing.Point(10, 42);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(68, 21);
			this.labelAdd.TabIndex = 5;
			this.labelAdd.Text = "追加";
			this.labelAdd.UseVisualStyleBackColor = true;
			this.labelAdd.Click += new System.EventHandler(this.labelAdd_Click);
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(183, 125);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(23, 12);
			this.label15.TabIndex = 9;
			this.label15.Text = "mm";
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(95, 25);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(17, 12);
			this.label8.TabIndex = 2;
			this.label8.Text = "×";
			this.vertNum.Location = new System.Drawing.Point(149, 20);
			this.vertNum.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
			this.vertNum.Name = "vertNum";
			this.vertNum.Size = new System.Drawing.Size(45, 19);
			this.vertNum.TabIndex = 4;
			this.vertNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.vertNum.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.vertNum.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(118, 23);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(32, 12);
			this.label9.TabIndex = 3;
			this.label9.Text = "縦(&Y)";
			this.horzNum.Location = new System.Drawing.Point(39, 20);
			this.horzNum.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
			this.horzNum.Name = "horzNum";
			this.horzNum.Size = new System.Drawing.Size(45, 19);
			this.horzNum.TabIndex = 1;
			this.horzNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.horzNum.ValueChanged += new System.EventHandler(this.numericUpDownValueChanged);
			this.horzNum.Enter += new System.EventHandler(this.cstmpaperNumericUpDowns_Enter);
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 12);
			this.label7.TabIndex = 0;
			this.label7.Text = "横(&X)";
			this.CheckBoxMicroMargin.AutoSize = true;
			this.CheckBoxMicroMargin.Location = new System.Drawing.Point(314, 437);
			this.CheckBoxMicroMargin.Name = "CheckBoxMicroMargin";
			this.CheckBoxMicroMargin.Size = new System.Drawing.Size(137, 16);
			this.CheckBoxMicroMargin.TabIndex = 9;
			this.CheckBoxMicroMargin.Text = "マイクロマージン印刷(&C)";
			this.CheckBoxMicroMargin.UseVisualStyleBackColor = true;
			this.CheckBoxMicroMargin.CheckedChanged += new System.EventHandler(this.MicroMargin_CheckedChanged);
			base.AcceptButton = this.buttonOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.buttonCancel;
			base.ClientSize = new System.Drawing.Size(557, 498);
			base.Controls.Add(this.CheckBoxMicroMargin);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.DriverPaperNameSt);
			base.Controls.Add(this.DriverPaperName);
			base.Controls.Add(this.panel3);
			base.Controls.Add(this.panel4);
			base.Controls.Add(this.groupCollection);
			base.Controls.Add(this.label30);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.paperName);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.groupBox5);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "CustomSheetEditDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "カスタム用紙編集";
			base.Load += new System.EventHandler(this.CustomSheetEditDialog_Load);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.sheetHeight).EndInit();
			((System.ComponentModel.ISupportInitialize)this.sheetWidth).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.marginRight).EndInit();
			((System.ComponentModel.ISupportInitialize)this.marginBottom).EndInit();
			((System.ComponentModel.ISupportInitialize)this.marginLeft).EndInit();
			((System.ComponentModel.ISupportInitialize)this.marginTop).EndInit();
			((System.ComponentModel.ISupportInitialize)this.leftMargin).EndInit();
			((System.ComponentModel.ISupportInitialize)this.topMargin).EndInit();
			((System.ComponentModel.ISupportInitialize)this.horzSpace).EndInit();
			((System.ComponentModel.ISupportInitialize)this.vertSpace).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.labelHeight).EndInit();
			((System.ComponentModel.ISupportInitialize)this.labelWidth).EndInit();
			((System.ComponentModel.ISupportInitialize)this.vertNum).EndInit();
			((System.ComponentModel.ISupportInitialize)this.horzNum).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
