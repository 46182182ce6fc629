/*
 * Tests paper handling against the SystemPaper.txt that sits beside the assembly holding Paper.
 * The tests cover choosing a paper in a live MainForm's paper page, parsing that file and writing
 * and rereading it (also under a decimal-comma culture), drawing a label sheet, replacing a custom
 * paper by its group, keeping margins in the custom sheet dialog, and rebuilding layouts for a
 * sheet with two label kinds. Every test that needs the system papers reads them afresh through
 * LoadSystemPapers. Private form and dialog members are reached by reflection and TestSupport's
 * Field and Call helpers. The "Drawing" collection keeps xUnit from running these tests alongside
 * the other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Tools;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;
using ProgramDrawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Paper: picking papers in the palette's paper page, the system paper file shipped
    /// beside the program, and label sheets drawn in the sheet view. Needs an X display (xvfb-run).
    /// </summary>
    [Collection("Drawing")]
    public class PaperTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, so every test here shares the home chosen
        /// by this call, named apart from the parts tests' home.
        /// </summary>
        static PaperTests()
        {
            TestSupport.UseHome("evvo-paper-tests");
        }

        /// <summary>
        /// The system papers as PaperProperty.LoadSystemPapers reads them from beside the program.
        /// </summary>
        private static List<Paper> LoadSystemPapers()
        {
            // The folder of the assembly that defines Paper, not the test host's StartupPath.
            string folder = Path.GetDirectoryName(typeof(Paper).Assembly.Location);
            List<Paper> papers = new List<Paper>();
            // The Assert makes a false result fail the calling test at once, instead of handing
            // back an empty or partial list.
            Assert.True(PaperInfo.LoadPaper(Path.Combine(folder, "SystemPaper.txt"), papers));
            return papers;
        }

        [Fact]
        public void PaperPage_PickedPaperAndOrientationReachThePage_ALabelSheetOffersTheSheetView()
        {
            // Settings are loaded first, as at program start, before the form is constructed.
            UserSettings.LoadSettings();
            using (MainForm form = new MainForm())
            {
                // The form is never shown, so its protected OnLoad is invoked directly to raise
                // Load and run the setup that builds the palette pages and views.
                typeof(MainForm).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                PaperProperty paperPage = Field<PaperProperty>(Field<PropertyManager>(form, "_propertyManager"), "_paperProperty");
                // The first tab's first control is cast to ViewHost; the cast throws if the tab
                // layout differs.
                ViewHost viewHost = (ViewHost)Field<TabControl>(form, "tabControl").TabPages[0].Controls[0];
                ToolStripButton sheetView = Field<ToolStripButton>(form, "toolViewSheetView");

                // The test host's StartupPath is not the program's folder: the system papers are
                // loaded from beside the program, and the page is filled again as InitPaperInfo and
                // the Page setter do.
                paperPage.SystemPapers.AddRange(LoadSystemPapers());
                // Group names are refreshed before InitializeProperty fills the page, in that
                // order.
                foreach (string method in new[] { "UpdateGroupNameList", "InitializeProperty" })
                {
                    typeof(PaperProperty).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(paperPage, null);
                }

                // Selecting the item pushes that paper to the view's page: this sheet counts 10
                // label positions, and a multi-label sheet enables the sheet view button.
                paperPage.paperList.SelectedItem = "A4 10面 86.4×50.8";
                Assert.Equal(10, viewHost.Page.Paper.GetLabelCount(false));
                Assert.True(sheetView.Enabled);

                // Plain A4 has a single label, so the sheet view button is turned off again.
                paperPage.paperList.SelectedItem = "A4 210×297";
                Assert.Equal(new[] { 210.0, 297.0 }, new[] { viewHost.Page.Paper.Width, viewHost.Page.Paper.Length });
                Assert.False(sheetView.Enabled);

                // Landscape swaps the page's PaperSize: 210 × 297 becomes 297 × 210.
                Field<RadioButton>(paperPage, "paperOrientationLandscape").Checked = true;
                Assert.Equal(new SizeD(297, 210), viewHost.Page.PaperSize);
            }
        }

        [Fact]
        public void SystemPaper_ParsesIntoPapersAndLabelSheets_AndRoundTripsThroughTheCustomPaperFile()
        {
            List<Paper> papers = LoadSystemPapers();

            // Single throws on no match and on a duplicate product name, so both fail the test.
            Paper a4 = papers.Single(p => p.ProductName == "A4 210×297");
            Assert.Equal(new[] { 210.0, 297.0 }, new[] { a4.Width, a4.Length });
            Assert.Equal(SurfacesType.Ordinary, a4.SurfacesType);
            // false counts every label position and true counts label kinds: plain A4 gives 1, the
            // 10-label sheet gives 10 and 1.
            Assert.Equal(1, a4.GetLabelCount(false));

            // Fixed label sheets: one label kind on a grid, every label inside the sheet.
            foreach (var sheet in new[] { new { Name = "A4 10面 86.4×50.8", Count = 10, W = 86.4, H = 50.8 },
                                          new { Name = "A4 24面 64.6×33.9", Count = 24, W = 64.6, H = 33.9 } })
            {
                Paper paper = papers.Single(p => p.ProductName == sheet.Name);
                Assert.Equal(SurfacesType.Plain, paper.SurfacesType);
                Assert.Equal(sheet.Count, paper.GetLabelCount(false));
                Assert.Equal(1, paper.GetLabelCount(true));
                SheetLabel label = paper.LabelList[0];
                Assert.Equal(new[] { sheet.W, sheet.H }, new[] { label.Width, label.Length });
                // 0.01 mm of slack covers rounding in the file's numbers; for example, five rows
                // of 50.8 reach 254 mm, within the 297 mm length.
                Assert.All(label.Locations, l => Assert.True(l.X >= 0 && l.Y >= 0
                    && l.X + label.Width <= paper.Width + 0.01 && l.Y + label.Length <= paper.Length + 0.01));
            }

            // Custom papers are written in the same format (PaperProperty.SetGroupHeader) and read back.
            string file = Path.Combine(Path.GetTempPath(), "evvo-paper-tests-UserPaper.txt");
            // 0 is the success result; the header lines are written ahead of the groups.
            Assert.Equal(0, PaperInfo.SavePaper(file, papers, new[] { "ID = 1.0" }, false));
            List<Paper> reread = new List<Paper>();
            // The result is not checked here; the count and IsEqual checks below catch a failed
            // read.
            PaperInfo.LoadPaper(file, reread);
            // Deleted before the asserts, so a failing comparison leaves no file behind.
            File.Delete(file);
            Assert.Equal(papers.Count, reread.Count);
            for (int i = 0; i < papers.Count; i++)
            {
                // Compared by index, so the write must keep the papers' order; the product name is
                // the failure message.
                Assert.True(papers[i].IsEqual(reread[i]), papers[i].ProductName);
            }
        }

        [Fact]
        public void LabelSheet_SheetViewDrawsEveryLabel_AndEachLabelCanHaveItsOwnLayout()
        {
            // The program's drawing is registered in pixel units before Render is called.
            ProgramDrawing.Register(UnitType.Pixel);
            Page page = new Page();
            page.Paper = LoadSystemPapers().Single(p => p.ProductName == "A4 10面 86.4×50.8").Clone();
            page.SameLayout = false;
            // With SameLayout off, the list gets one layout per label position, so 10 layouts
            // here.
            page.UpdateLayoutList();
            Assert.Equal(10, page.LayoutList.Count);

            // The sheet view (ToolManager.ViewControl_Paint with IsSheet) draws the whole sheet.
            using (Bitmap bitmap = new Bitmap(800, 1130))
            {
                // At 96 dpi, a millimetre is 96 / 25.4 pixels, the factor used below.
                bitmap.SetResolution(96, 96);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The gray background has a green value of 128, so it never passes the G < 100
                    // test; black and red outlines both have green 0 and do.
                    g.Clear(System.Drawing.Color.Gray);
                    page.Render(g, 0, 0, 0, 0, new PrintOption(), null, null);
                }
                // Each label's outline (black, the selected one red) crosses the middle of its top edge.
                foreach (PointD location in page.Paper.LabelList[0].Locations)
                {
                    // The middle of the top edge: a label at X = 0 gives (0 + 43.2) × 96 / 25.4 ≈
                    // 163.3, so pixel 163.
                    int x = (int)Math.Round((location.X + 86.4 / 2) * 96 / 25.4);
                    int y = (int)Math.Round(location.Y * 96 / 25.4);
                    // Five rows, from y − 2 to y + 2, allow for the outline landing a pixel or two
                    // off the rounded position.
                    bool ink = Enumerable.Range(y - 2, 5).Any(py => bitmap.GetPixel(x, py).G < 100);
                    Assert.True(ink, string.Format("label at {0},{1}", location.X, location.Y));
                }
            }
        }

        [Fact]
        public void OverwritingACustomPaper_ReplacesTheOneInItsOwnGroup()
        {
            // Built without an owner (null); only the custom paper list and ReplacePaper are used.
            using (PaperProperty paperPage = new PaperProperty(null))
            {
                // Two groups hold a sheet of the same name; OK in the rename prompt (AddNewPaper)
                // overwrites the sheet of the registered paper's group.
                Paper first = new Paper();
                first.GroupName = "Group A";
                first.ProductName = "Sheet";
                Paper second = new Paper();
                second.GroupName = "Group B";
                second.ProductName = "Sheet";
                paperPage.CustomPapers.AddRange(new[] { first, second });
                Paper edited = new Paper();
                edited.GroupName = "Group B";
                edited.ProductName = "Sheet";
                // ReplacePaper is private, so it is called through reflection.
                Call(paperPage, "ReplacePaper", edited);
                // The match uses both group and product name: Group A's paper stays put, and Group
                // B's slot now holds the edited instance at the same index.
                Assert.Same(first, paperPage.CustomPapers[0]);
                Assert.Same(edited, paperPage.CustomPapers[1]);
            }
        }

        [Fact]
        public void CustomPaperFile_WrittenUnderADecimalCommaCulture_ReadsBackTheSamePapers()
        {
            List<Paper> papers = LoadSystemPapers();
            string file = Path.Combine(Path.GetTempPath(), "evvo-paper-tests-UserPaper-de.txt");
            List<Paper> reread = new List<Paper>();
            // The thread's culture is kept so the finally block can restore it for later tests on
            // this thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // A user whose number format writes 86,40 (the field delimiter is a comma too).
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(0, PaperInfo.SavePaper(file, papers, new[] { "ID = 1.0" }, false));
                PaperInfo.LoadPaper(file, reread);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // Runs even if saving or loading throws, so neither the culture nor the file leaks
                // into other tests.
                File.Delete(file);
            }
            // Checked after the culture is restored, so the asserts themselves run under the
            // original culture.
            Assert.Equal(papers.Count, reread.Count);
            for (int i = 0; i < papers.Count; i++)
            {
                Assert.True(papers[i].IsEqual(reread[i]), papers[i].ProductName);
            }
        }

        [Fact]
        public void CustomSheetEdit_PickingThePapersOwnSizeAgain_KeepsItsMargins()
        {
            Paper paper = LoadSystemPapers().Single(p => p.ProductName == "A4 210×297").Clone();
            // Margins chosen unlike any preset, so a reset to default margins would show.
            paper.Margins = new double[] { 5, 10, 15, 20 };
            using (CustomSheetEditDialog dialog = new CustomSheetEditDialog(null))
            {
                // FileReadCheck would read the preset sizes from the test host's folder.
                List<Paper> presets = (List<Paper>)typeof(CustomSheetEditDialog).GetField("_systemPapers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                presets.AddRange(LoadSystemPapers());
                dialog.CustomPapers = new List<Paper> { paper };
                dialog.EditPaper = paper;
                dialog.IsNew = false;
                // The dialog is never shown, so its Load handler is called directly to fill the
                // controls from EditPaper.
                Call(dialog, "CustomSheetEditDialog_Load", dialog, EventArgs.Empty);
                ComboBox sheetSize = Field<ComboBox>(dialog, "sheetSize");
                // On load, the paper's own size is entry 0 of the size list.
                Assert.Equal(0, sheetSize.SelectedIndex);

                // Moving to another size and back must restore the paper's own margins, not a
                // preset's.
                sheetSize.SelectedIndex = 1;
                sheetSize.SelectedIndex = 0;
                Assert.Equal(new[] { 5.0, 10.0, 15.0, 20.0 }, dialog.EditPaper.Margins);
            }
        }

        [Fact]
        public void LabelSheetOfTwoLabelKinds_OwnLayoutPerLocation_KeepsTheSecondKindsLayoutAtItsFirstLocation()
        {
            Page page = new Page();
            Paper paper = LoadSystemPapers().Single(p => p.ProductName == "A4 10面 86.4×50.8").Clone();
            // A second label kind, 50 × 20 mm, placed at two positions.
            SheetLabel second = new SheetLabel();
            second.Width = 50;
            second.Length = 20;
            second.Locations.Add(new PointD(10, 270));
            second.Locations.Add(new PointD(110, 270));
            paper.LabelList.Add(second);
            page.Paper = paper;
            page.SameLayout = true;
            // With SameLayout on, there is one layout per label kind, so index 1 belongs to the
            // second kind.
            page.UpdateLayoutList();
            Layout secondLayout = page.LayoutList[1];

            // As ToolManager.Page_LayoutTypeChanged does when the same-layout setting is turned off.
            page.SameLayout = false;
            // Rebuilt per position: 10 positions of the first kind plus 2 of the second give 12,
            // and the second kind's first position, index 10, keeps that kind's existing layout
            // object.
            page.ReconstructLayoutList();
            Assert.Equal(12, page.LayoutList.Count);
            Assert.Same(secondLayout, page.LayoutList[10]);
        }
    }
}
