/*
 * Moves tabular data between files and a DataTable supplied by the caller. Load picks a reader by
 * file extension and turns the file into records, each a list of strings. It then copies the first
 * record into column captions and the rest into new rows, starting at offsetColumns. Save writes
 * the same layout back, as delimited text only, and GetDBTableList lists a workbook's sheet names.
 * Access files are recognised by extension, but Load, Save and GetDBTableList all throw
 * NotSupportedException for them.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections.Generic;
using ExcelDataReader;

namespace EvvoDex.Library.Database
{
    /// <summary>
    /// データファイルの読み書きに使用するパラメータです。
    /// </summary>
    public struct DataFileParam
    {
        /// <summary>ファイルのフルパス</summary>
        public string pathName;
        /// <summary>読み込み先、書き出し元のデータテーブル</summary>
        public DataTable dataTable;
        /// <summary>テキストファイルの区切り文字</summary>
        public char separater;
        /// <summary>データとして扱う最初の列番号</summary>
        public int offsetColumns;
        /// <summary>Excelのシート名、Accessのテーブル名</summary>
        public string tableName;
        /// <summary>Accessの画像を展開するフォルダ</summary>
        public string imageFolderPath;
    }

    /// <summary>
    /// 区切り文字テキスト(CSV/TXT)、Excel、Accessのデータファイルを読み書きします。
    /// 1行目は項目名として列のCaptionに入り、データはoffsetColumns列目から入ります。
    /// </summary>
    public static class DataFiles
    {
        /// <summary>
        /// テキストファイルの文字コード。プログラムの書き出すCSVと同じShift_JISです。
        /// BOM付きのUnicodeファイルはBOMから判定します。
        /// </summary>
        private static readonly Encoding TextEncoding = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// データファイルをparam.dataTableに読み込みます。読み込めないときは例外を投げます。
        /// </summary>
        public static void Load(DataFileParam param)
        {
            // Load adds no columns and clears no rows: the table must already have enough columns,
            // and new rows are appended after any existing ones.
            List<List<string>> records;
            switch (Kind(param.pathName))
            {
                case FileKind.Excel:
                    records = ReadExcel(param.pathName, param.tableName);
                    break;
                case FileKind.Access:
                    throw AccessNotSupported();
                default:
                    records = ReadText(param.pathName, param.separater);
                    break;
            }
            // An empty file, or one holding only blank lines or blank sheet rows, has no header
            // and is rejected.
            if (records.Count == 0)
            {
                throw new InvalidDataException("データがありません。");
            }

            DataTable table = param.dataTable;
            int offset = param.offsetColumns;
            // Width is the longest record, not the header, so a long data row also counts.
            // Example: with 50 columns and offset 1, a 50-field record needs 51 columns and is
            // refused before any row is added.
            int width = 0;
            foreach (List<string> record in records)
            {
                width = Math.Max(width, record.Count);
            }
            // 表の列数(項目数の上限)を超えるファイルは読まない
            if (offset + width > table.Columns.Count)
            {
                throw new InvalidDataException("項目数が多すぎます。");
            }

            // 1行目は項目名
            for (int i = 0; i < records[0].Count; i++)
            {
                // Only as many captions as the header has fields are set; later columns keep their
                // existing captions.
                table.Columns[offset + i].Caption = records[0][i];
            }
            for (int r = 1; r < records.Count; r++)
            {
                DataRow row = table.NewRow();
                // Fields are stored as strings, and columns past a short record keep their default
                // values.
                if (offset > 0)
                {
                    // 印刷対象列は未選択
                    row[0] = "False";
                }
                for (int i = 0; i < records[r].Count; i++)
                {
                    row[offset + i] = records[r][i];
                }
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// param.dataTableの内容を項目名の行に続けて区切り文字テキストで書き出します。
        /// </summary>
        public static void Save(DataFileParam param)
        {
            // Excel and Access extensions are refused before the file is opened.
            if (Kind(param.pathName) != FileKind.Text)
            {
                throw new NotSupportedException("テキスト形式(CSV/TXT)のみ書き出せます。");
            }
            DataTable table = param.dataTable;
            int offset = param.offsetColumns;

            // 項目名か値のある最後の列までを書き出す
            int last = offset - 1;
            for (int c = offset; c < table.Columns.Count; c++)
            {
                // A caption still equal to ColumnName counts as unset, since a DataColumn's
                // caption defaults to its name. Example: captions in columns 1 to 3 and a value in
                // column 5 give last = 5, and the empty column 4 is still written so fields stay
                // aligned.
                bool used = !string.IsNullOrEmpty(table.Columns[c].Caption) && table.Columns[c].Caption != table.Columns[c].ColumnName;
                foreach (DataRow row in table.Rows)
                {
                    if (used) break;
                    // The RowState check comes first because reading a deleted row's value throws,
                    // and && stops before row[c] is read.
                    used = row.RowState != DataRowState.Deleted && row[c].ToString() != string.Empty;
                }
                if (used) last = c;
            }

            // Passing false overwrites any existing file instead of appending.
            using (StreamWriter writer = new StreamWriter(param.pathName, false, TextEncoding))
            {
                List<string> fields = new List<string>();
                for (int c = offset; c <= last; c++)
                {
                    string caption = table.Columns[c].Caption;
                    // An unset caption is written as an empty header field rather than the column
                    // name.
                    fields.Add(caption == table.Columns[c].ColumnName ? string.Empty : caption);
                }
                WriteRecord(writer, fields, param.separater);
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    fields.Clear();
                    for (int c = offset; c <= last; c++)
                    {
                        fields.Add(row[c].ToString());
                    }
                    WriteRecord(writer, fields, param.separater);
                }
            }
        }

        /// <summary>
        /// ExcelのシートまたはAccessのテーブルの一覧をlistに入れます。
        /// </summary>
        public static void GetDBTableList(List<string> list, DataFileParam param)
        {
            if (Kind(param.pathName) == FileKind.Access)
            {
                throw AccessNotSupported();
            }
            // FileShare.ReadWrite lets the file open even while other handles have it open for
            // writing.
            using (FileStream stream = File.Open(param.pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                // The reader starts on the first sheet, so the do-while records that sheet's name
                // before NextResult advances. Names are appended to whatever the list already
                // holds.
                do
                {
                    list.Add(reader.Name);
                } while (reader.NextResult());
            }
        }

        private enum FileKind
        {
            Text,
            Excel,
            Access
        }

        private static FileKind Kind(string path)
        {
            // Case and surrounding spaces are ignored, and any other extension, or none, is
            // treated as text.
            string ext = Path.GetExtension(path).Trim().ToLower();
            if (ext == ".xls" || ext == ".xlsx")
            {
                return FileKind.Excel;
            }
            if (ext == ".mdb" || ext == ".accdb")
            {
                return FileKind.Access;
            }
            return FileKind.Text;
        }

        /// <summary>
        /// The exception is returned rather than thrown, so each caller writes throw and its branch
        /// visibly ends there.
        /// </summary>
        private static Exception AccessNotSupported()
        {
            return new NotSupportedException("この環境ではAccessファイルを読み込めません。");
        }

        /// <summary>
        /// 区切り文字テキストを読みます。""で囲まれた値には区切り文字、改行、""(二重引用符)を含められます。
        /// </summary>
        private static List<List<string>> ReadText(string path, char separater)
        {
            string text;
            // Passing true lets a byte order mark override Shift_JIS. The whole text is read first
            // so the parser can look one character ahead.
            using (StreamReader reader = new StreamReader(path, TextEncoding, true))
            {
                text = reader.ReadToEnd();
            }

            List<List<string>> records = new List<List<string>>();
            List<string> record = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            // lineHasData marks a line that had a separator, a quote or any character, so a line
            // of only separators or an empty quoted pair still yields a record of empty fields.
            bool lineHasData = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        // Inside quotes, a doubled quote is one literal quote. A single quote ends
                        // quoting but not the field, so text after it joins the same field.
                        if (i + 1 < text.Length && text[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                }
                else if (ch == '"')
                {
                    // A quote opens quoting anywhere, even mid-field, so ab"c,d" is read as the
                    // single field abc,d.
                    quoted = true;
                    lineHasData = true;
                }
                else if (ch == separater)
                {
                    record.Add(field.ToString());
                    field.Length = 0;
                    lineHasData = true;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // CR LF counts as one line break, and a lone CR or LF also ends the line.
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    // 空行は読み飛ばす
                    if (lineHasData || field.Length > 0)
                    {
                        record.Add(field.ToString());
                        records.Add(record);
                    }
                    record = new List<string>();
                    field.Length = 0;
                    lineHasData = false;
                }
                else
                {
                    field.Append(ch);
                    lineHasData = true;
                }
            }
            // An unclosed quote means the value ran to the end of the file, so the whole read
            // fails rather than returning partial records.
            if (quoted)
            {
                throw new InvalidDataException("引用符が閉じていません。");
            }
            // The last line needs no trailing line break to be kept.
            if (lineHasData || field.Length > 0)
            {
                record.Add(field.ToString());
                records.Add(record);
            }
            return records;
        }

        private static void WriteRecord(StreamWriter writer, List<string> fields, char separater)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                if (i > 0)
                {
                    writer.Write(separater);
                }
                string value = fields[i];
                // Only a value containing the separator, a quote or a line break is quoted, and
                // ReadText reverses this. For example, He said "hi" is written as "He said
                // ""hi""".
                if (value.IndexOf(separater) >= 0 || value.IndexOf('"') >= 0 || value.IndexOf('\r') >= 0 || value.IndexOf('\n') >= 0)
                {
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                writer.Write(value);
            }
            // Every record, including the last, ends with CR LF.
            writer.Write("\r\n");
        }

        /// <summary>
        /// Excelの指定シートを読みます。シート名が空のときは最初のシートです。
        /// </summary>
        private static List<List<string>> ReadExcel(string path, string sheetName)
        {
            List<List<string>> records = new List<List<string>>();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                // An empty name keeps the first sheet. Otherwise sheets are skipped until a name
                // matches exactly, and running out of sheets throws.
                while (!string.IsNullOrEmpty(sheetName) && reader.Name != sheetName)
                {
                    if (!reader.NextResult())
                    {
                        throw new InvalidDataException("シートが見つかりません。" + sheetName);
                    }
                }
                while (reader.Read())
                {
                    List<string> record = new List<string>();
                    bool hasData = false;
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object value = reader.GetValue(i);
                        // Null cells become empty strings, so blank cells and cells holding empty
                        // text look the same.
                        string str = (value == null) ? string.Empty : value.ToString();
                        hasData |= str != string.Empty;
                        record.Add(str);
                    }
                    // 末尾の空セルは列に数えない
                    while (record.Count > 0 && record[record.Count - 1] == string.Empty)
                    {
                        record.RemoveAt(record.Count - 1);
                    }
                    // Rows with no non-empty cell are dropped, so Load takes the first non-blank
                    // row as the header, and blank rows between data disappear.
                    if (hasData)
                    {
                        records.Add(record);
                    }
                }
            }
            return records;
        }
    }
}
