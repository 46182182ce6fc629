/*
 * Formats a message from a format string and string arguments and writes it through the shared
 * CreateLog instance, preceded by a timestamp line, filtering by trace level and swallowing any
 * exception raised while writing.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace EvvoDex.Template
{
	public static class CreateDebug
	{
        private const string SwitchName = "TraceSwith";// Swith for output trace
        private const string SwitchDescription = "Swith for output trace string. ";
		private static TraceSwitch traceSwitchValue;
        public static  TraceSwitch TraceSwitchValue { get { return traceSwitchValue; } set { traceSwitchValue = value; } }
		public static void WriteLine( TraceLevel level, string format, params string[] log )
		{
			if ( log.Length == 0 ) return;

			// The switch and the log are fetched again and the level is reset to Info on every
			// call, so a level assigned through TraceSwitchValue beforehand is not used for
			// filtering.
			traceSwitchValue = new System.Diagnostics.TraceSwitch( SwitchName, SwitchDescription );
			CreateDebug.log = CreateLog.GetInstance();
			traceSwitchValue.Level = TraceLevel.Info;
			// With Info as the ceiling, Error, Warning and Info pass and Verbose (4 > 3) is
			// dropped; Off is rejected separately.
			if ( (int)level > (int)TraceSwitchValue.Level || level == TraceLevel.Off ) return;

			Monitor.Enter(TraceSwitchValue);
			try 
			{
				string dayTime = CreateTimeNowString();
				if ( dayTime != null )
					CreateDebug.log.WriteLine( dayTime );
				string str = string.Format( format, log );
                
				CreateDebug.log.WriteLine( str );
			}
			catch ( Exception )
			{
				} // safety only
				finally
				{
				try 
				{
					Monitor.Exit(TraceSwitchValue);
				}
				catch ( Exception )
				{
					} // safety only
				}
			}

		/// <summary>
		/// Returns the local time framed as "*** yyyy/MM/dd HH:mm:ss.fff ***", or null if
		/// formatting throws, in which case WriteLine skips the timestamp line.
		/// </summary>
		private static string CreateTimeNowString()
		{
			string str = null;
			try
			{
                str =
                string.Format( "*** {0} ***", DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss.fff" ) );
			}
			catch ( ArgumentException )
			{
			} // safety only
			catch ( FormatException )
			{
			} // safety only
			return str;
		}
		private static CreateLog log = null;
	} // CreateDebug
}
