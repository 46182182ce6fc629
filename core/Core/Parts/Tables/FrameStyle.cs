/*
 * Stores one cell edge as a pen plus a FrameType, defaulting to a black 0.5 point pen of type
 * InnerLine. The pen's Changed event is hooked to Changed_EventHandler in every constructor and in
 * the LineStyle setter, so edits inside the pen reach this style, and copies clone the pen rather
 * than sharing it.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// セルの一辺の線とその種類です。
	/// </summary>
	[Serializable]
	public class FrameStyle : ObjectBase
	{
		private Pen _lineStyle;
		private FrameType _frameType = FrameType.InnerLine;

		/// <summary>
		/// 罫線 (黒の細線) の新しいインスタンスを初期化します。
		/// </summary>
		public FrameStyle()
		{
			_lineStyle = new Pen(Brushes.Black, UnitType.Point, 0.5);
			_lineStyle.Changed += this.Changed_EventHandler;
		}

		/// <summary>
		/// 指定したスタイルのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected FrameStyle(FrameStyle source)
			: base(source)
		{
			_lineStyle = source._lineStyle.Clone();
			_lineStyle.Changed += this.Changed_EventHandler;
			_frameType = source._frameType;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected FrameStyle(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Keys must match those in GetObjectData; the frame type is stored as an int.
			_lineStyle = (Pen)info.GetValue("FrameStyle_LineStyle", typeof(Pen));
			_lineStyle.Changed += this.Changed_EventHandler;
			_frameType = (FrameType)info.GetInt32("FrameStyle_FrameType");
		}

		/// <summary>線を取得または設定します。</summary>
		public Pen LineStyle
		{
			get { return _lineStyle; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _lineStyle)
				{
					BeginUpdate();
					// The old pen is unhooked before it is replaced, so it stops reporting to this
					// style; the null check above keeps the pen non-null.
					_lineStyle.Changed -= this.Changed_EventHandler;
					_lineStyle = value;
					_lineStyle.Changed += this.Changed_EventHandler;
					EndUpdate(true);
				}
			}
		}

		/// <summary>線の種類を取得または設定します。</summary>
		public FrameType FrameType
		{
			get { return _frameType; }
			set { if (value != _frameType) { BeginUpdate(); _frameType = value; EndUpdate(true); } }
		}

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public FrameStyle Clone()
		{
			return new FrameStyle(this);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("FrameStyle_LineStyle", _lineStyle);
			info.AddValue("FrameStyle_FrameType", (int)_frameType);
		}
	}
}
