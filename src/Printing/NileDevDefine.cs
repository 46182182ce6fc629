/*
 * Sequential-layout structs for P/Invoke calls to the Win32 spooler and the driver wrapper DLL.
 * Fields are marshaled by position, so their order, types and fixed string lengths must match the
 * native layout exactly; adding, removing or reordering a field shifts every later offset. Structs
 * marked CharSet.Unicode marshal their strings as UTF-16, matching the W variants of the Win32
 * structures. Some native pointers are left as IntPtr, which callers must allocate or read
 * themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    /// <summary>
    /// プリンタードライバー（Win32 スプーラー、CFT SDK）とやり取りする構造体の定義
    /// </summary>
    /// <remarks>
    /// レイアウトは Win32 の DEVMODEW / PRINTER_INFO_2W / DOCINFOW と、CF2WRAP.dll の
    /// CUTINFO / OVERLAYINFO / PAPERINFO / PAPERS_ID に合わせています。
    /// </remarks>
    public static class NileDevDefine
    {
        /// <summary>
        /// デバイスモード（DEVMODEW）
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMODE
        {
            /// <summary>
            /// ByValTStr embeds a fixed 32-character buffer that includes the terminator, so longer
            /// device names are cut short.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public ushort dmSpecVersion;
            public ushort dmDriverVersion;
            /// <summary>
            /// In Win32, dmSize is the byte size of the public part and dmDriverExtra the count of
            /// driver bytes after it; code reading a driver's DEVMODE should use these rather than
            /// assume this struct's size.
            /// </summary>
            public ushort dmSize;
            public ushort dmDriverExtra;
            /// <summary>
            /// Bit flags telling the driver which of the following members hold valid values.
            /// </summary>
            public uint dmFields;
            /// <summary>
            /// In the native structure, these printer fields share a union with display-position
            /// fields; only the printer view is declared here.
            /// </summary>
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            /// <summary>
            /// Also a fixed 32-character inline buffer, placed between dmCollate and dmLogPixels as
            /// in DEVMODEW.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public ushort dmLogPixels;
            public uint dmBitsPerPel;
            public uint dmPelsWidth;
            public uint dmPelsHeight;
            public uint dmDisplayFlags;
            public uint dmDisplayFrequency;
            public uint dmICMMethod;
            public uint dmICMIntent;
            public uint dmMediaType;
            public uint dmDitherType;
            /// <summary>
            /// Reserved fields are kept only to hold the offsets of the panning fields after them.
            /// </summary>
            public uint dmReserved1;
            public uint dmReserved2;
            public uint dmPanningWidth;
            public uint dmPanningHeight;
        }

        /// <summary>
        /// ドライバー独自領域のUI情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CMMUIINFO
        {
            public uint dwReserved1;
            public uint dwReserved2;
        }

        /// <summary>
        /// ドライバー独自領域
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CMMINFO
        {
            /// <summary>
            /// The only member, so this struct's size and layout follow CMMUIINFO.
            /// </summary>
            public CMMUIINFO CMMUiInfo;
        }

        /// <summary>
        /// ドライバー独自領域付きデバイスモード
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DRVDEVMODE_NTW
        {
            public DEVMODE dmPublic;
            /// <summary>
            /// Laid out directly after dmPublic, so this matches a driver buffer only when the
            /// driver data starts right after the public DEVMODE.
            /// </summary>
            public CMMINFO ddmCMMInfo;
        }

        /// <summary>
        /// プリンター情報（PRINTER_INFO_2W）
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PRINTER_INFO_2
        {
            /// <summary>
            /// Native string pointers are marshaled as UTF-16 strings on read.
            /// </summary>
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            /// <summary>
            /// Kept as a raw pointer; reading the DEVMODE it points to needs a separate marshal
            /// into DEVMODE.
            /// </summary>
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        /// <summary>
        /// 印刷ジョブ情報（DOCINFOW）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DOCINFO
        {
            /// <summary>
            /// Win32 requires cbSize to be set to the struct's byte size before StartDoc.
            /// </summary>
            public int cbSize;
            /// <summary>
            /// The string fields are raw pointers, so callers allocate and free the UTF-16 text
            /// themselves; a null lpszOutput sends output to the device.
            /// </summary>
            public IntPtr lpszDocName;
            public IntPtr lpszOutput;
            public IntPtr lpszDatatype;
            public int fwType;
        }

        /// <summary>
        /// オートカッター情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CUTINFO
        {
            /// <summary>カッター動作（1:有効）</summary>
            public uint dwCutterMode;
            /// <summary>カット間隔（ページ）</summary>
            public uint dwCutIntervalByPage;
            /// <summary>カット間隔（部）</summary>
            public uint dwCutIntervalByPiece;
            /// <summary>カット位置フラグの和</summary>
            public uint dwJobCuttingMode;
        }

        /// <summary>
        /// オーバーレイ情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OVERLAYINFO
        {
            public uint dwOvlPrintMode;
            public uint dwOvlOverlayType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string lptcOvlFormTitle;
            /// <summary>
            /// Both names are fixed inline buffers of 33 and 261 characters, and this struct's size
            /// depends on them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
            public string lptcOvlFormFileName;
            public uint dwOvlFormId;
            /// <summary>
            /// UnmanagedType.Bool marshals as the 4-byte Win32 BOOL, not a 1-byte value.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool bOvlFormIdFix;
            [MarshalAs(UnmanagedType.Bool)]
            public bool bAutoDeleteFormFile;
        }

        /// <summary>
        /// 用紙情報
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PAPERINFO
        {
            public uint dwPaperSize;
            /// <summary>
            /// A fixed 64-character inline name sits between the two numeric fields, so dwPaperType
            /// follows it directly.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string tcPaperName;
            public uint dwPaperType;
            public uint dwPaperWidth;
            public uint dwPaperLength;
        }

        /// <summary>
        /// 座標（ピクセル）
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PointL
        {
            /// <summary>
            /// Two 32-bit signed values, matching the Win32 POINTL layout.
            /// </summary>
            public int x;
            public int y;
        }

        /// <summary>
        /// ドライバー用紙の識別子
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PAPERS_ID
        {
            /// <summary>
            /// The same size and type pair that PAPERINFO carries, without the name and dimensions.
            /// </summary>
            public uint dwPaperSize;
            public uint dwPaperType;
        }
    }
}
