/*
 * Turns a DateTime into preview text driven by a MacroWizardDaytimeCalcInfo. Letters in
 * OutputFormat choose which of year, month, day, hour, minute and second appear, and flags choose
 * zero padding, kanji unit suffixes and Japanese era years. CreatePreviewString clears the six
 * unit fields, fills each one through GetFormatedUnitString, then joins them either with
 * separators fitted to the chosen units or, when OutputFormatFlag is off, into a fixed full-length
 * shape. The unit fields are scratch state shared between these steps, and the info object's flags
 * are briefly overwritten during a call.
 */
using System;
using System.Globalization;

namespace EvvoDex.Template.MacroWizard
{
	internal class MacroWizardMakePreviewString
	{
		private MacroWizardDaytimeCalcInfo fDaytimeCalcInfo = null;
		public MacroWizardDaytimeCalcInfo DaytimeCalcInfo
		{
			set{ fDaytimeCalcInfo = value; }
			get { return fDaytimeCalcInfo; }
		}

		/// <summary>
		/// 書式エリアの各データ
		/// </summary>
		private string fYearString;
		private string fMonthString;
		private string fDayString;
		private string fHourString;
		private string fMinuteString;
		private string fSecondString;

		public MacroWizardMakePreviewString(MacroWizardDaytimeCalcInfo info)
		{
			fDaytimeCalcInfo = info;
		}

		/// <summary>
		/// プレビュー文字列を生成する。
		/// 注意：　生成側で必要なフォーマット処理はこの関数の呼び出し側のみで行う
		///         ここで行うのは書式の指定に合わせた日時を出力するだけ
		/// </summary>
		/// <param name="dateTime">対象となる日時</param>
		/// <param name="daytimeString">生成したの文字の参照渡し</param>
		/// <returns></returns>
		public bool CreatePreviewString(DateTime dateTime, ref string daytimeString)
		{
			// Clearing first matters because the join steps treat a null field as a unit that is
			// absent from the format, so a value left from an earlier call would otherwise
			// reappear.
			ResetDayTimeField();

			//常に無効なら書式設定無効で出力するのと同じ結果
			bool backZeroAdd = fDaytimeCalcInfo.ZeroAddDisplay;
			bool backKanji = fDaytimeCalcInfo.KanjiDisplay;
			bool backJapanCalender = fDaytimeCalcInfo.JapaneseCalendarDisplay;

			//無効なら書式設定無効
			if (!fDaytimeCalcInfo.OutputFormatFlag)
			{
				fDaytimeCalcInfo.ZeroAddDisplay = true;
				fDaytimeCalcInfo.KanjiDisplay = false;
				fDaytimeCalcInfo.JapaneseCalendarDisplay = false;
			}

			// If any unit step fails, the method returns false at once and daytimeString has not
			// yet been touched.
			if(!GetFormatedUnitString(DAY_AND_TIME.YEAR, dateTime))return false;
			if(!GetFormatedUnitString(DAY_AND_TIME.MONTH, dateTime))return false;
			if(!GetFormatedUnitString(DAY_AND_TIME.DAY, dateTime))return false;
			if(!GetFormatedUnitString(DAY_AND_TIME.HOUR, dateTime))return false;
			if(!GetFormatedUnitString(DAY_AND_TIME.MINUTE, dateTime))return false;
			if(!GetFormatedUnitString(DAY_AND_TIME.SECOND, dateTime))return false;

			// The unformatted branch reads daytimeString as input and parses it to fill units
			// absent from OutputFormat, so the caller must pass parseable date text in that case.
			if(fDaytimeCalcInfo.OutputFormatFlag)
				GetFormatedAllString(ref daytimeString);
			else
				GetNonFormatedAllString(ref daytimeString);

			if (!fDaytimeCalcInfo.OutputFormatFlag)
			{
				//無効なら設定を再設定
				fDaytimeCalcInfo.ZeroAddDisplay = backZeroAdd;
				fDaytimeCalcInfo.KanjiDisplay = backKanji;
				fDaytimeCalcInfo.JapaneseCalendarDisplay = backJapanCalender;
			}

			return true;
		}
		private void ResetDayTimeField()
		{
			fYearString = null;
			fMonthString = null;
			fDayString = null;
			fHourString = null;
			fMinuteString = null;
			fSecondString = null;
		}

