#region Using Directives
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
#endregion

namespace EvvoDex.Template.Printing
{
	/// <summary>
	/// usage of PInvoke class: /// unmanaged WIN32 printing API
	/// </summary>
	public class Win32Print
	{
		/// <summary>
		/// FormatMessage flag: look up the message in the system message table.
		/// </summary>
		private const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		/// <summary>
		/// Method 
		/// </summary>
		private static string Method = string.Empty;

		/// <summary>
		/// pName
		/// </summary>
		public static string pName = string.Empty;

		/// <summary>
		/// Device capability indexes for GetDeviceCaps.
		/// </summary>
		[FlagsAttribute()]
		public enum DeviceCapsCommands
		{
			/// <summary>
			/// DriverVersion
			/// </summary>
			DRIVERVERSION = 0,		// Device driver version
			/// <summary>
			/// Technology
			/// </summary>
			TECHNOLOGY = 2,			// Device classification
			/// <summary>
			/// HorzSize
			/// </summary>
			HORZSIZE = 4,			// Horizontal size in millimeters
			/// <summary>
			/// VertSize
			/// </summary>
			VERTSIZE = 6,			// Vertical size in millimeters
			/// <summary>
			/// HorzRes
			/// </summary>
			HORZRES = 8,			// Horizontal width in pixels
			/// <summary>
			/// VertRes
			/// </summary>
			VERTRES = 10,			// Vertical height in pixels
			/// <summary>
			/// BitsPixel
			/// </summary>
			BITSPIXEL = 12,			// Number of bits per pixel
			/// <summary>
			/// Planes
			/// </summary>
			PLANES = 14,			// Number of planes
			/// <summary>
			/// NumBrushes
			/// </summary>
			NUMBRUSHES = 16,		// Number of brushes the device has
			/// <summary>
			/// NumPens
			/// </summary>
			NUMPENS = 18,			// Number of pens the device has
			/// <summary>
			/// NumMarkers
			/// </summary>
			NUMMARKERS = 20,		// Number of markers the device has
			/// <summary>
			/// NumFonts
			/// </summary>
			NUMFONTS = 22,			// Number of fonts the device has
			/// <summary>
			/// NumColors
			/// </summary>
			NUMCOLORS = 24,			// Number of colors the device supports
			/// <summary>
			/// PdeviceSize
			/// </summary>
			PDEVICESIZE = 26,		// Size required for device descriptor
			/// <summary>
			/// CurveCaps
			/// </summary>
			CURVECAPS = 28,			// Curve capabilities
			/// <summary>
			/// LineCaps
			/// </summary>
			LINECAPS = 30,			// Line capabilities
			/// <summary>
			/// PolygonalCaps
			/// </summary>
			POLYGONALCAPS = 32,		// Polygonal capabilities
			/// <summary>
			/// TextCaps
			/// </summary>
			TEXTCAPS = 34,			// Text capabilities
			/// <summary>
			/// ClipCaps
			/// </summary>
			CLIPCAPS = 36,			// Clipping capabilities
			/// <summary>
			/// RasterCaps
			/// </summary>
			RASTERCAPS = 38,		// Bitblt capabilities
			/// <summary>
			/// AspectX
			/// </summary>
			ASPECTX = 40,			// Length of the X leg
			/// <summary>
			/// AspectY
			/// </summary>
			ASPECTY = 42,			// Length of the Y leg
			/// <summary>
			/// AspectXY
			/// </summary>
			ASPECTXY = 44,			// Length of the hypotenuse
			/// <summary>
			/// LogpixelsX
			/// </summary>
			LOGPIXELSX = 88,		// Logical pixels/inch in X
			/// <summary>
			/// LogpixelsY
			/// </summary>
			LOGPIXELSY = 90,		// Logical pixels/inch in Y
			/// <summary>
			/// SizePalette
			/// </summary>
			SIZEPALETTE = 104,		// Number of entries in physical palette
			/// <summary>
			/// NumReserved
			/// </summary>
			NUMRESERVED = 106,		// Number of reserved entries in palette
			/// <summary>
			/// ColorRes
			/// </summary>
			COLORRES = 108,			// Actual color resolution
			/// <summary>
			/// PhysicalWidth
			/// </summary>
			PHYSICALWIDTH = 110,	// Physical Width in device units
			/// <summary>
			/// PhysicalHeight
			/// </summary>
			PHYSICALHEIGHT = 111,	// Physical Height in device units
			/// <summary>
			/// PhysicalOffsetX
			/// </summary>
			PHYSICALOFFSETX = 112,	// Physical Printable Area x margin
			/// <summary>
			/// PhysicalOffsetY
			/// </summary>
			PHYSICALOFFSETY = 113,	// Physical Printable Area y margin
			/// <summary>
			/// ScalingFactorX
			/// </summary>
			SCALINGFACTORX = 114,	// Scaling factor x
			/// <summary>
			/// ScalingFactorY
			/// </summary>
			SCALINGFACTORY = 115,	// Scaling factor y
			/// <summary>
			/// Vrefresh
			/// </summary>
			VREFRESH = 116,		// Current vertical refresh rate of the display device (for displays only) in Hz
			/// <summary>
			/// DesktopVertRes
			/// </summary>
			DESKTOPVERTRES = 117,	// Vertical height of entire desktop in pixels
			/// <summary>
			/// DesktopHorzRes
			/// </summary>
			DESKTOPHORZRES = 118,	// Horizontal width of entire desktop in pixels
			/// <summary>
			/// BltAlignment
			/// </summary>
			BLTALIGNMENT = 119,		// Preferred blt alignment
			/// <summary>
			/// ShadeBledCaps
			/// </summary>
			SHADEBLENDCAPS = 120,	// Shading and blending caps
			/// <summary>
			/// ColorMgmtCaps
			/// </summary>
			COLORMGMTCAPS = 121,	// Color Management caps
		}

