using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Tools;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Printing: the print engine lays out forms × records × copies, File > Print
    /// prints the labels on the CUPS PDF queue (stubs/printer/start-printer.sh), and the print
    /// preview pages forward and back. Needs an X display and the queue.
    /// </summary>
    [Collection("Drawing")]
    public class PrintingTests
    {
        private static readonly string[] Names = { "Alice", "Bob", "Carol" };

        static PrintingTests()
        {
            TestSupport.UseHome("evvo-printing-tests");
        }

        /// <summary>
        /// Reads the three names into the data window from a CSV file, the way the document's
        /// database file is read back (FrameDataWindow.ReRegistrationDB).
        /// </summary>
        private static void OpenNames(MainForm form)
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-printing-tests", "names.csv");
            File.WriteAllText(path, "Name\r\n" + string.Join("\r\n", Names) + "\r\n");
            Document document = Field<Document>(form, "_document");
            document.FrameDataFullPath = path;
            document.FrameSheetName = string.Empty;
            form.SwitchVisibleDataWindow();
            Application.DoEvents();
            Field<EvvoDex.Template.Database.FrameDataWindow>(form, "_dataWindow").ReRegistrationDB();
            Application.DoEvents();
        }

        /// <summary>A text frame bound to the "Name" column of the table.</summary>
        private static DataFrame NameFrame(FrameTable table, RectD bounds)
        {
            DataFrame frame = new DataFrame();
            frame.Regist(typeof(FieldText));
            frame.FrameTable = table;
            frame.ColumnName = "Name";
            ((FieldText)frame.InternalParts).DataType = DataTypes.Variable;
            frame.SetPartsBounds(UnitType.Mm, bounds);
            return frame;
        }

        /// <summary>A text frame with the macro FLD("Name"), as the text palette makes it.</summary>
        private static DataFrame NameMacroFrame(RectD bounds)
        {
            DataFrame frame = new DataFrame();
            frame.Regist(typeof(FieldText));
            FieldText text = (FieldText)frame.InternalParts;
            text.DataType = DataTypes.Macro;
            text.MacroText = "FLD(\"Name\")";
            frame.SetPartsBounds(UnitType.Mm, bounds);
            return frame;
        }

        private static void FillNames(FrameTable table)
        {
            table.DataTable.Columns[EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex].Caption = "Name";
            foreach (string name in Names)
            {
                table.AddRow(new ArrayList { name });
            }
        }

        /// <summary>
        /// Presses buttons in the modal windows that come up while <paramref name="action"/> runs:
        /// message boxes are answered OK, and every other window, once no message box is open, is
        /// handed to <paramref name="onDialog"/> (which posts its clicks with BeginInvoke, so that
        /// the timer goes on while they run their own modal windows). Returns the number of
        /// message boxes answered.
        /// </summary>
        private static int WithDialogs(Action action, Func<Form, bool> onDialog, Form owner)
        {
            HashSet<Form> handled = new HashSet<Form>();
            int answered = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f != owner && f.Visible && !handled.Contains(f)).ToList();
                List<Form> boxes = forms.Where(f => f.GetType().Name.Contains("MessageBox")).ToList();
                foreach (Form box in boxes)
                {
                    handled.Add(box);
                    answered++;
                    box.DialogResult = DialogResult.OK;
                    box.Close();
                }
                if (boxes.Count > 0)
                {
                    return;
                }
                foreach (Form form in forms)
                {
                    if (onDialog(form))
                    {
                        handled.Add(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return answered;
        }

        /// <summary>A checksum of a preview page, to tell which record it shows.</summary>
        private static long Checksum(Image image)
        {
            using (Bitmap bitmap = new Bitmap(image))
            {
                long sum = 0;
                for (int y = 0; y < bitmap.Height; y += 2)
                {
                    for (int x = 0; x < bitmap.Width; x += 2)
                    {
                        sum = sum * 31 + bitmap.GetPixel(x, y).ToArgb();
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// records: the record each page must show, in print order (the forms carry the same
        /// frame, so only the record tells pages apart).
        /// </summary>
        [Theory]
        [InlineData(2, false, "1,3", 1, 0, "0022")]            // the range's records, each copy after its record
        [InlineData(2, true, "", 2, 0, "012012012012")]        // form after form, then the second collated copy
        [InlineData(1, false, "2-3", 2, 1, "1122")]            // record order: each record on both forms
        public void PrintAct_PreviewPrintControllerGetsFormsTimesRecordsTimesCopies(
            int copies, bool collate, string range, int forms, int perRecord, string records)
        {
            int expectedPages = records.Length;
            EvvoDex.Template.CftDrawing.Fx20.Drawing.Register(UnitType.Pixel);
            FrameTable table = new FrameTable();
            FillNames(table);
            Document document = new Document();
            for (int i = 0; i < forms; i++)
            {
                Page page = new Page();
                page.Name = "フォーム" + (i + 1);
                page.BPrint = true;
                page.LayoutList[0].PartsList.Add(NameFrame(table, new RectD(10, 10, 60, 15)));
                document.Pages.Add(page);
            }

            LabelPrintManager manager = new LabelPrintManager();
            manager.PrintCustomInfo.Copies = copies;
            manager.PrintCustomInfo.Collate = collate;
            manager.PrintCustomInfo.PrintPerFormat = perRecord;
            manager.SetPrintData(document, table, new FramePages(), new List<bool> { true, true, true }, new PrintOption { PrintMode = PrintMode.Normal });
            if (range != string.Empty)
            {
                List<int> selected = new List<int>();
                Assert.True(PrintCommonMethod.SentenceToIndexList(range, selected));
                manager.VariableIndexList = selected;
            }
            PreviewPrintController controller = new PreviewPrintController();
            manager.PrintController = controller;

            Assert.True(manager.SetTotalPrintNum());
            Assert.Equal(expectedPages, manager.PrintNum);
            manager.PrintAct(document);

            PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
            Assert.Equal(expectedPages, pages.Length);
            long[] sums = pages.Select(p => Checksum(p.Image)).ToArray();
            for (int i = 0; i < pages.Length; i++)
            {
                for (int j = 0; j < pages.Length; j++)
                {
                    Assert.True((records[i] == records[j]) == (sums[i] == sums[j]), "pages " + i + " and " + j);
                }
            }
        }

        /// <summary>
        /// Waits for a new PDF in the cups-pdf output folder (Out in /etc/cups/cups-pdf.conf,
        /// ~/PDF by default) and returns its pages as 36 dpi grey images, rasterised with the
        /// ghostscript that cups-pdf itself uses (the renderer draws text as outlines, so the PDF
        /// holds no text to extract).
        /// </summary>
        private static List<Bitmap> WaitForPdfPages(string folder, HashSet<string> before)
        {
            DateTime limit = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < limit)
            {
                string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").FirstOrDefault(f => !before.Contains(f)) : null;
                if (pdf != null)
                {
                    Thread.Sleep(1000);
                    string dir = Path.Combine(Path.GetTempPath(), "evvo-printing-tests", Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                    Process gs = Process.Start(new ProcessStartInfo("gs",
                        "-q -dNOPAUSE -dBATCH -sDEVICE=pnggray -r36 -sOutputFile=\"" + Path.Combine(dir, "p%d.png") + "\" \"" + pdf + "\"")
                    {
                        UseShellExecute = false
                    });
                    gs.WaitForExit();
                    return Directory.GetFiles(dir, "p*.png").OrderBy(f => f.Length).ThenBy(f => f)
                        .Select(f => new Bitmap(new MemoryStream(File.ReadAllBytes(f)))).ToList();
                }
                Thread.Sleep(500);
            }
            throw new TimeoutException("no PDF appeared in " + folder);
        }

        /// <summary>The ink of an area of a 36 dpi page given in millimetres, as a string of dark pixels.</summary>
        private static string Ink(Bitmap page, double left, double top, double width, double height)
        {
            System.Text.StringBuilder ink = new System.Text.StringBuilder();
            int x0 = (int)(left * 36 / 25.4), y0 = (int)(top * 36 / 25.4);
            int x1 = (int)((left + width) * 36 / 25.4), y1 = (int)((top + height) * 36 / 25.4);
            for (int y = y0; y < y1 && y < page.Height; y++)
            {
                for (int x = x0; x < x1 && x < page.Width; x++)
                {
                    ink.Append(page.GetPixel(x, y).R < 128 ? '#' : '.');
                }
            }
            return ink.ToString();
        }

        [Fact]
        public void OnFilePrint_OK_WritesThePdfWithTheThreeRecordsTwoLabelsPerSheet()
        {
            string pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
            HashSet<string> before = new HashSet<string>(Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0]);

            using (MainForm form = StartMainForm())
            {
                OpenNames(form);
                Document document = Field<Document>(form, "_document");
                Page page = document.Pages[0];

                // A sheet with two labels of 80 x 40 mm, one layout shared by both.
                Paper paper = new Paper();
                paper.Unit = UnitType.Mm;
                paper.Width = 210;
                paper.Length = 297;
                paper.SurfacesType = SurfacesType.Plain;
                SheetLabel label = new SheetLabel();
                label.Width = 80;
                label.Length = 40;
                label.Locations.Add(new PointD(20, 20));
                label.Locations.Add(new PointD(20, 80));
                paper.LabelList.Add(label);
                page.Paper = paper;
                page.SameLayout = true;
                page.UpdateLayoutList();
                page.LayoutList[0].PartsList.Add(NameMacroFrame(new RectD(5, 5, 60, 15)));

                bool pressed = false;
                bool printed = false;
                WithDialogs(() => printed = form.OnFilePrint(new PrintMaterial()), dialog =>
                {
                    PrintDialogEX printDialog = dialog as PrintDialogEX;
                    if (printDialog == null)
                    {
                        return false;
                    }
                    pressed = true;
                    printDialog.BeginInvoke((Action)(() => printDialog.okButton_Click(printDialog, EventArgs.Empty)));
                    return true;
                }, form);

                Assert.True(pressed);
                Assert.True(printed);
            }

            // Two sheets: Alice and Bob on the first, Carol on the second; three different inks.
            List<Bitmap> pages = WaitForPdfPages(pdfFolder, before);
            Assert.Equal(2, pages.Count);
            string alice = Ink(pages[0], 20, 20, 80, 40);
            string bob = Ink(pages[0], 20, 80, 80, 40);
            string carol = Ink(pages[1], 20, 20, 80, 40);
            Assert.Contains("#", alice);
            Assert.Contains("#", bob);
            Assert.Contains("#", carol);
            Assert.DoesNotContain("#", Ink(pages[1], 20, 80, 80, 40));
            Assert.Equal(3, new HashSet<string> { alice, bob, carol }.Count);
        }

        /// <summary>
        /// 適用 (Apply) writes the print settings beside the document, where the program reads
        /// them back when the document opens again, without a warning.
        /// </summary>
        [Fact]
        public void PrintDialog_Apply_SavesTheSettingsBesideTheDocument()
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-printing-tests", "apply.EDL");
            IO io = new IO(new CustomSettingInfo(), path);
            File.Delete(io.Path);
            using (MainForm form = StartMainForm())
            {
                OpenNames(form);
                Field<Document>(form, "_document").PathName = path;
                int boxes = WithDialogs(() => form.OnFilePrint(new PrintMaterial()), dialog =>
                {
                    PrintDialogEX printDialog = dialog as PrintDialogEX;
                    if (printDialog == null)
                    {
                        return false;
                    }
                    printDialog.BeginInvoke((Action)(() =>
                    {
                        printDialog.CopiesNumericUpDown.Value = 3;
                        printDialog.closeButton.PerformClick();
                    }));
                    return true;
                }, form);

                Assert.Equal(0, boxes);
            }
            Assert.Equal(3, io.Deserialize().Copies);
        }

        private static Bitmap PreviewImage(PrintPreviewDialogEX dialog)
        {
            // PrintPreviewControl keeps the pages it had printed in a PreviewPageInfo[] field.
            PrintPreviewControl control = dialog.PrintPreviewControl;
            foreach (FieldInfo field in typeof(PrintPreviewControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(PreviewPageInfo[]))
                {
                    PreviewPageInfo[] pages = (PreviewPageInfo[])field.GetValue(control);
                    if (pages != null && pages.Length > 0)
                    {
                        return new Bitmap(pages[0].Image);
                    }
                }
            }
            return null;
        }

        private static bool SameImage(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
            {
                return false;
            }
            for (int y = 0; y < a.Height; y += 2)
            {
                for (int x = 0; x < a.Width; x += 2)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [Fact]
        public void PrintPreview_PagesForwardToTheNextRecordAndBack()
        {
            using (MainForm form = StartMainForm())
            {
                OpenNames(form);
                Document document = Field<Document>(form, "_document");
                document.Pages[0].LayoutList[0].PartsList.Add(NameMacroFrame(new RectD(10, 10, 60, 15)));

                List<int> shown = new List<int>();
                List<Bitmap> images = new List<Bitmap>();
                string[] buttons = { ">", "<", null };
                PrintMaterial material = new PrintMaterial();
                Call(form, "SetPreviewMaterial", material);
                WithDialogs(() => Call(form, "OnFilePrintPreview", material), dialog =>
                {
                    PrintPreviewDialogEX preview = dialog as PrintPreviewDialogEX;
                    Bitmap image = (preview != null) ? PreviewImage(preview) : null;
                    if (image == null)
                    {
                        // wait until the preview has drawn its page
                        return false;
                    }
                    shown.Add(preview.NowStartIndex);
                    images.Add(image);
                    string text = buttons[shown.Count - 1];
                    ToolStrip strip = (ToolStrip)preview.Controls[1];
                    preview.BeginInvoke((Action)delegate
                    {
                        if (text == null)
                        {
                            preview.Close();
                        }
                        else
                        {
                            strip.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
                        }
                    });
                    return true;
                }, form);

                Assert.Equal(new List<int> { 0, 1, 0 }, shown);
                Assert.False(SameImage(images[0], images[1]));
                Assert.True(SameImage(images[0], images[2]));
            }
        }

        /// <summary>
        /// The print settings name a printer that is gone and the user cancels its warning: the
        /// page goes back to showing the records, as after a print.
        /// </summary>
        [Fact]
        public void OnFilePrint_CancelledForAMissingPrinter_SetsTheSceneBack()
        {
            using (MainForm form = StartMainForm())
            {
                Field<LabelPrintManager>(form, "_printManager").PrintCustomInfo.PrinterName = "Gone";
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
                    {
                        box.DialogResult = DialogResult.Cancel;
                        box.Close();
                    }
                };
                timer.Start();
                bool printed = form.OnFilePrint(new PrintMaterial());
                timer.Dispose();

                Assert.False(printed);
                Assert.Equal(RenderScene.RenderLabel, AppShareCommand.scene);
            }
        }

        /// <summary>
        /// Output to CSV over a file that the save dialog let the user replace: a history
        /// of more than 1000 rows replaces it, header first, as a shorter one does.
        /// </summary>
        [Fact]
        public void PrintHistoryCsv_LongHistoryReplacesTheChosenFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-printing-tests", "history.csv");
            File.WriteAllText(path, "old\r\n");
            PrintHistory history = new PrintHistory();
            for (int i = 0; i < 1500; i++)
            {
                history.HistoryViewCollection.Add(new HistoryParts { RecordNo = i });
            }
            PrintHistoryIO io = new PrintHistoryIO();
            ManualResetEvent saved = new ManualResetEvent(false);
            io.HistorySaveEnd += delegate { saved.Set(); };
            io.SelealizeCSV(history, path, DateTime.Now);

            Assert.True(saved.WaitOne(60000));
            string[] lines = File.ReadAllLines(path, System.Text.Encoding.GetEncoding("Shift_JIS"));
            Assert.StartsWith("印刷開始時間", lines[0]);
            Assert.Equal(1500, lines.Count(l => l.StartsWith("\"")));
        }
    }
}
