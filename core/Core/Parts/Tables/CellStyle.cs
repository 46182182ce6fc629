/*
 * Stores a cell's row, column and fill brush, and reports edits through the BeginUpdate/EndUpdate
 * pair inherited from ObjectBase. Whichever way the brush arrives (default constructor, copy,
 * deserialization or the FillStyle setter), its Changed event is hooked to Changed_EventHandler,
 * so edits made inside the brush also reach this style.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// セルの位置 (結合の起点) と塗りです。
	/// </summary>
	[Serializable]
	public class CellStyle : ObjectBase
	{
		private int _row = 0;
		private int _column = 0;
		private Brush _fillStyle;

		/// <summary>
		/// 新しいインスタンスを初期化します。塗りは透明です。
		/// </summary>
		public CellStyle()
		{
			_fillStyle = Brushes.Transparent;
			_fillStyle.Changed += this.Changed_EventHandler;
		}

		/// <summary>
		/// 指定したスタイルのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected CellStyle(CellStyle source)
			: base(source)
		{
			_row = source._row;
			_column = source._column;
			// The brush is cloned, so a copied style and its source do not share one brush.
			_fillStyle = source._fillStyle.Clone();
			_fillStyle.Changed += this.Changed_EventHandler;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected CellStyle(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_row = info.GetInt32("CellStyle_Row");
			_column = info.GetInt32("CellStyle_Column");
			_fillStyle = (Brush)info.GetValue("CellStyle_FillStyle", typeof(Brush));
			_fillStyle.Changed += this.Changed_EventHandler;
		}

		/// <summary>行を取得または設定します。</summary>
		public int Row
		{
			get { return _row; }
			set { if (value != _row) { BeginUpdate(); _row = value; EndUpdate(true); } }
		}

		/// <summary>列を取得または設定します。</summary>
		public int Column
		{
			get { return _column; }
			set { if (value != _column) { BeginUpdate(); _column = value; EndUpdate(true); } }
		}

		/// <summary>塗りを取得または設定します。</summary>
		public Brush FillStyle
		{
			get { return _fillStyle; }
			set
			{
				if (value == null)
				{
					// Rejecting null keeps _fillStyle non-null, which the Changed subscriptions
					// rely on.
					throw new ArgumentNullException();
				}
				if (value != _fillStyle)
				{
					BeginUpdate();
					// The old brush is unhooked first, so its later changes no longer reach this
					// style.
					_fillStyle.Changed -= this.Changed_EventHandler;
					_fillStyle = value;
					_fillStyle.Changed += this.Changed_EventHandler;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public CellStyle Clone()
		{
			return new CellStyle(this);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CellStyle_Row", _row);
			info.AddValue("CellStyle_Column", _column);
			info.AddValue("CellStyle_FillStyle", _fillStyle);
		}
	}
}
