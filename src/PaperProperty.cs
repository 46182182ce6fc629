/*
 * Lets the user pick the paper of the page being edited: a group combo box and a product list
 * choose a Paper from two static lists, system papers read from a file beside the executable and
 * custom papers read from and saved to a user file. Setting Page runs InitializeProperty, which
 * fills the controls while _initializing keeps the change handlers from writing back. Later picks
 * flow through the two SelectedIndexChanged handlers into Page.Paper, clones on the other pages,
 * the size labels and the preview. Unregistered custom papers raise a prompt handled by
 * AddNewPaper, and InitPaperInfo must run before Page is set.
 */
namespace EvvoDex.Template
{
    using EvvoDex.Core.Common;
    using Color = System.Drawing.Color;
    using EvvoDex.Template.Common;
    using EvvoDex.Template.CustomPaper;
    using EvvoDex.Template.Documents;
    using EvvoDex.Template.Printing;
    using EvvoDex.Template.Properties;
    using EvvoDex.Template.Tools;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using Matrix = System.Drawing.Drawing2D.Matrix;

    /// <summary>
    /// Holds per-instance selection state, while both paper lists are static, so every instance
    /// reads and changes the same two lists.
    /// </summary>
    public class PaperProperty : UserControl
    {
        /// <summary>
        /// Backing field for ActiveDoc; the getter refreshes it from AppShareCommand.activeDoc on
        /// each read, so a value set through the setter is replaced at the next read.
        /// </summary>
        private EvvoDex.Template.Documents.Document activeDoc;
        public RectD DeskBounds = new RectD(0.0, 0.0, 100.0, 100.0);
        /// <summary>
        /// Set while the custom-size dialog or the add-paper button is at work; it makes both
        /// selection handlers re-apply a group or paper even when its name is unchanged, so edited
        /// sizes reach the page.
        /// </summary>
        private bool doModify;
        /// <summary>
        /// Distinct group names, system groups first in file order and then custom groups not
        /// already listed; rebuilt by UpdateGroupNameList and shown by UpdateGroup.
        /// </summary>
        private List<string> _groupNameList = new List<string>();
        /// <summary>
        /// Static, so shared by every PaperProperty; LoadSystemPapers clears and refills it.
        /// </summary>
        private static List<Paper> _systemPapers = new List<Paper>();
        /// <summary>
        /// Static like the system list; wherever IsCustomPaper chooses the list to search, a group
        /// name found here wins over the same name among system papers.
        /// </summary>
        private static List<Paper> _customPapers = new List<Paper>();
        /// <summary>
        /// True while InitializeProperty copies page values into the controls, so the
        /// CheckedChanged and SelectedIndexChanged handlers ignore the events those assignments
        /// raise.
        /// </summary>
        private bool _initializing;
        private LabelPrintManager _printManager;
        /// <summary>
        /// Group and paper indexes saved when the combo box or list gains focus or a paper is
        /// applied; SelectPaperBack uses them to undo a refused choice.
        /// </summary>
        private int _oldpaperGroupSelectIndex;
        private int _oldpaperSelectIndex;
        private Page _page;
        /// <summary>
        /// Names of the current choice; UpdateProduct treats an empty product name as no choice and
        /// then falls back to the last selection stored in user settings.
        /// </summary>
        private string _selectGroupName = string.Empty;
        private string _selectCompanyName = string.Empty;
        private string _selectProductName = string.Empty;
        public EvvoDex.Template.Tools.ToolManager manager;
        private PageCollection _pages;
        private IContainer components;
        private RadioButton paperOrientationLandscape;
        private RadioButton paperOrientationPortrait;
        private GroupBox groupBox2;
        private Button paperCustomButton;
        private PictureBox paperPreview;
        public ListBox paperList;
        private ComboBox groupCollection;
        private Label label1;
        private Label label2;
        private Label labelHeight;
        private Label label3;
        private Label labelWidth;
        private GroupBox groupBox4;
        private RadioButton sameLayout;
        private RadioButton eachLayout;
        public TabPage paperPage;
        public TabControl tabControl1;
        private Label downMargineLabel;
        private Label upMargineLabel;
        private Label rightMargineLabel;
        private Label leftMargineLabel;
        private Label label12;
        private Label label13;
        private Label label9;
        private Label label10;
        private Button addGroupButton;
        private Label registConfirmLabel;
        private Panel paperPageMainPanel;
        private Panel UnderMarginpanel;
        private Label labeldesignArea;

        /// <summary>
        /// The print manager is only stored here and handed to the custom-size dialog;
        /// ChangePrintManager swaps it later.
        /// </summary>
        public PaperProperty(LabelPrintManager PrintManager)
        {
            this.InitializeComponent();
            this.paperPage.BackColor = PropertyManager.PageBackColor;
            this.paperPageMainPanel.BackColor = PropertyManager.PanelBackColor;
            this._printManager = PrintManager;
            this.tabControl1.SizeMode = TabSizeMode.FillToRight;
        }

        /// <summary>
        /// Shows or hides the registration prompt and its button, and disables the custom-size
        /// button while the prompt is up. When the prompt hides and the layout group is still
        /// enabled, the panel height is left as it is.
        /// </summary>
        internal void CheckAddGroupView(bool isView)
        {
            this.registConfirmLabel.Visible = isView;
            this.addGroupButton.Visible = isView;
            this.paperCustomButton.Enabled = !isView;
            if (this.addGroupButton.Visible)
            {
                this.UnderMarginpanel.Size = new Size(this.UnderMarginpanel.Size.Width, this.groupBox4.Bottom + 6);
            }
            else if (!this.groupBox4.Enabled)
            {
                this.UnderMarginpanel.Size = new Size(this.UnderMarginpanel.Size.Width, this.paperCustomButton.Bottom + 6);
            }
        }

