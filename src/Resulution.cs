/*
 * Converts between millimetres and printer dots and finds the resolution a print job will use. The
 * conversions read the shared application resolution from Program.App_Resulution. The
 * GetResulution overloads read a DEVMODE, either from the shared PManager's printer settings or
 * from a caller-supplied byte array. They take dmPrintQuality or dmYResolution according to
 * DmOrientation, query a device context when that value is not positive, and return 1200 on any
 * failure. PManager is static shared state that must be assigned before the resolution and support
 * checks run, and these methods can replace its PrinterSettings.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// All state is static, so every caller shares PManager and DmOrientation.
    /// </summary>
    public static class Resulution
    {
        private const double DPI_600 = 600.0;
        /// <summary>
        /// Fallback resolution that every GetResulution path returns whenever reading or querying
        /// fails.
        /// </summary>
        private const double DPI_1200 = 1200.0;
        /// <summary>
        /// CheckSupportBarAdujstDll compares this with the resolution after both are truncated to
        /// short, and a match chooses result 3.
        /// </summary>
        private const short DPI_SQIP2 = 598;

        /// <summary>
        /// Shared by all callers. The GetResulution overloads and CheckSupportBarAdujstDll
        /// dereference it directly, so it must be assigned before they run.
        /// </summary>
        private static EvvoDex.Template.Printing.PrintManager pManager = null;
        /// <summary>
        /// This switch also selects LOGPIXELSX rather than LOGPIXELSY in the device context
        /// fallback.
        /// </summary>
        private static bool dmOrientation = true; // true なら dmPrintQuality を使う。


        public static EvvoDex.Template.Printing.PrintManager PManager
        {
            get { return Resulution.pManager; }
            set { Resulution.pManager = value; }
        }

        public static bool DmOrientation
        {
            get { return dmOrientation; }
            set { dmOrientation = value; }
        }

        /// <summary>
        /// mmから解像度(dot)に変換
        /// </summary>
        /// <param name="mm">変換するmm値</param>
        /// <returns>解像度(dot)値</returns>
        public static double ConvertMMToDot(double mm)
        {
            //解像度取得
            double resulution = Program.App_Resulution;

            // At 600 dpi, 10 mm gives 10 * 600 / 25.4 = 236.22, which rounds to 236; a midpoint
            // such as 0.5 rounds away from zero to 1. A zero resolution simply yields 0.
            double result = mm * resulution / inchMagnification;
            result = Math.Round(result, 0, MidpointRounding.AwayFromZero);

            return result;
        }

        /// <summary>
        /// The same 25.4 mm per inch as inchMagnification, typed as decimal.
        /// </summary>
        public static readonly decimal inchMagnification_decimal = 25.4M;
        public const double inchMagnification = 25.4;
        public const double displayDpi = 72;

        /// <summary>
        /// 解像度(dot)からmmに変換
        /// </summary>
        /// <param name="dot">変換するdot値</param>
        /// <returns>mm値</returns>
        public static double ConvertDotToMM(double dot)
        {
            //解像度取得
            double resulution = Program.App_Resulution;
            // A resolution of 0 is replaced by 25.4 so the division cannot be by zero; the result
            // then equals the input dot value. At 600 dpi, 600 dots give 25.4 mm.
            if (0 == resulution)
            {
                resulution = Resulution.inchMagnification;
            }

            return dot * Resulution.inchMagnification / resulution;
        }

        /// <summary>
        /// レイアウト印刷で作成用紙に対する解像度を取得する。
        /// </summary>
        /// <param name="res">作成用紙の解像度</param>
        /// <remarks>
        /// プリンターの解像度を取得する際に使うメソッドが変更になったので該当メソッドも入れ替える。
        /// System.Drawing.Printing.Printerは使わず、
        /// WindowsAPIのCreateDC()を使って解像度を取得するように変更。
        /// ただし、解像度取得できるのがdmYResolution の場合と dmPrintQuality の場合が存在するので、
        /// そのへんの処理は残しておく。
        /// tag:dot対応。
        /// </remarks>
        public static void GetResulution(ref double res)
        {
            IntPtr hDevmode = IntPtr.Zero;
            IntPtr pDevmode = IntPtr.Zero;

            try
            {
                // An empty printer name is replaced by fresh PrinterSettings, which refer to the
                // system default printer. This overwrites the shared manager's settings.
                if (string.IsNullOrEmpty(pManager.PrinterSettings.PrinterName))
                {
                    pManager.PrinterSettings = new PrinterSettings();
                }

                // GetHdevmode returns a new global memory copy of the DEVMODE. Locking it gives
                // the pointer that both PtrToStructure and the device context fallback use.
                hDevmode = pManager.PrinterSettings.GetHdevmode();
                pDevmode = Printing.Win32Api.GlobalLock(hDevmode);
                NileDevDefine.DEVMODE devmode = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDevmode, typeof(NileDevDefine.DEVMODE));

                if (dmOrientation)
                {
                    res = devmode.dmPrintQuality;
                }
                else
                {
                    res = devmode.dmYResolution;
                }

                // A non-positive value means the field was left unset, so the device context query
                // replaces it. If that query fails or also returns a non-positive value, an
                // exception is thrown so the catch applies the 1200 fallback.
                if (res <= 0)
                {
                    // 解像度情報が取れていない場合は、dmPrintQulity と dmYResulution から計算しようと思ったのだが、
                    // dmYResulution も設定がない状態で Win9x/ME/2000/XP まで使われているわけだ。GetDeviceCaps を使う。

                    bool result = GetResolutionDeviceCaps(pManager.PrinterSettings.PrinterName, pDevmode, ref res);
                    if (!result)
                    {
                        throw new Exception("GetResolutionFromDeviceCaps() failed");
                    }
                    if (res <= 0)
                    {
                        throw new Exception("res <= 0 ");
                    }
                }
            }
            catch
            {
                // Any failure, including a missing PManager, ends with 1200 dpi instead of an
                // exception reaching the caller.
                res = DPI_1200;
            }
            finally
            {
                // The global copy from GetHdevmode belongs to the caller, so it is unlocked and
                // freed on every path.
                Printing.Win32Api.GlobalUnlock(hDevmode);
                Printing.Win32Api.GlobalFree(hDevmode);
            }
        }


        /// <summary>
        /// レイアウト印刷で作成用紙に対する解像度を取得する。
        /// プリンター名を指定したい時はこちら
        /// </summary>
        /// <param name="res">作成用紙の解像度</param>
        public static void GetResulution(ref double res, string printerName)
        {
            // The settings are replaced only for a different, non-empty name; an empty name keeps
            // the current printer. The replacement is a fresh PrinterSettings, so other options
            // held in PManager.PrinterSettings are dropped.
            if (pManager.PrinterSettings.PrinterName != printerName
                && printerName != string.Empty)
            {
                pManager.PrinterSettings = new PrinterSettings();
                pManager.PrinterSettings.PrinterName = printerName;
            }
            GetResulution(ref res);
        }

        /// <summary>
        /// テンプレートに設定されているプリンター情報から作成用紙に対する解像度を取得する。
        /// </summary>
        /// <param name="res">作成用紙の解像度</param>
        /// <param name="devArray">実際に印刷で使用するプリンタの設定情報</param>
        /// <remarks>
        /// プリンターの解像度を取得する際に使うメソッドが変更になったので該当メソッドも入れ替える。
        /// System.Drawing.Printing.Printerは使わず、
        /// WindowsAPIのCreateDC()を使って解像度を取得するように変更。
        /// ただし、解像度取得できるのがdmYResolution の場合と dmPrintQuality の場合が存在するので、
        /// そのへんの処理は残しておく。
        /// tag:dot対応。
        /// </remarks>
        internal static void GetResulution(ref double nowRes, byte[] devArray)
        {
            // With no stored DEVMODE bytes, the current PManager printer is used instead.
            if (devArray == null || devArray.Length == 0)
            {
                GetResulution(ref nowRes);
                return;
            }

            try
            {
                // Marshal.PtrToStructureするには、byte配列から構造体へのポインタ変換が必要。
                // GCHandle.Allocでマネージド領域内の構造体をアンマネージ化し、
                // rthにGCHandleインスタンスを取得して、
                // rth.AddrOfPinnedObject()で構造体へのポインタ取得。
                // Freeを忘れないように。
                GCHandle gch_array = GCHandle.Alloc(devArray, GCHandleType.Pinned);

                if (!gch_array.IsAllocated)
                {
                    throw new Exception("gchDevArray = GCHandle.Alloc(), gchDevArray.IsAllocated==false ");
                }

                try
                {
                    // The fallback query takes its device name from the stored DEVMODE rather than
                    // from PManager, so it is the saved printer that gets queried.
                    IntPtr pDevmode = gch_array.AddrOfPinnedObject();
                    NileDevDefine.DEVMODE devmode = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDevmode, typeof(NileDevDefine.DEVMODE));

                    if (dmOrientation)
                    {
                        nowRes = devmode.dmPrintQuality;
                    }
                    else
                    {
                        nowRes = devmode.dmYResolution;
                    }

                    if (nowRes <= 0)
                    {
                        // 解像度情報が取れていない場合は、dmPrintQulity と dmYResulution から計算しようと思ったのだが、
                        // dmYResulution も設定がない状態で Win9x/ME/2000/XP まで使われているわけだ。GetDeviceCaps を使う。
                        bool result = GetResolutionDeviceCaps(devmode.dmDeviceName, pDevmode, ref nowRes);
                        if (!result)
                        {
                            throw new Exception("GetResolutionFromDeviceCaps() failed");
                        }
                        if (nowRes <= 0)
                        {
                            throw new Exception("nowRes <= 0 ");
                        }
                    }
                }
                catch
                {
                    // Failures after pinning land here, and the finally still releases the pin.
                    nowRes = DPI_1200;
                }
                finally
                {
                    if (gch_array.IsAllocated)
                    {
                        gch_array.Free();
                    }
                }
            }
            catch
            {
                // Covers failures before the inner try, such as the allocation check, with the
                // same 1200 fallback.
                nowRes = DPI_1200;
            }
        }


        /// <summary>
        /// HALプリンタであるかどうかを確認。
        /// </summary>
        /// <param name="printer_name">プリンター名</param>
        /// <param name="res">解像度。右寄せの補正出来るかどうかもみる</param>
        /// <returns>未対応の場合は0、旧ドライバの場合は-2、右寄せ補正出来る場合は1または3、それ以外は-1</returns>
        internal static int CheckSupportBarAdujstDll(string printerName, double res)
        {
            bool bFlg = false;

            // Starts at -1, which is returned when the printer is supported but no other code
            // applies, when opening fails, or when an exception is logged before another value was
            // set.
            int numRes = -1;

            // An empty name returns 0 before the SDK object is created.
            if (string.IsNullOrEmpty(printerName))
            {
                return 0;
            }

            bool bOpen = false;

            EvvoDex.Template.Printing.CFTPrinterSDK printer = null;

            printer = new Printing.CFTPrinterSDK();

            try
            {
                // Unsupported printers give 0. Supported ones are classified by driver name below.
                bFlg = printer.CheckSupport(printerName);
                if (bFlg)
                {
                    NileDevDefine.PRINTER_INFO_2 printer_info = PrintDialogAction.GetPrinterInfo(printerName);
                    // For one specific driver name, the custom DEVMODE bytes stored in
                    // PManager.PrintCustomInfo, when present, are copied over the locked settings.
                    // Only then is the driver-private structure read, so the flag reflects the
                    // job's saved settings.
                    if (printer_info.pDriverName.CompareTo("Canon LX-P5500") == 0)
                    {
                        // LX-P5500 の右寄せ対象機能の場合

                        // 印刷設定を取得する
                        IntPtr hDevmode = IntPtr.Zero;
                        IntPtr pDevmode = IntPtr.Zero;

                        hDevmode = pManager.PrinterSettings.GetHdevmode();
                        pDevmode = Printing.Win32Api.GlobalLock(hDevmode);

                        if (PManager.PrintCustomInfo.Dev != null)
                        {
                            Marshal.Copy(PManager.PrintCustomInfo.Dev, 0, pDevmode, (int)PManager.PrintCustomInfo.DevPropatySize);
                        }

                        NileDevDefine.DRVDEVMODE_NTW drvDevmode = (NileDevDefine.DRVDEVMODE_NTW)Marshal.PtrToStructure(pDevmode, typeof(NileDevDefine.DRVDEVMODE_NTW));

                        // If bit value 4 of dwReserved2 is set, the method returns 1 at once.
                        // Otherwise checking continues with the driver name list below.
                        if ((drvDevmode.ddmCMMInfo.CMMUiInfo.dwReserved2 & 4u) != 0)
                        {
                            numRes = 1;

                            printer.CFTClosePrinter();

                            bOpen = false;

                            return numRes;
                        }
                    }

                    // プリンタのバージョン情報が古い場合は、
                    // OpenPrinter()しない
                    if (0 == printer_info.pDriverName.CompareTo("Canon LX-P1500")
                        || 0 == printer_info.pDriverName.CompareTo("Canon CX-G2400")
                        || 0 == printer_info.pDriverName.CompareTo("Canon LX-P1300"))
                    {
                        // These three driver names return -2 without opening the printer.
                        numRes = -2;
                    }
                    else
                    {
                        // Result 3 needs the printer to open and res, truncated to short, to equal
                        // 598. So 598.9 truncates to 598 and qualifies, while 600 does not and
                        // keeps -1.
                        bOpen = printer.CFTOpenPrinter(printerName);
                        if (bOpen)
                        {
                            if (((short)DPI_SQIP2) == ((short)res))
                            {
                                numRes = 3;
                            }
                            printer.CFTClosePrinter();
                            bOpen = false;
                        }
                        else
                        {
                            bFlg = false;
                        }
                    }
                }
                else
                {
                    numRes = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The method returns whatever numRes held when
                // the exception occurred.
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "# ERROR # CheckSupportBarAdujstDll() Error = " + ex.ToString());
            }
            finally
            {
                // Closes the printer if an exception left it open.
                if (bOpen)
                {
                    printer.CFTClosePrinter();
                    bOpen = false;
                }
            }
            return numRes;
        }

        /// <summary>
        /// プリンターからdpi値を取得
        /// </summary>
        /// <param name="printerName">プリンターの名称</param>
        /// <param name="pDev">プリンター情報</param>
        /// <param name="resolution">取得したdpi値</param>
        /// <returns>取得成功時、True。失敗時、False。</returns>
        /// <remarks>
        /// Printerは使わず、WindowsAPIのCreateDC()から解像度を取得するように変更する。
        /// そのために以下オーバーロード関数を追加する。
        /// tag:dot対応。
        /// </remarks>
        private static bool GetResolutionDeviceCaps(string printerName, IntPtr pDev, ref double resolution)
        {
            IntPtr pHdc = IntPtr.Zero;
            bool retRes = false;

            try
            {
                pHdc = Printing.Win32Print.CreateDC(printerName, pDev);
                // A zero handle is turned into an exception so the catch logs it and the method
                // returns false, leaving resolution unchanged.
                if (IntPtr.Zero == pHdc)
                {
                    throw new Exception("CreateDC() failed");
                }

                // The same DmOrientation switch picks horizontal or vertical logical pixels per
                // inch.
                if (dmOrientation)
                {
                    resolution = Printing.Win32Print.GetDeviceCaps(pHdc, (int)EvvoDex.Template.Printing.Win32Print.DeviceCapsCommands.LOGPIXELSX);
                }
                else
                {
                    resolution = Printing.Win32Print.GetDeviceCaps(pHdc, (int)EvvoDex.Template.Printing.Win32Print.DeviceCapsCommands.LOGPIXELSY);
                }

                retRes = true;
            }
            catch (Exception ex)
            {
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Error, "GetResolutionFromDeviceCaps() catch Exception, Message:\"{0}\"", ex.Message);
            }
            finally
            {
                // Once created, the device context is deleted on every path.
                if (IntPtr.Zero != pHdc)
                {
                    Printing.Win32Print.DeleteDC(pHdc);
                    pHdc = IntPtr.Zero;
                }
            }
            return retRes;
        }
    }
}
