/*
 * Prints a date and time in a frame. The moment is a fixed value, the current time, or the current
 * time shifted by years, months and days. Value picks the moment from those settings and reads the
 * clock on each access, and Text formats it with Format and the current culture. Render draws that
 * text itself, using the font, frame and shadow of a TextBase internal part, and then draws the
 * frame's stroke. For any other internal part it falls back to the base render.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Core.Parts.Frames
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 日付の決め方です。
	/// </summary>
	public enum DateTimeSpecified
	{
		/// <summary>指定した日時。</summary>
		Fixed = 0,
		/// <summary>印字する時点の日時。</summary>
		Current = 1,
		/// <summary>印字する時点の日時に年・月・日のずれを加えた日時。</summary>
		Offset = 2,
	}

	/// <summary>
	/// 日付を印字する枠です。内部要素 (文字) のフォントと文字枠で描きます。
	/// </summary>
	[Serializable]
	public class DateBase : NumberBase
	{
		private DateTime _dateTime;
		private DateTimeSpecified _dateTimeSpecified = DateTimeSpecified.Current;
		private int _offsetYears = 0;
		private int _offsetMonths = 0;
		private int _offsetDays = 0;
		/// <summary>
		/// The default is the culture's long date pattern at the time the instance is created.
		/// </summary>
		private string _format = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;

		/// <summary>
		/// DateBase クラスの新しいインスタンスを初期化します。指定日時は今日です。
		/// </summary>
		public DateBase()
		{
			DateTime now = DateTime.Now;
			// The value is rebuilt from its components so that the sub-second part of the current
			// time is dropped.
			_dateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
		}

		/// <summary>
		/// 指定した枠のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected DateBase(DateBase source)
			: base(source)
		{
			_dateTime = source._dateTime;
			_dateTimeSpecified = source._dateTimeSpecified;
			_offsetYears = source._offsetYears;
			_offsetMonths = source._offsetMonths;
			_offsetDays = source._offsetDays;
			_format = source._format;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected DateBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// new DateTime(ticks) gives DateTimeKind.Unspecified, so the original kind is not
			// restored.
			_dateTime = new DateTime(info.GetInt64("DateBase_DateTime"));
			_dateTimeSpecified = (DateTimeSpecified)info.GetInt32("DateBase_DateTimeSpecified");
			_offsetYears = info.GetInt32("DateBase_OffsetYears");
			_offsetMonths = info.GetInt32("DateBase_OffsetMonths");
			_offsetDays = info.GetInt32("DateBase_OffsetDays");
			_format = info.GetString("DateBase_Format");
		}

		#region プロパティ

		/// <summary>指定日時を取得または設定します。</summary>
		[Browsable(false)]
		public virtual DateTime DateTime
		{
			get { return _dateTime; }
			set { if (value != _dateTime) { BeginUpdate(); _dateTime = value; EndUpdate(true); } }
		}

		/// <summary>日付の決め方を取得または設定します。</summary>
		[Browsable(false)]
		public virtual DateTimeSpecified DateTimeSpecified
		{
			get { return _dateTimeSpecified; }
			set { if (value != _dateTimeSpecified) { BeginUpdate(); _dateTimeSpecified = value; EndUpdate(true); } }
		}

		/// <summary>年のずれを取得または設定します。</summary>
		[Browsable(false)]
		public virtual int OffsetYears
		{
			get { return _offsetYears; }
			set { if (value != _offsetYears) { BeginUpdate(); _offsetYears = value; EndUpdate(true); } }
		}

		/// <summary>月のずれを取得または設定します。</summary>
		[Browsable(false)]
		public virtual int OffsetMonths
		{
			get { return _offsetMonths; }
			set { if (value != _offsetMonths) { BeginUpdate(); _offsetMonths = value; EndUpdate(true); } }
		}

		/// <summary>日のずれを取得または設定します。</summary>
		[Browsable(false)]
		public virtual int OffsetDays
		{
			get { return _offsetDays; }
			set { if (value != _offsetDays) { BeginUpdate(); _offsetDays = value; EndUpdate(true); } }
		}

		/// <summary>日時の書式 (DateTime.ToString の書式) を取得または設定します。</summary>
		[Browsable(false)]
		public virtual string Format
		{
			get { return _format; }
			set { value = value ?? string.Empty; if (value != _format) { BeginUpdate(); _format = value; EndUpdate(true); } }
		}

		/// <summary>
		/// 印字する日時を取得します。
		/// </summary>
		[Browsable(false)]
		public DateTime Value
		{
			get
			{
				switch (_dateTimeSpecified)
				{
					case DateTimeSpecified.Fixed:
						return _dateTime;
					case DateTimeSpecified.Offset:
						// Years are added first, then months, then days. AddYears and AddMonths
						// clamp to the last day of the target month, so near the end of a month
						// the result can differ from adding the days first.
						return DateTime.Now.AddYears(_offsetYears).AddMonths(_offsetMonths).AddDays(_offsetDays);
					// This branch also covers any value not named in the enum, such as an unknown
					// int read during deserialization.
					default:
						return DateTime.Now;
				}
			}
		}

		/// <summary>
		/// 印字する文字列を取得します。
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			get
			{
				try
				{
					// An empty format yields the general pattern. A format string that DateTime
					// rejects throws FormatException.
					return this.Value.ToString(_format, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
					// Falls back to the culture's default format. Value is read again here, so in
					// the clock-based modes the moment can differ slightly from the one in the
					// failed attempt.
					return this.Value.ToString(CultureInfo.CurrentCulture);
				}
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 内部要素 (文字) のフォント・文字枠・影で日付を描きます。
		/// </summary>
		public override void Render(object drawingObject)
		{
			TextBase text = this.InternalParts as TextBase;
			if (text == null)
			{
				base.Render(drawingObject);
				return;
			}
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			// Only the internal part's settings are used. The internal part itself is not
			// rendered; the frame's own Text is drawn instead.
			drawing.DrawText(this.Bounds, this.Text, text.Frame, text.Font, text.Shadow);
			drawing.EndDraw();
			// The stroke is drawn after EndDraw because RenderStroke opens its own
			// BeginDraw/EndDraw pair.
			this.RenderStroke(drawingObject);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new DateBase(this);
		}

		/// <summary>
		/// 指定した枠の内容をこの枠へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			DateBase source = sender as DateBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// The setters are used, so each field raises its own nested update only when its value
			// differs.
			this.DateTime = source.DateTime;
			this.DateTimeSpecified = source.DateTimeSpecified;
			this.OffsetYears = source.OffsetYears;
			this.OffsetMonths = source.OffsetMonths;
			this.OffsetDays = source.OffsetDays;
			this.Format = source.Format;
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Mono の SoapFormatter は ISerializable の DateTime を読めないので Ticks で保存します。
			info.AddValue("DateBase_DateTime", _dateTime.Ticks);
			info.AddValue("DateBase_DateTimeSpecified", (int)_dateTimeSpecified);
			info.AddValue("DateBase_OffsetYears", _offsetYears);
			info.AddValue("DateBase_OffsetMonths", _offsetMonths);
			info.AddValue("DateBase_OffsetDays", _offsetDays);
			info.AddValue("DateBase_Format", _format);
		}

		#endregion
	}
}
