/*
 * Tests barcode parts by drawing them into white bitmaps and reading them back with ZXing.Net's
 * BarcodeReader limited to one format. The static constructor registers the resolution and drawing
 * engines before any part is built or drawn. Draw sizes the bitmap from the part's DefaultSize
 * plus a margin given in pixels, and Decode returns null when no symbol is found. CftPart builds
 * the one-dimensional parts with UpdateDrawParam between setting the type and the text. The tests
 * check read-back data, the EAN-13 check digit, exact bar widths, the error box for refused data,
 * and SOAP round trips.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using QRMAKERADLib;
using Xunit;
using ZXing;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Barcodes: the program's barcode parts encode their
    /// data and draw it at their own widths; data a symbology refuses shows the error box.
    /// Parts are drawn into bitmaps the way Page draws them and read back with ZXing.Net's reader.
    /// </summary>
    [Collection("Drawing")]
    public class BarcodeTests
    {
        /// <summary>
        /// RefusedData is a static member, so even the parts it builds for the theory are created
        /// after these registrations.
        /// </summary>
        static BarcodeTests()
        {
            // As Program.Main: the print resolution, the renderer and the two barcode engines.
            Program.SetResulution(1200);
            EvvoDex.Core.Drawing.Fx20.Drawing.Register(UnitType.Dot);
            EvvoDex.Library.Barcode.Fx20.Drawing.Register();
            EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register();
        }

        /// <summary>
        /// Draws the part at its own size, placed <paramref name="marginDots"/> from the corner of a
        /// white bitmap of <paramref name="dpi"/>.
        /// </summary>
        private static Bitmap Draw(PartsBase part, float dpi, int marginDots)
        {
            // Turns the pixel margin into the part's unit at this dpi; for example 60 dots at 600
            // dpi is 0.1 inch.
            double margin = UnitTypeConverter.ToValue(part.Unit, dpi, marginDots);
            SizeD size = part.DefaultSize;
            part.Bounds = new RectD(margin, margin, size.Width, size.Height);
            // Part size plus a margin on each side, in pixels; for example a 1.5 inch wide part
            // with 0.1 inch margins at 600 dpi needs 1020 pixels. Ceiling keeps a fractional edge
            // from being cut off.
            SizeD pixels = UnitTypeConverter.ToSize(dpi, dpi, part.Unit, new SizeD(size.Width + margin * 2, size.Height + margin * 2));
            Bitmap bitmap = new Bitmap((int)Math.Ceiling(pixels.Width), (int)Math.Ceiling(pixels.Height));
            // Graphics.FromImage takes its DpiX and DpiY from the bitmap, so drawing uses the same
            // dpi the size above was computed with.
            bitmap.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.White);
                part.Render(g);
            }
            return bitmap;
        }

        private static Result Decode(Bitmap bitmap, BarcodeFormat format)
        {
            BarcodeReader reader = new BarcodeReader();
            // Limiting the formats keeps the reader from matching another symbology, and TryHarder
            // searches more thoroughly before Decode gives up and returns null.
            reader.Options.PossibleFormats = new List<BarcodeFormat> { format };
            reader.Options.TryHarder = true;
            return reader.Decode(bitmap);
        }

        private static FieldBarcodeCft CftPart(BarcodeTypes type, string text)
        {
            FieldBarcodeCft part = new FieldBarcodeCft();
            part.BarcodeType = type;
            part.UpdateDrawParam();
            part.FixedText = text;
            return part;
        }

        [Fact]
        public void Code128Part_DrawsBarsThatReadBackAsItsData()
        {
            FieldBarcodeCft part = CftPart(BarcodeTypes.Barcode128, "Evvo-128 Label");

            using (Bitmap bitmap = Draw(part, 600, 60))
            {
                Result result = Decode(bitmap, BarcodeFormat.CODE_128);
                Assert.NotNull(result);
                Assert.Equal("Evvo-128 Label", result.Text);
            }
            // Checked after drawing: valid data leaves no code error.
            Assert.False(part.IsCodeError);
        }

        [Fact]
        public void Ean13Part_AddsTheCheckDigit()
        {
            FieldBarcodeCft part = CftPart(BarcodeTypes.Barcode_EAN13, "490123456789");

            using (Bitmap bitmap = Draw(part, 600, 60))
            {
                Result result = Decode(bitmap, BarcodeFormat.EAN_13);
                Assert.NotNull(result);
                // The part gets 12 digits and the reader sees 13. Check digit: odd positions
                // 4+0+2+4+6+8 = 24, even positions (9+1+3+5+7+9)×3 = 102, total 126, and (10 − 6)
                // mod 10 = 4.
                Assert.Equal("4901234567894", result.Text);
            }
        }

        [Fact]
        public void QrPart_DrawsCellsThatReadBackAsItsData()
        {
            FieldBarcodeAd part = new FieldBarcodeAd();
            // The text mixes ASCII with Japanese characters, so the read-back also checks that
            // multibyte characters survive encoding.
            part.FixedText = "https://example.jp/ラベル?id=42";

            Assert.True(part.IsDraw);
            using (Bitmap bitmap = Draw(part, 300, 20))
            {
                Result result = Decode(bitmap, BarcodeFormat.QR_CODE);
                Assert.NotNull(result);
                Assert.Equal("https://example.jp/ラベル?id=42", result.Text);
            }
        }

        [Fact]
        public void CftPart_DrawsEachBarAndSpaceAtItsManualDotWidth()
        {
            FieldBarcodeCft part = CftPart(BarcodeTypes.Barcode128, "Width 1234");
            part.IsText = false;
            part.AutoSetting = false;
            // No width divides the others evenly, so a run that matches an entry shows the manual
            // table drew it; the second UpdateDrawParam picks up the changed settings.
            part.ManualBarWidthBlack = new int[] { 5, 9, 14, 18 };
            part.ManualBarWidthWhite = new int[] { 6, 11, 15, 20 };
            part.UpdateDrawParam();

            // At the part's own resolution one dot is one pixel.
            using (Bitmap bitmap = Draw(part, part.TargetDpi, 100))
            {
                // The middle row crosses only bars and spaces once the text is turned off.
                int y = bitmap.Height / 2;
                List<int> runs = new List<int>();
                bool dark = false;
                int start = -1;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    System.Drawing.Color c = bitmap.GetPixel(x, y);
                    // Dark means an RGB sum below 384, an average under 128; for example a gray of
                    // 130,130,130 sums to 390 and counts as light.
                    bool d = c.R + c.G + c.B < 384;
                    if (start < 0)
                    {
                        // Skips the white left margin, so the first run is a bar and bars sit at
                        // even indices.
                        if (!d) continue;
                        start = x;
                        dark = true;
                    }
                    else if (d != dark)
                    {
                        // A color change closes the previous run. The last bar is closed by the
                        // white right margin, which itself is never closed and so is not counted.
                        runs.Add(x - start);
                        start = x;
                        dark = d;
                    }
                }
                Assert.True(runs.Count > 20);
                for (int i = 0; i < runs.Count; i++)
                {
                    int[] allowed = (i % 2 == 0) ? part.ManualBarWidthBlack : part.ManualBarWidthWhite;
                    Assert.Contains(runs[i], allowed);
                }
                // Requires both a narrow and a wide black width to appear, so a barcode drawn at
                // one width cannot pass.
                Assert.Contains(5, runs);
                Assert.Contains(14, runs);
            }
        }

        public static IEnumerable<object[]> RefusedData()
        {
            // Letters in a JAN-13: accepted by the length check, refused by the symbology.
            yield return new object[] { CftPart(BarcodeTypes.Barcode_EAN13, "49012A456789") };
            // A symbology no encoder writes.
            FieldBarcodeAd maxiCode = new FieldBarcodeAd();
            maxiCode.CodeType = enumCodeType.MaxiCode;
            maxiCode.FixedText = "12345";
            yield return new object[] { maxiCode };
        }

        [Theory]
        [MemberData(nameof(RefusedData))]
        public void RefusedData_SetsTheCodeErrorAndDrawsTheErrorBox(PartsBase part)
        {
            // The two kinds of part report refused data differently: one sets IsCodeError and the
            // other reports that it cannot draw.
            if (part is FieldBarcodeCft)
            {
                Assert.True(((FieldBarcodeCft)part).IsCodeError);
            }
            else
            {
                Assert.False(((FieldBarcodeAd)part).CanDraw);
            }

            // Bounds are in the part's own unit. ToPixel converts the centre back to pixels at the
            // bitmap's 200 dpi.
            part.Bounds = new RectD(1, 1, 20, 10);
            using (Bitmap bitmap = new Bitmap(100, 60))
            {
                bitmap.SetResolution(200, 200);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(System.Drawing.Color.White);
                    part.Render(g);
                    Assert.True(BarcodeFunctions.DrawBarcodeErrorBox(g, part, part.Unit));
                }
                // The error box crosses the part: its centre is drawn red.
                PointD centre = part.Bounds.Center;
                System.Drawing.Color pixel = bitmap.GetPixel(ToPixel(part, centre.X, 200), ToPixel(part, centre.Y, 200));
                // The failure message shows the pixel's actual color.
                Assert.True(pixel.R > 200 && pixel.G < 100, pixel.ToString());
            }
        }

        private static int ToPixel(PartsBase part, double value, float dpi)
        {
            // Part unit to inches, then times dpi, rounded; for example 0.5 inch at 200 dpi is
            // pixel 100.
            return (int)Math.Round(UnitTypeConverter.ToValue(UnitType.Inch, part.Unit, value) * dpi);
        }

        [Fact]
        public void SavedBarcodeParts_LoadWithTheirDataAndSettings()
        {
            // The expected Code "B0123456D" shows the NW-7 start and stop characters wrapping the
            // data after the round trip.
            FieldBarcodeCft cft = CftPart(BarcodeTypes.NW7, "0123456");
            cft.StartCharType = FieldBarcodeCft.NW7Char.B;
            cft.EndCharType = FieldBarcodeCft.NW7Char.D;
            cft.AutoSetting = false;
            cft.ManualBarWidthBlack = new int[] { 4, 8, 12, 16 };
            cft.UpdateDrawParam();
            FieldBarcodeAd ad = new FieldBarcodeAd();
            ad.CodeType = enumCodeType.DataMatrix;
            ad.DmxModel = enumDmxModel.eDmM;
            ad.FixedText = "LOT-2024";

            SoapFormatter formatter = new SoapFormatter();
            object[] back;
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, new object[] { cft, ad });
                // Rewinds to the start, because Deserialize reads from the stream's current
                // position.
                stream.Position = 0;
                back = (object[])formatter.Deserialize(stream);
            }

            FieldBarcodeCft cftBack = (FieldBarcodeCft)back[0];
            Assert.Equal(BarcodeTypes.NW7, cftBack.BarcodeType);
            Assert.Equal("B0123456D", cftBack.Code);
            // 8 is the second manual black width, so the manual width table survives
            // serialization.
            Assert.Equal(8, cftBack.BarWidthBlack2);
            Assert.False(cftBack.IsCodeError);
            FieldBarcodeAd adBack = (FieldBarcodeAd)back[1];
            Assert.Equal(enumCodeType.DataMatrix, adBack.CodeType);
            Assert.Equal("LOT-2024", adBack.InputData);
            // Drawing the deserialized part shows that it still renders and encodes its data, not
            // just that its fields came back.
            using (Bitmap bitmap = Draw(adBack, 300, 20))
            {
                Result result = Decode(bitmap, BarcodeFormat.DATA_MATRIX);
                Assert.NotNull(result);
                Assert.Equal("LOT-2024", result.Text);
            }
        }
    }
}
