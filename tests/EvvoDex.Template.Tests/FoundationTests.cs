/*
 * Checks the core drawing foundation through xUnit facts: unit conversion, rectangle and matrix
 * arithmetic, change events on pens and brushes, image loading and thumbnailing, and round trips
 * through the SOAP and binary formatters. Each fact builds its own objects and asserts worked
 * numbers, so a failure points at one conversion or formula. The only shared members are the
 * static PNG bytes and RoundTrip. RoundTrip lets the font, point and program-collection tests run
 * the same assertions once per formatter.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using EvvoDex.Core.Common;
using Xunit;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// The foundation the jobs rest on (core/Core/Common): unit conversion, rectangle and matrix
    /// math, change notification, and saving through SOAP and binary formatters.
    /// </summary>
    public class FoundationTests
    {
        private static T RoundTrip<T>(IFormatter formatter, T value)
        {
            // The stream lives only for one serialize and deserialize pair and is disposed on
            // return.
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // Serialize leaves the position at the end of the written data, so without the
                // rewind Deserialize would start past all of it and fail.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void UnitConversionGoesBothWays()
        {
            // The first argument is the target unit and the second is the source: 1 inch becomes
            // 25.4 mm.
            Assert.Equal(25.4, UnitTypeConverter.ToValue(UnitType.Mm, UnitType.Inch, 1.0), 9);
            Assert.Equal(72.0, UnitTypeConverter.ToValue(UnitType.Point, UnitType.Mm, 25.4), 9);
            Assert.Equal(96.0, UnitTypeConverter.ToValue(UnitType.Pixel, UnitType.Inch, 1.0), 9);
            Assert.Equal(300.0, UnitTypeConverter.ToValue(UnitType.Dot, UnitType.Inch, 1.0), 9);
            // The test expects Document and Mm to give the same number, 12.5 in and 12.5 out.
            Assert.Equal(12.5, UnitTypeConverter.ToValue(UnitType.Document, UnitType.Mm, 12.5), 9);
            // Every pair of units, including a unit with itself, must convert 37.5 there and back
            // within nine decimal places.
            foreach (UnitType from in Enum.GetValues(typeof(UnitType)))
            {
                foreach (UnitType to in Enum.GetValues(typeof(UnitType)))
                {
                    double there = UnitTypeConverter.ToValue(to, from, 37.5);
                    Assert.Equal(37.5, UnitTypeConverter.ToValue(from, to, there), 9);
                }
            }
            // Device pixels at a given resolution: 300 px at 300 dpi is one inch.
            Assert.Equal(25.4, UnitTypeConverter.ToValue(UnitType.Mm, 300.0, 300.0), 9);
            // With the dpi given in place of a unit, 25.4 mm is one inch, which is 300 device
            // pixels at 300 dpi.
            Assert.Equal(300.0, UnitTypeConverter.ToValue(300.0, UnitType.Mm, 25.4), 9);
            // The two numbers are the horizontal and vertical dpi: 2 inches × 200 = 400 and 3
            // inches × 100 = 300.
            SizeD pixels = UnitTypeConverter.ToSize(200.0, 100.0, UnitType.Inch, new SizeD(2.0, 3.0));
            Assert.Equal(new SizeD(400.0, 300.0), pixels);
            // Each of X, Y, width and height is scaled by 25.4, for example 3 inches becomes 76.2
            // mm.
            RectD rect = UnitTypeConverter.ToRect(UnitType.Mm, UnitType.Inch, new RectD(1, 2, 3, 4));
            Assert.Equal(new RectD(25.4, 50.8, 76.2, 101.6), rect);
        }

        [Fact]
        public void UnitValuesAreStable()
        {
            // Paper-info files store (int)paper.Unit and parse it back with Enum.Parse.
            Assert.Equal(UnitType.Mm, (UnitType)Enum.Parse(typeof(UnitType), "0"));
            // Saved paper-info files hold these integers, so reordering or renumbering the enum
            // would read old files back as other units.
            Assert.Equal(UnitType.Inch, (UnitType)Enum.Parse(typeof(UnitType), "1"));
            Assert.Equal(UnitType.Point, (UnitType)Enum.Parse(typeof(UnitType), "2"));
            Assert.Equal(UnitType.Pixel, (UnitType)Enum.Parse(typeof(UnitType), "3"));
            Assert.Equal(UnitType.Document, (UnitType)Enum.Parse(typeof(UnitType), "4"));
            Assert.Equal(UnitType.Dot, (UnitType)Enum.Parse(typeof(UnitType), "5"));
        }

        [Fact]
        public void RectangleMath()
        {
            // Two corner points in either order give a normalised rectangle: left 2, top 4, width
            // 10-2=8, height 8-4=4.
            RectD rect = new RectD(new PointD(10, 8), new PointD(2, 4));
            Assert.Equal(new RectD(2, 4, 8, 4), rect);
            Assert.Equal(new PointD(6, 6), rect.Center);
            // The right and bottom edges count as inside, so (10,8) is contained and 10.01 is not.
            Assert.True(rect.Contains(new PointD(10, 8)));
            Assert.False(rect.Contains(new PointD(10.01, 8)));

            // The assertion below that rect is unchanged requires this assignment to give an
            // independent value.
            RectD copy = rect;
            // Inflate grows each side: X 2-1=1, Y 4-2=2, width 8+2=10, height 4+4=8.
            copy.Inflate(1, 2);
            Assert.Equal(new RectD(1, 2, 10, 8), copy);
            Assert.Equal(new RectD(2, 4, 8, 4), rect);

            // The union takes left -5 and top 0 from the small rectangle, and right 11 and bottom
            // 10 from copy. The instance and static forms must agree.
            copy.Union(new RectD(-5, 0, 1, 1));
            Assert.Equal(RectD.FromLTRB(-5, 0, 11, 10), copy);
            Assert.Equal(copy, RectD.Union(new RectD(-5, 0, 1, 1), new RectD(1, 2, 10, 8)));

            Assert.True(RectD.Empty.IsEmpty);
            // A zero height with a non-zero width does not make a rectangle empty.
            Assert.False(new RectD(0, 0, 5, 0).IsEmpty);
            // Point minus point gives a size: (4-1, 1-5) = (3, -4).
            Assert.Equal(new SizeD(3, -4), new PointD(4, 1) - new PointD(1, 5));
            Assert.Equal(new PointD(5, 7), new PointD(4, 1) + new SizeD(1, 6));
        }

        [Fact]
        public void MatrixTransformsAndInverts()
        {
            Matrix view = new Matrix();
            Assert.Equal(Matrix.Identity, view);

            // The view matrix of PageView: move, then scale, then move again (each call appends).
            view.SetIdentity();
            // Each call appends, so (50,20) moves to (0,0), scales to (0,0) and ends at (300,200).
            view.Translate(-50, -20);
            view.Scale(2, 2);
            view.Translate(300, 200);
            Assert.Equal(new PointD(300, 200), view.Transform(new PointD(50, 20)));
            // Sizes take only the scale, not the translations: (10,5) becomes (20,10).
            Assert.Equal(new SizeD(20, 10), view.Transform(new SizeD(10, 5)));
            Assert.Equal(new RectD(300, 200, 20, 10), view.Transform(new RectD(50, 20, 10, 5)));

            // The inverse is taken on a copy, and the NotEqual check below confirms view itself
            // was left unchanged.
            Matrix inverse = view;
            inverse.Invert();
            PointD back = inverse.Transform(view.Transform(new PointD(12.5, -3)));
            Assert.Equal(12.5, back.X, 9);
            Assert.Equal(-3, back.Y, 9);
            Assert.NotEqual(view, inverse);

            Matrix rotation = Matrix.Identity;
            // A positive angle turns +X toward +Y: (20,10) is (10,0) from the centre, turns to
            // (0,10), and ends at (10,20).
            rotation.RotateAt(90, 10, 10);
            PointD turned = rotation.Transform(new PointD(20, 10));
            Assert.Equal(10, turned.X, 9);
            Assert.Equal(20, turned.Y, 9);
            // The corners (0,0),(4,0),(4,2),(0,2) turned 90° about (2,1) become
            // (3,-1),(3,3),(1,3),(1,-1). Their bounds are X 1, Y -1, width 2, height 4.
            RectD bounds = MathLib.GetBounds(MathLib.RotateRect(new RectD(0, 0, 4, 2), new PointD(2, 1), 90));
            Assert.Equal(1, bounds.X, 9);
            Assert.Equal(-1, bounds.Y, 9);
            Assert.Equal(2, bounds.Width, 9);
            Assert.Equal(4, bounds.Height, 9);

            // At most one non-zero coefficient leaves a zero determinant, so inversion has no
            // result and throws.
            Matrix flat = new Matrix(1, 0, 0, 0, 0, 0);
            Assert.Throws<InvalidOperationException>(() => flat.Invert());
        }

        [Fact]
        public void ChangesAreReportedOnceAndForwarded()
        {
            Pen pen = new Pen(Colors.Black);
            int changing = 0, cancel = 0, changed = 0;
            pen.Changing += delegate { changing++; };
            pen.ChangingCancel += delegate { cancel++; };
            pen.Changed += delegate { changed++; };

            // Nested updates raise one Changing and one Changed.
            pen.BeginUpdate();
            pen.Width = 3;
            pen.DashStyle = DashStyle.Dash;
            pen.EndUpdate(false);
            // Two property changes inside one BeginUpdate/EndUpdate pair give one event of each
            // kind.
            Assert.Equal(1, changing);
            Assert.Equal(0, cancel);
            Assert.Equal(1, changed);

            // An update that changed nothing ends as a cancel.
            pen.BeginUpdate();
            pen.EndUpdate(false);
            // An empty update raises ChangingCancel instead of Changed.
            Assert.Equal(1, cancel);
            Assert.Equal(1, changed);

            // A change inside the pen's brush reaches the pen.
            ((SolidBrush)pen.Brush).Color = Colors.Red;
            // Across the empty update and the brush colour change, Changing rises from 1 to 3 and
            // Changed from 1 to 2.
            Assert.Equal(3, changing);
            Assert.Equal(2, changed);

            // Clones do not share the brush, and Pens hands out a new pen each time.
            Pen clone = pen.Clone();
            ((SolidBrush)clone.Brush).Color = Colors.Blue;
            // Changing the clone's brush must leave the original's brush red, so Clone copies the
            // brush.
            Assert.Equal(Colors.Red, ((SolidBrush)pen.Brush).Color);
            Pens.Red.DashStyle = DashStyle.Dot;
            // Pens.Red gives a fresh pen on each read, so the dash style set one line earlier is
            // not seen.
            Assert.Equal(DashStyle.Solid, Pens.Red.DashStyle);
            Assert.Equal(BrushType.None, Brushes.Transparent.Type);
            // With no update open, EndUpdate throws.
            Assert.Throws<InvalidOperationException>(() => pen.EndUpdate(true));
        }

        /// <summary>A 3 x 2 PNG whose pHYs chunk says 150 x 300 dpi.</summary>
        private static readonly byte[] Png150x300 = {
            137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 2, 0, 0, 0, 18, 22, 241,
            77, 0, 0, 0, 9, 112, 72, 89, 115, 0, 0, 23, 18, 0, 0, 46, 35, 1, 138, 120, 11, 255, 0, 0, 0, 16, 73, 68, 65, 84,
            120, 156, 99, 248, 207, 192, 0, 65, 12, 112, 22, 0, 65, 210, 5, 251, 135, 240, 185, 72, 0, 0, 0, 0, 73, 69, 78, 68,
            174, 66, 96, 130 };

        [Fact]
        public void ImageSourceReadsSizeAndResolution()
        {
            ImageSource source = new ImageSource();
            // A new source has no image until Load succeeds.
            Assert.False(source.CanUse);
            Assert.True(source.Load(new MemoryStream(Png150x300)));
            Assert.Equal(Png150x300, source.Data);
            Assert.Equal(3, source.Width);
            Assert.Equal(2, source.Height);
            Assert.Equal(150, source.DpiX, 0);
            Assert.Equal(300, source.DpiY, 0);
            // With nothing else set, the view width equals the pixel width.
            Assert.Equal(3, source.ViewWidth);

            // Data that is no image is refused and the loaded image stays.
            Assert.False(source.Load(new MemoryStream(new byte[] { 1, 2, 3, 4, 5 })));
            // The failed load returns false and keeps the earlier bytes.
            Assert.Equal(Png150x300, source.Data);

            // An image without a resolution counts as 96 dpi.
            byte[] bmp;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Bmp);
                bmp = stream.ToArray();
            }
            ImageSource plain = new ImageSource();
            Assert.True(plain.Load(new MemoryStream(bmp)));
            // Only positive resolutions are asserted for an image that has none stored.
            Assert.True(plain.DpiX > 0 && plain.DpiY > 0);

            // Cloning an image brush copies its image.
            ImageBrush brush = new ImageBrush(source);
            ImageBrush copy = (ImageBrush)brush.Clone();
            // Clearing the clone's source must not touch the original, so Clone copies the image.
            copy.Source.Clear();
            Assert.True(brush.Source.CanUse);
        }

        [Fact]
        public void CoreValuesSurviveSoapAndBinary()
        {
            TextFont font = new TextFont();
            font.Name = "Serif";
            font.SetFontSize(UnitType.Point, 12);
            font.Style = FontStyle.Bold | FontStyle.Italic;
            // The second stop uses the longer constructor, so its extra settings travel through
            // both formatters too.
            font.Fill = new GradientBrush(new GradientColor[] { new GradientColor(Colors.Red, 0), new GradientColor(Colors.Blue, 100, true, 2) });
            PointCollection points = new PointCollection();
            points.Add(new PointD(1, 2));
            points.Add(new PointD(3.5, -4));

            foreach (IFormatter formatter in new IFormatter[] { new SoapFormatter(), new BinaryFormatter() })
            {
                TextFont fontBack = RoundTrip(formatter, font);
                Assert.Equal("Serif", fontBack.Name);
                Assert.Equal(12, fontBack.GetFontSize(UnitType.Point), 9);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, fontBack.Style);
                GradientBrush fill = (GradientBrush)fontBack.Fill;
                Assert.Equal(((GradientBrush)font.Fill).Colors, fill.Colors);

                // The restored font still forwards changes of its fill.
                int changed = 0;
                // The handler is attached after deserialization. Counting one event proves the
                // restored font re-subscribes to its restored fill.
                fontBack.Changed += delegate { changed++; };
                fill.Angle = 45;
                Assert.Equal(1, changed);

                PointCollection pointsBack = RoundTrip(formatter, points);
                Assert.Equal(new PointD[] { new PointD(1, 2), new PointD(3.5, -4) }, pointsBack);
                // LastIndex is the index of the final point: two points give 1.
                Assert.Equal(1, pointsBack.LastIndex);
            }
        }

        [Fact]
        public void ImageDataIsTypedConvertedAndThumbnailed()
        {
            byte[] png;
            // A 2000 × 500 bitmap has a 4:1 aspect ratio, which the thumbnail sizes below keep.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(2000, 500))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            Assert.Equal("PNG", ImageSourceOperator.GetFileType(png));
            // Bytes of no known format give an empty string, not an exception.
            Assert.Equal(string.Empty, ImageSourceOperator.GetFileType(new byte[] { 0, 1, 2, 3, 4 }));
            Assert.True(ImageSourceOperator.BmpConvertPossible("PNG"));
            Assert.False(ImageSourceOperator.BmpConvertPossible("WMF"));

            ImageSourceParam info = new ImageSourceParam();
            info.OrgBaseImage = png;
            info.AppBaseImage = ImageSourceOperator.BmpConverter(png);
            Assert.Equal("BMP", ImageSourceOperator.GetFileType(info.AppBaseImage));
            // Bytes that are no image make the converter throw ImageOperationException.
            Assert.Throws<ImageOperationException>(() => ImageSourceOperator.BmpConverter(new byte[] { 1, 2, 3 }));

            // The thumbnail is 256 wide and 500 × 256 / 2000 = 64 high. The print image is 1024
            // wide.
            Assert.True(ImageSourceOperator.CreateThumbnail(ref info));
            Assert.True(info.ImageChange);
            ImageSource thumb = new ImageSource();
            Assert.True(thumb.Load(new MemoryStream(info.ThumbImage)));
            Assert.Equal(256, thumb.Width);
            Assert.Equal(64, thumb.Height);
            Assert.True(thumb.Load(new MemoryStream(info.PrintImage)));
            Assert.Equal(1024, thumb.Width);

            // Saving a document drops the cached images but keeps what they belong to.
            info.FileType = "PNG";
            // The copy is taken before clearing, so it still holds its thumbnail afterwards.
            ImageSourceParam copy = info.Cone();
            info.DataClear();
            Assert.Null(info.ThumbImage);
            Assert.Equal("PNG", info.FileType);
            Assert.NotNull(copy.ThumbImage);
            // Once the image data is cleared, no thumbnail can be made and the call returns false.
            Assert.False(ImageSourceOperator.CreateThumbnail(ref info));
        }

        [Fact]
        public void ProgramCollectionSurvivesSoapAndBinary()
        {
            EvvoDex.Template.Representation.RepresentCollection list = new EvvoDex.Template.Representation.RepresentCollection();
            EvvoDex.Template.Representation.Representation first = new EvvoDex.Template.Representation.Representation();
            first.Client = "顧客A";
            first.Representer = new string[] { "山田", "佐藤" };
            list.Add(first);
            list.Add(new EvvoDex.Template.Representation.Representation());

            foreach (IFormatter formatter in new IFormatter[] { new SoapFormatter(), new BinaryFormatter() })
            {
                EvvoDex.Template.Representation.RepresentCollection back = RoundTrip(formatter, list);
                Assert.Equal(2, back.Count);
                Assert.Equal("顧客A", back[0].Client);
                Assert.Equal(new string[] { "山田", "佐藤" }, back[0].Representer);
                // The second entry was never given a client, and it comes back as an empty string
                // rather than null.
                Assert.Equal(string.Empty, back[1].Client);

                // The restored collection still reports changes.
                int changed = 0;
                // The handler is attached after deserialization. One event on RemoveAt proves the
                // restored collection raises CollectionChanged again.
                back.CollectionChanged += delegate { changed++; };
                back.RemoveAt(1);
                Assert.Equal(1, changed);
            }
        }
    }
}