		/// <summary>
		/// usage of GDI32.dll: creates a memory device context (DC) compatible with the specified device.		 
		/// </summary>
		/// <param name="hdc">device context (DC)</param>
		/// <returns>the handle to the device context</returns>
		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		/// <summary>
		/// usage of GDI32.dll: creates a device context (DC) for the specified device.
		/// </summary>
		/// <param name="lpszDriver">pointer to a null-terminated string that specifies the file name (without the extension) of the device driver (for example, "EPSON").</param>
		/// <param name="lpszDevice">pointer to a null-terminated string that specifies the name of the output device (for example, "EPSON FX-80").</param>
		/// <param name="lpszOutput">pointer that is ignored and should be NULL.</param>
		/// <param name="lpInitData">pointer to a DEVMODE structure that contains device-initialization data.</param>
		/// <returns>the handle to the device context</returns>
		[DllImport("gdi32.dll", EntryPoint = "CreateDC", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		private static extern IntPtr Win32CreateDC(
			string lpszDriver,
			string lpszDevice,
			string lpszOutput,
			IntPtr lpInitData);

		/// <summary>
		/// creates a device context (DC) for the specified device.
		/// </summary>
		/// <param name="printerName">string containing the name of the printer</param>
		/// <param name="lpDevmode">System.IntPtr pointer to a device initialized structure (can be NULL)</param>
		/// <returns>handle to the device context</returns>
		public static IntPtr CreateDC(string printerName, IntPtr lpDevmode)
		{
			// A null driver name makes GDI take the device from printerName alone; lpDevmode may
			// be IntPtr.Zero to use the printer's current settings.
			IntPtr hdc = Win32CreateDC(null, printerName, null, lpDevmode);
			// Method is overwritten on every wrapped call, so it only ever names the most recent
			// call and is shared across threads.
			Method = "CreateDC";
			// The handle is returned even when it is IntPtr.Zero, so callers must check it
			// themselves; only the error is logged here.
			if (hdc == IntPtr.Zero)
			{
				// This must run before any other call that sets the last Win32 error, or the
				// logged message would describe that call instead.
				Win32ApiErrorCheck();
			}
			// The caller owns this DC and must release it with DeleteDC when printing is finished.
			return hdc;
		}

		/// <summary>
		/// usage of GDI32.dll: starts a print job
		/// </summary>
		/// <param name="hdc">device context (DC)</param>
		/// <param name="lpdi">pointer to a DOC_INFO structure containing the file name of the destination document and the name of the output file if to print to file</param>
		/// <returns>System.int32 extern return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "StartDoc", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		private static extern int Win32StartDoc(
			IntPtr hdc, // handle to DC
			[In] ref NileDevDefine.DOCINFO lpdi); // print job data

		/// <summary>
		/// Starts a print job.
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <param name="documentName">name of the document</param>
		/// <param name="outputFile">output file name, or null or empty to print to the printer</param>
		/// <returns>true if the print job was started</returns>
		public static bool StartDoc(IntPtr hDC, string documentName, string outputFile)
		{
			// The result depends only on whether StartDoc returned a positive job identifier; zero
			// or a negative value counts as failure.
			bool result = false;
			// define DOCINFO structure
			NileDevDefine.DOCINFO di = new NileDevDefine.DOCINFO();
			// cbSize must hold the marshalled size of DOCINFO, or StartDoc rejects the structure.
			di.cbSize = Marshal.SizeOf(di);
			// The name is copied into unmanaged memory that the GC does not track, so it has to be
			// freed by hand after StartDoc returns.
			di.lpszDocName = Marshal.StringToHGlobalUni(documentName);

			// output file is null if output is to printer
			if (!string.IsNullOrEmpty(outputFile))
			{
				// writing job output to file instead of sending it to the printer
				di.lpszOutput = Marshal.StringToHGlobalUni(outputFile);
			}
			else
			{
				// A zero output pointer sends the job to the printer rather than to a file; the
				// free step below relies on zero meaning nothing was allocated.
				di.lpszOutput = (IntPtr)0;
			}

			// data type is left to the driver default
			di.lpszDatatype = (IntPtr)0;
			// No special flags are requested for this job.
			di.fwType = 0;

			// Method is set before the call so that it names StartDoc if the error is logged.
			Method = "StartDoc";
			// On success the return value is the print job identifier, which is always greater
			// than zero.
			int ret = Win32StartDoc(hDC, ref di);
			if (ret <= 0)
			{
				// The error is logged before the unmanaged strings are freed, so FreeHGlobal
				// cannot replace the last error first.
				Win32ApiErrorCheck();
			}
			// The document name is freed whether or not StartDoc succeeded, since it was always
			// allocated above.
			Marshal.FreeHGlobal(di.lpszDocName);

			// Only free the output name when it was allocated, which happens only when outputFile
			// was not null or empty.
			if (di.lpszOutput != (IntPtr)0)
			{
				// free global resource
				Marshal.FreeHGlobal(di.lpszOutput);
			}

			// A value of zero or less means the job did not start, so no StartPage/EndDoc should
			// follow.
			if (ret <= 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}

			// On success the caller must eventually finish with EndDoc or AbortDoc on the same DC.
			return result;
		}

		/// <summary>
		/// Win32Apiのエラー情報表示。
		/// </summary>
		private static void Win32ApiErrorCheck()
		{
			// This must be the first call here, because FormatMessage and the logging can both
			// change the thread's last error.
			int LastWin32Error = Marshal.GetLastWin32Error();
			// The message is cut to 255 characters; a longer system message is not expanded.
			StringBuilder wk = new StringBuilder(255);
			// Language id 0 lets the system pick the language; if the code has no message text,
			// the buffer stays empty and an empty message is logged.
			Win32Print.FormatMessage(
				Win32Print.FORMAT_MESSAGE_FROM_SYSTEM,
				IntPtr.Zero,
				(uint)LastWin32Error,
				0,
				wk,
				wk.Capacity,
				IntPtr.Zero);
			// Only the message text is logged; the numeric error code and the Method name are not
			// written.
			CreateDebug.WriteLine(
				TraceLevel.Error,
				"Win32Error!!! ErrorMessage is {0}",
				new string[] { wk.ToString() });
		}

		/// <summary>
		/// usage of GDI32.dll: StartPage
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>extern System.32 return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "StartPage", SetLastError = true)]
		private static extern Int32 Win32StartPage(IntPtr hDC);

