/*
 * Drives MainForm's menu and window commands the way its menus and the page do, and checks the
 * document, tabs, parts and data table that result. StartMainForm shows a window with its Shown
 * handler removed. Click then calls a private handler by name, passing a menu item read from the
 * form as the sender. Answer must be set up before a command that opens a modal dialog, because
 * that command blocks until the dialog closes. InsertText and the image test put the import tool
 * in place directly and feed it a mouse drag. Dispose empties the process-wide binder after each
 * fact, so documents from one window do not reach the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;
using ConfigSettings = EvvoDex.Core.Parts.Frames.ConfigSettings;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Main window commands: MainForm's own file, form, edit and view
    /// commands, driven the way its menus drive them. Needs an X display (xvfb-run).
    /// </summary>
    [Collection("Drawing")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A static constructor runs once, before the first fact of the class, so UseHome has been
        /// called before any StartMainForm loads the user settings.
        /// </summary>
        static MainWindowTests()
        {
            TestSupport.UseHome("evvo-main-window-tests");
        }

        /// <summary>
        /// The binder is one per process: documents left in it would be shown, and closed, by the
        /// next window's close.
        /// </summary>
        public void Dispose()
        {
            // xUnit disposes each fact's instance after it runs, whether it passed or failed, so
            // the binder is empty again before the next fact starts.
            Documents.Binder.GetInstance().DocCollection.Clear();
        }

        /// <summary>Clicks a menu item of the main window the way its menu does.</summary>
        private static void Click(MainForm form, string handler, string item)
        {
            // The item is read from the form's field of that name and passed as the sender, with
            // empty event arguments, as the menu's own click would pass them.
            Call(form, handler, Field<object>(form, item), EventArgs.Empty);
        }

        /// <summary>
        /// Shows the main window with the page focused. Its Shown handler, which would open the test
        /// host's command-line argument as a document, is left out.
        /// </summary>
        private static MainForm StartMainForm()
        {
            UserSettings.LoadSettings();
            MainForm form = new MainForm();
            // CreateDelegate binds MainForm_Shown to this form, and delegates with the same target
            // and method compare equal, so removing it takes off the handler the form subscribed.
            // This must come before Show, because Shown is raised on the first showing.
            typeof(Form).GetEvent("Shown").RemoveEventHandler(form, Delegate.CreateDelegate(typeof(EventHandler), form, "MainForm_Shown"));
            form.Show();
            // Pumps the queued messages so the window is created and laid out before its page
            // control is asked to take the focus.
            Application.DoEvents();
            // Focus goes to the page control, so later key presses and edit commands act on the
            // page. The second DoEvents lets the focus change be processed.
            ActiveView(form).ViewControl.Focus();
            Application.DoEvents();
            return form;
        }

        private static ViewHost ActiveView(MainForm form)
        {
            // The view is taken as the first control of the selected tab, so the cast throws if
            // that tab holds anything else first.
            return (ViewHost)Field<TabControl>(form, "tabControl").SelectedTab.Controls[0];
        }

        /// <summary>Answers the next modal dialog as its user would, once it is up.</summary>
        private static void Answer(Action<Form> answer)
        {
            // The handler is declared as null first so that the anonymous method can refer to
            // itself when it unsubscribes.
            EventHandler idle = null;
            idle = delegate
            {
                // Application.Idle is also raised inside a dialog's own modal message loop. The
                // handler therefore finds the dialog once it is showing, even though the command
                // that opened it has not yet returned.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        // Unsubscribing before answering means a dialog that the answer opens, or
                        // a later idle pass, is not answered again by this handler.
                        Application.Idle -= idle;
                        answer(f);
                        return;
                    }
                }
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// A text frame dragged out with the text tool, as ToolManager.SetTool sets the tool up once
        /// ProtectKeys.License lets it through, with the parameter the Insert menu hands it.
        /// </summary>
        private static DataFrame InsertText(MainForm form, string text)
        {
            // The import tool is put into ToolManager's private _tool field directly, instead of
            // going through SetTool.
            ToolManager manager = Field<ToolManager>(form, "_toolManager");
            ImportParts tool = Field<ImportParts>(manager, "_toolImportDrag");
            typeof(ToolManager).GetField("_tool", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, tool);
            // Sets the tool up with the text cursor, the parameter ImportToolParam returns for
            // ImportText, a Rectangle figure and a TextBase part.
            tool.InitializeTool(ToolCursors.Text, Call(form, "ImportToolParam", ToolEvent.ImportText), typeof(Rectangle), typeof(TextBase), ToolEvent.ImportText);
            // Both corners of the drag are given in millimetres and converted to output units, so
            // the drag runs from 10 mm to 50 mm, 40 mm along each axis.
            float from = (float)Core.Common.Drawing.ToOutputUnit(UnitType.Mm, 10);
            float to = (float)Core.Common.Drawing.ToOutputUnit(UnitType.Mm, 50);
            // Down, move and up come in the order a real drag sends them; the sender is null.
            tool.MouseDown(null, new MousePointFEventArgs(MouseButtons.Left, 1, from, from, 0));
            tool.MouseMove(null, new MousePointFEventArgs(MouseButtons.Left, 1, to, to, 0));
            tool.MouseUp(null, new MousePointFEventArgs(MouseButtons.Left, 1, to, to, 0));
            // The new frame is taken as the last entry of the manager's parts list.
            DataFrame frame = (DataFrame)manager.PartsList[manager.PartsList.LastIndex];
            ((FieldText)frame.InternalParts).FixText = text;
            return frame;
        }

        [Fact]
        public void New_ShowsAnUntitledDocumentWithOneFormAndAnEmptyTable()
        {
            using (MainForm form = StartMainForm())
            {
                // A row is added first, so the empty table asserted afterwards must be a new one
                // and not the same table left as it was.
                Field<FrameTable>(form, "_frameTable").AddRow(new ArrayList { "Alice" });
                Document first = Field<Document>(form, "_document");

                Click(form, "menuFile_ItemClicked", "menuFileNew");

                Document document = Field<Document>(form, "_document");
                Assert.NotSame(first, document);
                Assert.Equal(1, Field<TabControl>(form, "tabControl").TabCount);
                Assert.Empty(ActiveView(form).CurLayout.PartsList);
                // The form's own _frameTable must be swapped for the new document's table, not
                // only the document's.
                Assert.Same(document.FrameTable, Field<FrameTable>(form, "_frameTable"));
                Assert.Equal(0, document.FrameTable.DataTable.Rows.Count);
            }
        }

        [Fact]
        public void New_WithTwoSelectedPartsAndARecord_ShowsTheNewDocument()
        {
            using (MainForm form = StartMainForm())
            {
                InsertText(form, "A");
                InsertText(form, "B");
                Field<FrameTable>(form, "_frameTable").AddRow(new ArrayList { "Alice" });
                // Opens the data window so that its grid exists and a record can be selected in
                // it.
                Click(form, "dataViewToolStripMenuItem_Click", "dataViewToolStripMenuItem");
                DataGridView grid = Field<FrameDataWindow>(form, "_dataWindow").GridView;
                // Selecting a cell in the first data column of row 0 selects the record while both
                // parts stay selected.
                grid.CurrentCell = grid.Rows[0].Cells[ConfigSettings.FrameTable.DataColumnFirstIndex];
                // A precondition: the property manager has recorded a multiple selection before
                // New runs.
                Assert.True(Field<bool>(Field<PropertyManager>(form, "_propertyManager"), "_lastMultiple"));
                // Whatever modal dialog New puts up here is answered No, so the command goes on
                // without waiting for a user.
                Answer(delegate (Form dialog) { dialog.DialogResult = DialogResult.No; });

                Click(form, "menuFile_ItemClicked", "menuFileNew");

                Assert.Equal(1, Field<TabControl>(form, "tabControl").TabCount);
                Assert.Empty(ActiveView(form).CurLayout.PartsList);
            }
        }

        [Fact]
        public void InsertedPartAndData_SurviveSaveAsCloseAndOpen()
        {
            // A GUID in the name keeps each run's file apart, and the extension comes from
            // Files.GetDocExtension.
            string path = Path.Combine(Path.GetTempPath(), "evvo-main-window-" + Guid.NewGuid().ToString("N") + Files.GetDocExtension());
            try
            {
                using (MainForm form = StartMainForm())
                {
                    // Non-ASCII text checks that the characters come back unchanged after the
                    // document is written and read.
                    InsertText(form, "表面ABC");
                    FrameTable table = Field<FrameTable>(form, "_frameTable");
                    table.DataTable.Columns[ConfigSettings.FrameTable.DataColumnFirstIndex].Caption = "Name";
                    table.AddRow(new ArrayList { "Alice" });

                    Assert.True((bool)Call(form, "SaveAs", MainForm.DOC_TYPE.SE, path));
                    // Written in the format Settings.Document_FileFormat names (SOAP by default).
                    Assert.StartsWith("<SOAP-ENV:Envelope", File.ReadAllText(path));
                    // After SaveAs the document takes the file's name, without its folder.
                    Assert.Equal(Path.GetFileName(path), Field<Document>(form, "_document").Name);

                    // Saved, so the close asks nothing and a new untitled document takes its place.
                    Assert.True((bool)Call(form, "CloseDoc"));
                    Assert.Empty(ActiveView(form).CurLayout.PartsList);

                    // OpenDocumentFile's result is compared by its string form, "Success".
                    Assert.Equal("Success", Call(form, "OpenDocumentFile", path).ToString());
                    PartsCollection parts = ActiveView(form).CurLayout.PartsList;
                    Assert.Single(parts);
                    Assert.Equal("表面ABC", ((FieldText)((DataFrame)parts[0]).InternalParts).FixText);
                    // The table is read from the data window, which checks that the opened
                    // document's data has reached the window.
                    FrameTable opened = Field<FrameDataWindow>(form, "_dataWindow").Table;
                    Assert.Equal(1, opened.DataTable.Rows.Count);
                    Assert.Equal("Alice", opened[ConfigSettings.FrameTable.DataColumnFirstIndex, 0].ToString());
                }
            }
            finally
            {
                // The attributes are reset to Normal first, so a read-only attribute on the saved
                // file cannot stop the delete.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        [Fact]
        public void FormTabs_AreInsertedRenamedCopiedMovedAndDeleted()
        {
            using (MainForm form = StartMainForm())
            {
                TabControl tabs = Field<TabControl>(form, "tabControl");
                Document document = Field<Document>(form, "_document");

                // Insert adds a second page and selects its tab, at index 1.
                Click(form, "formIncertToolStripMenuItem_Click", "formInscertToolStripMenuItem");
                Assert.Equal(2, document.Pages.Count);
                Assert.Equal(1, tabs.SelectedIndex);

                // The rename dialog is answered by setting its PageName and pressing its accept
                // button, as a user would.
                Answer(delegate (Form dialog)
                {
                    ((TabRename)dialog).PageName = "裏面";
                    dialog.AcceptButton.PerformClick();
                });
                Click(form, "formNameChangeToolStripMenuItem_Click", "formNameChangeToolStripMenuItem");
                Assert.Equal("裏面", document.Pages[1].Name);
                Assert.Equal("裏面", tabs.TabPages[1].Text);

                // The copy takes the selected page's name with "(2)" added and is placed after it,
                // as a separate Page object.
                Click(form, "formCopyToolStripMenuItem_Click", "formCopyToolStripMenuItem");
                Assert.Equal(new[] { "フォーム1", "裏面", "裏面(2)" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text });
                Assert.NotSame(document.Pages[1], document.Pages[2]);

                // Dragging the last tab onto the first moves its form to the front.
                Call(form, "MoveForm", 2, 0);
                Assert.Equal("裏面(2)", document.Pages[0].Name);
                // The moved page stays selected, so the active view shows it at its new place at
                // the front.
                Assert.Same(document.Pages[0], ActiveView(form).Page);

                // Delete acts on the selected page, here the copy moved to index 0, and it is
                // confirmed by answering Yes. That leaves the first two names.
                Answer(delegate (Form dialog) { dialog.DialogResult = DialogResult.Yes; });
                Click(form, "formDeleteToolStripMenuItem_Click", "formDeleteToolStripMenuItem");
                Assert.Equal(new[] { "フォーム1", "裏面" }, new[] { document.Pages[0].Name, document.Pages[1].Name });
                Assert.Equal(2, tabs.TabCount);
            }
        }

        [Fact]
        public void EditUndo_PutsAMovedPartBack()
        {
            using (MainForm form = StartMainForm())
            {
                DataFrame frame = InsertText(form, "ABC");
                ToolManager manager = Field<ToolManager>(form, "_toolManager");
                // With the editing tool, the frame just inserted is the selected part that the
                // arrow key moves.
                manager.SetTool(ToolEvent.Editing, null);
                RectD before = frame.Bounds;

                // The arrow key moves the selected part, as on the page.
                Call(ActiveView(form).ViewControl, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Right));
                Application.DoEvents();
                // The parts list is read again after each command instead of being held, so the
                // assertions see the layout as it stands at that moment.
                PartsCollection parts = ActiveView(form).CurLayout.PartsList;
                Assert.NotEqual(before.X, parts[0].Bounds.X);

                Click(form, "menuEdit_ItemClicked", "menuEditUndo");
                parts = ActiveView(form).CurLayout.PartsList;
                // Compared to six decimal places, because the unit conversions leave float
                // rounding in the position.
                Assert.Equal(before.X, parts[0].Bounds.X, 6);
            }
        }

        [Fact]
        public void EditUndo_AfterPaste_KeepsThePartCopied()
        {
            using (MainForm form = StartMainForm())
            {
                InsertText(form, "ABC");
                Field<ToolManager>(form, "_toolManager").SetTool(ToolEvent.Editing, null);
                Click(form, "menuEdit_ItemClicked", "menuEditCopy");
                Click(form, "menuEdit_ItemClicked", "menuEditPaste");
                // Copy followed by paste leaves two parts: the original and the pasted one.
                Assert.Equal(2, ActiveView(form).CurLayout.PartsList.Count);

                Click(form, "menuEdit_ItemClicked", "menuEditUndo");
                PartsCollection parts = ActiveView(form).CurLayout.PartsList;
                // Undo removes only the pasted part; the one left is the original, with its text
                // unchanged.
                Assert.Single(parts);
                Assert.Equal("ABC", ((FieldText)((DataFrame)parts[0]).InternalParts).FixText);
            }
        }

        [Fact]
        public void DoubleClick_OnAnInsertedImageFrame_LoadsThePickedImage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "evvo-main-window-images");
            // The folder has a fixed name under the temp folder, while the PNG gets a unique name,
            // so the dialog opens in a folder that holds only these images.
            string png = Path.Combine(Directory.CreateDirectory(folder).FullName, Guid.NewGuid().ToString("N") + ".png");
            // Mono's file dialog opens at its last folder, and hangs listing one (such as /tmp) that holds FIFOs.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
            try
            {
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 20))
                {
                    // A 40 x 20 pixel image; its width of 40 is checked after loading to show that
                    // this file was read.
                    bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                }
                using (MainForm form = StartMainForm())
                {
                    // Dragged out with the image tool, as InsertText does with the text tool.
                    ToolManager manager = Field<ToolManager>(form, "_toolManager");
                    ImportParts tool = Field<ImportParts>(manager, "_toolImportDrag");
                    typeof(ToolManager).GetField("_tool", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, tool);
                    tool.InitializeTool(ToolCursors.Image, Call(form, "ImportToolParam", ToolEvent.ImportImage), typeof(Rectangle), typeof(EvvoDex.Core.Parts.Images.ImageBase), ToolEvent.ImportImage);
                    float from = (float)Core.Common.Drawing.ToOutputUnit(UnitType.Mm, 10);
                    float to = (float)Core.Common.Drawing.ToOutputUnit(UnitType.Mm, 50);
                    tool.MouseDown(null, new MousePointFEventArgs(MouseButtons.Left, 1, from, from, 0));
                    tool.MouseMove(null, new MousePointFEventArgs(MouseButtons.Left, 1, to, to, 0));
                    tool.MouseUp(null, new MousePointFEventArgs(MouseButtons.Left, 1, to, to, 0));
                    FieldImage image = (FieldImage)((DataFrame)manager.PartsList[manager.PartsList.LastIndex]).InternalParts;
                    // A precondition: the frame has no image before the double-click.
                    Assert.True(image.IsDataEmpty());
                    // The file dialog's name box has the focus; its Open button is the accept button.
                    Answer(delegate (Form dialog)
                    {
                        // The full path is typed into the focused name box, so the dialog does not
                        // depend on which folder it is showing.
                        dialog.ActiveControl.Text = png;
                        dialog.AcceptButton.PerformClick();
                    });

                    // What the editing tool calls on a double-click on the selected part.
                    manager.DoDoubleClickInParts();

                    Assert.Equal(png, image.FixImagePath);
                    Assert.Equal(40, image.Source.Width);
                }
            }
            finally
            {
                // Only the image is deleted; the fixed folder is left for later runs.
                File.Delete(png);
            }
        }

        [Fact]
        public void LayoutCenterXY_OnAnInchLabelSheet_CentresThePartOnTheLabel()
        {
            using (MainForm form = StartMainForm())
            {
                // A custom label sheet switched to inches as the sheet editor does: 8.5 x 11 with 4 x 2 inch labels.
                Paper paper = new Paper();
                paper.SurfacesType = SurfacesType.Plain;
                // 215.9 x 279.4 mm is 8.5 x 11 inches; the label's 101.6 x 50.8 mm is 4 x 2
                // inches, placed 6.35 mm (0.25 in) and 12.7 mm (0.5 in) from the corner.
                paper.Width = 215.9;
                paper.Length = 279.4;
                SheetLabel label = new SheetLabel();
                label.Width = 101.6;
                label.Length = 50.8;
                label.Locations.Add(new PointD(6.35, 12.7));
                paper.LabelList.Add(label);
                paper.Unit = UnitType.Inch;
                paper.ChangeUnit(UnitType.Inch, UnitType.Mm);
                ActiveView(form).Page.Paper = paper;
                DataFrame frame = InsertText(form, "ABC");
                Field<ToolManager>(form, "_toolManager").SetTool(ToolEvent.Editing, null);

                Click(form, "menuLayout_ItemClicked", "menuLayoutCenterXY");

                // The frame's bounds are converted from its own unit to millimetres before the
                // centre is taken.
                PointD centre = UnitTypeConverter.ToRect(UnitType.Mm, frame.Unit, frame.Bounds).Center;
                // The expected centre is half the label: 4 in / 2 = 2 in = 50.8 mm across and 2 in
                // / 2 = 1 in = 25.4 mm down. The label's offset on the sheet does not enter, so
                // the bounds are measured from the label's corner.
                Assert.Equal(2 * 25.4, centre.X, 6);
                Assert.Equal(25.4, centre.Y, 6);
            }
        }

        [Fact]
        public void CompatibilityCheck_ComparesTheDocumentsVersionPartByPart()
        {
            using (MainForm form = StartMainForm())
            {
                // The text ends with a new line, which is what the TextNewLineSubject check acts
                // on.
                FieldText text = (FieldText)InsertText(form, "A" + Environment.NewLine).InternalParts;
                Document document = Field<Document>(form, "_document");
                CompatibilityManager manager = new CompatibilityManager();
                manager.AddSubject(new Common.TextNewLineSubject());

                // Saved as 1.3, after 1.2.0.0: the final new line is kept.
                document.ReadingVersion = new Version(1, 3);
                // The 1.3 check runs first, so the text still ends with its new line when the
                // older version is checked next.
                Common.ManagingVersion.CompatibilityCheck(document, manager);
                Assert.Equal("A" + Environment.NewLine, text.FixText);

                // Saved as 1.1.10.0, before 1.2.0.0: the final new line is dropped.
                document.ReadingVersion = new Version(1, 1, 10, 0);
                Common.ManagingVersion.CompatibilityCheck(document, manager);
                Assert.Equal("A", text.FixText);
            }
        }

        [Fact]
        public void ViewZoom_SetsTheRatioOrTheFit()
        {
            using (MainForm form = StartMainForm())
            {
                Click(form, "menuView_ItemClicked", "menuViewZoomRatio200");
                Assert.Equal(ZoomType.Ratio, ActiveView(form).ZoomType);
                // Menu item 200 sets a fixed ratio of 200, not a fit mode.
                Assert.Equal(200d, ActiveView(form).ZoomRatio);

                Click(form, "menuView_ItemClicked", "menuViewZoomFitWidth");
                // Fit width changes the zoom type; the ratio is not checked here.
                Assert.Equal(ZoomType.FitWidth, ActiveView(form).ZoomType);
            }
        }

        [Fact]
        public void RecordSpinner_RepaintsMacroTextWithTheRecordItShows()
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-main-window-" + Guid.NewGuid().ToString("N") + ".csv");
            // A Shift_JIS CSV with a header row (氏名, 番号) and two records: 山田 is record 1 and 鈴木 is
            // record 2.
            File.WriteAllBytes(path, System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes("氏名,番号\r\n山田,1\r\n鈴木,2\r\n"));
            try
            {
                using (MainForm form = StartMainForm())
                {
                    // The document is pointed at the CSV, and the update-database command then
                    // reads it into the data.
                    Field<Document>(form, "_document").FrameDataFullPath = path;
                    Click(form, "updateDBToolStripMenuItem_Click", "updateDBToolStripMenuItem");
                    FieldText text = (FieldText)InsertText(form, string.Empty).InternalParts;
                    text.DataType = Common.DataTypes.Macro;
                    // The macro joins the 氏名 field with the literal 様.
                    text.MacroText = "FLD(\"氏名\") & \"様\"";

                    // Stepping the record spinner to 2 selects 鈴木's record and, through the
                    // repaint, evaluates the macro.
                    Field<ToolStripNumericUpDown>(form, "toolStripNumeric").Value = 2;

                    // The view repainted by the step evaluated the macro on these fields.
                    Assert.Equal("鈴木", text.FieldDatas[0]);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ImagesOfTheData_AfterOneThatCannotBeRead_ReadBackInTheirOwnCells()
        {
            string path = Path.Combine(Path.GetTempPath(), "evvo-main-window-" + Guid.NewGuid().ToString("N") + Files.GetDocExtension());
            try
            {
                using (MainForm form = StartMainForm())
                {
                    // Two image cells as MainForm.CreateImage marks them; the first one's file is gone.
                    string first = "\0*ImageData[0][0]*", second = "\0*ImageData[1][0]*";
                    Field<FrameTable>(form, "_frameTable").AddRow(new ArrayList { first, second });
                    // MakeImageDataPath turns each marker, in place through ref, into the file
                    // path where that cell's image is kept.
                    Common.AppShareCommand.MakeImageDataPath(ref first);
                    Common.AppShareCommand.MakeImageDataPath(ref second);
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
                    {
                        // Only the second image is written, so the first cell's file is missing
                        // when the document is saved.
                        bitmap.Save(second, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    // Written and read back as Save and Open do, into this document's image folder.
                    Assert.True(Files.SaveDocumentFile(path, Field<Document>(form, "_document")));
                    Assert.NotNull(Files.LoadDocumentFile(path));
                    // After the load the first file is still missing and the second still exists,
                    // so the unreadable first image did not move the second one into the first
                    // cell's place.
                    Assert.False(File.Exists(first));
                    Assert.True(File.Exists(second));
                }
            }
            finally
            {
                // As after SaveAs above, a read-only attribute is cleared so that the delete is
                // not refused.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }
    }
}
