/*
 * Exception for printing failures that carries one of the ErrorCode values. The message is
 * optional; without one, the default message of the base Exception applies.
 */
using System;

namespace EvvoDex.Template.Printing
{
	public class PrintCommonExeption : Exception
	{
		public enum ErrorCode
		{
			Error_RecordRangeOver,
			Error_RecordNotInputed,
			Error_PaperLandscape,
			Error_ContinuePrintStartIndex,
			Error_ContinuePrintStartForm,
			Error_NotSelectedForm,
			Error_NotSetCopies,
			Error_RecordRangeInvalide,
			Error_OnlyCopiesSetPrint,
			Error_NotSetCopiesRecordExist,
			Error_NotExistPrintTarget,
			Error_NotPrintableRecordFromDB,
			Error_SomePrintableRecordFromDB,
			Error_NotPrintableData,
			Error_SameDataNotPrintable,
		}

		ErrorCode errorCodeValue;

		/// <summary>
		/// The code stays public and settable, so a handler can read or replace it after
		/// construction.
		/// </summary>
		public ErrorCode ErrorCodeValue
		{
			get { return errorCodeValue; }
			set { errorCodeValue = value; }
		}

		public PrintCommonExeption( ErrorCode _errorCode ) : base()
		{
			this.ErrorCodeValue = _errorCode;
		}

		public PrintCommonExeption( string message, ErrorCode errorCode ) : base( message )
		{
			this.ErrorCodeValue = errorCode;
		}
	}
}