        /// <summary>
        /// Searches the custom list only, so a group that exists only among system papers counts as
        /// absent; an empty list gives false.
        /// </summary>
        internal bool CheckExistGroup(string gpName)
        {
            ICollection c = this.CustomPapers;
            foreach (Paper paper in c)
            {
                if (paper.GroupName == gpName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares a paper with the custom list by group, then product name, then size, returning
        /// at the first paper with the same group and product: NONE when every size and margin is
        /// equal, SIZE otherwise. With no custom paper in the group the result is GROUP_NAME; with
        /// the group present but no product of that name it is PAPER_NAME.
        /// </summary>
        internal CPAPER_DIFFTYPE CheckExistPaper(Paper targetPaper)
        {
            CPAPER_DIFFTYPE cptype_ng;
            bool groupFound = false;
            bool productFound = false;
            ICollection customPapers = this.CustomPapers;
            foreach (Paper paper in customPapers)
            {
                if (paper.GroupName == targetPaper.GroupName)
                {
                    groupFound = true;
                    if (paper.ProductName == targetPaper.ProductName)
                    {
                        productFound = true;
                        if (this.SizeCheck(paper, targetPaper))
                        {
                            return CPAPER_DIFFTYPE.NONE;
                        }
                        return CPAPER_DIFFTYPE.SIZE;
                    }
                }
            }
            if (!groupFound)
            {
                cptype_ng = CPAPER_DIFFTYPE.GROUP_NAME;
            }
            else if (productFound)
            {
                cptype_ng = CPAPER_DIFFTYPE.NOT_EXIST;
            }
            else
            {
                cptype_ng = CPAPER_DIFFTYPE.PAPER_NAME;
            }
            return cptype_ng;
        }

        /// <summary>
        /// Exact double comparison of width, length, sheet size and all four margins; a difference
        /// of any amount, even one left by rounding, counts as a size change.
        /// </summary>
        private bool SizeCheck(Paper paper, Paper targetPaper)
        {
            return (paper.Width == targetPaper.Width)
                && (paper.SheetWidth == targetPaper.SheetWidth)
                && (paper.SheetLength == targetPaper.SheetLength)
                && (paper.Length == targetPaper.Length)
                && (paper.Margins[(int) marginDef.LEFT] == targetPaper.Margins[(int) marginDef.LEFT])
                && (paper.Margins[(int) marginDef.TOP] == targetPaper.Margins[(int) marginDef.TOP])
                && (paper.Margins[(int) marginDef.RIGHT] == targetPaper.Margins[(int) marginDef.RIGHT])
                && (paper.Margins[(int) marginDef.BOTTOM] == targetPaper.Margins[(int) marginDef.BOTTOM]);
        }

        internal void ChangePrintManager(LabelPrintManager PrintManager)
        {
            this._printManager = PrintManager;
        }

        /// <summary>
        /// Returns a new list of one group's custom papers in list order; the Paper objects
        /// themselves are the ones in the static list, not clones.
        /// </summary>
        internal List<Paper> GetCPapers(string groupName)
        {
            List<Paper> list = new List<Paper>();
            foreach (Paper paper in this.CustomPapers)
            {
                if (paper.GroupName == groupName)
                {
                    list.Add(paper);
                }
            }
            return list;
        }

        /// <summary>
        /// Both radio buttons raise CheckedChanged on each toggle; only the event from sameLayout
        /// is handled, so the page is written once, with sameLayout's state deciding SameLayout.
        /// </summary>
        private void layoutCheckedChanged(object sender, EventArgs e)
        {
            if (!this._initializing && (sender == this.sameLayout))
            {
                this.Page.SameLayout = this.sameLayout.Checked;
            }
        }

        /// <summary>
        /// Clears the static custom list and refills it from the user paper file under
        /// Folder.CustomPaperPath, the same path SetGroupHeader writes.
        /// </summary>
        public void LoadCustomPapers()
        {
            _customPapers.Clear();
            string fileName = Folder.CustomPaperPath + System.IO.Path.DirectorySeparatorChar;
            fileName = fileName + Settings.Default.UserPaperInfoFileName + Settings.Default.PaperInfoFileExtension;
            PaperInfo.LoadPaper(fileName, _customPapers);
        }

        /// <summary>
        /// Reloads both static lists; InitPaperInfo follows this with UpdateGroupNameList.
        /// </summary>
        public void LoadPapers()
        {
            this.LoadSystemPapers();
            this.LoadCustomPapers();
        }

        /// <summary>
        /// Reads the system paper file from the application startup folder into the static list
        /// after clearing it.
        /// </summary>
        public void LoadSystemPapers()
        {
            _systemPapers.Clear();
            string fileName = Application.StartupPath;
            fileName = fileName + System.IO.Path.DirectorySeparatorChar;
            fileName = fileName + Settings.Default.SystemPaperInfoFileName + Settings.Default.PaperInfoFileExtension;
            PaperInfo.LoadPaper(fileName, _systemPapers);
        }

        /// <summary>
        /// Decides which list holds a group: true if any custom paper carries this group name. The
        /// whole list is scanned even after a hit.
        /// </summary>
        private bool IsCustomPaper(string groupName)
        {
            bool found = false;
            ICollection customPapers = _customPapers;
            foreach (Paper paper in customPapers)
            {
                if (groupName == paper.GroupName)
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// A group is unknown only when neither list contains it, as with a custom paper read with
        /// a document but never registered; UpdateCompany then shows an empty paper list.
        /// </summary>
        private bool IsUnknownGroup(string groupName)
        {
            if (this.IsCustomPaper(groupName))
            {
                return false;
            }
            ICollection systemPapers = _systemPapers;
            foreach (Paper paper in systemPapers)
            {
                if (groupName == paper.GroupName)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Enables the layout choice only for papers with more than one label; with one or no
        /// labels sameLayout is forced on. That assignment raises layoutCheckedChanged, which
        /// writes SameLayout back to the page unless _initializing is set.
        /// </summary>
        private void MaskControlLayoutType()
        {
            bool enabled = false;
            if (this.Page.Paper.GetLabelCount(false) > 1)
            {
                enabled = true;
            }
            this.groupBox4.Enabled = enabled;
            this.sameLayout.Enabled = enabled;
            this.eachLayout.Enabled = enabled;
            if (!enabled)
            {
                this.sameLayout.Checked = true;
                this.eachLayout.Checked = false;
            }
            // The panel reaches below the layout group (250 at design size) while either this
            // layout group or the registration button needs the space. It shrinks to just below
            // the custom-size button (150) only when neither does; CheckAddGroupView applies the
            // same rule in reverse. The heights follow the controls, which scale with the font.
            if (enabled)
            {
                this.UnderMarginpanel.Size = new Size(this.UnderMarginpanel.Size.Width, this.groupBox4.Bottom + 6);
            }
            else if (!this.addGroupButton.Visible)
            {
                this.UnderMarginpanel.Size = new Size(this.UnderMarginpanel.Size.Width, this.paperCustomButton.Bottom + 6);
            }
        }

        /// <summary>
        /// Overwrites in place the first custom paper with the same group and product names; when
        /// none matches, the list stays unchanged and nothing is added.
        /// </summary>
        private void ReplacePaper(Paper paper)
        {
            for (int i = 0; i < this.CustomPapers.Count; i++)
            {
                if ((this.CustomPapers[i].GroupName == paper.GroupName) && (this.CustomPapers[i].ProductName == paper.ProductName))
                {
                    this.CustomPapers[i] = paper;
                    break;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container as well as the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Searches the list IsCustomPaper picks and matches on group and product name. With no
        /// match it returns the page's current paper, so a caller that clones the result keeps the
        /// current paper.
        /// </summary>
        private Paper FindPaper(string groupName, string companyName, string productName)
        {
            ICollection systemPapers;
            if (this.IsCustomPaper(groupName))
            {
                systemPapers = _customPapers;
            }
            else
            {
                systemPapers = _systemPapers;
            }
            foreach (Paper paper in systemPapers)
            {
                if ((paper.GroupName == groupName) && (paper.ProductName == productName))
                {
                    return paper;
                }
            }
            return this.Page.Paper;
        }

        /// <summary>
        /// Same search as FindPaper but reports whether a match exists instead of falling back to
        /// the page's paper; UpdateProduct uses it to check that a remembered product still exists.
        /// </summary>
        private bool CheckPaperExist(string groupName, string companyName, string productName)
        {
            ICollection systemPapers;
            if (this.IsCustomPaper(groupName))
            {
                systemPapers = _customPapers;
            }
            else
            {
                systemPapers = _systemPapers;
            }
            foreach (Paper paper in systemPapers)
            {
                if ((paper.GroupName == groupName) && (paper.ProductName == productName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the product picked in the list. It runs when not initializing, or during undo
        /// and redo, and acts only when the pick differs from the page's paper or doModify or undo
        /// forces it. A paper that is not Ordinary is refused in management mode or when
        /// AppShareCommand.DBColorCheck returns true, and the earlier choice is restored instead.
        /// </summary>
        public void paperList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!this._initializing || this.manager.doEditUndoRedo) && (this.paperList.SelectedItem is string))
            {
                this._selectProductName = this.paperList.SelectedItem as string;
                Paper paper = this.FindPaper(this._selectGroupName, string.Empty, this._selectProductName).Clone();
                if (((this.Page.Paper.ProductName != paper.ProductName) || (this.Page.Paper.GroupName != paper.GroupName)) || (this.doModify || this.manager.doEditUndoRedo))
                {
                    if (paper.SurfacesType != EvvoDex.Template.Documents.SurfacesType.Ordinary)
                    {
                        AppShareCommand.activeDoc = this.ActiveDoc;
                        if (this.ActiveDoc.Authority.ManagementMode)
                        {
                            MessageBox.Show("管理モード中は多面割り付け用紙の設定はできません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // SelectPaperBack changes the list selection, which raises this
                            // handler again for the restored paper.
                            this.SelectPaperBack();
                        }
                        else if (AppShareCommand.DBColorCheck())
                        {
                            MessageBox.Show("差し込みカラーテーブルが設定されている場合、多面割り付け用紙を選択できません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.SelectPaperBack();
                        }
                        else
                        {
                            this.Page.Paper = paper;
                        }
                    }
                    else
                    {
                        this.Page.Paper = paper;
                    }
                    // Calls from code, such as convertSystemPaper, pass a null sender and leave
                    // the other pages' papers as they are.
                    if (sender != null)
                    {
                        this.UpdatePagesPaper();
                    }
                    ImageSourceOperator.memErrorMsg = true;
                    // Records the picked product under the selected group, then the paper the page
                    // actually holds, which after a refused pick is still the old one.
                    UserSettings.Current.UpdateLastSelectedPapers(this._selectGroupName, this._selectCompanyName, this._selectProductName);
                    this._selectGroupName = this.Page.Paper.GroupName;
                    this._selectCompanyName = this.Page.Paper.CompanyName;
                    this._selectProductName = this.Page.Paper.ProductName;
                    UserSettings.Current.UpdateLastSelectedPapers(this._selectGroupName, this._selectCompanyName, this._selectProductName);
                    this.UpdateSizeControl();
                    this.MaskControlLayoutType();
                    this.UpdatePaperPreview();
                    this.SetEdgeLessPaperUI(this.Page.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO);
                    // Saving the index here makes this the choice SelectPaperBack returns to if a
                    // later pick is refused.
                    this._oldpaperSelectIndex = this.paperList.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Restores the group and list selection saved before a refused pick. If that earlier paper
        /// is itself not Ordinary, or the saved indexes no longer resolve, it falls back to the
        /// first group and first paper; each assignment raises its selection handler.
        /// </summary>
        private void SelectPaperBack()
        {
            string groupName = string.Empty;
            string paperName = string.Empty;
            if (this.GetPaperName(this._oldpaperGroupSelectIndex, this._oldpaperSelectIndex, ref groupName, ref paperName))
            {
                Paper paper2 = this.FindPaper(groupName, null, paperName).Clone();
                if (paper2.SurfacesType != EvvoDex.Template.Documents.SurfacesType.Ordinary)
                {
                    this.groupCollection.SelectedIndex = 0;
                    this.paperList.SelectedIndex = 0;
                }
                else
                {
                    this.groupCollection.SelectedIndex = this._oldpaperGroupSelectIndex;
                    this.paperList.SelectedIndex = this._oldpaperSelectIndex;
                }
            }
            else
            {
                this.groupCollection.SelectedIndex = 0;
                this.paperList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Maps saved indexes back to names: pIndex counts the group's papers in list order, so
        /// pIndex 2 yields the third paper of the group, and -1 from a list with no selection
        /// yields the first. Returns false when the group index is past the end or the group has
        /// too few papers; in that last case groupName is already set.
        /// </summary>
        private bool GetPaperName(int gIndex, int pIndex, ref string groupName, ref string paperName)
        {
            if (gIndex < this.groupCollection.Items.Count)
            {
                groupName = this.groupCollection.Items[gIndex] as string;
                List<Paper> list = this.IsCustomPaper(groupName) ? _customPapers : _systemPapers;
                foreach (Paper paper in list)
                {
                    if (paper.GroupName == groupName)
                    {
                        if (pIndex >= 1)
                        {
                            pIndex--;
                        }
                        else
                        {
                            paperName = paper.ProductName;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reapplies the chosen paper after a group change. The page's paper is replaced only when
        /// both its product and its group name differ; the page's paper is then copied to every
        /// other page and the size labels refreshed in either case.
        /// </summary>
        private void UpdatePaper()
        {
            Paper paper = this.FindPaper(this._selectGroupName, string.Empty, this._selectProductName).Clone();
            if ((paper.ProductName != this.Page.Paper.ProductName) && (paper.GroupName != this.Page.Paper.GroupName))
            {
                this.Page.Paper = paper;
            }
            this.UpdatePagesPaper();
            this.UpdateSizeControl();
        }

        /// <summary>
        /// Raised by both orientation buttons; each writes the landscape button's state, so the
        /// second event repeats the same value.
        /// </summary>
        private void paperOrientations_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._initializing)
            {
                this.Page.Landscape = this.paperOrientationLandscape.Checked;
                this.UpdatePaperPreview();
            }
        }

        /// <summary>
        /// Draws the page's paper scaled to fit the preview with a 4-pixel inset, keeping its
        /// aspect ratio. The sheet is first sized in pixels at the screen DPI; for a 150x80 box and
        /// a sheet of 794x1123 pixels, the box ratio 1.875 is at least 0.707, so height decides:
        /// scale 80/1123, about 0.071, giving a 57x80 sheet centred across. Landscape rotates the
        /// drawing about the sheet centre by 90 or 270 degrees, per LandscapeCCW.
        /// </summary>
        private void paperPreview_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            GraphicsState gstate = graphics.Save();
            Rectangle clientRectangle = this.paperPreview.ClientRectangle;
            Rectangle rc = clientRectangle;
            rc.Inflate(-4, -4);
            UnitType unit = this.Page.Paper.Unit;
            double sheetWidth = UnitTypeConverter.ToValue((double) graphics.DpiX, unit, Page.Paper.SheetWidth);
            double sheetLength = UnitTypeConverter.ToValue((double) graphics.DpiY, unit, Page.Paper.SheetLength);
            double sheetRatio = sheetWidth / sheetLength;
            double boxRatio = ((double) rc.Width) / ((double) rc.Height);
            double scale = 1.0;
            if (boxRatio >= sheetRatio)
            {
                scale = rc.Height / sheetLength;
            }
            else
            {
                scale = rc.Width / sheetWidth;
            }
            sheetWidth *= scale;
            sheetLength *= scale;
            double offsetX = (((double) clientRectangle.Width) - sheetWidth) / 2.0;
            double offsetY = (((double) clientRectangle.Height) - sheetLength) / 2.0;
            // The centring offsets are in pixels and pass through UnitTypeConverter with
            // UnitType.Mm before becoming the matrix translation, as the rotation pivot below
            // does.
            offsetX = UnitTypeConverter.ToValue(UnitType.Mm, (double) graphics.DpiX, offsetX);
            offsetY = UnitTypeConverter.ToValue(UnitType.Mm, (double) graphics.DpiY, offsetY);
            Matrix matrix = new Matrix(Convert.ToSingle(scale), 0f, 0f, Convert.ToSingle(scale), Convert.ToSingle(offsetX), Convert.ToSingle(offsetY));
            if (this.Page.Landscape)
            {
                double x = UnitTypeConverter.ToValue(UnitType.Mm, unit, Page.Paper.SheetWidth / 2.0);
                double y = UnitTypeConverter.ToValue(UnitType.Mm, unit, Page.Paper.SheetLength / 2.0);
                float angle = UserSettings.Current.LandscapeCCW ? 270f : 90f;
                matrix.RotateAt(angle, new PointF(Convert.ToSingle(x), Convert.ToSingle(y)));
            }
            graphics.Transform = matrix;
            Page.Paper.Render(graphics);
            // Restoring the saved state drops the transform, so later drawing in this Paint event
            // is not scaled or rotated.
            graphics.Restore(gstate);
            matrix.Dispose();
        }

        /// <summary>
        /// Rebuilds the combo box from _groupNameList and selects the current group; outside
        /// initialization that selection raises groupCollection_SelectedIndexChanged, which returns
        /// early for an unchanged group unless doModify is set.
        /// </summary>
        private void UpdateGroup()
        {
            this.groupCollection.Items.Clear();
            this.groupCollection.Items.AddRange(this._groupNameList.ToArray());
            this.groupCollection.SelectedItem = this._selectGroupName;
            this.UpdateCompany();
        }

        /// <summary>
        /// Clears the paper list for a group found in neither list, otherwise fills it through
        /// UpdateProduct.
        /// </summary>
        private void UpdateCompany()
        {
            if (this.IsUnknownGroup(this._selectGroupName))
            {
                this.paperList.Items.Clear();
            }
            else
            {
                this.UpdateProduct();
            }
        }

        /// <summary>
        /// Lists each product name of the selected group once, in list order. With no product
        /// chosen it selects the last product stored in user settings for this group if that paper
        /// still exists, else the first item; a chosen product missing from the group is also
        /// replaced by the first item. Setting SelectedItem raises paperList_SelectedIndexChanged
        /// when the index changes.
        /// </summary>
        private void UpdateProduct()
        {
            this.paperList.Items.Clear();
            List<Paper> list = this.IsCustomPaper(this._selectGroupName) ? _customPapers : _systemPapers;
            foreach (Paper paper in list)
            {
                if ((paper.GroupName == this._selectGroupName) && !this.paperList.Items.Contains(paper.ProductName))
                {
                    this.paperList.Items.Add(paper.ProductName);
                }
            }
            if (string.IsNullOrEmpty(this._selectProductName))
            {
                string[] lastSelectedPaper = UserSettings.Current.GetLastSelectedPaper(this._selectGroupName);
                if (!string.IsNullOrEmpty(lastSelectedPaper[0]) && !string.IsNullOrEmpty(lastSelectedPaper[1]) && this.CheckPaperExist(this._selectGroupName, lastSelectedPaper[0], lastSelectedPaper[1]))
                {
                    this._selectProductName = lastSelectedPaper[1];
                }
                else
                {
                    this._selectProductName = (string) this.paperList.Items[0];
                }
            }
            else if (!this.paperList.Items.Contains(this._selectProductName))
            {
                this._selectProductName = (string) this.paperList.Items[0];
            }
            this.paperList.SelectedItem = this._selectProductName;
        }

        private void UpdatePaperPreview()
        {
            if (this.paperPreview.Visible)
            {
                this.paperPreview.Refresh();
            }
        }

        /// <summary>
        /// Shows width and length with one decimal in mm or three in inches. Ordinary papers show
        /// their stored margins; label sheets show margins derived from their label grid by
        /// FixedPaperSizeSetting.
        /// </summary>
        private void UpdateSizeControl()
        {
            Paper paper = this.Page.Paper;
            string formatStr = (paper.Unit == UnitType.Mm) ? "{0:F1} mm" : "{0:F3} inch";
            this.labelWidth.Text = string.Format(formatStr, paper.Width);
            this.labelHeight.Text = string.Format(formatStr, paper.Length);
            if (paper.SurfacesType == EvvoDex.Template.Documents.SurfacesType.Ordinary)
            {
                this.upMargineLabel.Text = string.Format(formatStr, paper.Margins[(int) marginDef.TOP].ToString());
                this.downMargineLabel.Text = string.Format(formatStr, paper.Margins[(int) marginDef.BOTTOM].ToString());
                this.rightMargineLabel.Text = string.Format(formatStr, paper.Margins[(int) marginDef.RIGHT].ToString());
                this.leftMargineLabel.Text = string.Format(formatStr, paper.Margins[(int) marginDef.LEFT].ToString());
            }
            else
            {
                this.FixedPaperSizeSetting(paper, formatStr);
            }
        }

        /// <summary>
        /// Derives margins from label origins: left and top are the first origins, the gap is the
        /// space between the first two columns or rows, and right and bottom are what remains. With
        /// x origins 5, 70, 135, label width 60 and paper width 210, the gap is 70-(5+60)=5 and the
        /// right margin 210-(5+60*3+5*2)=15. The last label's size stands for all labels; a single
        /// column or row gives a gap of 0.
        /// </summary>
        private void FixedPaperSizeSetting(Paper ActivePaper, string formatStr)
        {
            List<double> xOriginList = new List<double>();
            List<double> yOriginList = AppShareCommand.GetLabelPosInfo(ActivePaper, ref xOriginList);
            SheetLabel label = ActivePaper.LabelList[ActivePaper.LabelList.Count - 1];
            double xGap = (xOriginList.Count <= 1) ? 0.0 : (xOriginList[1] - (xOriginList[0] + label.Width));
            double yGap = (yOriginList.Count <= 1) ? 0.0 : (yOriginList[1] - (yOriginList[0] + label.Length));
            double rightMargin = ActivePaper.Width - ((xOriginList[0] + (label.Width * xOriginList.Count)) + (xGap * (xOriginList.Count - 1)));
            double bottomMargin = ActivePaper.Length - ((yOriginList[0] + (label.Length * yOriginList.Count)) + (yGap * (yOriginList.Count - 1)));
            this.leftMargineLabel.Text = string.Format(formatStr, Math.Round(xOriginList[0], 1, MidpointRounding.AwayFromZero).ToString());
            this.upMargineLabel.Text = string.Format(formatStr, Math.Round(yOriginList[0], 1, MidpointRounding.AwayFromZero).ToString());
            this.rightMargineLabel.Text = string.Format(formatStr, Math.Round(rightMargin, 1, MidpointRounding.AwayFromZero).ToString());
            this.downMargineLabel.Text = string.Format(formatStr, Math.Round(bottomMargin, 1, MidpointRounding.AwayFromZero).ToString());
        }

        /// <summary>
        /// Copies the page's paper, orientation and layout into the controls. _initializing stays
        /// true until CheckPaper has run, so these assignments do not write back to the page, while
        /// convertSystemPaper can still apply a replacement by clearing the flag for its own call.
        /// When the registration prompt ends up shown, the group selection and paper list are
        /// cleared with the handler detached, so nothing is applied for the unregistered paper.
        /// </summary>
        protected void InitializeProperty()
        {
            this._initializing = true;
            this.paperPreview.Visible = false;
            this._selectGroupName = this.Page.Paper.GroupName;
            this._selectCompanyName = this.Page.Paper.CompanyName;
            this._selectProductName = this.Page.Paper.ProductName;
            UserSettings.Current.UpdateLastSelectedPapers(this._selectGroupName, this._selectCompanyName, this._selectProductName);
            this.UpdateGroup();
            this.UpdateSizeControl();
            this.paperOrientationPortrait.Checked = !this.Page.Landscape;
            this.paperOrientationLandscape.Checked = this.Page.Landscape;
            this.sameLayout.Checked = this.Page.SameLayout;
            this.eachLayout.Checked = !this.Page.SameLayout;
            this.MaskControlLayoutType();
            this.UpdatePaperPreview();
            this.CheckPaper(this.Page.Paper);
            this._initializing = false;
            if (this.addGroupButton.Visible)
            {
                this.groupCollection.SelectedIndexChanged -= new EventHandler(this.groupCollection_SelectedIndexChanged);
                this.groupCollection.SelectedItem = null;
                this.paperList.Items.Clear();
                this.groupCollection.SelectedIndexChanged += new EventHandler(this.groupCollection_SelectedIndexChanged);
            }
            this.SetEdgeLessPaperUI(this.Page.Paper.Edgeless != EDGELESS.PAPER_EDGELESS_NO);
        }

        /// <summary>
        /// Disables the margin labels for edgeless papers and shows the design area instead. That
        /// area adds the edgeless offsets on both sides, and on height also the long-paper offset
        /// when sheet length reaches LongPapThreshold; with width 100 mm and an offset of 1.5 the
        /// width reads 103.0 mm. The panel below the size box moves down to leave room for that
        /// line.
        /// </summary>
        private void SetEdgeLessPaperUI(bool EdgLessPaper)
        {
            bool hasMargins = !EdgLessPaper;
            this.label9.Enabled = hasMargins;
            this.label10.Enabled = hasMargins;
            this.label12.Enabled = hasMargins;
            this.label13.Enabled = hasMargins;
            this.upMargineLabel.Enabled = hasMargins;
            this.downMargineLabel.Enabled = hasMargins;
            this.leftMargineLabel.Enabled = hasMargins;
            this.rightMargineLabel.Enabled = hasMargins;
            // AppShareCommand.dLongPapOffset is shared state, set here for every paper whether
            // edgeless or not.
            if (Page.Paper.SheetLength >= Settings.Default.LongPapThreshold)
            {
                AppShareCommand.dLongPapOffset = Settings.Default.EdgeLessLongPapOffset;
            }
            else
            {
                AppShareCommand.dLongPapOffset = 0.0;
            }
            if (EdgLessPaper)
            {
                Paper paper = this.Page.Paper;
                this.UnderMarginpanel.Location = new Point(0, this.groupBox2.Top + 71);
                this.groupBox2.Size = new Size(this.groupBox2.Size.Width, 0x42);
                string format = (paper.Unit == UnitType.Mm) ? "{0:F1} mm" : "{0:F3} inch";
                string widthText = string.Format(format, paper.Width + (Settings.Default.EdgeLessOffSetWidth * 2.0));
                string heightText = string.Format(format, paper.Length + ((Settings.Default.EdgeLessOffSetHeight + AppShareCommand.dLongPapOffset) * 2.0));
                this.labeldesignArea.Text = string.Format("(デザイン領域：幅 {0} x 高さ {1})", widthText, heightText);
                this.labeldesignArea.Visible = true;
            }
            else
            {
                this.UnderMarginpanel.Location = new Point(0, this.groupBox2.Top + 46);
                this.labeldesignArea.Visible = false;
                this.groupBox2.Size = new Size(this.groupBox2.Size.Width, 40);
            }
        }

        /// <summary>
        /// Decides after loading whether to show the registration prompt. A custom paper shows it
        /// when its group is not registered, or when no paper of that name exists in the group or
        /// one exists with other sizes. Two specific system products are swapped through
        /// convertSystemPaper for other system products.
        /// </summary>
        private void CheckPaper(Paper readPaper)
        {
            if (readPaper.SheetGenre == EvvoDex.Template.Documents.SheetGenre.Custom)
            {
                if (!this.CheckExistGroup(readPaper.GroupName))
                {
                    this.CheckAddGroupView(true);
                }
                else
                {
                    CPAPER_DIFFTYPE cptypeNg = this.CheckExistPaper(readPaper);
                    bool isView = false;
                    if ((cptypeNg == CPAPER_DIFFTYPE.SIZE) || (cptypeNg == CPAPER_DIFFTYPE.PAPER_NAME))
                    {
                        isView = true;
                    }
                    this.CheckAddGroupView(isView);
                }
            }
            else
            {
                if (readPaper.GroupName == "CX-G2400用紙")
                {
                    if (readPaper.ProductName == "長尺紙(MM) 55.0x172.0mm")
                    {
                        this.convertSystemPaper("長尺紙(MM) 54.0x172.0mm");
                    }
                    if (readPaper.ProductName == "長尺紙 55.0x172.0mm")
                    {
                        this.convertSystemPaper("長尺紙 54.0x172.0mm");
                    }
                }
                this.CheckAddGroupView(false);
            }
        }

        /// <summary>
        /// Shows an information message, selects the replacement product and applies it by calling
        /// the list handler with a null sender, so other pages are not updated. _initializing is
        /// cleared for that call and restored afterwards; an exception from it is swallowed, and
        /// readingModified is set only when the handler completes.
        /// </summary>
        private void convertSystemPaper(string productName)
        {
            MessageBox.Show("古いバージョンの既定用紙が選択されています。\n新しい用紙サイズに変更して開きます。\n\n用紙幅が小さくなりますので、デザインをご確認ください。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this._selectProductName = productName;
            this.UpdateProduct();
            bool wasInitializing = this._initializing;
            try
            {
                this._initializing = false;
                this.paperList_SelectedIndexChanged(null, null);
                AppShareCommand.readingModified = true;
            }
            catch
            {
            }
            finally
            {
                this._initializing = wasInitializing;
            }
        }

        /// <summary>
        /// Registers a paper in the custom list. When a custom paper with the same group and
        /// product name exists, a RenameForm lets the user overwrite it or add it under a new name;
        /// otherwise a clone is added directly. Unless the dialog was cancelled, the finally block
        /// saves the custom file, rebuilds the groups and hides the prompt, also after the direct
        /// add's early return and after a logged exception.
        /// </summary>
        public void AddNewPaper(Paper paper)
        {
            DialogResult result = DialogResult.None;
            try
            {
                RenameForm form = null;
                CPAPER_DIFFTYPE diffType = this.CheckExistPaper(paper);
                if ((diffType == CPAPER_DIFFTYPE.SIZE) || (diffType == CPAPER_DIFFTYPE.NONE))
                {
                    form = new RenameForm(paper);
                    form.Papers = this.CustomPapers;
                    form.PaperNameChange = true;
                    form.CustomName = paper.ProductName;
                    result = form.ShowDialog();
                }
                else
                {
                    this.UpdateCustomInfo(paper);
                    return;
                }
                // OK overwrites the first custom paper with the same group and product name.
                // Yes adds the paper under its new name. Cancel leaves the registration prompt
                // shown and skips saving.
                if (result == DialogResult.OK)
                {
                    this.ReplacePaper(paper);
                }
                else if (result == DialogResult.Yes)
                {
                    // The new name goes into the paper itself and the selection before a clone is
                    // added, so the refilled list can select it.
                    this._selectProductName = paper.ProductName = form.CustomName;
                    this.UpdateCustomInfo(paper);
                    this.UpdateProduct();
                }
                else if (result == DialogResult.Cancel)
                {
                    this.CheckAddGroupView(true);
                }
            }
            catch (Exception exception)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "PaperProperty.cs AddNewPaper() unknown Error {0} ", new string[] { exception.Message });
            }
            finally
            {
                if (result != DialogResult.Cancel)
                {
                    this.SetGroupHeader();
                    this.CheckAddGroupView(false);
                }
            }
        }

        /// <summary>
        /// Adds a clone, so later edits to the page's paper do not change the registered entry.
        /// </summary>
        private void UpdateCustomInfo(Paper addPaper)
        {
            this.CustomPapers.Add(addPaper.Clone());
        }

        /// <summary>
        /// Saves the whole custom list to the user paper file with the fixed header lines, then
        /// rebuilds the group names. If the selected group is gone, the first group is selected,
        /// and UpdateGroup refreshes the combo box and paper list.
        /// </summary>
        private void SetGroupHeader()
        {
            string[] strArray = new string[] { 
                ";---------------------------------------------;", ";          Atlantic 用紙定義ファイル          ;", ";                SAMPLE LABEL CO.             ;", ";---------------------------------------------;", string.Empty, "ID = 1.0"
             };
            string fileName = Folder.CustomPaperPath + System.IO.Path.DirectorySeparatorChar;
            fileName = fileName + Settings.Default.UserPaperInfoFileName + Settings.Default.PaperInfoFileExtension;
            PaperInfo.SavePaper(fileName, this.CustomPapers, strArray, false);
            this.UpdateGroupNameList();
            if (!this._groupNameList.Contains(this._selectGroupName))
            {
                this._selectGroupName = this._groupNameList[0];
            }
            this.UpdateGroup();
        }

        /// <summary>
        /// System group names come first in file order, then custom groups not already present; a
        /// custom group sharing a system group's name appears once.
        /// </summary>
        private void UpdateGroupNameList()
        {
            this._groupNameList.Clear();
            foreach (Paper paper in _systemPapers)
            {
                string item = paper.GroupName;
                if (!this._groupNameList.Contains(item))
                {
                    this._groupNameList.Add(item);
                }
            }
            foreach (Paper paper2 in _customPapers)
            {
                string groupName = paper2.GroupName;
                if (!this._groupNameList.Contains(groupName))
                {
                    this._groupNameList.Add(groupName);
                }
            }
        }

        /// <summary>
        /// Gives every other page its own clone, so later edits to one page's paper do not reach
        /// the others; the current page keeps its instance.
        /// </summary>
        private void UpdatePagesPaper()
        {
            foreach (Page page in this.Pages)
            {
                if (page != this.Page)
                {
                    page.Paper = this.Page.Paper.Clone();
                }
            }
        }

        /// <summary>
        /// Opens the custom-size dialog with document events detached. Afterwards the static custom
        /// list is refilled with clones of the dialog's papers and saved. If the dialog changed
        /// anything, doModify makes the handlers raised by SetGroupHeader re-apply the current
        /// paper so edited sizes take effect, and the document is marked modified. The finally
        /// block reattaches events and clears doModify even after an exception.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CustomSheetDialog dialog;
            try
            {
                this.ActiveDoc.DetachEvent();
                dialog = new CustomSheetDialog(this._printManager);
                dialog.ActiveGroupName = this.Page.Paper.GroupName;
                dialog.ActiveProductName = this.Page.Paper.ProductName;
                dialog.SetPaperProperty(this);
                dialog.CustomPapers = this.CustomPapers;
                dialog.RefPaper = this.Page.Paper;
                dialog.ShowDialog();
                this.CustomPapers.Clear();
                foreach (Paper paper in dialog.CustomPapers)
                {
                    this.CustomPapers.Add(paper.Clone());
                }
                if (dialog.IsModified)
                {
                    this.doModify = true;
                }
                this.SetGroupHeader();
                if (dialog.IsModified)
                {
                    this.ActiveDoc.IsModified = true;
                }
                dialog.Dispose();
            }
            finally
            {
                this.ActiveDoc.SetEventHandler();
                this.doModify = false;
            }
        }

        /// <summary>
        /// Reports the orientation shown by the radio button, which matches Page.Landscape outside
        /// a pending change.
        /// </summary>
        internal bool GetPaperLandscape()
        {
            return this.paperOrientationLandscape.Checked;
        }

        /// <summary>
        /// Loads both paper files and builds the group names that InitializeProperty puts into the
        /// combo box when Page is set.
        /// </summary>
        public void InitPaperInfo()
        {
            this.LoadPapers();
            this.UpdateGroupNameList();
        }

        /// <summary>
        /// Builds the designer layout. Sizes are pixels at a 6x12 font and scale with
        /// AutoScaleMode.Font, so code that resizes panels reads control bounds instead of fixed
        /// numbers. The layout group and its radio buttons start hidden, as do the registration
        /// label and button.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox groupBox3 = new GroupBox();
            this.paperOrientationLandscape = new RadioButton();
            this.paperOrientationPortrait = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.labeldesignArea = new Label();
            this.labelHeight = new Label();
            this.label3 = new Label();
            this.labelWidth = new Label();
            Label label4 = new Label();
            Label label5 = new Label();
            this.paperPreview = new PictureBox();
            this.groupCollection = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.paperList = new ListBox();
            GroupBox groupBox1 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.eachLayout = new RadioButton();
            this.sameLayout = new RadioButton();
            GroupBox margineGroupBox = new GroupBox();
            this.rightMargineLabel = new Label();
            this.leftMargineLabel = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.downMargineLabel = new Label();
            this.upMargineLabel = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.paperCustomButton = new Button();
            this.addGroupButton = new Button();
            this.registConfirmLabel = new Label();
            this.tabControl1 = new TabControl();
            this.paperPage = new TabPage();
            this.paperPageMainPanel = new Panel();
            this.UnderMarginpanel = new Panel();
            groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            margineGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.paperPage.SuspendLayout();
            this.paperPageMainPanel.SuspendLayout();
            this.UnderMarginpanel.SuspendLayout();
            ((ISupportInitialize) this.paperPreview).BeginInit();
            this.SuspendLayout();
            groupBox3.Controls.Add(this.paperOrientationLandscape);
            groupBox3.Controls.Add(this.paperOrientationPortrait);
            groupBox3.Location = new Point(1, 0x4c);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(0x100, 40);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "置き方";
            this.paperOrientationLandscape.AutoSize = true;
            this.paperOrientationLandscape.Location = new Point(0x83, 0x11);
            this.paperOrientationLandscape.Name = "paperOrientationLandscape";
            this.paperOrientationLandscape.Size = new Size(0x38, 0x10);
            this.paperOrientationLandscape.TabIndex = 1;
            this.paperOrientationLandscape.TabStop = true;
            this.paperOrientationLandscape.Text = "横置き";
            this.paperOrientationLandscape.UseVisualStyleBackColor = true;
            this.paperOrientationLandscape.CheckedChanged += new EventHandler(this.paperOrientations_CheckedChanged);
            this.paperOrientationPortrait.AutoSize = true;
            this.paperOrientationPortrait.Location = new Point(0x15, 0x11);
            this.paperOrientationPortrait.Name = "paperOrientationPortrait";
            this.paperOrientationPortrait.Size = new Size(0x38, 0x10);
            this.paperOrientationPortrait.TabIndex = 0;
            this.paperOrientationPortrait.TabStop = true;
            this.paperOrientationPortrait.Text = "縦置き";
            this.paperOrientationPortrait.UseVisualStyleBackColor = true;
            this.paperOrientationPortrait.CheckedChanged += new EventHandler(this.paperOrientations_CheckedChanged);
            this.groupBox2.Controls.Add(this.labeldesignArea);
            this.groupBox2.Controls.Add(this.labelHeight);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.labelWidth);
            this.groupBox2.Controls.Add(label5);
            this.groupBox2.Controls.Add(label4);
            this.groupBox2.Location = new Point(3, 0xa9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x100, 0x42);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "サイズ";
            this.labeldesignArea.AutoSize = true;
            this.labeldesignArea.Location = new Point(10, 0x2a);
            this.labeldesignArea.Name = "labeldesignArea";
            this.labeldesignArea.Size = new Size(0x4f, 12);
            this.labeldesignArea.TabIndex = 10;
            this.labeldesignArea.Text = "（デザイン領域：";
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new Point(0x9b, 20);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new Size(0x35, 12);
            this.labelHeight.TabIndex = 0;
            this.labelHeight.Text = "297.0 mm";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x63, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x11, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "×";
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new Point(0x22, 20);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new Size(0x35, 12);
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "210.0 mm";
            label4.AutoSize = true;
            label4.Location = new Point(9, 20);
            label4.Name = "label4";
            label4.Size = new Size(0x11, 12);
            label4.TabIndex = 0;
            label4.Text = "幅";
            label5.AutoSize = true;
            label5.Location = new Point(0x7c, 20);
            label5.Name = "label5";
            label5.Size = new Size(0x19, 12);
            label5.TabIndex = 0;
            label5.Text = "高さ";
            this.paperPreview.BackColor = Color.Transparent;
            this.paperPreview.BorderStyle = BorderStyle.FixedSingle;
            this.paperPreview.Location = new Point(0, 0x37);
            this.paperPreview.Name = "paperPreview";
            this.paperPreview.Size = new Size(0x9c, 0x57);
            this.paperPreview.TabIndex = 0;
            this.paperPreview.TabStop = false;
            this.groupCollection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.groupCollection.FormattingEnabled = true;
            this.groupCollection.Location = new Point(0x3b, 0x13);
            this.groupCollection.Name = "groupCollection";
            this.groupCollection.Size = new Size(0xba, 0x14);
            this.groupCollection.TabIndex = 1;
            this.groupCollection.SelectedIndexChanged += new EventHandler(this.groupCollection_SelectedIndexChanged);
            this.groupCollection.Enter += new EventHandler(this.groupCollection_Enter);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 0x36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "用紙名";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 0x18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x2b, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "グループ";
            this.paperList.FormattingEnabled = true;
            this.paperList.HorizontalScrollbar = true;
            this.paperList.ItemHeight = 12;
            this.paperList.Location = new Point(0x3b, 0x36);
            this.paperList.Name = "paperList";
            this.paperList.Size = new Size(0xba, 100);
            this.paperList.TabIndex = 3;
            this.paperList.SelectedIndexChanged += new EventHandler(this.paperList_SelectedIndexChanged);
            this.paperList.Enter += new EventHandler(this.paperList_Enter);
            groupBox1.Controls.Add(this.groupCollection);
            groupBox1.Controls.Add(this.label2);
            groupBox1.Controls.Add(this.label1);
            groupBox1.Controls.Add(this.paperList);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Margin = new Padding(0, 3, 0, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(0x100, 160);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "用紙";
            this.groupBox4.Controls.Add(this.eachLayout);
            this.groupBox4.Controls.Add(this.sameLayout);
            this.groupBox4.Location = new Point(1, 0xcc);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0x100, 40);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "ラベルのレイアウト方法";
            this.groupBox4.Visible = false;
            this.eachLayout.AutoSize = true;
            this.eachLayout.Location = new Point(0x83, 0x12);
            this.eachLayout.Name = "eachLayout";
            this.eachLayout.Size = new Size(0x3f, 0x10);
            this.eachLayout.TabIndex = 0;
            this.eachLayout.TabStop = true;
            this.eachLayout.Text = "ラベル毎";
            this.eachLayout.UseVisualStyleBackColor = true;
            this.eachLayout.Visible = false;
            this.eachLayout.CheckedChanged += new EventHandler(this.layoutCheckedChanged);
            this.sameLayout.AutoSize = true;
            this.sameLayout.Location = new Point(0x15, 0x12);
            this.sameLayout.Name = "sameLayout";
            this.sameLayout.Size = new Size(0x49, 0x10);
            this.sameLayout.TabIndex = 0;
            this.sameLayout.TabStop = true;
            this.sameLayout.Text = "すべて同じ";
            this.sameLayout.UseVisualStyleBackColor = true;
            this.sameLayout.Visible = false;
            this.sameLayout.CheckedChanged += new EventHandler(this.layoutCheckedChanged);
            margineGroupBox.Controls.Add(this.rightMargineLabel);
            margineGroupBox.Controls.Add(this.leftMargineLabel);
            margineGroupBox.Controls.Add(this.label12);
            margineGroupBox.Controls.Add(this.label13);
            margineGroupBox.Controls.Add(this.downMargineLabel);
            margineGroupBox.Controls.Add(this.upMargineLabel);
            margineGroupBox.Controls.Add(this.label9);
            margineGroupBox.Controls.Add(this.label10);
            margineGroupBox.Location = new Point(1, 0);
            margineGroupBox.Name = "margineGroupBox";
            margineGroupBox.Size = new Size(0x100, 0x46);
            margineGroupBox.TabIndex = 6;
            margineGroupBox.TabStop = false;
            margineGroupBox.Text = "余白";
            this.rightMargineLabel.AutoSize = true;
            this.rightMargineLabel.Location = new Point(0x9b, 0x2b);
            this.rightMargineLabel.Name = "rightMargineLabel";
            this.rightMargineLabel.Size = new Size(0x35, 12);
            this.rightMargineLabel.TabIndex = 3;
            this.rightMargineLabel.Text = "297.0 mm";
            this.leftMargineLabel.AutoSize = true;
            this.leftMargineLabel.Location = new Point(0x22, 0x2b);
            this.leftMargineLabel.Name = "leftMargineLabel";
            this.leftMargineLabel.Size = new Size(0x35, 12);
            this.leftMargineLabel.TabIndex = 4;
            this.leftMargineLabel.Text = "210.0 mm";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x7c, 0x2b);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x11, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "右";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(9, 0x2b);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x11, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "左";
            this.downMargineLabel.AutoSize = true;
            this.downMargineLabel.Location = new Point(0x9b, 20);
            this.downMargineLabel.Name = "downMargineLabel";
            this.downMargineLabel.Size = new Size(0x35, 12);
            this.downMargineLabel.TabIndex = 0;
            this.downMargineLabel.Text = "297.0 mm";
            this.upMargineLabel.AutoSize = true;
            this.upMargineLabel.Location = new Point(0x22, 20);
            this.upMargineLabel.Name = "upMargineLabel";
            this.upMargineLabel.Size = new Size(0x35, 12);
            this.upMargineLabel.TabIndex = 0;
            this.upMargineLabel.Text = "210.0 mm";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x7c, 20);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x11, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "下";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 20);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x11, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "上";
            this.paperCustomButton.Location = new Point(0x92, 0x7a);
            this.paperCustomButton.Name = "paperCustomButton";
            this.paperCustomButton.Size = new Size(0x6f, 0x16);
            this.paperCustomButton.TabIndex = 4;
            this.paperCustomButton.Text = "カスタムサイズ編集";
            this.paperCustomButton.UseVisualStyleBackColor = true;
            this.paperCustomButton.Click += new EventHandler(this.button1_Click);
            this.addGroupButton.Location = new Point(0xa6, 0xb0);
            this.addGroupButton.Name = "addGroupButton";
            this.addGroupButton.Size = new Size(0x5b, 0x16);
            this.addGroupButton.TabIndex = 7;
            this.addGroupButton.Text = "用紙追加";
            this.addGroupButton.UseVisualStyleBackColor = true;
            this.addGroupButton.Visible = false;
            this.addGroupButton.Click += new EventHandler(this.addGroupButton_Click);
            this.registConfirmLabel.Location = new Point(1, 0x9b);
            this.registConfirmLabel.Name = "registConfirmLabel";
            this.registConfirmLabel.Size = new Size(220, 0x24);
            this.registConfirmLabel.TabIndex = 8;
            this.registConfirmLabel.Text = "登録されていない用紙が読み込まれました。登録しますか？";
            this.registConfirmLabel.Visible = false;
            this.tabControl1.Controls.Add(this.paperPage);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x11b, 0x1f2);
            this.tabControl1.TabIndex = 1;
            this.paperPage.Controls.Add(this.paperPageMainPanel);
            this.paperPage.Location = new Point(4, 0x16);
            this.paperPage.Margin = new Padding(0);
            this.paperPage.Name = "paperPage";
            this.paperPage.Padding = new Padding(3);
            this.paperPage.Size = new Size(0x113, 0x1d8);
            this.paperPage.TabIndex = 2;
            this.paperPage.Text = "用紙";
            this.paperPage.UseVisualStyleBackColor = true;
            this.paperPageMainPanel.AutoScroll = true;
            this.paperPageMainPanel.AutoSize = true;
            this.paperPageMainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.paperPageMainPanel.Controls.Add(this.UnderMarginpanel);
            this.paperPageMainPanel.Controls.Add(groupBox1);
            this.paperPageMainPanel.Controls.Add(this.groupBox2);
            this.paperPageMainPanel.Dock = DockStyle.Fill;
            this.paperPageMainPanel.Location = new Point(3, 3);
            this.paperPageMainPanel.Margin = new Padding(0);
            this.paperPageMainPanel.Name = "paperPageMainPanel";
            this.paperPageMainPanel.Size = new Size(0x10d, 0x1d2);
            this.paperPageMainPanel.TabIndex = 9;
            this.UnderMarginpanel.Controls.Add(this.addGroupButton);
            this.UnderMarginpanel.Controls.Add(margineGroupBox);
            this.UnderMarginpanel.Controls.Add(this.groupBox4);
            this.UnderMarginpanel.Controls.Add(groupBox3);
            this.UnderMarginpanel.Controls.Add(this.paperCustomButton);
            this.UnderMarginpanel.Controls.Add(this.registConfirmLabel);
            this.UnderMarginpanel.Location = new Point(0, 240);
            this.UnderMarginpanel.Name = "UnderMarginpanel";
            this.UnderMarginpanel.Size = new Size(0x10a, 250);
            this.UnderMarginpanel.TabIndex = 9;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            base.Controls.Add(this.tabControl1);
            base.Name = "PaperProperty";
            base.Size = new Size(0x11b, 0x1f2);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.paperPreview).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            margineGroupBox.ResumeLayout(false);
            margineGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.paperPage.ResumeLayout(false);
            this.paperPage.PerformLayout();
            this.paperPageMainPanel.ResumeLayout(false);
            this.UnderMarginpanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Registers the unknown paper read with the page. doModify, isModifiedAvoidance and DoUndo
        /// are saved, changed for the call and restored in finally, so an exception in AddNewPaper
        /// cannot leave them altered; document events stay detached meanwhile.
        /// </summary>
        private void addGroupButton_Click(object sender, EventArgs e)
        {
            bool doModify = this.doModify;
            bool isModifiedAvoidance = AppShareCommand.isModifiedAvoidance;
            bool doUndo = this.manager.DoUndo;
            try
            {
                this.ActiveDoc.DetachEvent();
                this.doModify = true;
                AppShareCommand.isModifiedAvoidance = true;
                this.manager.DoUndo = false;
                this.AddNewPaper(this.Page.Paper);
            }
            finally
            {
                this.ActiveDoc.SetEventHandler();
                this.doModify = doModify;
                AppShareCommand.isModifiedAvoidance = isModifiedAvoidance;
                this.manager.DoUndo = doUndo;
            }
        }

        /// <summary>
        /// Saves both indexes on focus, before any change, so SelectPaperBack can restore them.
        /// </summary>
        private void groupCollection_Enter(object sender, EventArgs e)
        {
            this._oldpaperGroupSelectIndex = this.groupCollection.SelectedIndex;
            this._oldpaperSelectIndex = this.paperList.SelectedIndex;
        }

        /// <summary>
        /// Applies a group chosen by the user, and any choice hides the registration prompt. An
        /// unchanged group is ignored unless doModify is set; otherwise the product is cleared so
        /// UpdateProduct picks the remembered or first product, and UpdatePaper applies it. The
        /// saved group index is updated unless that early return is taken.
        /// </summary>
        private void groupCollection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this._initializing)
            {
                if (this.addGroupButton.Visible)
                {
                    this.addGroupButton.Visible = false;
                    this.registConfirmLabel.Visible = false;
                    this.paperCustomButton.Enabled = true;
                }
                if (this.groupCollection.SelectedItem is string)
                {
                    if (!(!(this._selectGroupName == ((string) this.groupCollection.SelectedItem)) || this.doModify))
                    {
                        return;
                    }
                    this._selectGroupName = this.groupCollection.SelectedItem as string;
                    this._selectCompanyName = string.Empty;
                    this._selectProductName = string.Empty;
                    this.UpdateCompany();
                    this.UpdatePaper();
                }
                this._oldpaperGroupSelectIndex = this.groupCollection.SelectedIndex;
            }
        }

        /// <summary>
        /// Same as groupCollection_Enter: the indexes before the change are what SelectPaperBack
        /// restores.
        /// </summary>
        private void paperList_Enter(object sender, EventArgs e)
        {
            this._oldpaperGroupSelectIndex = this.groupCollection.SelectedIndex;
            this._oldpaperSelectIndex = this.paperList.SelectedIndex;
        }

        /// <summary>
        /// Replaces both lists with one entry each and selects the group with its handler detached,
        /// so no paper is applied; the paper list gets its item but no selection.
        /// </summary>
        public void SetCustomInfo(string paperName, string groupName)
        {
            this.paperList.Items.Clear();
            this.paperList.Items.Add(paperName);
            this.groupCollection.Items.Clear();
            this.groupCollection.Items.Add(groupName);
            this.groupCollection.SelectedIndexChanged -= new EventHandler(this.groupCollection_SelectedIndexChanged);
            this.groupCollection.SelectedIndex = this.groupCollection.Items.Count - 1;
            this.groupCollection.SelectedIndexChanged += new EventHandler(this.groupCollection_SelectedIndexChanged);
        }

        /// <summary>
        /// Enables or disables the whole tab control, so while false every paper setting on it is
        /// locked.
        /// </summary>
        internal void SetLiteView(bool state)
        {
            this.tabControl1.Enabled = state;
        }

        public Document ActiveDoc
        {
            get
            {
                this.activeDoc = AppShareCommand.activeDoc;
                return this.activeDoc;
            }
            set
            {
                this.activeDoc = value;
            }
        }

        /// <summary>
        /// Setting a different non-null page reloads all controls through InitializeProperty;
        /// setting the same page does nothing and null throws.
        /// </summary>
        public Page Page
        {
            get
            {
                return this._page;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (value != this._page)
                {
                    this._page = value;
                    this.InitializeProperty();
                }
            }
        }

        /// <summary>
        /// Pages that UpdatePagesPaper keeps in step with Page; it must be set before the first
        /// paper change, as it is read without a null check.
        /// </summary>
        public PageCollection Pages
        {
            get
            {
                return this._pages;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this._pages = value;
            }
        }

        public List<Paper> SystemPapers
        {
            get
            {
                return _systemPapers;
            }
        }

        /// <summary>
        /// The setter clears the old static list before switching to the new one, so any other
        /// holder of the old list sees it empty; assigning the current list does nothing.
        /// </summary>
        public List<Paper> CustomPapers
        {
            get
            {
                return _customPapers;
            }
            set
            {
                if (_customPapers != value)
                {
                    _customPapers.Clear();
                    _customPapers = value;
                }
            }
        }

        /// <summary>
        /// Indexes into Paper.Margins as SizeCheck, UpdateSizeControl and CheckExistPaper use them;
        /// the numeric values, not the member order, choose the slot.
        /// </summary>
        private enum marginDef
        {
            BOTTOM = 3,
            LEFT = 0,
            RIGHT = 2,
            TOP = 1
        }
    }
}
