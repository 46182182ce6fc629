using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Library.Controls;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// The property palette: selecting parts in the main window fills the palette with the
    /// program's hosts, and edits made in a host reach the part; the colour palette.
    /// Needs an X display (xvfb-run).
    /// Runs in the "Drawing" collection: Mono's WinForms and printer list are not thread-safe.
    /// </summary>
    [Collection("Drawing")]
    public class PaletteTests
    {
        static PaletteTests()
        {
            TestSupport.UseHome("evvo-palette-tests");
        }

        /// <summary>The first control of type T below root whose name is name (any name when null).</summary>
        private static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T;
                if (found != null && (name == null || found.Name == name))
                {
                    return found;
                }
                found = Find<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>A frame as the insert tools build it: all field kinds registered, one chosen.</summary>
        private static DataFrame NewFrame(FrameTypes frameType, RectD bounds)
        {
            DataFrame frame = new DataFrame();
            frame.Regist(typeof(FieldText));
            frame.Regist(typeof(FieldImage));
            frame.Regist(typeof(FieldBarcode));
            frame.Regist(typeof(FieldBarcodeCft));
            frame.Regist(typeof(FieldBarcodeAd));
            frame.FrameType = frameType;
            frame.Bounds = bounds;
            frame.Stroke = EvvoDex.Core.Common.Pens.Transparent;
            return frame;
        }

        /// <summary>Runs the message loop for a moment, so that timers fire.</summary>
        private static void Pump()
        {
            DateTime end = DateTime.Now.AddMilliseconds(200);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static void Select(PartsCollection parts, PartsBase part)
        {
            foreach (PartsBase other in parts)
            {
                other.Selected = false;
            }
            part.Selected = true;
        }

        [Fact]
        public void SelectedPartsShowTheirHostsAndHostEditsReachTheParts()
        {
            UserSettings.LoadSettings();
            using (MainForm form = new MainForm())
            {
                typeof(MainForm).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                PropertyManager palette = Field<PropertyManager>(form, "_propertyManager");
                TabControl tabs = Field<TabControl>(form, "tabControl");
                ViewHost viewHost = (ViewHost)tabs.TabPages[0].Controls[0];
                PartsCollection parts = viewHost.CurLayout.PartsList;

                DataFrame text = NewFrame(FrameTypes.Data, new RectD(10, 10, 40, 10));
                FieldText field = (FieldText)text.InternalParts;
                field.DataType = DataTypes.Fix;
                field.FixText = "見本";
                RectangleAtl rectangle = new RectangleAtl();
                rectangle.Bounds = new RectD(10, 30, 30, 20);
                DataFrame barcode = NewFrame(FrameTypes.FieldBarcodeCft, new RectD(10, 60, 40, 15));
                parts.Add(text);
                parts.Add(rectangle);
                parts.Add(barcode);

                // A text part gets the text host with the frame's field; the text typed in its text
                // page is the fixed text the field draws, and a font size typed in the font page
                // reaches the part.
                Select(parts, text);
                TextProperty textHost = Assert.IsType<TextProperty>(Assert.Single(palette.Controls.Cast<Control>()));
                Assert.Same(field, textHost.Parts);
                TextBox textBox = Find<TextBox>(textHost, "textBox1");
                Assert.Equal("見本", textBox.Text);
                textBox.Text = "ラベル";
                Assert.Equal("ラベル", field.FixText);
                Find<FontSizeComboBox>(textHost).Text = "20";
                Assert.Equal(20.0, field.Font.GetFontSize(UnitType.Point), 6);

                // A figure: a colour picked in the solid fill panel becomes the part's fill.
                Select(parts, rectangle);
                FigureProperty figureHost = Assert.IsType<FigureProperty>(Assert.Single(palette.Controls.Cast<Control>()));
                Assert.Same(rectangle, figureHost.Parts);
                // A transparent figure first gets a solid fill; the page change refreshes the
                // palette from the part (ToolManager's short timer), as in the running program.
                Find<RadioButton>(figureHost._fillPanel, "typeSolid").Checked = true;
                Pump();
                ColorPickerButton fillColor = Find<ColorPickerButton>(figureHost._fillPanel);
                typeof(ColorPickerButton).GetMethod("SelectColor", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(fillColor, new object[] { System.Drawing.Color.FromArgb(255, 0, 0) });
                EvvoDex.Core.Common.SolidBrush fill = Assert.IsType<EvvoDex.Core.Common.SolidBrush>(rectangle.Fill);
                Assert.Equal(EvvoDex.Core.Common.Color.FromArgb(255, 255, 0, 0), fill.Color);

                // A barcode part gets the barcode host of its family.
                Select(parts, barcode);
                BarcodePropertyCFT barcodeHost = Assert.IsType<BarcodePropertyCFT>(Assert.Single(palette.Controls.Cast<Control>()));
                Assert.Same(barcode.InternalParts, barcodeHost.Parts);

                // Two parts at once get the plural host; nothing selected shows the paper.
                text.Selected = true;
                Assert.IsType<PluralSelectProperty>(Assert.Single(palette.Controls.Cast<Control>()));
                text.Selected = false;
                barcode.Selected = false;
                Assert.IsType<PaperProperty>(Assert.Single(palette.Controls.Cast<Control>()));
            }
        }

        [Fact]
        public void EditedPaletteIsSavedAndReachesTheColourPickers()
        {
            // The palette dialog saves through ColorPalette.Save; the next start loads the
            // user's file, and open fill panels take the new colours at once.
            ColorPalette.Load();
            using (SolidBrushPanel panel = new SolidBrushPanel(PropertyManager.System_Drawing_Color_Array))
            {
                System.Drawing.Color[] colors = (System.Drawing.Color[])ColorPalette.Current.Colors.Clone();
                colors[0] = System.Drawing.Color.FromArgb(12, 34, 56);
                try
                {
                    ColorPalette.Save(new ColorPalette(colors, new System.Drawing.Size(8, 5)));
                    ColorPalette.Load();
                    Assert.Equal(colors[0].ToArgb(), ColorPalette.Current.Colors[0].ToArgb());
                    Assert.Equal(new System.Drawing.Size(8, 5), ColorPalette.Current.DisplaySize);
                    Assert.Same(ColorPalette.Current.Colors, Find<ColorPickerButton>(panel).Colors);
                }
                finally
                {
                    File.Delete(ColorPalette.UserPathName);
                    ColorPalette.Load();
                }
            }
        }

        [Fact]
        public void MergedBarcodeTypePages_SelectTheBoundColumnOrNone()
        {
            // The type page lists the data columns (list position = column number - first data
            // column); a frame bound to a column the list does not hold selects nothing.
            string[] columns = { "1: 品名", "2: 価格" };
            int first = EvvoDex.Core.Parts.Frames.ConfigSettings.FrameTable.DataColumnFirstIndex;
            DataFrame barcode = NewFrame(FrameTypes.Barcode, new RectD(10, 10, 40, 15));
            ((FieldBarcode)barcode.InternalParts).DataType = DataTypes.Variable;
            barcode.ColumnIndex = first + 1;
            using (BarcodeCommonPanel panel = new BarcodeCommonPanel())
            {
                panel.Initialize(barcode, columns);
                Assert.Equal(1, Field<ListBox>(panel, "insertionListBox").SelectedIndex);
            }
            DataFrame barcodeAd = NewFrame(FrameTypes.FieldBarcodeAd, new RectD(10, 30, 20, 20));
            ((FieldBarcodeAd)barcodeAd.InternalParts).DataType = DataTypes.Variable;
            barcodeAd.ColumnIndex = first + 2;
            using (BarcodeAdCommonPanel panel = new BarcodeAdCommonPanel())
            {
                panel.Initialize(barcodeAd, columns);
                Assert.Equal(-1, Field<ListBox>(panel, "listBox1").SelectedIndex);
            }
        }

        [Fact]
        public void DateHost_OffsetModeEnablesTheOffsetBoxes()
        {
            DateBase date = new DateBase();
            date.Regist(typeof(FieldText));
            date.FrameType = FrameTypes.Data;
            date.Bounds = new RectD(10, 10, 40, 10);
            using (DateProperty host = new DateProperty())
            {
                // A new date part prints the current date, so its offset boxes start disabled.
                host.Parts = date;
                Find<RadioButton>(host, "radioButton3").Checked = true;
                Assert.Equal(DateTimeSpecified.Offset, date.DateTimeSpecified);
                Assert.True(Find<NumericUpDown>(host, "offsetDays").Enabled);
            }
        }

        [Fact]
        public void ColourEditor_HueTypedAfterDraggingTheLightnessPointerStaysAsTyped()
        {
            using (EvvoDex.Template.Dialogs.ColorEditDialog dialog = new EvvoDex.Template.Dialogs.ColorEditDialog())
            {
                dialog.Color = System.Drawing.Color.FromArgb(200, 60, 60);
                Call(dialog, "ColorEditDialog_Load", dialog, EventArgs.Empty);
                // The lightness pointer is dragged 30 pixels up, then a hue is typed.
                Call(dialog, "trianglePointer_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 8, 0));
                Call(dialog, "trianglePointer_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 5, -22, 0));
                Call(dialog, "trianglePointer_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 5, -22, 0));
                NumericUpDown[] hsl = { Find<NumericUpDown>(dialog, "numericUpDown1"), Find<NumericUpDown>(dialog, "numericUpDown2"), Find<NumericUpDown>(dialog, "numericUpDown3") };
                decimal[] typed = { 200, hsl[1].Value, hsl[2].Value };
                hsl[0].Value = 200;
                Assert.Equal(typed, hsl.Select(n => n.Value));
            }
        }
    }
}
