using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Template;
using EvvoDex.Template.Common;
using EvvoDex.Template.Documents;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Start: the main window as Program.Main builds it, its Load, the command-line
    /// open, and the user settings written at exit. Needs an X display (xvfb-run).
    /// </summary>
    public class StartTests
    {
        static StartTests()
        {
            TestSupport.UseHome("evvo-start-tests");
        }

        [Fact]
        public void Load_ShowsOneFormWithAnEmptyPageOfTheDefaultPaper()
        {
            using (MainForm form = StartMainForm())
            {
                TabControl tabControl = Field<TabControl>(form, "tabControl");
                Document document = Field<Document>(form, "_document");

                Assert.Equal(1, tabControl.TabCount);
                Assert.NotNull(document);
                Assert.Single(document.Pages);
                ViewHost viewHost = tabControl.TabPages[0].Controls[0] as ViewHost;
                Assert.NotNull(viewHost);
                Assert.Same(document.Pages[0], viewHost.Page);
                Assert.Equal(document.Pages[0].Name, tabControl.TabPages[0].Text);
                Assert.Empty(viewHost.CurLayout.PartsList);

                Paper defaultPaper = new Paper();
                Assert.Equal(defaultPaper.Width, document.Pages[0].Paper.Width);
                Assert.Equal(defaultPaper.Length, document.Pages[0].Paper.Length);
                Assert.False(document.IsModified);
            }
        }

        [Fact]
        public void OpenDocumentFile_OpensTheSavedDocumentWithItsForms()
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-start-" + Guid.NewGuid().ToString("N") + Files.GetDocExtension());
            try
            {
                using (MainForm form = StartMainForm())
                {
                    Document document = Field<Document>(form, "_document");
                    Page second = new Page();
                    second.Name = "二面";
                    document.Pages.Add(second);
                    Assert.True(Files.SaveDocumentFile(path, document));
                }
                // Checked without the window first: a file that does not read back would stop
                // OpenDocumentFile at its error message box.
                Assert.NotNull(Files.LoadDocumentFile(path));

                using (MainForm form = StartMainForm())
                {
                    object result = Call(form, "OpenDocumentFile", path);

                    Assert.Equal("Success", result.ToString());
                    Document document = Field<Document>(form, "_document");
                    TabControl tabControl = Field<TabControl>(form, "tabControl");
                    Assert.Equal(path, document.PathName);
                    Assert.Equal(2, tabControl.TabCount);
                    Assert.Equal("二面", tabControl.TabPages[1].Text);
                    Assert.Contains(Path.GetFileName(path), form.Text);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void EveryResourceAndSettingTheProgramNamesCanBeRead()
        {
            // Strings, bitmaps and icons come from Resources.resx through the preserialized
            // reader; the settings turn their default strings into numbers and enum members.
            foreach (PropertyInfo property in typeof(EvvoDex.Template.Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (property.PropertyType == typeof(string) || property.PropertyType == typeof(System.Drawing.Bitmap) || property.PropertyType == typeof(System.Drawing.Icon))
                {
                    Assert.True(property.GetValue(null) != null, property.Name);
                }
            }
            foreach (PropertyInfo property in typeof(EvvoDex.Template.Properties.Settings).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                Assert.True(property.GetValue(EvvoDex.Template.Properties.Settings.Default) != null, property.Name);
            }
        }

        [Fact]
        public void ClosingTheWindow_StoresTheWindowStateInTheSavedUserSettings()
        {
            // The binder outlives a window; documents left by other tests would be shown (with their guide style) while closing.
            EvvoDex.Template.Documents.Binder.GetInstance().ClearDocCollection();
            using (MainForm form = StartMainForm())
            {
                form.Bounds = new System.Drawing.Rectangle(10, 20, 900, 650);
                UserSettings.Current.GuideStyle = EvvoDex.Core.Common.DashStyle.Dash;
                Call(form, "OnFormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
            // Program.Main saves after Application.Run returns.
            Assert.True(UserSettings.Current.Save());

            UserSettings.LoadSettings();
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 900, 650), UserSettings.Current.WindowBounds);
            // Enum values come back too (Mono's SoapFormatter would turn an enum into its first member).
            Assert.Equal(EvvoDex.Core.Common.DashStyle.Dash, UserSettings.Current.GuideStyle);
        }

        [Fact]
        public void TheAutoSaveFolder_SurvivesTwoRestarts()
        {
            // The common settings file is shared by every run on the machine: it is put back afterwards.
            string file = new CommonSetting().CommonSettingFile;
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            string folder = Path.Combine(Path.GetTempPath(), "evvo-start-history");
            try
            {
                using (MainForm form = StartMainForm())
                {
                    Call(form, "ReadWriteCommonFile");
                    Field<CommonSetting>(form, "commonSetting").SetCsvSaveDir(folder);
                    Call(form, "SaveCommonInfo");
                }
                // Each start reads the file and writes it back (MainForm_Shown).
                for (int start = 0; start < 2; start++)
                {
                    using (MainForm form = StartMainForm())
                    {
                        Call(form, "ReadWriteCommonFile");
                        Assert.Equal(folder, Field<CommonSetting>(form, "commonSetting").GetCsvSaveDir());
                    }
                }
            }
            finally
            {
                if (before != null) File.WriteAllBytes(file, before);
            }
        }
    }
}
