/*
 * Supplies the text for a frame's internal part, taken either from a data table column or from a
 * stored string. The table reference is not serialized and is shared by copies. ColumnName and
 * ColumnIndex are kept in step through the table whenever a table is present, and the FrameTable
 * setter resolves the index again from the name. Render calls UpdateData before the base render,
 * so on every draw the internal part receives the prefix, the value for the table's current
 * PageIndex and the suffix.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// データ表 (FrameTable) の列に結び付く枠です。
	/// 描画のたびに、結び付いた列の現在の行 (FrameTable.PageIndex) の値に接頭・接尾文字を付けて
	/// 内部要素へ渡します。列に結び付いていない枠は Text に持つ文字列を使います。
	/// </summary>
	[Serializable]
	public class DataFrame : FrameBase
	{
		/// <summary>
		/// This field is not serialized, so a deserialized frame has no table until the FrameTable
		/// property is assigned.
		/// </summary>
		[NonSerialized]
		private FrameTable _frameTable;
		private string _columnName = string.Empty;
		/// <summary>
		/// -1 means no column. IsBound also rejects indexes below DataColumnFirstIndex and indexes
		/// at or past the table's column count.
		/// </summary>
		private int _columnIndex = -1;
		private string _prefixText = string.Empty;
		private string _suffixText = string.Empty;
		private string _text = string.Empty;

		/// <summary>
		/// DataFrame クラスの新しいインスタンスを初期化します。
		/// </summary>
		public DataFrame()
		{
		}

		/// <summary>
		/// 指定した枠のコピーを表す新しいインスタンスを初期化します。データ表は共有します。
		/// </summary>
		protected DataFrame(DataFrame source)
			: base(source)
		{
			_frameTable = source._frameTable;
			_columnName = source._columnName;
			_columnIndex = source._columnIndex;
			_prefixText = source._prefixText;
			_suffixText = source._suffixText;
			_text = source._text;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。データ表は文書が持つので、読み込んだ後に設定します。
		/// </summary>
		protected DataFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_columnName = info.GetString("DataFrame_ColumnName");
			_columnIndex = info.GetInt32("DataFrame_ColumnIndex");
			_prefixText = info.GetString("DataFrame_PrefixText");
			_suffixText = info.GetString("DataFrame_SuffixText");
			_text = info.GetString("DataFrame_Text");
		}

		#region プロパティ

		/// <summary>
		/// 差し込むデータ表を取得または設定します。列名が決まっていれば列の位置を表から求め直します。
		/// </summary>
		[Browsable(false)]
		public virtual FrameTable FrameTable
		{
			get { return _frameTable; }
			set
			{
				_frameTable = value;
				if (_frameTable != null && !string.IsNullOrEmpty(_columnName))
				{
					// If the name is not found (a negative result), the previously stored index is
					// kept. This setter does not call BeginUpdate/EndUpdate.
					int index = _frameTable.GetColumnIndex(_columnName);
					if (index >= 0)
					{
						_columnIndex = index;
					}
				}
			}
		}

		/// <summary>
		/// 結び付く列の名前 (列の表題) を取得または設定します。空文字列は結び付きなしです。
		/// </summary>
		[Browsable(false)]
		public virtual string ColumnName
		{
			get { return _columnName; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (value != _columnName)
				{
					BeginUpdate();
					_columnName = value;
					// Without a table, the name is stored with index -1 and resolved later by the
					// FrameTable setter.
					_columnIndex = (value.Length == 0 || _frameTable == null) ? -1 : _frameTable.GetColumnIndex(value);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 結び付く列の位置 (データ表の列番号、-1 は結び付きなし) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual int ColumnIndex
		{
			get { return _columnIndex; }
			set
			{
				if (value != _columnIndex)
				{
					BeginUpdate();
					_columnIndex = value;
					// The name follows the index only for data columns. For control columns 0 to
					// 2, for out-of-range values and when there is no table, the old name is left
					// as it is.
					if (_frameTable != null && value >= ConfigSettings.FrameTable.DataColumnFirstIndex && value < _frameTable.DataTable.Columns.Count)
					{
						_columnName = _frameTable.DataTable.Columns[value].Caption;
					}
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 値の前に付ける文字列を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual string PrefixText
		{
			get { return _prefixText; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (value != _prefixText)
				{
					BeginUpdate();
					_prefixText = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 値の後に付ける文字列を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual string SuffixText
		{
			get { return _suffixText; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (value != _suffixText)
				{
					BeginUpdate();
					_suffixText = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 列に結び付いているかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsBound
		{
			get
			{
				// The control columns (print target, ID, copies) are at indexes 0 to 2 and
				// DataColumnFirstIndex is 3, so a frame can bind only to column 3 or later.
				return _frameTable != null
					&& _columnIndex >= ConfigSettings.FrameTable.DataColumnFirstIndex
					&& _columnIndex < _frameTable.DataTable.Columns.Count;
			}
		}

		/// <summary>
		/// 枠の値 (接頭・接尾文字なし) を取得または設定します。
		/// 列に結び付いていれば、その列の現在の行の値です。設定した文字列は結び付きがないときに使います。
		/// </summary>
		[Browsable(false)]
		public virtual string Text
		{
			get
			{
				if (this.IsBound)
				{
					// The value is read from the table on every access, so the result changes as
					// PageIndex moves between rows. _text is ignored while the frame is bound.
					return _frameTable.GetText(_columnIndex, _frameTable.PageIndex);
				}
				return _text;
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if (value != _text)
				{
					BeginUpdate();
					_text = value;
					EndUpdate(true);
				}
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 接頭・接尾文字を付けた値を内部要素へ渡します。
		/// </summary>
		protected void UpdateData()
		{
			PartsBase internalParts = this.InternalParts;
			if (internalParts != null)
			{
				// Example: the prefix "No.", the value "12" and an empty suffix give "No.12".
				// Nothing is passed when there is no internal part.
				internalParts.Data = _prefixText + this.Text + _suffixText;
			}
		}

		/// <summary>
		/// 画像の枠で、現在の値から画像を読み込み直します。
		/// </summary>
		public void UpdateImageSource()
		{
			this.UpdateData();
		}

		/// <summary>
		/// 現在の値 (列に結び付いていなければ Text) を内部要素へ渡してから描画します。
		/// マクロの内部要素は、渡されたときにその時点のフィールドの値で式を計算し直します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			this.UpdateData();
			base.Render(drawingObject);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new DataFrame(this);
		}

		/// <summary>
		/// 指定した枠の内容をこの枠へ写します。データ表は共有します。
		/// </summary>
		public override void Copy(object sender)
		{
			DataFrame source = sender as DataFrame;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// The fields are assigned directly, so the index is not resolved again, and the shared
			// table comes along with them.
			_frameTable = source._frameTable;
			_columnName = source._columnName;
			_columnIndex = source._columnIndex;
			_prefixText = source._prefixText;
			_suffixText = source._suffixText;
			_text = source._text;
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("DataFrame_ColumnName", _columnName);
			// Both the name and the index are saved. After loading, assigning FrameTable resolves
			// the index again from the name.
			info.AddValue("DataFrame_ColumnIndex", _columnIndex);
			info.AddValue("DataFrame_PrefixText", _prefixText);
			info.AddValue("DataFrame_SuffixText", _suffixText);
			info.AddValue("DataFrame_Text", _text);
		}

		#endregion
	}
}