		/// <summary>
		/// Tell the driver that a new page is beginning.
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>Page started, bool</returns>
		public static bool StartPage(IntPtr hDC)
		{
			// Method names the failing call in the shared error state.
			Method = "StartPage";
			int nLen = Win32StartPage(hDC);
			// StartPage returns a value greater than zero on success; zero or less is a failure.
			if (nLen <= 0)
			{
				Win32ApiErrorCheck();
			}
			// Each successful StartPage must be paired with an EndPage before the next page or
			// before EndDoc.
			if (nLen <= 0) { return false; }
			else return true;
		}

		/// <summary>
		/// usage of GDI32.dll: EndPage
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>extern System.32 return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "EndPage", SetLastError = true)]
		private static extern Int32 Win32EndPage(IntPtr hDC);

		/// <summary>
		/// Tell the driver that the page is finished.
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>Page ended, bool</returns>
		public static bool EndPage(IntPtr hDC)
		{
			// Method is set before the call so the log refers to EndPage.
			Method = "EndPage";
			int nLen = Win32EndPage(hDC);
			// A failed EndPage usually leaves the job unusable, so callers should abort it instead
			// of going on.
			if (nLen <= 0)
			{
				Win32ApiErrorCheck();
			}
			if (nLen <= 0) { return false; }
			else return true;
		}

		/// <summary>
		/// api GDI32.dll: EndDoc
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>extern System.32 return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "EndDoc", SetLastError = true)]
		private static extern Int32 Win32EndDoc(IntPtr hDC);
		/// <summary>
		/// Ends a print job.
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>Ends the print-job</returns>
		public static bool EndDoc(IntPtr hDC)
		{
			// EndDoc should only be called after every page has been closed with EndPage.
			Method = "EndDoc";
			Int32 retVal = Win32EndDoc(hDC);
			// Zero or less means the spooler did not accept the end of the job.
			if (retVal <= 0)
			{
				Win32ApiErrorCheck();
			}
			if (retVal <= 0) { return false; }
			else return true;
		}

		/// <summary>
		/// api GDI32.dll: AbortDoc
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>extern System.32 return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "AbortDoc", SetLastError = true)]
		private static extern Int32 Win32AbortDoc(IntPtr hDC);
		/// <summary>
		/// Stop the current print job
		/// </summary>
		/// <param name="hDC">handle to DC</param>
		/// <returns>true if succeeds</returns>
		public static bool AbortDoc(IntPtr hDC)
		{
			// AbortDoc throws away everything spooled since StartDoc; EndDoc must not also be
			// called for the same job.
			Method = "AbortDoc";
			Int32 retVal = Win32AbortDoc(hDC);
			// A failure is logged, but the DC still has to be deleted by the caller.
			if (retVal <= 0)
			{
				Win32ApiErrorCheck();
			}
			if (retVal <= 0) { return false; }
			else return true;
		}

		/// <summary>
		/// api GDI32.dll: DeleteDC
		/// </summary>
		/// <param name="hDc">handle to DC</param>
		/// <returns>extern System.32 return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true)]
		private static extern Int32 Win32DeleteDC(IntPtr hDc);

		/// <summary>
		/// deletes the specified device context (DC). An application must not delete a DC whose handle was obtained by calling the GetDC function.
		/// </summary>
		/// <param name="hDC">handle to the device context.</param>
		/// <returns>true on success</returns>
		public static bool DeleteDC(IntPtr hDC)
		{
			// This is only for DCs made by CreateDC or CreateCompatibleDC, not ones obtained from
			// GetDC.
			Method = "DeleteDC";
			Int32 retVal = Win32DeleteDC(hDC);
			// DeleteDC returns zero on failure, which is treated here the same as other
			// zero-or-less results.
			if (retVal <= 0)
			{
				Win32ApiErrorCheck();
			}
			if (retVal <= 0) { return false; }
			else return true;
		}

		/// <summary>
		/// usage of Winspool.drv: retrieves job data for a print job
		/// </summary>
		/// <param name="hPrinter">Handle to a structure that identifies the printer object for a specified printer.</param>
		/// <param name="JobId">Specifies the job whose job data is to be retrieved.</param>
		/// <param name="Level">Specifies the data structure that the function returns in the buffer pointed to by the pJob parameter. Must be 1.</param>
		/// <param name="pJob">Pointer to a buffer that receives a JOB_INFO_1 structure that contains the job data.</param>
		/// <param name="cbBuff">Specifies the size, in bytes, of the buffer pointed to by the pJob parameter.</param>
		/// <param name="pcbNeeded">Pointer to the number of bytes of job data the function copies to the buffer pointed to by the pJob parameter or, if cbBuf is 0, the number of bytes that must be allocated for the buffer.</param>
		/// <returns>extern System.Boolean return value</returns>
		[DllImport("winspool.drv", EntryPoint = "GetJob", SetLastError = true)]
		private static extern bool Win32GetJob(
			IntPtr hPrinter,
			int JobId,
			int Level,
			IntPtr pJob,
			int cbBuff,
			ref int pcbNeeded);

		/// <summary>
		/// retrieves job data for a print job
		/// </summary>
		/// <param name="hPrinter">Handle to a structure that identifies the printer object for a specified printer.</param>
		/// <param name="JobId">Specifies the job whose job data is to be retrieved.</param>
		/// <param name="Level">Specifies the data structure that the function returns in the buffer pointed to by the pJob parameter. Must be 1.</param>
		/// <param name="pJob">Pointer to a buffer that receives a JOB_INFO_1 structure that contains the job data.</param>
		/// <param name="cbBuff">Specifies the size, in bytes, of the buffer pointed to by the pJob parameter.</param>
		/// <param name="pcbNeeded">Pointer to the number of bytes of job data the function copies to the buffer pointed to by the pJob parameter or, if cbBuf is 0, the number of bytes that must be allocated for the buffer.</param>
		/// <returns>extern System.Boolean return value</returns>
		public static bool GetJob(
			IntPtr hPrinter,
			int JobId,
			int Level,
			IntPtr pJob,
			int cbBuff,
			ref int pcbNeeded)
		{
			// The result comes from GetJob with no change; when cbBuff is 0 the call fails and
			// only fills pcbNeeded with the size required, and that expected failure is logged
			// too.
			bool byformat;
			byformat = Win32GetJob(
				hPrinter,
				JobId,
				Level,
				pJob,
				cbBuff,
				ref pcbNeeded
				);
			// Method is set after the native call, but before the error check, so the log still
			// refers to GetJob.
			Method = "GetJob";
			if (byformat == false)
			{
				Win32ApiErrorCheck();
			}
			return byformat;
		}

		/// <summary>
		/// usage of GDI32.dll: update the given Device Context accourding to the new 
		///                     DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
		///                     PrinterProperties or some other method.
		/// </summary>
		/// <param name="hDc">device context (DC)</param>
		/// <param name="dev">device-initialization data</param>
		/// <returns>the handle to the device context</returns>
		[DllImport("gdi32.dll", EntryPoint = "ResetDC", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern IntPtr Win32ResetDC(
			IntPtr hDc,
			[In] ref NileDevDefine.DRVDEVMODE_NTW dev);

		/// <summary>
		/// Overload for a plain DEVMODE passed by reference.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "ResetDC", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern IntPtr Win32ResetDC(
			IntPtr hDc,
			[In] ref NileDevDefine.DEVMODE dev);

		/// <summary>
		/// Overload for a DEVMODE already in unmanaged memory, for example one locked from a global
		/// handle.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "ResetDC", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern IntPtr Win32ResetDC(
			IntPtr hDc,
			IntPtr hDev);

		/// <summary>
		/// update the Device Context accourding to the new 
		///                     DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
		///                     PrinterProperties or some other method.
		/// </summary>
		/// <param name="pdev">handle to a device context</param>
		/// <param name="dm">NewInit Mode</param>
		/// <returns>System.IntPtr return value</returns>
		public static IntPtr ResetDC(IntPtr pdev, ref NileDevDefine.DRVDEVMODE_NTW dm)
		{
			// A zero DC gives back zero without calling GDI; this overload does not log a failure.
			if (pdev == IntPtr.Zero) return IntPtr.Zero;

			// update the given Device Context accourding to the new 
			// DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
			// PrinterProperties or some other method 
			// The returned handle is the original DC on success and zero on failure.
			return Win32ResetDC(pdev, ref dm);
		}

		/// <summary>
		/// update the Device Context accourding to the new 
		///                     DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
		///                     PrinterProperties or some other method.
		/// </summary>
		/// <param name="pdev">handle to a device context</param>
		/// <param name="dm">NewInit Mode</param>
		/// <returns>System.IntPtr return value</returns>
		public static IntPtr ResetDC(IntPtr pdev, ref NileDevDefine.DEVMODE dm)
		{
			// Same as the DRVDEVMODE_NTW overload: no error logging and a zero DC gives back zero.
			if (pdev == IntPtr.Zero) return IntPtr.Zero;

			// update the given Device Context accourding to the new 
			// DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
			// PrinterProperties or some other method 
			// Zero here means the reset failed and the DC keeps its earlier settings.
			return Win32ResetDC(pdev, ref dm);
		}

		/// <summary>
		/// update the Device Context accourding to the new 
		///                     DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
		///                     PrinterProperties or some other method.
		/// </summary>
		/// <param name="hdc">handle to a device context</param>
		/// <param name="dev">NewInit Mode structure</param>
		/// <returns>System.IntPtr return value</returns>
		public static IntPtr ResetDC(IntPtr hdc, IntPtr dev)
		{

			// A zero DC gives back zero at once, and nothing is logged because GDI was never
			// called.
			if (hdc == IntPtr.Zero) return IntPtr.Zero;

			// update the given Device Context accourding to the new 
			// DEVMODE structure - user can change settings, using Pinvoke.PrintProperties, 
			// PrinterProperties or some other method 
			Method = "ResetDC";
			// Of the three ResetDC overloads, this is the only one that logs a failure.
			IntPtr retVal = Win32ResetDC(hdc, dev);
			if (retVal == IntPtr.Zero)
			{
				Win32ApiErrorCheck();
			}

			// On success this is the same DC handle as hdc, not a new one that would need its own
			// deletion.
			return retVal;
		}

		/// <summary>
		/// usage of GDI32.dll: CancelDC
		/// </summary>
		/// <param name="hDc">device context (DC)</param>
		/// <returns>System.IntPtr internal return value</returns>
		[DllImport("gdi32.dll", EntryPoint = "CancelDC", SetLastError = true)]
		private static extern
			IntPtr Win32CancelDC(
			IntPtr hDc);

		/// <summary>
		/// Cancels any pending operation on the specified device context (DC) and resets the DC back to its default state.
		/// </summary>
		/// <param name="DcText">handle to a device context (DC).</param>
		internal static void CancelDC(IntPtr DcText)
		{
			// A zero handle is skipped; the result of CancelDC is ignored and nothing is logged.
			if (DcText != IntPtr.Zero)
			{
				Win32CancelDC(DcText);
			}
		}

		// check for printer to file mode
		/// <summary>
		/// if printer is set    to file mode  returns true, otherwise false
		/// </summary>
		/// <param name="printerName">printer name</param>
		/// <returns>print mode</returns>
		public static bool OutputToFile(string printerName)
		{
			// The port name returned here is always empty, so this comparison is never true as the
			// code stands.
			string port = GetPrinterPortName(printerName);  // lpi.pPortName;
			// The comparison ignores case, so "FILE:" matches as well.
			if (String.Compare(port, "file:", true) == 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// returns the port name that the printer is connected
		/// </summary>
		/// <param name="printerName">printer name</param>
		/// <returns>port name</returns>
		private static string GetPrinterPortName(string printerName)
		{
			return String.Empty;
		}

		/// <summary>
		/// GetCreateCompatibleDC
		/// </summary>
		/// <param name="h"></param>
		/// <returns></returns>
		public static IntPtr GetCreateCompatibleDC(IntPtr h)
		{
			// The memory DC that comes back must later be released with DeleteDC.
			return CreateCompatibleDC(h);
		}

		/// <summary>
		/// Return the device-specific capability
		/// </summary>
		/// <param name="hdc">device context (DC)</param>
		/// <param name="nIndex">device-specific capability to return</param>
		/// <returns></returns>
		public static int GetDeviceCaps(IntPtr hdc, int nIndex)
		{
			// The index is usually a DeviceCapsCommands value cast to int; no error is checked or
			// logged.
			return Win32GetDeviceCaps(hdc, nIndex);
		}

		/// <summary>
		/// usage of GDI32.dll: GetDeviceCaps
		/// </summary>
		/// <param name="hdc">device context (DC)</param>
		/// <param name="nIndex">device-specific capability to return</param>
		/// <returns></returns>
		[DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern int Win32GetDeviceCaps(IntPtr hdc, int nIndex);

		/// <summary>
		/// Uses the OpenPrinter method to obtain a handle to the specified printer's print server.
		/// </summary>
		/// <param name="printerName">Name of printer</param>
		/// <param name="hPrinter">Handle to a structure that identifies the printer object for a specified printer</param>
		/// <param name="pDefault">Specifies a printer's data type, device-mode data, access rights, and additional user-interface information</param>
		/// <returns>external method return value</returns>
		[DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		private static extern bool OpenPrinter(
			string printerName,
			out IntPtr hPrinter,
			IntPtr pDefault);
		/// <summary>
		/// Closes a printer object.
		/// </summary>
		/// <param name="hPrinter">Handle to a structure that identifies the printer object for a specified printer</param>
		/// <returns>external method return value</returns>
		[DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
		private static extern bool ClosePrinter(
			IntPtr hPrinter);

		/// <summary>
		/// Retrieves information about a specified printer.
		/// </summary>
		/// <param name="hPrinter">Handle to a structure that identifies the printer object for a specified printer.</param>
		/// <param name="dwLevel">Specifies the version number of the structure that the pPrinter parameter points to. Possible values are 1 and 2.</param>
		/// <param name="pPrinter">Pointer to a buffer that receives a structure that contains information about the printer.</param>
		/// <param name="cbBuf">Specifies the size, in bytes, of the buffer that the pPrinter parameter points to.</param>
		/// <param name="pcbNeeded">Pointer to a value that the function sets to the number of bytes copied to the buffer that the pPrinter parameter points to, if the call was successful. If the buffer was not large enough, this value is the number of bytes required to hold all of the requested printer information.</param>
		/// <returns>Bool True if successful</returns>
		[DllImport("winspool.drv", EntryPoint = "GetPrinter", SetLastError = true)]
		private static extern bool GetPrinter(
			IntPtr hPrinter,
			int dwLevel,
			IntPtr pPrinter,
			int cbBuf,
			out int pcbNeeded);

		/// <summary>
		/// usage of Winspool.drv: DocumentProperties
		/// </summary>
		/// <param name="hwnd"></param>
		/// <param name="hPrinter"></param>
		/// <param name="pDeviceName"></param>
		/// <param name="pDevModeOutput"></param>
		/// <param name="pDevModeInput"></param>
		/// <param name="fMode"></param>
		/// <returns></returns>
		[DllImport("winspool.drv", EntryPoint = "DocumentProperties", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int DocumentProperties(
		IntPtr hwnd,
		IntPtr hPrinter,
		[MarshalAs(UnmanagedType.LPTStr)] string pDeviceName,
		IntPtr pDevModeOutput,
		IntPtr pDevModeInput,
		int fMode);

		// beep the specified frequency (Hz) with the specified duration (ms)

		/// <summary>
		/// usage of Kernel32.dll: Beep
		/// </summary>
		/// <param name="dwFreq"></param>
		/// <param name="dwDuration"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll", EntryPoint = "Beep", SetLastError = true)]
		private static extern bool Beep(uint dwFreq, uint dwDuration);

		/// <summary>
		/// usage of Kernel32.dll: FormatMessage
		/// </summary>
		/// <param name="dwFlags"></param>
		/// <param name="lpSource"></param>
		/// <param name="dwMessageId"></param>
		/// <param name="dwLanguageId"></param>
		/// <param name="lpBuffer"></param>
		/// <param name="nSize"></param>
		/// <param name="Arguments"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll", EntryPoint = "FormatMessage")]
		private static extern uint FormatMessage(
			uint dwFlags,
			IntPtr lpSource,
			uint dwMessageId,
			uint dwLanguageId,
			StringBuilder lpBuffer,
			int nSize,
			IntPtr Arguments);
	}

	#region win32API
	/// <summary>
	/// ユーザーAPI
	/// </summary>
	public class Win32Api
	{
		/// <summary>
		/// 外部Win32ライブラリ
		/// </summary>
		/// <param name="hMem"></param>
		/// <returns></returns>
		[DllImport("Kernel32.dll", EntryPoint = "GlobalLock", SetLastError = true)]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		/// <summary>
		/// hMem
		/// </summary>
		/// <param name="hMem"></param>
		/// <returns></returns>
		[DllImport("Kernel32.dll", EntryPoint = "GlobalFree", SetLastError = true)]
		public static extern IntPtr GlobalFree(IntPtr hMem);

		/// <summary>
		/// Each GlobalLock must be balanced by GlobalUnlock before the handle is freed with
		/// GlobalFree.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "GlobalUnlock", SetLastError = true)]
		public static extern IntPtr GlobalUnlock(IntPtr hMem);
	}
	#endregion

	
}
