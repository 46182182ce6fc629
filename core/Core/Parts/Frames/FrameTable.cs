/*
 * Keeps rows of merge data for frames in a DataTable of string columns, together with the current
 * row, column and page positions. The constructor creates the control columns first and the data
 * columns after them. GetColumnIndex looks up a field name by searching the column captions.
 * Setting RowIndex also moves PageIndex, and PageIndex raises PageIndexChanged only when its value
 * really changes. AddRow fills the control columns itself and numbers each new row from the IDs
 * already present. Copy and Clone give the receiving instance its own copy of the DataTable.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// 枠に差し込むデータの表です。先頭の 3 列は制御列 (印刷対象、ID、印刷部数) で、
	/// データは DataColumnFirstIndex の列から始まります。列の表題 (Caption) がフィールド名です。
	/// </summary>
	[Serializable]
	public class FrameTable : ISerializable, IDisposable
	{
		/// <summary>
		/// 新しい表が持つデータ列の数です。
		/// </summary>
		public const int DefaultDataColumns = 64;

		private DataTable _dataTable;
		private int _rowIndex = 0;
		/// <summary>
		/// Starts on the first data column rather than on a control column.
		/// </summary>
		private int _columnIndex = ConfigSettings.FrameTable.DataColumnFirstIndex;
		private int _pageIndex = 0;

		/// <summary>
		/// 制御列と DefaultDataColumns 個のデータ列を持つ空の表を作ります。
		/// </summary>
		public FrameTable()
			: this(DefaultDataColumns)
		{
		}

		/// <summary>
		/// 制御列と指定した数のデータ列を持つ空の表を作ります。
		/// </summary>
		public FrameTable(int dataColumns)
		{
			_dataTable = new DataTable();
			int count = ConfigSettings.FrameTable.ControlColumns + dataColumns;
			for (int i = 0; i < count; i++)
			{
				// A column added with no name is given a generated name by the DataTable (Column1,
				// Column2 and so on).
				_dataTable.Columns.Add(new DataColumn(null, typeof(string)));
			}
			// Caption returns ColumnName until it is set. Without this loop, each data column
			// would report its generated name as a field name. The control columns keep that
			// generated caption.
			for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < count; i++)
			{
				_dataTable.Columns[i].Caption = string.Empty;
			}
		}

		/// <summary>
		/// シリアル化したデータから表を復元します。
		/// </summary>
		protected FrameTable(SerializationInfo info, StreamingContext context)
		{
			_dataTable = (DataTable)info.GetValue("FrameTable_DataTable", typeof(DataTable));
			_rowIndex = info.GetInt32("FrameTable_RowIndex");
			_columnIndex = info.GetInt32("FrameTable_ColumnIndex");
			_pageIndex = info.GetInt32("FrameTable_PageIndex");
		}

		#region プロパティ

		/// <summary>
		/// 表本体を取得または設定します。
		/// </summary>
		public DataTable DataTable
		{
			get { return _dataTable; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_dataTable = value;
			}
		}

		/// <summary>
		/// 指定した列・行のセルの値を取得または設定します。
		/// </summary>
		public object this[int column, int row]
		{
			// Arguments are column first, then row. Unlike GetText, there is no range check, so an
			// index outside the table throws.
			get { return _dataTable.Rows[row][column]; }
			set { _dataTable.Rows[row][column] = value; }
		}

		/// <summary>
		/// 現在の行 (データ画面で選ばれている行) を取得または設定します。設定すると PageIndex も同じ行になります。
		/// </summary>
		public int RowIndex
		{
			get { return _rowIndex; }
			set
			{
				_rowIndex = value;
				// Goes through the PageIndex property, so choosing a different row also raises
				// PageIndexChanged. The value is not checked against Rows.Count.
				this.PageIndex = value;
			}
		}

		/// <summary>
		/// 現在の列を取得または設定します。
		/// </summary>
		public int ColumnIndex
		{
			get { return _columnIndex; }
			set { _columnIndex = value; }
		}

		/// <summary>
		/// 枠に差し込む行 (ラベル、ページの番号) を取得または設定します。
		/// </summary>
		public int PageIndex
		{
			get { return _pageIndex; }
			set
			{
				// Assigning the same value again does nothing, so handlers run only on a real
				// change.
				if (value != _pageIndex)
				{
					_pageIndex = value;
					this.OnPageIndexChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 差し込む行が変わったときに発生します。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PageIndexChanged;

		/// <summary>
		/// PageIndexChanged イベントを発生させます。
		/// </summary>
		protected virtual void OnPageIndexChanged(EventArgs e)
		{
			// Copied to a local so that a handler removed on another thread between the null check
			// and the call cannot leave a null delegate.
			EventHandler handler = this.PageIndexChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 指定した列・行の値を文字列で返します。範囲外や空の値は空文字列です。
		/// </summary>
		public string GetText(int column, int row)
		{
			// Example: row -1, or column 70 on a table of 3 control and 64 data columns, both give
			// an empty string.
			if (row < 0 || row >= _dataTable.Rows.Count || column < 0 || column >= _dataTable.Columns.Count)
			{
				return string.Empty;
			}
			object value = _dataTable.Rows[row][column];
			// A cell that was never filled holds DBNull.Value, which is reported as an empty
			// string.
			return (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
		}

		/// <summary>
		/// 表題 (フィールド名) がその名前のデータ列の位置を返します。見つからなければ -1 です。
		/// </summary>
		public int GetColumnIndex(string caption)
		{
			// Returning -1 here also stops the empty captions set by the constructor from matching
			// anything.
			if (string.IsNullOrEmpty(caption))
			{
				return -1;
			}
			// Only data columns are searched. If two columns share a caption, the one further left
			// wins.
			for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < _dataTable.Columns.Count; i++)
			{
				if (_dataTable.Columns[i].Caption == caption)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// データの値を末尾の行として加えます。制御列は印刷対象 "True"、ID は連番、部数 "1" です。
		/// 値は最初のデータ列から順に入れ、列の数を超えた分は捨てます。
		/// </summary>
		public void AddRow(ArrayList values)
		{
			DataRow row = _dataTable.NewRow();
			row[ConfigSettings.FrameTable.PrintTargetColumnIndex] = bool.TrueString;
			// GetNextId scans every row, so each AddRow takes longer as the table grows.
			row[ConfigSettings.FrameTable.IdColumnIndex] = this.GetNextId().ToString();
			row[ConfigSettings.FrameTable.CopiesColumnIndex] = "1";
			if (values != null)
			{
				int column = ConfigSettings.FrameTable.DataColumnFirstIndex;
				foreach (object value in values)
				{
					// Extra values are dropped. Example: 70 values into 64 data columns keeps the
					// first 64.
					if (column >= _dataTable.Columns.Count)
					{
						break;
					}
					row[column] = value == null ? string.Empty : value.ToString();
					column++;
				}
			}
			_dataTable.Rows.Add(row);
		}

		/// <summary>
		/// Returns one more than the largest ID that parses as an integer, and 1 for an empty
		/// table. Cells that do not parse, including DBNull, are skipped. Gaps are not reused.
		/// Example: IDs "3", "x", "7" give 8.
		/// </summary>
		private int GetNextId()
		{
			int id = 0;
			foreach (DataRow row in _dataTable.Rows)
			{
				int value;
				object cell = row[ConfigSettings.FrameTable.IdColumnIndex];
				if (cell != null && int.TryParse(cell.ToString(), out value) && value > id)
				{
					id = value;
				}
			}
			return id + 1;
		}

		/// <summary>
		/// 指定した表の内容 (表の複製と位置) をこの表へ写します。
		/// </summary>
		public void Copy(FrameTable source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			DataTable old = _dataTable;
			_dataTable = source._dataTable.Copy();
			// Skips disposal when the source holds this very DataTable, which the DataTable setter
			// allows, because the source still uses it. When source is this instance, the old
			// table is the one replaced, so it is disposed.
			if (old != null && !ReferenceEquals(old, source._dataTable))
			{
				old.Dispose();
			}
			_rowIndex = source._rowIndex;
			_columnIndex = source._columnIndex;
			_pageIndex = source._pageIndex;
		}

		/// <summary>
		/// この表の複製 (表の中身も複製) を作ります。イベントの登録は写しません。
		/// </summary>
		public FrameTable Clone()
		{
			// Built with no data columns, because Copy replaces this table right away and disposes
			// it.
			FrameTable table = new FrameTable(0);
			table.Copy(this);
			return table;
		}

		/// <summary>
		/// 表を解放します。
		/// </summary>
		public void Dispose()
		{
			if (_dataTable != null)
			{
				_dataTable.Dispose();
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Stores the whole DataTable under one key, next to the three positions.
			info.AddValue("FrameTable_DataTable", _dataTable);
			info.AddValue("FrameTable_RowIndex", _rowIndex);
			info.AddValue("FrameTable_ColumnIndex", _columnIndex);
			info.AddValue("FrameTable_PageIndex", _pageIndex);
		}

		#endregion
	}
}
