/*
 * Keeps the table-wide settings: row and column counts, a border pen, an inner-line pen and a fill
 * brush. Every constructor ends with AttachStyles, so Changed_EventHandler is subscribed to all
 * three style objects. The setters keep that subscription on the current object by unsubscribing
 * the old one before storing the new one. Copy and the copy constructor clone the styles, so
 * copying does not leave two tables sharing a pen or brush.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// 表全体の設定 (行数、列数、外枠の線、罫線、塗り) です。
	/// </summary>
	[Serializable]
	public class TableInfo : ObjectBase
	{
		/// <summary>
		/// The defaults give a 3 by 3 table. RowCount and ColumnCount check no range and store any
		/// int they are given.
		/// </summary>
		private int _rowCount = 3;
		private int _columnCount = 3;
		private Pen _borderStyle;
		private Pen _lineStyle;
		private Brush _fillStyle;

		/// <summary>
		/// 3 行 3 列の新しいインスタンスを初期化します。
		/// </summary>
		public TableInfo()
		{
			// A new table gets a 1-point black border, 0.5-point black inner lines and a
			// transparent fill.
			_borderStyle = new Pen(Brushes.Black, UnitType.Point, 1);
			_lineStyle = new Pen(Brushes.Black, UnitType.Point, 0.5);
			_fillStyle = Brushes.Transparent;
			this.AttachStyles();
		}

		/// <summary>
		/// 指定した設定のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected TableInfo(TableInfo source)
			: base(source)
		{
			_rowCount = source._rowCount;
			_columnCount = source._columnCount;
			// The clones keep the new table's styles independent of the source, and AttachStyles
			// below subscribes to these clones rather than to the source's objects.
			_borderStyle = source._borderStyle.Clone();
			_lineStyle = source._lineStyle.Clone();
			_fillStyle = source._fillStyle.Clone();
			this.AttachStyles();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected TableInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_rowCount = info.GetInt32("TableInfo_RowCount");
			_columnCount = info.GetInt32("TableInfo_ColumnCount");
			_borderStyle = (Pen)info.GetValue("TableInfo_BorderStyle", typeof(Pen));
			_lineStyle = (Pen)info.GetValue("TableInfo_LineStyle", typeof(Pen));
			_fillStyle = (Brush)info.GetValue("TableInfo_FillStyle", typeof(Brush));
			// Runs only after all three styles have been read, so the handler is attached to the
			// restored objects.
			this.AttachStyles();
		}

		/// <summary>行数を取得または設定します。</summary>
		public int RowCount
		{
			get { return _rowCount; }
			set { if (value != _rowCount) { BeginUpdate(); _rowCount = value; EndUpdate(true); } }
		}

		/// <summary>列数を取得または設定します。</summary>
		public int ColumnCount
		{
			get { return _columnCount; }
			set { if (value != _columnCount) { BeginUpdate(); _columnCount = value; EndUpdate(true); } }
		}

		/// <summary>外枠の線を取得または設定します。</summary>
		public Pen BorderStyle
		{
			get { return _borderStyle; }
			set { this.SetStyle(ref _borderStyle, value); }
		}

		/// <summary>罫線を取得または設定します。</summary>
		public Pen LineStyle
		{
			get { return _lineStyle; }
			set { this.SetStyle(ref _lineStyle, value); }
		}

		/// <summary>表の塗りを取得または設定します。</summary>
		public Brush FillStyle
		{
			get { return _fillStyle; }
			set
			{
				// This is the same null check and handler swap as SetStyle, written out here
				// because SetStyle only takes a Pen field.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _fillStyle)
				{
					BeginUpdate();
					_fillStyle.Changed -= this.Changed_EventHandler;
					_fillStyle = value;
					_fillStyle.Changed += this.Changed_EventHandler;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Takes the field by ref so one routine serves both BorderStyle and LineStyle. Null throws
		/// ArgumentNullException and an equal value does nothing. Otherwise the old pen loses the
		/// handler before the new one gets it, so a replaced pen no longer reports changes to this
		/// table.
		/// </summary>
		private void SetStyle(ref Pen field, Pen value)
		{
			if (value == null)
			{
				throw new ArgumentNullException();
			}
			if (value != field)
			{
				BeginUpdate();
				field.Changed -= this.Changed_EventHandler;
				field = value;
				field.Changed += this.Changed_EventHandler;
				EndUpdate(true);
			}
		}

		private void AttachStyles()
		{
			_borderStyle.Changed += this.Changed_EventHandler;
			_lineStyle.Changed += this.Changed_EventHandler;
			_fillStyle.Changed += this.Changed_EventHandler;
		}

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public TableInfo Clone()
		{
			return new TableInfo(this);
		}

		/// <summary>
		/// 指定した設定の内容を写します。
		/// </summary>
		public override void Copy(object sender)
		{
			// Any sender that is not a TableInfo, including null, ends in InvalidCastException
			// before anything changes.
			TableInfo source = sender as TableInfo;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			this.RowCount = source.RowCount;
			this.ColumnCount = source.ColumnCount;
			// Cloning gives this table its own pens and brush, and each style setter moves the
			// handler onto the clone.
			this.BorderStyle = source.BorderStyle.Clone();
			this.LineStyle = source.LineStyle.Clone();
			this.FillStyle = source.FillStyle.Clone();
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("TableInfo_RowCount", _rowCount);
			info.AddValue("TableInfo_ColumnCount", _columnCount);
			info.AddValue("TableInfo_BorderStyle", _borderStyle);
			info.AddValue("TableInfo_LineStyle", _lineStyle);
			info.AddValue("TableInfo_FillStyle", _fillStyle);
		}
	}
}
