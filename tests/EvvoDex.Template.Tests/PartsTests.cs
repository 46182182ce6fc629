/*
 * Covers parts from insertion to file round trip, and then the rules beneath them.
 * InsertSaveLoadAndDraw drives a started MainForm's ToolManager through its import tools with
 * synthetic mouse events in millimetres (Begin, At, Drag), placing one part of each kind in its
 * own cell of a 3 × 5 grid on the page. It then renders the page at 96 dpi, looks for dark pixels
 * inside each part's bounds, and saves and reloads the document in SOAP and binary form, comparing
 * type, bounds, unit and text part by part. The remaining tests cover NumberFrame formatting,
 * DataFrame and FrameTable binding, rotation, flips and groups, and PartsCollection's batched
 * change events. Global state changed by a test (Drawing.Instance, Settings.Default, activeDoc) is
 * restored in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Properties;
using EvvoDex.Template.Tools;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using ConfigSettings = EvvoDex.Core.Parts.Frames.ConfigSettings;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Parts: parts inserted with the insert tools are saved in both document
    /// formats, read back the same, and drawn where they stand; and the rules the parts rest on
    /// (numbering, data binding, transforms about the centre, groups, change notices).
    /// </summary>
    [Collection("Drawing")]
    public class PartsTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, with a home name distinct from the paper
        /// tests'.
        /// </summary>
        static PartsTests()
        {
            TestSupport.UseHome("evvo-parts-tests");
        }

        /// <summary>
        /// What ToolManager.SetTool does once ProtectKeys.License lets the tool through: it makes
        /// the import tool current and initialises it with the import and part types.
        /// </summary>
        private static ImportParts Begin(ToolManager manager, string toolField, ToolEvent toolEvent, Type importType, Type partsType, object param)
        {
            ImportParts tool = Field<ImportParts>(manager, toolField);
            // The private _tool field is written directly, so no license check is involved.
            typeof(ToolManager).GetField("_tool", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, tool);
            // Cross cursor, the tool's parameter, the import type, the part type and the event, in
            // that order.
            tool.InitializeTool(Cursors.Cross, param, importType, partsType, toolEvent);
            return tool;
        }

        private static MousePointFEventArgs At(PointD mm, int clicks = 1, MouseButtons button = MouseButtons.Left)
        {
            // Page millimetres are converted to the output unit the tools read;
            // MousePointFEventArgs carries them as floats.
            double x = Core.Common.Drawing.ToOutputUnit(UnitType.Mm, mm.X);
            double y = Core.Common.Drawing.ToOutputUnit(UnitType.Mm, mm.Y);
            // A clicks value of 2 is a double click, which the point-by-point tools below use to
            // finish a figure.
            return new MousePointFEventArgs(button, clicks, (float)x, (float)y, 0);
        }

        private static PartsBase Drag(ToolManager manager, ToolEvent toolEvent, Type importType, Type partsType, object param, RectD mm)
        {
            ImportParts tool = Begin(manager, "_toolImportDrag", toolEvent, importType, partsType, param);
            int count = manager.PartsList.Count;
            tool.MouseDown(null, At(mm.TopLeft));
            tool.MouseMove(null, At(mm.BottomRight));
            tool.MouseUp(null, At(mm.BottomRight));
            // Exactly one new part must appear; it is the last in the list.
            Assert.Equal(count + 1, manager.PartsList.Count);
            return manager.PartsList[manager.PartsList.LastIndex];
        }

        /// <summary>
        /// The parts each insert tool makes, keyed by a name, in page millimetres.
        /// </summary>
        /// <summary>
        /// One of fifteen cells (three across, five down) of the page's paper, in millimetres.
        /// </summary>
        private static RectD Cell(Page page, int index)
        {
            // The paper size is converted from the page's unit to millimetres.
            SizeD paper = UnitTypeConverter.ToSize(UnitType.Mm, page.PaperUnit, page.PaperSize);
            double width = paper.Width / 3;
            double height = paper.Height / 5;
            // index % 3 picks the column and index / 3 the row: on A4 a cell is 70 × 59.4 mm, so
            // index 4 starts at (70, 59.4).
            RectD cell = new RectD(width * (index % 3), height * (index / 3), width, height);
            // The cell is pulled in by an eighth of its size, so neighbouring parts keep apart and
            // each ink check sees only its own part.
            cell.Inflate(-width / 8, -height / 8);
            return cell;
        }

        private static Dictionary<string, PartsBase> InsertOneOfEach(MainForm form, Page page)
        {
            ToolManager manager = Field<ToolManager>(form, "_toolManager");
            FrameTable table = Field<FrameTable>(form, "_frameTable");
            // The first data column is captioned "Name" so that a frame's ColumnName of "Name"
            // binds to it, and its only row holds "Alice".
            table.DataTable.Columns[ConfigSettings.FrameTable.DataColumnFirstIndex].Caption = "Name";
            table.AddRow(new ArrayList { "Alice" });
            List<object> frameParam = new List<object> { table, Field<NameBalanceTable>(form, "_nameBalanceTable") };
            FramePages pages = Field<FramePages>(form, "_framePages");

            Dictionary<string, PartsBase> parts = new Dictionary<string, PartsBase>();
            // Frame-based tools are dragged out as a rectangle; the second type is the part that
            // gets inserted.
            Type rect = typeof(Rectangle);

            DataFrame text = (DataFrame)Drag(manager, ToolEvent.ImportText, rect, typeof(TextBase), frameParam, Cell(page, 0));
            ((FieldText)text.InternalParts).FixText = "固定ABC";
            parts.Add("text", text);

            DataFrame frame = (DataFrame)Drag(manager, ToolEvent.ImportFrame, rect, typeof(DataFrame), frameParam, Cell(page, 1));
            frame.ColumnName = "Name";
            frame.PrefixText = "<";
            frame.SuffixText = ">";
            ((FieldText)frame.InternalParts).DataType = DataTypes.Variable;
            parts.Add("frame", frame);

            TypeAlign align = (TypeAlign)Drag(manager, ToolEvent.ImportTypeAlign, rect, typeof(TypeAlign), frameParam, Cell(page, 2));
            align.Text = "ARCHED";
            parts.Add("typeAlign", align);

            DataFrame image = (DataFrame)Drag(manager, ToolEvent.ImportImage, rect, typeof(ImageBase), frameParam, Cell(page, 3));
            string imagePath = Path.Combine(Path.GetTempPath(), "evvo-parts-tests", "ink.bmp");
            using (Bitmap bitmap = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // An all-black image, so the image part surely leaves ink.
                    g.Clear(System.Drawing.Color.Black);
                }
                bitmap.Save(imagePath, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            ((FieldImage)image.InternalParts).Source.Load(imagePath);
            parts.Add("image", image);

            // The number tool takes FramePages as its parameter instead of the table list.
            CftNumberFrame number = (CftNumberFrame)Drag(manager, ToolEvent.ImportNumber, rect, typeof(CftNumberFrame), pages, Cell(page, 4));
            number.Initial = 7;
            parts.Add("number", number);

            DateBase date = (DateBase)Drag(manager, ToolEvent.ImportDate, rect, typeof(DateBase), frameParam, Cell(page, 5));
            // A fixed date, so the text does not depend on today: 2020-02-29 with "yyyy/MM/dd"
            // gives "2020/02/29".
            date.DateTimeSpecified = DateTimeSpecified.Fixed;
            date.DateTime = new DateTime(2020, 2, 29);
            date.Format = "yyyy/MM/dd";
            parts.Add("date", date);

            parts.Add("table", Drag(manager, ToolEvent.ImportTable, rect, typeof(TableAtl), frameParam, Cell(page, 6)));
            // Plain figures use their own type for both import and part, and take no parameter.
            parts.Add("line", Drag(manager, ToolEvent.ImportLine, typeof(LineAtl), typeof(LineAtl), null, Cell(page, 7)));
            parts.Add("rectangle", Drag(manager, ToolEvent.ImportRect, typeof(RectangleAtl), typeof(RectangleAtl), null, Cell(page, 8)));
            parts.Add("ellipse", Drag(manager, ToolEvent.ImportEllipse, typeof(EllipseAtl), typeof(EllipseAtl), null, Cell(page, 9)));
            parts.Add("polygon", Drag(manager, ToolEvent.ImportPolygon, typeof(PolygonAtl), typeof(PolygonAtl), null, Cell(page, 10)));

            // The arc: a drag sets the ellipse, then a press at its top and a drag to its right
            // side set the sweep.
            ImportParts arcTool = Begin(manager, "_toolImportDrag", ToolEvent.ImportArc, typeof(ArcAtl), typeof(ArcAtl), null);
            RectD arcRect = Cell(page, 11);
            arcTool.MouseDown(null, At(arcRect.TopLeft));
            arcTool.MouseMove(null, At(arcRect.BottomRight));
            arcTool.MouseUp(null, At(arcRect.BottomRight));
            arcTool.MouseDown(null, At(new PointD(arcRect.Center.X, arcRect.Top)));
            arcTool.MouseMove(null, At(new PointD(arcRect.Right, arcRect.Center.Y)));
            arcTool.MouseUp(null, At(new PointD(arcRect.Right, arcRect.Center.Y)));
            parts.Add("arc", manager.PartsList[manager.PartsList.LastIndex]);

            // Each press adds a vertex; the double click on the last vertex ends the polyline.
            ImportParts polyLine = Begin(manager, "_toolImportPolyLine", ToolEvent.ImportPolyLine, typeof(PolyLineAtl), typeof(PolyLineAtl), null);
            RectD lineRect = Cell(page, 12);
            polyLine.MouseDown(null, At(lineRect.TopLeft));
            polyLine.MouseDown(null, At(lineRect.TopRight));
            polyLine.MouseDown(null, At(lineRect.BottomRight));
            polyLine.MouseDown(null, At(lineRect.BottomRight, 2));
            parts.Add("polyLine", manager.PartsList[manager.PartsList.LastIndex]);

            ImportParts freeLine = Begin(manager, "_toolImportFreeLine", ToolEvent.ImportFreeLine, typeof(PolyLineAtl), typeof(PolyLineAtl), null);
            RectD freeRect = Cell(page, 13);
            freeLine.MouseDown(null, At(freeRect.TopLeft));
            for (int i = 1; i <= 6; i++)
            {
                // The moves zigzag: i % 2 switches between the cell's top and bottom edges across
                // six equal steps.
                freeLine.MouseMove(null, At(new PointD(freeRect.X + freeRect.Width * i / 6, freeRect.Y + freeRect.Height * (i % 2))));
            }
            freeLine.MouseUp(null, At(freeRect.TopRight));
            parts.Add("freeLine", manager.PartsList[manager.PartsList.LastIndex]);

            // Presses add anchor points, the move shapes the curve, and the double click ends it.
            ImportParts bezier = Begin(manager, "_toolImportPolyBezier", ToolEvent.ImportBezier, typeof(PolyBezierAtl), typeof(PolyBezierAtl), null);
            RectD curveRect = Cell(page, 14);
            bezier.MouseDown(null, At(curveRect.TopLeft));
            bezier.MouseDown(null, At(curveRect.TopRight));
            bezier.MouseMove(null, At(curveRect.BottomRight));
            bezier.MouseDown(null, At(curveRect.BottomRight, 2));
            parts.Add("bezier", manager.PartsList[manager.PartsList.LastIndex]);

            return parts;
        }

        /// <summary>
        /// Draws the page as the view does (white sheet, background, parts) into a 96 dpi bitmap.
        /// </summary>
        private static Bitmap RenderPage(Page page)
        {
            // Paper size in pixels at 96 dpi; Ceiling keeps a partial pixel at the right and
            // bottom edges.
            SizeD size = UnitTypeConverter.ToSize(96, 96, page.PaperUnit, page.PaperSize);
            Bitmap bitmap = new Bitmap((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.White);
                List<HistoryParts> history = new List<HistoryParts>();
                // This Render overload also takes a history list by reference; it starts empty and
                // is not inspected afterwards.
                page.Render(g, 0, 0, 0, 0, new PrintOption(), null, null, ref history);
            }
            return bitmap;
        }

        private static bool HasInk(Bitmap bitmap, PartsBase part)
        {
            RectD box = part.RenderBounds;
            // RenderBounds is in the part's unit; it is converted to millimetres, then to 96 dpi
            // pixels.
            box = UnitTypeConverter.ToRect(UnitType.Mm, part.Unit, box);
            SizeD topLeft = UnitTypeConverter.ToSize(96, 96, UnitType.Mm, new SizeD(box.X, box.Y));
            SizeD extent = UnitTypeConverter.ToSize(96, 96, UnitType.Mm, new SizeD(box.Width, box.Height));
            // The box is widened by a pixel on every side and clamped to the bitmap, so edge
            // strokes and rounding still count.
            int left = Math.Max(0, (int)topLeft.Width - 1);
            int top = Math.Max(0, (int)topLeft.Height - 1);
            int right = Math.Min(bitmap.Width - 1, (int)(topLeft.Width + extent.Width) + 1);
            int bottom = Math.Min(bitmap.Height - 1, (int)(topLeft.Height + extent.Height) + 1);
            for (int y = top; y <= bottom; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    System.Drawing.Color c = bitmap.GetPixel(x, y);
                    // Dark means all three channels below 128; the white sheet never matches. The
                    // scan stops at the first dark pixel.
                    if (c.R < 128 && c.G < 128 && c.B < 128)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static string TextOf(PartsBase part)
        {
            DataFrame frame = part as DataFrame;
            if (frame != null && frame.InternalParts is FieldText)
            {
                FieldText text = (FieldText)frame.InternalParts;
                // A fixed field yields FixText; a variable one yields prefix + value + suffix.
                // Figures fall through to an empty string, so they compare equal.
                return text.DataType == DataTypes.Fix ? text.FixText : frame.PrefixText + frame.Text + frame.SuffixText;
            }
            NumberBase number = part as NumberBase;
            if (number != null)
            {
                return number.Text;
            }
            TextBase textBase = part as TextBase;
            return textBase != null ? textBase.Text : string.Empty;
        }

        [Fact]
        public void InsertedParts_ReadBackFromSoapAndBinary_AndDrawWhereTheyStand()
        {
            // The main window registers the program's renderer; the other drawing tests keep theirs.
            Core.Common.Drawing previous = Core.Common.Drawing.Instance;
            try
            {
                InsertSaveLoadAndDraw();
            }
            finally
            {
                Core.Common.Drawing.Instance = previous;
            }
        }

        private static void InsertSaveLoadAndDraw()
        {
            using (MainForm form = StartMainForm())
            {
                Document document = Field<Document>(form, "_document");
                Page page = document.Pages[0];
                Dictionary<string, PartsBase> inserted = InsertOneOfEach(form, page);
                FrameTable table = Field<FrameTable>(form, "_frameTable");

                // The frame shows the bound row's "Alice" between its prefix and suffix, and the
                // number frame shows its initial 7.
                Assert.Equal("<Alice>", TextOf(inserted["frame"]));
                Assert.Equal("7", TextOf(inserted["number"]));
                Assert.Equal("2020/02/29", TextOf(inserted["date"]));

                using (Bitmap bitmap = RenderPage(page))
                {
                    // Lists the names of parts with no ink, so a failure says which parts were not
                    // drawn.
                    Assert.Empty(inserted.Where(part => !HasInk(bitmap, part.Value)).Select(part => part.Key));
                }

                string folder = Path.Combine(Path.GetTempPath(), "evvo-parts-tests");
                // The active document is set for the save and load below and cleared in the
                // finally block.
                AppShareCommand.activeDoc = document;
                // Kept so the user setting can be restored after the test.
                FileFormatType format = Settings.Default.Document_FileFormat;
                try
                {
                    // Any other extension is the old format (SOAP); the document extension takes
                    // Document_FileFormat, set here to the binary format.
                    Settings.Default["Document_FileFormat"] = FileFormatType.Binary;
                    string[] paths =
                    {
                        Path.Combine(folder, "soap.old"),
                        Path.Combine(folder, "binary" + Files.GetDocExtension().ToLower()),
                    };
                    foreach (string path in paths)
                    {
                        // Any file left from an earlier run is removed first, so a failed save
                        // cannot pass on old content.
                        File.Delete(path);
                        Assert.True(Files.SaveDocumentFile(path, document));
                        // The SOAP file is XML; the binary one is not.
                        Assert.Equal(path.EndsWith(".old"), File.ReadAllBytes(path)[0] == (byte)'<');
                        Document loaded = Files.LoadDocumentFile(path);
                        Assert.NotNull(loaded);

                        // Only the first layout of the first page is compared.
                        PartsCollection list = loaded.Pages[0].LayoutList[0].PartsList;
                        PartsCollection original = page.LayoutList[0].PartsList;
                        Assert.Equal(original.Count, list.Count);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Assert.Equal(original[i].GetType(), list[i].GetType());
                            // Bounds must come back exactly equal, not just close.
                            Assert.Equal(original[i].Bounds, list[i].Bounds);
                            Assert.Equal(original[i].Unit, list[i].Unit);
                            DataFrame frame = list[i] as DataFrame;
                            if (frame != null)
                            {
                                // The frames find their table again the way the program does
                                // after opening a document.
                                frame.FrameTable = table;
                            }
                            Assert.Equal(TextOf(original[i]), TextOf(list[i]));
                        }
                        // The original and loaded lists are in the same order, so an original
                        // index finds the loaded counterpart.
                        PolyBezierAtl bezier = (PolyBezierAtl)list[original.IndexOf(inserted["bezier"])];
                        Assert.Equal(((PolyBezierAtl)inserted["bezier"]).Points.Count, bezier.Points.Count);
                        ArcAtl arc = (ArcAtl)list[original.IndexOf(inserted["arc"])];
                        // Compared to six decimal places.
                        Assert.Equal(((ArcAtl)inserted["arc"]).EndAngle, arc.EndAngle, 6);

                        using (Bitmap bitmap = RenderPage(loaded.Pages[0]))
                        {
                            // The loaded parts' own bounds are checked for ink on the page
                            // rendered from the loaded document.
                            Assert.Empty(inserted.Where(part => !HasInk(bitmap, list[original.IndexOf(part.Value)])).Select(part => part.Key + " (" + Path.GetFileName(path) + ")"));
                        }
                        // Each loaded document is disposed before the next path is tried.
                        loaded.Dispose();
                    }
                }
                finally
                {
                    Settings.Default["Document_FileFormat"] = format;
                    AppShareCommand.activeDoc = null;
                }
            }
        }

        [Fact]
        public void NumberFrame_FormatsEachPageFromItsSettings()
        {
            NumberFrame number = new NumberFrame();
            number.Initial = 998;
            number.Increment = 2;
            number.IntegralDigits = 3;
            number.ZeroFill = true;
            // 998, 1000 → cut to three digits → 000, 1002 → 002
            Assert.Equal("998", number[0]);
            Assert.Equal("000", number[1]);
            Assert.Equal("002", number[2]);

            number.IntegralDigits = 8;
            number.ZeroFill = false;
            number.Hexadecimal = true;
            // Index 1 is 998 + 2 = 1000, which in hexadecimal is 3E8, with no zero fill.
            Assert.Equal("3E8", number[1]);

            number.Hexadecimal = false;
            number.ThousandsSeparator = true;
            number.DecimalDigits = 1;
            // With one decimal place, index 2 is 998 + 2 × 0.25 = 998.5; it is below 1000, so no
            // separator appears.
            number.Increment = 0.25;
            number.PrefixText = "No.";
            number.SuffixText = "番";
            Assert.Equal("No.998.5番", number[2]);
            number.Initial = 1234567;
            // Index 0 is the initial value itself: 1234567 becomes "1,234,567.0" with the prefix
            // and suffix.
            Assert.Equal("No.1,234,567.0番", number[0]);

            // The printed page picks the value.
            number.FramePages = new FramePages();
            number.FramePages.PageIndex = 4;
            // Text takes the value at FramePages.PageIndex: 1234567 + 4 × 0.25 = 1234568, printed
            // "1,234,568.0".
            Assert.Equal("No.1,234,568.0番", number.Text);
        }

        [Fact]
        public void DataFrame_PassesTheCurrentRowWithPrefixAndSuffixToItsInnerPart()
        {
            FrameTable table = new FrameTable();
            // A new table holds the control columns and then the default data columns.
            Assert.Equal(ConfigSettings.FrameTable.ControlColumns + FrameTable.DefaultDataColumns, table.DataTable.Columns.Count);
            // The second data column is the one bound below.
            int column = ConfigSettings.FrameTable.DataColumnFirstIndex + 1;
            table.DataTable.Columns[column].Caption = "City";
            // Row values fill from the first data column on, so "Kyoto" and "Nara" land in the
            // "City" column.
            table.AddRow(new ArrayList { "x", "Kyoto" });
            table.AddRow(new ArrayList { "y", "Nara" });
            // print target, ID, copies, then the values from the first data column
            Assert.Equal(new object[] { "True", "2", "1", "y", "Nara" }, table.DataTable.Rows[1].ItemArray.Take(5).ToArray());

            int raised = 0;
            // Counts PageIndexChanged events.
            table.PageIndexChanged += (s, e) => raised++;

            DataFrame frame = new DataFrame();
            // Registers a FieldText as the frame's inner part, which receives the bound value.
            frame.Regist(typeof(FieldText));
            frame.FrameTable = table;
            frame.ColumnName = "City";
            frame.PrefixText = "[";
            frame.SuffixText = "]";
            // ColumnIndex is found from the caption, giving the second data column.
            Assert.Equal(column, frame.ColumnIndex);

            // Render hands the value over the same way before drawing the inner part.
            FieldText text = (FieldText)frame.InternalParts;
            // The current row is 1, so the inner text becomes "[Nara]".
            table.RowIndex = 1;
            frame.UpdateImageSource();
            Assert.Equal("[Nara]", text.Text);
            table.PageIndex = 0;
            frame.UpdateImageSource();
            Assert.Equal("[Kyoto]", text.Text);
            // Two events, so both the RowIndex and PageIndex setters raised PageIndexChanged once
            // each.
            Assert.Equal(2, raised);

            // A clone is a separate table: the frame copy used for printing does not move the
            // document's row.
            FrameTable copy = table.Clone();
            copy.PageIndex = 1;
            // Moving and editing the copy must leave the original's page index and cell value as
            // they were.
            copy[column, 1] = "Osaka";
            Assert.Equal(0, table.PageIndex);
            Assert.Equal("Nara", table[column, 1]);
        }

        [Fact]
        public void Transforms_TurnAboutTheCentre_AndGroupsCarryTheirParts()
        {
            Rectangle rect = new Rectangle();
            rect.Unit = UnitType.Mm;
            rect.Bounds = new RectD(10, 20, 40, 20);
            rect.RotationAngle = 90;
            // A 40 x 20 box turned about its centre (30, 30) stands 20 wide and 40 high.
            RectD turned = rect.RenderBounds;
            // The centre is (30, 30); 20 wide and 40 high around it gives X = 30 − 10 = 20 and Y =
            // 30 − 20 = 10.
            Assert.Equal(20, turned.X, 6);
            Assert.Equal(10, turned.Y, 6);
            Assert.Equal(20, turned.Width, 6);
            Assert.Equal(40, turned.Height, 6);
            // GetPartsBounds still reports the unrotated box.
            Assert.Equal(new RectD(10, 20, 40, 20), rect.GetPartsBounds(UnitType.Mm));

            rect.RotationAngle = 0;
            rect.FlipType = FlipType.FlipX;
            // FlipX mirrors about the vertical line through the centre, x = 30, so x = 10 maps to
            // 50.
            PointD left = rect.RenderMatrix.Transform(new PointD(10, 20));
            Assert.Equal(50, left.X, 6);
            Assert.Equal(20, left.Y, 6);

            // A rotated polyline keeps its look when the rotation is baked into its points.
            PolyLine line = new PolyLine();
            line.Points.Add(new PointD(0, 0));
            line.Points.Add(new PointD(10, 0));
            line.RotationAngle = 90;
            // The end point's drawn position is taken before the reset.
            PointD end = line.RenderMatrix.Transform(line.Points[1]);
            // ResetMatrix writes the rotation into the points: the angle returns to 0, and the
            // point now holds the drawn position.
            line.ResetMatrix();
            Assert.Equal(0, line.RotationAngle);
            Assert.Equal(end.X, line.Points[1].X, 6);
            Assert.Equal(end.Y, line.Points[1].Y, 6);

            Ellipse a = new Ellipse();
            a.Bounds = new RectD(0, 0, 10, 10);
            Ellipse b = new Ellipse();
            b.Bounds = new RectD(30, 0, 10, 10);
            GroupBase group = new GroupBase();
            group.PartsList.Add(a);
            group.PartsList.Add(b);
            // CalculateBounds takes the union of the members: 0 to 40 across and 0 to 10 down.
            group.CalculateBounds();
            Assert.Equal(new RectD(0, 0, 40, 10), group.Bounds);

            // Moving the group by (100, 100) moves b from x = 30 to 130.
            group.Location = new PointD(100, 100);
            Assert.Equal(new RectD(130, 100, 10, 10), b.Bounds);
            // Turning 180° about the group centre (120, 105) sends b's span 130–140 to 100–110,
            // and b takes the 180° angle itself.
            group.RotationAngle = 180;
            Assert.Equal(100, b.Bounds.X, 6);
            Assert.Equal(180, b.RotationAngle);
            // Doubling the group's width (40 to 80) doubles b's width from 10 to 20; the height
            // stays at 10.
            group.Bounds = new RectD(100, 100, 80, 10);
            Assert.Equal(new SizeD(20, 10), b.Bounds.Size);
        }

        [Fact]
        public void MovedPoint_IsAChangeOfItsFigure()
        {
            // As the editor stores a dragged point handle: the page's batch then reports a change
            // (its undo snapshot stays and the handles follow), not a cancelled one.
            PolyLine line = new PolyLine();
            line.Points.Add(new PointD(0, 0));
            line.Points.Add(new PointD(10, 0));
            PartsCollection list = new PartsCollection();
            list.Add(line);
            int changed = 0;
            int cancelled = 0;
            list.PartsChanged += (s, e) => changed++;
            list.PartsChangingCancel += (s, e) => cancelled++;

            // A part update nested inside a list batch.
            list.BeginUpdateParts();
            line.BeginUpdate();
            line.Points[1] = new PointD(10, 5);
            line.EndUpdate(false);
            list.EndUpdateParts(false);

            // The whole batch is one change, and the bounds are recomputed from the moved point:
            // (0, 0) to (10, 5).
            Assert.Equal(1, changed);
            Assert.Equal(0, cancelled);
            Assert.Equal(new RectD(0, 0, 10, 5), line.Bounds);
        }

        [Fact]
        public void PartsCollection_NotifiesOncePerBatch()
        {
            PartsCollection list = new PartsCollection();
            Rectangle a = new Rectangle();
            Rectangle b = new Rectangle();
            list.Add(a);
            list.Add(b);

            int changed = 0;
            int cancelled = 0;
            int selected = 0;
            list.PartsChanged += (s, e) => changed++;
            list.PartsChangingCancel += (s, e) => cancelled++;
            list.PartsSelectedChanged += (s, e) => selected++;

            // Outside a batch, each change is reported at once.
            a.Location = new PointD(5, 5);
            Assert.Equal(1, changed);

            list.BeginUpdateParts();
            a.Location = new PointD(6, 6);
            b.Opacity = 50;
            // Inside the batch, the two changes are held back and reported as one when the batch
            // ends.
            Assert.Equal(1, changed);
            list.EndUpdateParts(false);
            Assert.Equal(2, changed);

            // A batch with no change raises PartsChangingCancel instead of PartsChanged.
            list.BeginUpdateParts();
            list.EndUpdateParts(false);
            Assert.Equal(1, cancelled);

            list.BeginUpdatePartsSelected();
            a.Selected = true;
            b.Selected = true;
            // Selection changes are held back until EndUpdatePartsSelected, which reports them
            // once.
            Assert.Equal(0, selected);
            list.EndUpdatePartsSelected();
            Assert.Equal(1, selected);

            // A removed part no longer reports to the list.
            list.Remove(b);
            // Removing b is itself reported as a selection change.
            Assert.Equal(2, selected);
            b.Location = new PointD(1, 1);
            Assert.Equal(2, changed);
        }
    }
}