		/// <summary>
		/// 日時ごとの項目を文字列にして取得する
		/// </summary>
		/// <param name="dayTimeType">日時の項目</param>
		/// <param name="dateTime">データベースから取得した日付</param>
		/// <returns></returns>
		private bool GetFormatedUnitString(DAY_AND_TIME dayTimeType, DateTime dateTime)
		{
			try
			{
				switch (dayTimeType)
				{
					case DAY_AND_TIME.YEAR:
						// IndexOf is case-sensitive here, so M selects the month and m the minute.
						// D4 pads a year such as 987 to 0987.
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("y") != -1)
						{
							if (fDaytimeCalcInfo.ZeroAddDisplay)
								fYearString = string.Format("{0:D4}", dateTime.Year);//ゼロ付きで出力
							else
								fYearString = string.Format("{0}", dateTime.Year);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fYearString += "年";
							// The era form replaces the year text built above, suffix included,
							// with era name plus year and 年, padded to two digits for ggyy.
							if (fDaytimeCalcInfo.JapaneseCalendarDisplay)
							{
								CultureInfo stCulture = new CultureInfo("ja-JP",true);
								stCulture.DateTimeFormat.Calendar = new JapaneseCalendar();
								if (fDaytimeCalcInfo.ZeroAddDisplay)
									fYearString = dateTime.ToString("ggyy年", stCulture);//ゼロ付きで出力
								else
									fYearString = dateTime.ToString("ggy年", stCulture);//ゼロ無しで出力
							}
						}
						break;
					case DAY_AND_TIME.MONTH:
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("M") != -1)
						{
							if (fDaytimeCalcInfo.ZeroAddDisplay) 
								fMonthString = string.Format("{0:D2}", dateTime.Month);//ゼロ付きで出力
							else
								fMonthString = string.Format("{0}", dateTime.Month);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fMonthString += "月";
						}
						break;
					case DAY_AND_TIME.DAY:
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("d") != -1)
						{
							if (fDaytimeCalcInfo.ZeroAddDisplay) 
								fDayString = string.Format("{0:D2}", dateTime.Day);//ゼロ付きで出力
							else
								fDayString = string.Format("{0}", dateTime.Day);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fDayString += "日";
						}
						break;
					case DAY_AND_TIME.HOUR:
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("H") != -1
							|| fDaytimeCalcInfo.OutputFormat.IndexOf("h") != -1)
						{
							//時(12) 12時間制表示に
							if (fDaytimeCalcInfo.OutputFormatFlag && fDaytimeCalcInfo.OutputFormat.IndexOf("h") != -1
								&& dateTime.Hour > 12)
								dateTime = dateTime.AddHours(-12);

							if (fDaytimeCalcInfo.ZeroAddDisplay) 
								fHourString = string.Format("{0:D2}", dateTime.Hour);//ゼロ付きで出力
							else
								fHourString = string.Format("{0}", dateTime.Hour);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fHourString += "時";
						}
						break;
					case DAY_AND_TIME.MINUTE:
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("m") != -1)
						{
							if (fDaytimeCalcInfo.ZeroAddDisplay) 
								fMinuteString = string.Format("{0:D2}", dateTime.Minute);//ゼロ付きで出力
							else
								fMinuteString = string.Format("{0}", dateTime.Minute);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fMinuteString += "分";
						}
						break;
					case DAY_AND_TIME.SECOND:
						if (fDaytimeCalcInfo.OutputFormat.IndexOf("s") != -1)
						{
							if (fDaytimeCalcInfo.ZeroAddDisplay) 
								fSecondString = string.Format("{0:D2}", dateTime.Second);//ゼロ付きで出力
							else
								fSecondString = string.Format("{0}", dateTime.Second);//ゼロ無しで出力
							if (fDaytimeCalcInfo.KanjiDisplay)fSecondString += "秒";
						}
						break;
					default:
						return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 書式分の文字列の付け加え
		/// </summary>
		/// <param name="daytimeString"></param>
		/// <returns></returns>
		private bool GetFormatedAllString(ref string daytimeString)
		{
			//受け取った文字列は長さがゼロの文字で初期化する
			daytimeString = string.Empty;

			//漢字の時は 年月日時分秒の書式なので
			if (fYearString != null && fMonthString != null && !fDaytimeCalcInfo.KanjiDisplay)
			{
				// A separator is added only when the next unit is also present, so with the month
				// absent the year runs straight into the day text. With kanji on, the suffixes
				// already divide the units.
				fYearString += "/";
			}
			daytimeString = daytimeString + fYearString;
			if (fMonthString != null && fDayString != null && !fDaytimeCalcInfo.KanjiDisplay)
			{
				fMonthString += "/";
			}
			daytimeString = daytimeString + fMonthString;
			// The space between day and hour is added even with kanji on, leaving a gap between 日
			// and the hour text.
			if (fDayString != null && fHourString != null)
			{
				fDayString += " ";
			}
			daytimeString = daytimeString + fDayString;
			if (fHourString != null && fMinuteString != null && !fDaytimeCalcInfo.KanjiDisplay)
			{
				fHourString += ":";
			}
			daytimeString = daytimeString + fHourString;
			//漢字の時は 年月日時分秒の書式なので
			if (fMinuteString != null && fSecondString != null && !fDaytimeCalcInfo.KanjiDisplay)
			{
				fMinuteString += ":";
			}
			// Null fields concatenate as empty strings, so absent units simply drop out of the
			// result.
			daytimeString = daytimeString + fMinuteString + fSecondString;

			return true;
		}

		/// <summary>
		/// データから渡された文字列を取得してフォーマットされる文字に変換
		/// </summary>
		/// <param name="daytimeString">変換する前の文字の入った文字列（変換したって事で受け取って下さい）</param>
		/// <returns>成功しなかった場合はfalse</returns>
		/// <remarks>
		///		取得される文字は、必ず日時の項目には yyyy/MM/dd HH:mm:ss 方式の書式
		///		で入ってくること。
		/// </remarks>
		private bool GetNonFormatedAllString(ref string daytimeString)
		{
			try
			{
				// The text parsed is the incoming daytimeString, not the DateTime given to
				// CreatePreviewString. Units already filled from that DateTime keep their values,
				// and only the absent ones come from the parsed text.
				DateTime dateTime = DateTime.Parse(daytimeString);

				if (fYearString == null)
					fYearString = string.Format("{0:D4}", dateTime.Year);
				if (fMonthString == null)
					fMonthString = string.Format("{0:D2}", dateTime.Month);
				if (fDayString == null)
					fDayString = string.Format("{0:D2}", dateTime.Day);
				if (fHourString == null)
					fHourString = string.Format("{0:D2}", dateTime.Hour);
				if (fMinuteString == null)
					fMinuteString = string.Format("{0:D2}", dateTime.Minute);
				if (fSecondString == null)
					fSecondString = string.Format("{0:D2}", dateTime.Second);

				//日時もそれぞれの文字の後に "/" または " " または ":" をつける
				fYearString += "/";
				fMonthString += "/";
				fDayString += " ";
				fHourString += ":";
				fMinuteString += ":";

				//日時の項目を作る　時、分、秒が　ブランクの場合は文字が入っていないので
				//問題なくこのまま。
				daytimeString = fYearString + fMonthString + fDayString +
					fHourString + fMinuteString + fSecondString;

				//書式を取得していない文字なので ".0000000" をつける
				daytimeString = daytimeString + ".0000000";
			}
			catch(Exception)
			{
				// On a parse failure, daytimeString is left exactly as it was passed in.
				return false;
			}

			return true;
		}

	}
}
