/*
 * Exercises the data window end to end. Each test writes a Shift_JIS CSV or TXT file, or a
 * hand-built xlsx, into its own temporary folder, starts MainForm with StartMainForm and loads the
 * file with OpenData. The tests then read the grid's DataTable back with Captions and Cell, and
 * work the find, replace and insert-cell dialogs through DriveDialog. They also render labels to
 * bitmaps with Draw or RenderLabel and compare pixels. Draw and RenderLabel pass the record
 * through the static AppShareCommand.realIndex, and the query tests build their own small
 * DataTable without a window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using EvvoDex.Template.Tools;
using EvvoDex.Library.Controls;
using EvvoDex.Library.Database;
using EvvoDex.Template;
using EvvoDex.Template.Database;
using EvvoDex.Template.Documents;
using Xunit;
using static EvvoDex.Template.Tests.TestSupport;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Data: the data window FrameDataWindow with its grid, importing and
    /// exporting CSV/TXT/Excel through DataFiles, find/replace/undo through its dialogs; bound and
    /// macro barcodes and insertion colours follow the record the spinner shows.
    /// Needs an X display (xvfb-run).
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Every input file is written in this encoding. The CSV export test compares the exported
        /// bytes with the input bytes, so both sides must use the same encoding.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, which
        /// Dispose removes.
        /// </summary>
        private readonly string folder;

        static DataTests()
        {
            // As a static constructor this runs once for the class. That is before the first
            // instance is built and before StartMainForm loads UserSettings.
            TestSupport.UseHome("evvo-data-tests");
        }

        public DataTests()
        {
            // The GUID in "N" form (32 hex digits, no hyphens) keeps the folders of repeated or
            // parallel runs apart.
            this.folder = Path.Combine(Path.GetTempPath(), "evvo-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes exports, workbooks and saved documents written
            // during the test.
            Directory.Delete(this.folder, true);
        }

        private string WriteFile(string name, string text)
        {
            string path = Path.Combine(this.folder, name);
            // GetBytes writes no byte order mark, so the file holds exactly the text in Shift_JIS.
            // This is what lets the export test compare files byte for byte.
            File.WriteAllBytes(path, ShiftJis.GetBytes(text));
            return path;
        }

        /// <summary>
        /// Starts the main window the way Program.Main does, shows its data window (View menu) and
        /// reads the document's database file through FrameDataWindow.ReRegistrationDB, the
        /// reload path that takes the sheet name from the document instead of a dialog.
        /// </summary>
        private static FrameDataWindow OpenData(MainForm form, string path, string sheetName)
        {
            // ReRegistrationDB reads the path and the sheet name from this private document, so
            // both are set before the reload. CSV and TXT callers pass an empty sheet name.
            Document document = Field<Document>(form, "_document");
            document.FrameDataFullPath = path;
            document.FrameSheetName = sheetName;
            // The window is shown first and DoEvents handles the queued messages before the
            // private _dataWindow field is read.
            form.SwitchVisibleDataWindow();
            Application.DoEvents();
            FrameDataWindow window = Field<FrameDataWindow>(form, "_dataWindow");
            // The result is ignored here. Tests that expect a failing reload call ReRegistrationDB
            // again themselves and check its result.
            window.ReRegistrationDB();
            Application.DoEvents();
            return window;
        }

        private static MainForm StartMainForm()
        {
            // Settings are loaded before the flag is set, so loading cannot overwrite it.
            UserSettings.LoadSettings();
            // 内部データベース(編集できるデータ画面)
            UserSettings.Current.ReferenceDBSetting = true;
            MainForm form = new MainForm();
            // OnLoad is protected, so reflection calls it directly. The form is never shown or run
            // through Application.Run, so nothing else raises Load.
            form.GetType().GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
            return form;
        }

        /// <summary>
        /// Returns the captions of the first count data columns, skipping the control columns in
        /// front of DataColumnFirstIndex. The assertions treat that index as 3: the first field is
        /// read as Cell(window, row, 3) and grid column 3 is headed "1:氏名".
        /// </summary>
        private static List<string> Captions(DataTable table, int count)
        {
            List<string> captions = new List<string>();
            for (int i = 0; i < count; i++)
            {
                captions.Add(table.Columns[ConfigSettings.FrameTable.DataColumnFirstIndex + i].Caption);
            }
            return captions;
        }

        private static string Cell(FrameDataWindow window, int row, int column)
        {
            // Reads by absolute column index with the control columns included, so column 3 is the
            // first field. An empty DBNull cell reads as "".
            return window.Table.DataTable.Rows[row][column].ToString();
        }

        /// <summary>
        /// Opens a modal dialog with open() and, once it is on screen, hands it to drive(), which
        /// must close it. Message boxes shown meanwhile are closed and counted.
        /// </summary>
        private static int DriveDialog<T>(Action open, Action<T> drive) where T : Form
        {
            // Counts message boxes closed while the dialog is open. Callers assert this to check
            // how many messages the dialog raised.
            int messages = 0;
            bool driven = false;
            EventHandler idle = null;
            // The handler runs each time the message loop goes idle, including the dialog's own
            // modal loop. Message boxes are found first and closed one per idle pass.
            idle = delegate
            {
                // The collection is copied because closing a form changes Application.OpenForms
                // while it would be enumerated.
                foreach (Form form in ToArray(Application.OpenForms))
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages++;
                        form.Close();
                        return;
                    }
                }
                // Once the dialog has been driven, later idle passes only close message boxes.
                if (driven) return;
                foreach (Form form in ToArray(Application.OpenForms))
                {
                    T dialog = form as T;
                    // Visible is checked so the dialog is driven only once it is on screen, not
                    // while it is still being built.
                    if (dialog != null && dialog.Visible)
                    {
                        // The flag is set before drive() because a message box opened inside
                        // drive() runs its own loop and raises Idle again. Without the flag, that
                        // nested pass would call drive() a second time.
                        driven = true;
                        drive(dialog);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                // open() blocks until the modal dialog closes. The finally removes the handler
                // even if open() throws, so it cannot fire in later tests.
                open();
            }
            finally
            {
                Application.Idle -= idle;
            }
            // Fails the test if open() returned without the dialog ever becoming visible.
            Assert.True(driven);
            return messages;
        }

        private static Form[] ToArray(FormCollection forms)
        {
            // Copies the form collection into an array for the enumerations in DriveDialog.
            Form[] array = new Form[forms.Count];
            for (int i = 0; i < forms.Count; i++) array[i] = forms[i];
            return array;
        }

        private static TControl Find<TControl>(Control form, string name) where TControl : Control
        {
            // Searches all nested child controls by name and takes the first match. If nothing
            // matches, indexing the empty array throws IndexOutOfRangeException.
            return (TControl)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void CsvImport_FillsTheTableAfterTheControlColumns_AndExportsTheSameFile()
        {
            // Record 2 quotes a comma. In record 3 the second field spans a CRLF and holds doubled
            // quotes, which the import must turn into single quotes.
            string csv = "氏名,住所,番号\r\n山田 太郎,東京都,1\r\n\"鈴木, 花子\",大阪府,2\r\n佐藤 次郎,\"京都府\r\n\"\"左京区\"\"\",3\r\n";
            string path = this.WriteFile("list.csv", csv);

            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                DataTable table = window.Table.DataTable;
                // The grid shows the very same DataTable object that the window holds.
                Assert.Same(table, window.GridView.Table);
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(new[] { "氏名", "住所", "番号" }, Captions(table, 3));
                // Grid headers number the data columns from 1 and prefix the caption, so grid
                // column 3 reads "1:氏名".
                Assert.Equal("1:氏名", window.GridView.Columns[3].HeaderText);
                Assert.Equal(new[] { "氏名", "住所", "番号" }, window.ColmunsName.ToArray());
                Assert.Equal("山田 太郎", Cell(window, 0, 3));
                Assert.Equal("鈴木, 花子", Cell(window, 1, 3));
                Assert.Equal("京都府\r\n\"左京区\"", Cell(window, 2, 4));
                Assert.Equal("3", Cell(window, 2, 5));

                string exported = Path.Combine(this.folder, "export.csv");
                DataFileParam param = new DataFileParam();
                param.pathName = exported;
                param.dataTable = window.GridView.Table;
                param.separater = ',';
                // offsetColumns makes the save skip the control columns. The export must redo the
                // quoting exactly, since its bytes must equal the input file.
                param.offsetColumns = ConfigSettings.FrameTable.DataColumnFirstIndex;
                DataFiles.Save(param);
                Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(exported));
            }
        }

        [Fact]
        public void TextImport_IsTabSeparated_AndRepeatedFieldNamesAreNumbered()
        {
            // Three fields share the same name and one different field sits between them. Repeats
            // are numbered from the second one on, so the fourth field becomes 名前2, not 名前3.
            string path = this.WriteFile("list.txt", "名前\t名前\t住所\t名前\r\nA\tB\tC\tD\r\n");

            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                Assert.Equal(new[] { "名前", "名前1", "住所", "名前2" }, Captions(window.Table.DataTable, 4));
                // Grid column 6 is the fourth data column (3 + 3), so its header is "4:名前2".
                Assert.Equal("4:名前2", window.GridView.Columns[6].HeaderText);
                Assert.Equal("D", Cell(window, 0, 6));
            }
        }

        [Fact]
        public void FailedReload_KeepsThePreviousRecords()
        {
            string path = this.WriteFile("list.csv", "氏名\r\n山田\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                // One field more than the table holds.
                int width = window.Table.DataTable.Columns.Count - ConfigSettings.FrameTable.DataColumnFirstIndex + 1;
                window.ActiveDocument.FrameDataFullPath = this.WriteFile("wide.csv", new string(',', width - 1) + "\r\n");

                // Failure shows as false plus a message in thEndMessage. The old record and its
                // caption must stay in the table.
                Assert.False(window.ReRegistrationDB());
                Assert.Equal(EvvoDex.Template.Properties.Resources.DatabaseLoadError, EvvoDex.Template.Common.AppShareCommand.thEndMessage);
                Assert.Equal(1, window.Table.DataTable.Rows.Count);
                Assert.Equal("山田", Cell(window, 0, 3));
                Assert.Equal("氏名", window.Table.DataTable.Columns[3].Caption);
            }
        }

        [Fact]
        public void CsvWithAQuoteOpenAtTheEnd_FailsTheReload_AndKeepsThePreviousRecords()
        {
            string path = this.WriteFile("list.csv", "氏名\r\n山田\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                // The quote before abc is never closed, so the reader reaches the end of the file
                // while still inside one field.
                window.ActiveDocument.FrameDataFullPath = this.WriteFile("open.csv", "氏名,番号\r\n\"abc,1\r\n");

                Assert.False(window.ReRegistrationDB());
                Assert.Equal(1, window.Table.DataTable.Rows.Count);
                Assert.Equal("山田", Cell(window, 0, 3));
            }
        }

        [Fact]
        public void ExcelImport_ReadsTheChosenSheet_AndKeepsRepeatedNames()
        {
            string path = Path.Combine(this.folder, "book.xlsx");
            // The first sheet is a decoy. The data sheet has a repeated name and a cell written as
            // the number 1.
            WriteWorkbook(path, new[] { "一覧", "名簿" }, new[]
            {
                new[] { new[] { "x" } },
                new[] { new[] { "名前", "名前", "番号" }, new[] { "山田", "太郎", "#1" } },
            });

            List<string> sheets = new List<string>();
            DataFileParam param = new DataFileParam();
            param.pathName = path;
            // GetDBTableList fills the list with the workbook's sheet names in workbook order, and
            // needs no window.
            DataFiles.GetDBTableList(sheets, param);
            Assert.Equal(new[] { "一覧", "名簿" }, sheets.ToArray());

            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, "名簿");
                // Unlike CSV and TXT, repeated names from a sheet keep their plain caption and are
                // not numbered.
                Assert.Equal(new[] { "名前", "名前", "番号" }, Captions(window.Table.DataTable, 3));
                Assert.Equal(1, window.Table.DataTable.Rows.Count);
                Assert.Equal("太郎", Cell(window, 0, 4));
                // The numeric cell reads back as the text "1".
                Assert.Equal("1", Cell(window, 0, 5));
            }
        }

        [Fact]
        public void FindAndReplace_ChangeTheMatchingCells_AndUndoRestoresThem()
        {
            string path = this.WriteFile("list.csv", "氏名,住所\r\n山田,東京都港区\r\n鈴木,大阪府\r\n佐藤,東京都\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                // The search starts from the current cell, which is the first field of row 0.
                window.GridView.CurrentCell = window.GridView.Rows[0].Cells[3];

                int messages = DriveDialog<FrameDataFind>(window.Find, delegate (FrameDataFind find)
                {
                    Find<ComboBox>(find, "searchWordComboBox").Text = "東京";
                    // The first hit is the 住所 cell of row 0. The next click skips row 1, which
                    // lacks the word, and lands on row 2.
                    Find<Button>(find, "findNextButton").PerformClick();
                    Assert.Equal(0, window.GridView.CurrentCell.RowIndex);
                    Assert.Equal(4, window.GridView.CurrentCell.ColumnIndex);
                    Find<Button>(find, "findNextButton").PerformClick();
                    Assert.Equal(2, window.GridView.CurrentCell.RowIndex);
                    Assert.Equal(4, window.GridView.CurrentCell.ColumnIndex);
                    find.Close();
                });
                Assert.Equal(0, messages);

                messages = DriveDialog<FrameDataReplace>(window.Replace, delegate (FrameDataReplace replace)
                {
                    Find<ComboBox>(replace, "searchWordComboBox").Text = "東京都";
                    Find<ComboBox>(replace, "replaceWordComboBox").Text = "神奈川県";
                    // Replace all changes both matching cells and raises exactly one message box,
                    // which DriveDialog closes and counts.
                    Find<Button>(replace, "replaceAllButton").PerformClick();
                    replace.Close();
                });
                Assert.Equal(1, messages);
                Assert.Equal("神奈川県港区", Cell(window, 0, 4));
                Assert.Equal("大阪府", Cell(window, 1, 4));
                Assert.Equal("神奈川県", Cell(window, 2, 4));
                Assert.Equal("佐藤", Cell(window, 2, 3));

                // One undo reverts the whole replace-all, both cells at once. One redo applies it
                // again.
                window.toolEditUndo_Click(null, EventArgs.Empty);
                Assert.Equal("東京都港区", Cell(window, 0, 4));
                Assert.Equal("東京都", Cell(window, 2, 4));
                window.toolEditRedo_Click(null, EventArgs.Empty);
                Assert.Equal("神奈川県", Cell(window, 2, 4));
            }
        }

        [Fact]
        public void InsertCellColumnAndRow_ShiftTheRightCells_AndUndoStepsBack()
        {
            string path = this.WriteFile("list.csv", "a,b\r\n1,2\r\n3,4\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                FrameDataGridView grid = window.GridView;
                // The cell insert starts at the first field of row 0. With the right option, 1 and
                // 2 move one column right and the third data column receives the 2.
                grid.CurrentCell = grid.Rows[0].Cells[3];
                DriveDialog<ImportCellMethod>(delegate { window.menuImportCell_Click(null, EventArgs.Empty); }, delegate (ImportCellMethod method)
                {
                    Find<RadioButton>(method, "rightRadioButton").Checked = true;
                    Find<Button>(method, "okButton").PerformClick();
                });
                Assert.Equal(new[] { "", "1", "2" }, new[] { Cell(window, 0, 3), Cell(window, 0, 4), Cell(window, 0, 5) });

                grid.CurrentCell = grid.Rows[0].Cells[4];
                // Inserting a column at grid column 4 pushes b into the third data column and
                // leaves an empty caption in its place. Row 1's 4 moves along with it.
                window.menuImportColumn_Click(null, EventArgs.Empty);
                Assert.Equal(new[] { "a", "", "b" }, Captions(window.Table.DataTable, 3));
                Assert.Equal("3:b", grid.Columns[5].HeaderText);
                Assert.Equal("4", Cell(window, 1, 5));

                grid.CurrentCell = grid.Rows[1].Cells[3];
                // A row inserted before row 1 moves the old row 1 (3 and 4) down to row 2.
                window.menuImportRow_Click(null, EventArgs.Empty);
                Assert.Equal(3, window.Table.DataTable.Rows.Count);
                Assert.Equal("3", Cell(window, 2, 3));

                // Three undos step back over the row, the column and the cell, in reverse order.
                for (int i = 0; i < 3; i++)
                {
                    window.toolEditUndo_Click(null, EventArgs.Empty);
                }
                // Captions, row count and cell values are back as loaded. Nothing is left to undo
                // and redo is available.
                Assert.Equal(new[] { "a", "b", "" }, Captions(window.Table.DataTable, 3));
                Assert.Equal(2, window.Table.DataTable.Rows.Count);
                Assert.Equal(new[] { "1", "2", "4" }, new[] { Cell(window, 0, 3), Cell(window, 0, 4), Cell(window, 1, 4) });
                Assert.False(grid.CanUndo);
                Assert.True(grid.CanRedo);
            }
        }

        [Fact]
        public void BoundTextFrame_DrawsTheValueOfTheRecordOnItsLabel()
        {
            string path = this.WriteFile("list.csv", "氏名\r\n山田\r\n鈴木\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                DataFrame bound = TextFrame();
                // The frame reads from a Clone of the window's FrameTable, bound to the 氏名 column.
                bound.FrameTable = window.Table.Clone();
                bound.ColumnName = "氏名";
                ((FieldText)bound.InternalParts).DataType = DataTypes.Variable;
                DataFrame fixedText = TextFrame();
                ((FieldText)fixedText.InternalParts).FixText = "鈴木";

                // Record 1 (鈴木) must draw the same pixels as the fixed text 鈴木, and record 0 (山田)
                // must differ. SameImage also requires dark pixels, so two blank images cannot
                // pass.
                using (Bitmap second = RenderLabel(bound, 1))
                using (Bitmap first = RenderLabel(bound, 0))
                using (Bitmap expected = RenderLabel(fixedText, 0))
                {
                    Assert.True(SameImage(expected, second));
                    Assert.False(SameImage(expected, first));
                }
            }
        }

        [Fact]
        public void BarcodesBoundOrMacroOnTheirPage_FollowTheRecord()
        {
            string path = this.WriteFile("list.csv", "氏名,番号\r\n山田,11\r\n鈴木,22\r\n");
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                // The first tab page holds the ViewHost whose current layout receives the frames.
                ViewHost viewHost = (ViewHost)Field<TabControl>(form, "tabControl").TabPages[0].Controls[0];
                PropertyManager palette = Field<PropertyManager>(form, "_propertyManager");
                DataFrame bound = BarcodeFrame(window.Table);
                DataFrame macro = BarcodeFrame(window.Table);
                // Both frames join the current layout so that the palette acts on whichever one is
                // selected.
                viewHost.CurLayout.PartsList.Add(bound);
                viewHost.CurLayout.PartsList.Add(macro);

                // The 種類 page lists the data columns as "n: name" and binds the chosen one.
                bound.Selected = true;
                Find<RadioButton>(palette, "insertionRadioButton").Checked = true;
                ListBox columns = Find<ListBox>(palette, "insertionListBox");
                Assert.Equal("2: 番号", columns.Items[1]);
                // Selecting index 1 of the list binds the second data column, 番号, to the selected
                // frame.
                columns.SelectedIndex = 1;
                Assert.Equal("番号", bound.ColumnName);
                bound.Selected = false;
                macro.Selected = true;
                Find<RadioButton>(palette, "macroRadioButton").Checked = true;
                // The macro takes the 番号 field and appends the text 0. Record 0 (11) therefore
                // gives 110 and record 1 (22) gives 220.
                Find<TextBox>(palette, "macroValueTextBox").Text = "FLD(\"番号\") & \"0\"";

                Page page = viewHost.Page;
                // Only the effect on the frames is checked here, so the bitmap is disposed at
                // once.
                Draw(form, page, 0).Dispose();
                Assert.Equal("110", ((FieldBarcodeCft)macro.InternalParts).MacroAns);
                Draw(form, page, 1).Dispose();
                Assert.Equal("22", ((FieldBarcodeCft)bound.InternalParts).VariableText);
                Assert.Equal("220", ((FieldBarcodeCft)macro.InternalParts).MacroAns);
                // Drawing the same record again is no edit of the page.
                int changes = 0;
                // Changed is hooked only after record 1 has already been drawn, so only the
                // repeated draw is counted.
                page.Changed += delegate { changes++; };
                Draw(form, page, 1).Dispose();
                Assert.Equal(0, changes);
            }
        }

        /// <summary>Record number in column 1, 名前 and 番号 after the control columns.</summary>
        private static DataTable QueryTable()
        {
            // Control columns 0 and 2 stay empty and column 1 holds the record number. Records 1
            // to 4 are a/1, a/2, b/1 and b/2.
            DataTable table = new DataTable();
            for (int i = 0; i < 5; i++) table.Columns.Add();
            table.Columns[3].Caption = "名前";
            table.Columns[4].Caption = "番号";
            table.Rows.Add("", "1", "", "a", "1");
            table.Rows.Add("", "2", "", "a", "2");
            table.Rows.Add("", "3", "", "b", "1");
            table.Rows.Add("", "4", "", "b", "2");
            return table;
        }

        [Fact]
        public void Query_AndThenOr_AddsTheOrHitsFromTheWholeTable()
        {
            // 名前 = a And 番号 = 1 Or 番号 = 2
            Query query = new Query();
            query.Condition.Add(new QueryCondition() { TargetColumns = "名前", Word = "a" });
            query.Condition.Add(new QueryCondition() { TargetColumns = "番号", Word = "1" });
            // ConditionKindIndex 1 joins this condition with Or. The And pair matches only record
            // 1, and 番号 = 2 over the whole table adds records 2 and 4, giving 1, 2, 4 in table
            // order.
            query.Condition.Add(new QueryCondition() { TargetColumns = "番号", Word = "2", ConditionKindIndex = 1 });
            QueryFunc func = new QueryFunc(query, QueryTable());
            // Set to the five columns that QueryTable builds.
            func.QueryColumCount = 5;
            List<string> hits = new List<string>();
            foreach (DataRow row in func.QueryStart().Rows) hits.Add(row[1].ToString());
            Assert.Equal(new[] { "1", "2", "4" }, hits.ToArray());
        }

        [Fact]
        public void ImageQuery_OnATableWithoutAGrid_FindsTheMatchingRows()
        {
            Query query = new Query();
            query.Condition.Add(new QueryCondition() { TargetColumns = "名前", Word = "a" });
            List<int> rows = null;
            // QueryStart creates the list through ref, starting from null. It holds zero-based row
            // indexes, not record numbers, so 名前 = a gives rows 0 and 1.
            new ImageQueryFunc(query, QueryTable()).QueryStart(ref rows);
            Assert.Equal(new[] { 0, 1 }, rows.ToArray());
        }

        /// <summary>A CFT barcode frame on the data table, as the Insert menu leaves it.</summary>
        private static DataFrame BarcodeFrame(FrameTable table)
        {
            DataFrame frame = new DataFrame();
            frame.Regist(typeof(FieldBarcodeCft));
            frame.FrameType = FrameTypes.FieldBarcodeCft;
            // The frame holds the window's own FrameTable, not a clone as in the bound text test.
            frame.FrameTable = table;
            frame.SetPartsBounds(EvvoDex.Core.Common.UnitType.Mm, new EvvoDex.Core.Common.RectD(10, 10, 60, 20));
            return frame;
        }

        [Fact]
        public void InsertionColourOfAnOpenedDocument_FollowsTheRecordTheSpinnerShows()
        {
            string path = this.WriteFile("list.csv", "氏名,番号\r\n山田,11\r\n鈴木,22\r\n");
            string documentPath = Path.Combine(this.folder, "colour" + Files.GetDocExtension().ToLower());
            using (MainForm form = StartMainForm())
            {
                FrameDataWindow window = OpenData(form, path, string.Empty);
                Document document = Field<Document>(form, "_document");
                DataFrame text = TextFrame();
                FieldText field = (FieldText)text.InternalParts;
                field.FixText = "■■■■";
                EvvoDex.Core.Common.SolidBrush fill = new EvvoDex.Core.Common.SolidBrush(EvvoDex.Core.Common.Colors.Black);
                // With IsColorTable set, the fill should take its colour from the insertion colour
                // table rather than black.
                fill.IsColorTable = true;
                field.Font.Fill = fill;
                document.Pages[0].LayoutList[0].PartsList.Add(text);
                // Table 1: 番号 "22" is red, any other value blue.
                EvvoDex.Template.CftDrawing.Fx20.InsertColorTable colours = new EvvoDex.Template.CftDrawing.Fx20.InsertColorTable();
                colours.ColorTable[0].Field = "番号";
                colours.ColorTable[0].Table[0].Name = "22";
                colours.ColorTable[0].Table[0].RowColor = Color.Red;
                colours.ColorTable[0].DefaultColor.RowColor = Color.Blue;
                document.ColorTables = colours;
                // activeDoc points at the same document while it is saved.
                AppShareCommand.activeDoc = document;
                Assert.True(Files.SaveDocumentFile(documentPath, document));
                // The static colour table is replaced with an empty one after saving. The red can
                // then come only from the table stored in the document file.
                EvvoDex.Template.CftDrawing.Fx20.Drawing.InsertColortable = new EvvoDex.Template.CftDrawing.Fx20.InsertColorTable();

                // OpenDocumentFile is private and replaces _document, so the page is read from the
                // field again afterwards.
                typeof(MainForm).GetMethod("OpenDocumentFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { documentPath });
                Page page = Field<Document>(form, "_document").Pages[0];
                // Record 1 has 番号 22, so the squares must be red and the default blue must appear
                // nowhere.
                using (Bitmap bitmap = Draw(form, page, 1))
                {
                    Assert.True(HasColour(bitmap, Color.Red));
                    Assert.False(HasColour(bitmap, Color.Blue));
                }
            }
        }

        /// <summary>
        /// Steps the record spinner to the record and draws the page's first label with the fields
        /// of the current record, as the label view does (ToolManager hands them to the page).
        /// </summary>
        private static Bitmap Draw(MainForm form, Page page, int record)
        {
            // realIndex counts records from 0 and the spinner from 1, so record 1 shows as 2 on
            // the spinner.
            EvvoDex.Template.Common.AppShareCommand.realIndex = record;
            Field<ToolStripNumericUpDown>(form, "toolStripNumeric").Value = record + 1;
            ArrayList datas = null;
            ArrayList names = null;
            // Both lists start as null and are filled through ref with the names and values of the
            // current record. RenderLabel then receives them.
            EvvoDex.Template.Common.AppShareCommand.ChangeFieldData(ref datas, ref names);
            // At 96 dpi a frame from 10 mm to 70 mm spans about 38 to 265 pixels, which fits
            // inside the 400 x 300 bitmap.
            Bitmap bitmap = new Bitmap(400, 300);
            bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                page.RenderLabel(g, page.LayoutList[0], 0, names, datas, new PrintOption());
            }
            return bitmap;
        }

        private static bool HasColour(Bitmap bitmap, Color colour)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    // ARGB values are compared because Color equality also compares names, and a
                    // pixel read back never equals the named Color.Red.
                    if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb()) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A text frame as the Insert > Text tool leaves it (ImportParts), 10 mm from the corner.
        /// </summary>
        private static DataFrame TextFrame()
        {
            DataFrame frame = new DataFrame();
            frame.Regist(typeof(FieldText));
            frame.FrameType = FrameTypes.Data;
            frame.Stroke = EvvoDex.Core.Common.Pens.Transparent;
            frame.SetPartsBounds(EvvoDex.Core.Common.UnitType.Mm, new EvvoDex.Core.Common.RectD(10, 10, 60, 15));
            return frame;
        }

        /// <summary>
        /// Draws one label of a new page holding the part, for the given record, as the label view
        /// and printing do (AppShareCommand.realIndex names the record).
        /// </summary>
        private static Bitmap RenderLabel(EvvoDex.Core.Parts.PartsBase part, int record)
        {
            Page page = new Page();
            page.LayoutList[0].PartsList.Add(part);
            Bitmap bitmap = new Bitmap(400, 300);
            bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // Null name and data lists are passed, unlike Draw, so the record reaches the page
                // only through realIndex.
                EvvoDex.Template.Common.AppShareCommand.realIndex = record;
                page.RenderLabel(g, page.LayoutList[0], 0, null, null, new PrintOption());
            }
            return bitmap;
        }

        private static bool SameImage(Bitmap a, Bitmap b)
        {
            int ink = 0;
            for (int y = 0; y < a.Height; y++)
            {
                for (int x = 0; x < a.Width; x++)
                {
                    // Plain Color comparison works here because both pixels come from GetPixel.
                    // Both bitmaps are 400 x 300, so the indexes stay in range.
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
                    // Counts dark pixels so that two blank white images are not reported as the
                    // same.
                    if (a.GetPixel(x, y).R < 128) ink++;
                }
            }
            Assert.True(ink > 0);
            return true;
        }

        /// <summary>
        /// Writes the smallest .xlsx that Excel readers take: one worksheet per name, cells as
        /// inline strings, except "#n" which is written as the number n.
        /// </summary>
        private static void WriteWorkbook(string path, string[] names, string[][][] sheets)
        {
            // The archive owns the FileStream and closes it when disposed.
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                StringBuilder types = new StringBuilder();
                StringBuilder book = new StringBuilder();
                StringBuilder rels = new StringBuilder();
                // Sheet s gets part sheet{s+1}.xml, sheet id s+1 and relationship rId{s+1}. The
                // three builders link these together.
                for (int s = 0; s < names.Length; s++)
                {
                    types.AppendFormat("<Override PartName=\"/xl/worksheets/sheet{0}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>", s + 1);
                    // Names and cell texts go into the XML unescaped, so they must not contain
                    // characters such as & or <.
                    book.AppendFormat("<sheet name=\"{0}\" sheetId=\"{1}\" r:id=\"rId{1}\"/>", names[s], s + 1);
                    rels.AppendFormat("<Relationship Id=\"rId{0}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{0}.xml\"/>", s + 1);
                    StringBuilder data = new StringBuilder();
                    for (int r = 0; r < sheets[s].Length; r++)
                    {
                        data.AppendFormat("<row r=\"{0}\">", r + 1);
                        for (int c = 0; c < sheets[s][r].Length; c++)
                        {
                            // The column letter is 'A' + c, so only columns A to Z can be written.
                            // For example, c = 2 in the first row (r = 0) gives "C1".
                            string reference = (char)('A' + c) + (r + 1).ToString();
                            string value = sheets[s][r][c];
                            // A leading # marks a number: "#1" is written as <v>1</v> with no cell
                            // type. Every other value is an inline string, so no shared string
                            // part is needed.
                            if (value.StartsWith("#"))
                                data.AppendFormat("<c r=\"{0}\"><v>{1}</v></c>", reference, value.Substring(1));
                            else
                                data.AppendFormat("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", reference, value);
                        }
                        data.Append("</row>");
                    }
                    Entry(zip, "xl/worksheets/sheet" + (s + 1) + ".xml",
                        "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
                }
                // Declares the rels and xml defaults, the workbook part and one override per
                // sheet.
                Entry(zip, "[Content_Types].xml",
                    "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
                    types + "</Types>");
                // The package relationship points to xl/workbook.xml as the main document.
                Entry(zip, "_rels/.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml",
                    "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" +
                    book + "</sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels",
                    "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + rels + "</Relationships>");
            }
        }

        private static void Entry(ZipArchive zip, string name, string xml)
        {
            // UTF8Encoding(false) writes no byte order mark before the XML declaration.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
            }
        }
    }
}
