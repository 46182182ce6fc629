using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Template.Common;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Template.Parts;
using Xunit;

using CoreDrawing = EvvoDex.Core.Common.Drawing;
using ProgramDrawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;
using Brushes = EvvoDex.Core.Common.Brushes;
using Pens = EvvoDex.Core.Common.Pens;
using Matrix = EvvoDex.Core.Common.Matrix;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// The renderer (core/Core/Drawing/Fx20 under the program's CftDrawing.Fx20.Drawing): parts drawn
    /// into a bitmap land on the device pixels their millimetres and the target's resolution call for.
    /// </summary>
    public class RendererTests
    {
        public RendererTests()
        {
            // As the main window does: the program's renderer, drawing in pixels.
            ProgramDrawing.Register(UnitType.Pixel);
        }

        private static Bitmap NewBitmap(int width, int height, float dpi)
        {
            Bitmap bitmap = new Bitmap(width, height);
            bitmap.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.White);
            }
            return bitmap;
        }

        /// <summary>
        /// The bounding box of the dark pixels (Rectangle.Empty when there are none).
        /// </summary>
        private static Rectangle Ink(Bitmap bitmap)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x + 1);
                        bottom = Math.Max(bottom, y + 1);
                    }
                }
            }
            return (right < 0) ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right, bottom);
        }

        private static void AssertNear(double expected, int actual)
        {
            Assert.InRange(actual, expected - 1.0, expected + 1.0);
        }

        private static RectangleAtl BlackRectangle(RectD bounds)
        {
            RectangleAtl part = new RectangleAtl();
            part.Unit = UnitType.Mm;
            part.Bounds = bounds;
            part.Fill = Brushes.Black;
            part.Stroke = Pens.Transparent;
            return part;
        }

        [Fact]
        public void RectangleInMillimetresLandsOnTheDevicePixels()
        {
            RectangleAtl part = BlackRectangle(new RectD(10, 10, 20, 10));

            // A 200 dpi target: 10 mm is 78.74 pixels.
            using (Bitmap bitmap = NewBitmap(300, 200, 200f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    part.Render(g);
                }
                Rectangle ink = Ink(bitmap);
                AssertNear(10 / 25.4 * 200, ink.Left);
                AssertNear(30 / 25.4 * 200, ink.Right);
                AssertNear(10 / 25.4 * 200, ink.Top);
                AssertNear(20 / 25.4 * 200, ink.Bottom);
            }

            // The screen: the page view's zoom and scroll (a Graphics transform in output units)
            // apply on top, and its hit test maps the device pixel back to the part's millimetres.
            Matrix view = Matrix.Identity;
            view.Scale(2, 2);
            view.Translate(15, 25);
            using (Bitmap bitmap = NewBitmap(300, 200, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Transform = new System.Drawing.Drawing2D.Matrix(2f, 0f, 0f, 2f, 15f, 25f);
                    part.Render(g);
                }
                Rectangle ink = Ink(bitmap);
                AssertNear(2 * 10 / 25.4 * 96 + 15, ink.Left);
                AssertNear(2 * 20 / 25.4 * 96 + 25, ink.Bottom);

                Matrix inverse = view;
                inverse.Invert();
                PointD device = new PointD(ink.Left, ink.Top);
                PointD output = inverse.Transform(CoreDrawing.ToOutputUnit(96, 96, device));
                PointD mm = CoreDrawing.ToSpecifiedUnit(UnitType.Mm, output);
                Assert.InRange(mm.X, 9.8, 10.2);
                Assert.InRange(mm.Y, 9.8, 10.2);
                Assert.Equal(device, CoreDrawing.ToSpecifiedUnit(96, 96, CoreDrawing.ToOutputUnit(96, 96, device)));
            }
        }

        [Fact]
        public void RotatedPartTurnsAboutItsCentre()
        {
            // 40 x 10 mm, centre (30, 25): a quarter turn stands it 10 wide and 40 tall on the same centre.
            RectangleAtl part = BlackRectangle(new RectD(10, 20, 40, 10));
            part.RotationAngle = 90;
            using (Bitmap bitmap = NewBitmap(300, 300, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    part.Render(g);
                }
                Rectangle ink = Ink(bitmap);
                double mm = 96 / 25.4;
                AssertNear(25 * mm, ink.Left);
                AssertNear(35 * mm, ink.Right);
                AssertNear(5 * mm, ink.Top);
                AssertNear(45 * mm, ink.Bottom);
            }
        }

        [Fact]
        public void PrintPreviewPageIsPrintingAndMeasuredInHundredthsOfAnInch()
        {
            // A one-inch square one inch from the corner of the page.
            RectangleAtl part = BlackRectangle(new RectD(25.4, 25.4, 25.4, 25.4));
            bool printing = false;
            PrintDocument document = new PrintDocument();
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                part.Render(e.Graphics);
                printing = CoreDrawing.Instance.IsPrinting;
                e.HasMorePages = false;
            };
            document.Print();

            Assert.True(printing);
            using (Bitmap bitmap = NewBitmap(10, 10, 96f))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                CoreDrawing.Instance.BeginDraw(g, UnitType.Mm);
                Assert.False(CoreDrawing.Instance.IsPrinting);
                CoreDrawing.Instance.EndDraw();
            }
            // Page units of a printed page are hundredths of an inch, whatever the preview's pixels.
            Bitmap page = (Bitmap)controller.GetPreviewPageInfo()[0].Image;
            Rectangle ink = Ink(page);
            AssertNear(100, ink.Left);
            AssertNear(200, ink.Right);
            AssertNear(100, ink.Top);
            AssertNear(200, ink.Bottom);
        }

        [Fact]
        public void GradientStopsFromColourTablesKeepTheirOwnPlaceAndTable()
        {
            // Red from table 0 at the left edge, blue from table 1 at the right.
            RectangleAtl part = BlackRectangle(new RectD(10, 10, 40, 10));
            part.Fill = new GradientBrush(new GradientColor[] { new GradientColor(Colors.Black, 0, true, 0), new GradientColor(Colors.Black, 100, true, 1) });
            InsertColorTable tables = ProgramDrawing.InsertColortable;
            ProgramDrawing.InsertColortable = new InsertColorTable();
            ProgramDrawing.InsertColortable.ColorTable[0].DefaultColor.RowColor = System.Drawing.Color.Red;
            ProgramDrawing.InsertColortable.ColorTable[1].DefaultColor.RowColor = System.Drawing.Color.Blue;
            try
            {
                using (Bitmap bitmap = NewBitmap(300, 150, 96f))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        part.Render(g);
                    }
                    System.Drawing.Color left = bitmap.GetPixel(45, 57), right = bitmap.GetPixel(182, 57);
                    Assert.True(left.R > 200 && left.B < 50, "left " + left);
                    Assert.True(right.B > 200 && right.R < 50, "right " + right);
                }
            }
            finally
            {
                ProgramDrawing.InsertColortable = tables;
            }
        }

        [Fact]
        public void HatchBackgroundFromAColourTable_KeepsTheTablesDefaultForAnEmptyField()
        {
            // The table's unused rows have empty names; an empty field must not match them.
            EvvoDex.Core.Common.Brush brush = new HatchBrush { BackIsTable = true };
            InsertColorTable tables = ProgramDrawing.InsertColortable;
            ProgramDrawing.InsertColortable = new InsertColorTable();
            ProgramDrawing.InsertColortable.ColorTable[0].Field = "色";
            ProgramDrawing.InsertColortable.ColorTable[0].DefaultColor.RowColor = System.Drawing.Color.Red;
            try
            {
                ((ProgramDrawing)CoreDrawing.Instance).ColorTableInsert(ref brush, string.Empty, new System.Collections.ArrayList { "色" }, new System.Collections.ArrayList { string.Empty });
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((HatchBrush)brush).BackgroundColor.ToArgb());
            }
            finally
            {
                ProgramDrawing.InsertColortable = tables;
            }
        }

        private static TextBaseAtl TextPart(RectD bounds, string text, TextDirection direction)
        {
            TextBaseAtl part = new TextBaseAtl();
            part.Unit = UnitType.Mm;
            part.Bounds = bounds;
            part.Text = text;
            part.Font.SetFontSize(UnitType.Point, 20);
            part.Frame.Direction = direction;
            return part;
        }

        [Fact]
        public void TextLeavesInkInsideItsFrameAndNoneOutside()
        {
            // A line far longer than its 40 x 10 mm frame: what does not fit is cut at the frame.
            TextBaseAtl part = TextPart(new RectD(10, 10, 40, 10), "ABCDEFGHIJKLMNOPQRSTUVWXYZ", TextDirection.Horizontal);
            using (Bitmap bitmap = NewBitmap(300, 150, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    part.Render(g);
                }
                Rectangle ink = Ink(bitmap);
                Rectangle frame = Rectangle.FromLTRB(37, 37, 190, 76);
                Assert.False(ink.IsEmpty);
                Assert.True(frame.Contains(ink), "ink " + ink + " outside frame " + frame);
                // The text reaches the right edge, so it was cut there rather than drawn short.
                Assert.True(ink.Right > 180, "ink " + ink);
            }

            // A frame sized to its characters takes the text's size in the part's millimetres.
            TextBaseAtl fit = TextPart(new RectD(10, 30, 80, 20), "ABC", TextDirection.Horizontal);
            fit.Config.FrameSizeToCharaSize = true;
            using (Bitmap bitmap = NewBitmap(400, 200, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    fit.Render(g);
                }
                Assert.InRange(fit.Bounds.Width, 8.0, 16.0);
                Assert.InRange(fit.Bounds.Height, 6.0, 10.0);
                Rectangle ink = Ink(bitmap);
                Assert.InRange(ink.Width / 96.0 * 25.4, fit.Bounds.Width - 3, fit.Bounds.Width);
            }
        }

        private static Rectangle RenderInk(TextBaseAtl part)
        {
            using (Bitmap bitmap = NewBitmap(400, 100, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    part.Render(g);
                }
                return Ink(bitmap);
            }
        }

        [Fact]
        public void NameIsSpreadByTheBalanceTable()
        {
            // The table gives a two-and-two character name a gap of three.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "# test\n2,2,3,0,0\n");
            NameBalanceTable table = new NameBalanceTable();
            table.LoadFile(path);
            File.Delete(path);

            int plain = RenderInk(TextPart(new RectD(5, 5, 95, 12), "山田 太郎", TextDirection.Horizontal)).Width;
            TextBaseAtl name = TextPart(new RectD(5, 5, 95, 12), "山田 太郎", TextDirection.Horizontal);
            name.DataKind = DataKinds.Name;
            name.NameBalanceTable = table;
            Assert.True(RenderInk(name).Width > plain + 10, "balanced name is no wider than " + plain);

            // A name the table has no entry for is drawn as it is written.
            int plainOther = RenderInk(TextPart(new RectD(5, 5, 95, 12), "山田 健太郎", TextDirection.Horizontal)).Width;
            name.Text = "山田 健太郎";
            Assert.Equal(plainOther, RenderInk(name).Width);
        }

        /// <summary>
        /// Draws the part the way the page view paints: through a Graphics already clipped to the
        /// damaged area and shifted by the scroll.
        /// </summary>
        private static Rectangle ViewInk(EvvoDex.Core.Parts.PartsBase part)
        {
            using (Bitmap bitmap = NewBitmap(300, 250, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SetClip(new Rectangle(0, 0, 300, 250));
                    g.TranslateTransform(15, 25);
                    part.Render(g);
                }
                return Ink(bitmap);
            }
        }

        [Fact]
        public void FlippedTextAndImagesLandInTheViewsClippedAndScrolledGraphics()
        {
            // Mirrored text keeps its ink inside its frame (10..50 x 10..20 mm, then the scroll).
            TextBaseAtl text = TextPart(new RectD(10, 10, 40, 10), "ABC", TextDirection.Horizontal);
            text.FlipType = FlipType.FlipX;
            Rectangle ink = ViewInk(text);
            Assert.False(ink.IsEmpty, "mirrored text left no ink");
            Assert.True(Rectangle.FromLTRB(52, 62, 205, 102).Contains(ink), "ink " + ink);

            // An image fills its bounds (10..30 x 30..40 mm), moved by the scroll like every part.
            ImageBase image = new ImageBase();
            image.Unit = UnitType.Mm;
            image.Bounds = new RectD(10, 30, 20, 10);
            using (Bitmap black = NewBitmap(8, 4, 96f))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(black))
                {
                    g.Clear(System.Drawing.Color.Black);
                }
                black.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                Assert.True(image.Source.Load(stream));
            }
            ink = ViewInk(image);
            double mm = 96 / 25.4;
            AssertNear(10 * mm + 15, ink.Left);
            AssertNear(30 * mm + 15, ink.Right);
            AssertNear(30 * mm + 25, ink.Top);
            AssertNear(40 * mm + 25, ink.Bottom);
        }

        [Fact]
        public void VerticalTextRunsDownTheFrame()
        {
            TextBaseAtl part = TextPart(new RectD(10, 10, 40, 60), "縦書きABC", TextDirection.VerticalLeft);
            using (Bitmap bitmap = NewBitmap(300, 300, 96f))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    part.Render(g);
                }
                Rectangle ink = Ink(bitmap);
                Assert.False(ink.IsEmpty);
                Assert.True(ink.Height > 2 * ink.Width, "ink " + ink);
                // The first column stands at the right edge of the frame (50 mm).
                Assert.InRange(ink.Right, 170, 190);
            }
        }
    }
}
