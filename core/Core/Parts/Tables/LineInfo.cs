/*
 * Holds the two end points of one table rule, relative to the table's top-left corner, as an
 * ObjectBase that can be cloned and serialized. Each setter changes its point only when the new
 * value differs, inside BeginUpdate/EndUpdate(true), and the copy constructor and the
 * serialization pair handle the same two fields.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// 表の罫線一本の位置 (表の左上からの相対位置) です。
	/// </summary>
	[Serializable]
	public class LineInfo : ObjectBase
	{
		/// <summary>
		/// Both points start as PointD.Empty until they are set.
		/// </summary>
		private PointD _startPoint = PointD.Empty;
		private PointD _endPoint = PointD.Empty;

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public LineInfo()
		{
		}

		/// <summary>
		/// 指定した罫線のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected LineInfo(LineInfo source)
			: base(source)
		{
			_startPoint = source._startPoint;
			_endPoint = source._endPoint;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected LineInfo(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetValue throws when a key is missing, so these names must match the ones written in
			// GetObjectData.
			_startPoint = (PointD)info.GetValue("LineInfo_StartPoint", typeof(PointD));
			_endPoint = (PointD)info.GetValue("LineInfo_EndPoint", typeof(PointD));
		}

		/// <summary>始点を取得または設定します。</summary>
		public PointD StartPoint
		{
			get { return _startPoint; }
			// An equal value returns at once, so assigning the same point again starts no update.
			set { if (value != _startPoint) { BeginUpdate(); _startPoint = value; EndUpdate(true); } }
		}

		/// <summary>終点を取得または設定します。</summary>
		public PointD EndPoint
		{
			get { return _endPoint; }
			set { if (value != _endPoint) { BeginUpdate(); _endPoint = value; EndUpdate(true); } }
		}

		/// <summary>
		/// 複製を作ります。
		/// </summary>
		public LineInfo Clone()
		{
			return new LineInfo(this);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("LineInfo_StartPoint", _startPoint);
			info.AddValue("LineInfo_EndPoint", _endPoint);
		}
	}
}
