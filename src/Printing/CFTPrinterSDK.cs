/*
 * Wraps the CF2WRAP.dll printer SDK around one stored printer handle. It adds typed helpers for
 * label cutting, overlay forms, media type, page order, paper lists and DEVMODE data, plus static
 * text lookups for media and paper type codes. A caller first opens the printer with
 * CFTOpenPrinter, which stores the handle in _hPrinter; the instance wrappers then pass that
 * handle to the native calls, and CFTClosePrinter releases it and sets it back to zero. Several
 * helpers use a two-step pattern. A first call with a null buffer and size zero reports the byte
 * count the SDK expects, and the helper compares it with the marshaled size of its managed type.
 * Only on a match does it allocate unmanaged memory, marshal the data in or out, and free the
 * buffer. The cutter helpers share parameter ID 15 and the overlay helpers ID 16, while
 * GetMediaType and GetPageOrder read IDs 21 and 22 as a single 32-bit integer.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EvvoDex.Library.Database;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// C-4用インキネットのプリンタSDK
    /// </summary>
    public class CFTPrinterSDK
    {
        #region 主な定義

        /// <summary>
        /// メディアタイプ
        /// </summary>
        public enum DMMEDIA
        {
            /// <summary>
            /// The values 1–8 match the private MCC4_MEDIA_* constants below and the indexes of
            /// mediaTypeTextLabel, so a DMMEDIA value cast to uint selects its label in
            /// GetMediaTypeText.
            /// </summary>
            DMMEDIA_MATCOAT		    = 1,  /*  マットコート紙  */
            DMMEDIA_GLOSSYCARD	    = 2,  /*  光沢紙       */
            DMMEDIA_SGLOSSYCARD  	= 3,  /*  強光沢紙       */
            DMMEDIA_GOSEI		    = 4, /*　合成紙  */
            DMMEDIA_WHITEPET	    = 5, /*　白PET       */
            DMMEDIA_NORMAL_PAPER	= 6,  /*  普通紙(IJPPC)  */
            DMMEDIA_INKJET		    = 7,  /*  インクジェットはがき  */
            DMMEDIA_ENVELOPE		= 8	 /*　封筒  */
        } ;
        /// <summary>
        /// These are the same 1–8 media codes as DMMEDIA, typed as UInt32 like the value that
        /// GetMediaType returns.
        /// </summary>
        private const UInt32 MCC4_MEDIA_C = 1;	//マットコート紙
        private const UInt32 MCC4_MEDIA_G = 2;	//光沢紙
        private const UInt32 MCC4_MEDIA_H = 3;	//強光沢紙
        private const UInt32 MCC4_MEDIA_S = 4;	//合成紙
        private const UInt32 MCC4_MEDIA_W = 5;	//白PET
        private const UInt32 MCC4_MEDIA_P = 6;	//普通紙(IJPPC)
        private const UInt32 MCC4_MEDIA_J = 7;	//インクジェットはがき
        private const UInt32 MCC4_MEDIA_F = 8;	//封筒

        //用紙タイプ
        public const UInt32 PAPER_TYPE_LABELGAP = 0;
        /// <summary>
        /// The paper type codes are not contiguous: 8–15 and 18 have no constant, the RFID variants
        /// sit at 16, 17 and 19, and 128–131 form a separate group. GetPaperTypeText switches on
        /// exactly these constants, and any other code shows as "不明".
        /// </summary>
        public const UInt32 PAPER_TYPE_TAGMAKER = 1;
        public const UInt32 PAPER_TYPE_TAGNOTOF = 2;
        public const UInt32 PAPER_TYPE_LABELMAKER = 3;
        public const UInt32 PAPER_TYPE_TAGHOLE = 4;
        public const UInt32 PAPER_TYPE_WRISTBANDSTD = 5;
        public const UInt32 PAPER_TYPE_WRISTBANDTHIN = 6;
        public const UInt32 PAPER_TYPE_LABELNOTOF = 7;
        public const UInt32 PAPER_TYPE_LABELGAP_RFID = 16;
        public const UInt32 PAPER_TYPE_TAGMAKER_RFID = 17;
        public const UInt32 PAPER_TYPE_LABELMAKE_RFID = 19;
        public const UInt32 PAPER_TYPE_CARD = 128;
        public const UInt32 PAPER_TYPE_THICK = 129;
        public const UInt32 PAPER_TYPE_ENVELOPE = 130;
        public const UInt32 PAPER_TYPE_STHICK = 131;

        //メディアタイプの表示名
        private static readonly string[] mediaTypeTextLabel = new string[] { "", "マットコート紙", "光沢紙", "強光沢紙", "合成紙", "白PET", "普通紙(IJPPC)", "インクジェットはがき", "封筒" };

        #endregion


        #region  SDKの公開関数
        //------------------------------------------------------
        //      CFT SDK API
        //------------------------------------------------------
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTResetDC", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkResetDC(IntPtr hDc, IntPtr pDev);
        /// <summary>
        /// Each import binds a CF2WRAP.dll entry point with Unicode string marshaling. The imports
        /// are private and are reached only through the wrappers in this class, and most of those
        /// wrappers prepend the stored _hPrinter.
        /// </summary>
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTOpenPrinter", CharSet = CharSet.Unicode)]
        private static extern IntPtr CftSdkOpenPrinter(string lpctPrinterName);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTClosePrinter", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkClosePrinter(IntPtr hPrinter);
        /// <summary>
        /// The helpers here first call this with a null lpvData and a dwDataSize of 0, only to
        /// learn lpdwNeeded, the byte count the SDK expects for that parameter ID. They then call
        /// it again with a buffer of that size.
        /// </summary>
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTGetPrinterParameters", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkGetPrinterParameters(IntPtr hPrinter, UInt32 dwParameterID, IntPtr lpvData, UInt32 dwDataSize, ref UInt32 lpdwNeeded, ref UInt32 lpdwDataType);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTSetPrinterParameters", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkSetPrinterParameters(IntPtr hPrinter, UInt32 dwParameterID, IntPtr lpvData, UInt32 dwDataSize, ref UInt32 lpdwNeeded);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTDispCCPD", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkDispCCPD(IntPtr hPrinter, IntPtr hWnd, UInt32 dwPaperSize);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTSetPaperInfo", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkSetPaperInfo(IntPtr hPrinter, [In] ref NileDevDefine.PAPERINFO lpPaperInfo);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTGetPaperSizePixel", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkGetPaperSizePixel(IntPtr hPrinter, ref NileDevDefine.PointL poPaperSize, ref NileDevDefine.PointL poPageSize, ref NileDevDefine.PointL poMarginSize);
        /// <summary>
        /// CFTGetPapers treats lpdwNeeded as a count of PAPERS_ID entries, not a byte count. It
        /// multiplies the count by the struct size to size its buffer.
        /// </summary>
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTGetPapers", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkGetPapers(IntPtr hPrinter, IntPtr lpBuff, UInt32 dwBufferSize, ref UInt32 lpdwNeeded);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTSetDEVMODE", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkSetDEVMODE(IntPtr hPrinter, IntPtr lpvDevmodeIn, UInt32 dwDevmodeSize, ref UInt32 lpdwNeeded);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTGetDEVMODE", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkGetDEVMODE(IntPtr hPrinter, IntPtr lpvDevmodeOut, UInt32 dwDevmodeSize, ref UInt32 lpdwNeeded);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTEscapeRFID", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkEscapeRFID(IntPtr hPrinter, IntPtr hDC, IntPtr lpbyRFIDData, UInt32 dwRFIDDataSize, UInt32 dwStartBlockNo);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTExtEscapeRFID", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkExtEscapeRFID(IntPtr hPrinter, IntPtr hDC, IntPtr lpbyRFIDData, UInt32 dwRFIDDataSize, UInt32 dwStartBlockNo, IntPtr lpcftExtraArea);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTEscapeBase", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkEscapeBase(IntPtr hPrinter, IntPtr hDC, UInt32 dwEscapeID, IntPtr lpbyInData, UInt32 dwInDataSize);
        /// <summary>
        /// This takes no size argument, so the caller must supply a buffer at least as large as a
        /// marshaled PAPERINFO.
        /// </summary>
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTGetPaperInfo", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkGetPaperInfo(IntPtr hPrinter, UInt32 dwPaperSize, IntPtr lpPaperInfoInDataSize);
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTWriteTestPrint", CharSet = CharSet.Unicode)]
        private static extern bool CftSdkWriteTestPrint(string lptPrinterName, UInt32 dwTestPattern, UInt32 dwPrintNum, ref NileDevDefine.PAPERINFO lpPaperInfo);
        /// <summary>
        /// This takes a printer name rather than a handle, so CheckSupport works before
        /// CFTOpenPrinter has been called.
        /// </summary>
        [DllImport("CF2WRAP.dll", EntryPoint = "CFTCheckSupportPrinter", CharSet = CharSet.Unicode)]
        extern static private bool CftSdkCheckSupportPrinter(string lpctPrinterName);
        #endregion

        //ハンドル
        private IntPtr _hPrinter = IntPtr.Zero;
        //ハンドルプロパティ
        public IntPtr hPrinter { get { return _hPrinter; } }
        //---------------
        public CFTPrinterSDK()
        {
        }

        #region sdk wrapper
        /// <summary>
        /// 筆の自動切断情報取得
        /// </summary>
        /// <param name="lblInfo"></param>
        /// <returns></returns>
        internal bool GetLabelCutter(ref NileDevDefine.CUTINFO lblInfo)
        {
            // With no open printer, this returns false before any SDK call and leaves lblInfo as
            // the caller passed it.
            if (_hPrinter == IntPtr.Zero)
            {
                return false;
            }

            bool bRes = false;

            UInt32 needed = 0;
            UInt32 dataType = 0;
            // This is the size query for parameter 15. Its boolean result is ignored, and only the
            // reported byte count is used.
            CFTGetPrinterParameters((UInt32)15, IntPtr.Zero, 0, ref needed, ref dataType);

            UInt32 dataSize = (UInt32)Marshal.SizeOf(lblInfo);
            // If the SDK's expected size differs from the managed CUTINFO layout, nothing is read
            // and the method returns false. This avoids marshaling into a struct of the wrong
            // shape.
            if (needed == dataSize)
            {
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);
                if (pData != IntPtr.Zero)
                {
                    bRes = CFTGetPrinterParameters((UInt32)15, pData, dataSize, ref needed, ref dataType);
                    if (bRes)
                    {
                        // lblInfo is overwritten only when the second SDK call succeeds; on
                        // failure the caller's value is kept.
                        lblInfo = (NileDevDefine.CUTINFO)Marshal.PtrToStructure(pData, typeof(NileDevDefine.CUTINFO));
                    }
                }
                // The buffer is freed whether or not the read succeeded. FreeHGlobal does nothing
                // for IntPtr.Zero.
                Marshal.FreeHGlobal(pData);
            }
            return bRes;
        }

        /// <summary>
        /// 筆の自動切断設定
        /// </summary>
        /// <param name="?"></param>
        /// <returns></returns>
        internal bool SetLabelCutter(CustomSettingInfo labelInfo, UInt32 cutNum, bool formCut)
        {
            if (_hPrinter == IntPtr.Zero)
            {
                return false;
            }

            UInt32 needed = 0;
            // This size query for parameter 15 must come before the struct is built, so the method
            // can confirm that the SDK and CUTINFO agree on the byte count.
            CFTSetPrinterParameters((UInt32)15, IntPtr.Zero, 0, ref needed);

            // A new CUTINFO starts zeroed, so dwJobCuttingMode below accumulates from 0 and does
            // not carry over any earlier setting.
            NileDevDefine.CUTINFO ci = new NileDevDefine.CUTINFO();
            UInt32 dataSize = (UInt32)Marshal.SizeOf(ci);
            bool retval = false;

            if (needed == dataSize)
            {
                IntPtr pData = IntPtr.Zero;
                try
                {
                    //レコード単位 フォーム終り カット指定の場合
                    UInt32 dwCutIntervalByPiece = 0;
                    // Both intervals stay 0 if BJobMiddle, BFormCut and formCut are all false.
                    UInt32 dwCutIntervalByPage = 0;

                    // Within a mid-job cut, group unit wins over page unit, and page unit wins
                    // over record unit. For example, with BGroupUnit and BGroupInnerCut set and
                    // cutNum 3, the result is a piece interval of 3 and a page interval of 1. If
                    // none of the three unit flags is set, both intervals stay 0.
                    if (labelInfo.BJobMiddle)
                    {
                        if (labelInfo.BGroupUnit)
                        {
                            dwCutIntervalByPiece = 0;
                            dwCutIntervalByPage = 1;

                            if (labelInfo.BGroupInnerCut)
                            {
                                dwCutIntervalByPiece = cutNum;
                            }
                        }
                        else if (labelInfo.BPageUnit)
                        {
                            // Page unit cuts every cutNum pages and never by piece. For example,
                            // cutNum 4 gives a page interval of 4 and a piece interval of 0.
                            dwCutIntervalByPiece = 0;
                            dwCutIntervalByPage = cutNum;

                        }
                        else if (labelInfo.BRecordUnitCut)
                        {
                            // Record unit has the same shape as group unit: a page interval of 1,
                            // plus a piece interval of cutNum only when BRecordInnerCut is set.
                            dwCutIntervalByPiece = 0;
                            dwCutIntervalByPage = 1;
                            if (labelInfo.BRecordInnerCut)
                            {
                                dwCutIntervalByPiece = cutNum;
                            }
                        }
                    }
                    else if (labelInfo.BFormCut)
                    {
                        // BFormCut is consulted only when BJobMiddle is false. In a mid-job cut it
                        // does not affect the intervals.
                        dwCutIntervalByPiece = 0;
                        dwCutIntervalByPage = cutNum;
                    }

                    //部数をリセットして再印刷しない場合の部枚のカット条件を追加
                    if (formCut)
                    {
                        // formCut overrides whatever the branches above chose. For example, with
                        // BGroupUnit chosen and cutNum 10, the result still ends as a piece
                        // interval of 0 and a page interval of 10.
                        dwCutIntervalByPiece = 0;
                        dwCutIntervalByPage = cutNum;
                    }

                    // The buffer is allocated only after the intervals are settled, and the
                    // finally block below frees it on every path.
                    pData = Marshal.AllocHGlobal((int)dataSize);
                    if (pData != IntPtr.Zero)
                    {
                        // dwCutterMode is 1 when LabelCut is set and 0 otherwise. The intervals
                        // are written either way.
                        int iChk = labelInfo.LabelCut ? 1 : 0;
                        ci.dwCutterMode = Convert.ToUInt32(iChk);
                        //カット間隔（部枚）
                        ci.dwCutIntervalByPiece = dwCutIntervalByPiece;
                        //カット間隔（部）
                        ci.dwCutIntervalByPage = dwCutIntervalByPage;
                        if (labelInfo.LabelCut)
                        {

                            // Each true entry in BCutPositionList adds the flag value GetModeValue
                            // gives for the CUT_MODE whose numeric value equals the index. For
                            // example, if the entries for CUT_AFTERJOB and CUT_BETJOB are true,
                            // the sum is 2 + 1 = 3.
                            for (int i = 0; i < labelInfo.BCutPositionList.Length; i++)
                            {
                                if (labelInfo.BCutPositionList[i])
                                {
                                    ci.dwJobCuttingMode += GetModeValue(i);
                                }
                            }

                            //これがジョブ中カット時にレコードで切るという設定
                            if (labelInfo.BRecordInnerCut)
                            {
                                // Both values are added to the loop's sum; 256 and 4096 are the
                                // numbers GetModeValue returns for CUT_INJOB_GROUP_PRINT and for
                                // the in-job record members.
                                ci.dwJobCuttingMode += (uint)256;
                                ci.dwJobCuttingMode += (uint)4096;
                            }
                            if (labelInfo.BFormCut && !labelInfo.BJobMiddle)
                            {
                                // 16 is added only for a form cut outside a mid-job cut. It is the
                                // same number GetModeValue returns for CUT_INJOB_DRV.
                                ci.dwJobCuttingMode += (uint)16;
                            }

                            //部枚カットも再印刷しないカットもやっていることはほぼ同じなので、
                            //useCutterTagが空白の時は部枚カットが指定されているか確認する
                            //部枚カットの時は１部画像を１０ページ印刷するデータとして送信して
                            //10ページ印刷後に紙処理するよう指定する
                            if (formCut)
                            {
                                // This is an assignment, not an addition, so every bit summed
                                // above is dropped and the mode becomes exactly 32. That is the
                                // value GetModeValue gives CUT_INJOB_DIRECT and that LabelCutNow
                                // also sends.
                                ci.dwJobCuttingMode = (uint)32;
                            }
                        }
                        else
                        {
                            // With the cutter off, the job cutting mode is cleared. The intervals
                            // computed above are still sent to the SDK.
                            ci.dwJobCuttingMode = (uint)0;
                        }
                        // fDeleteOld is false because the buffer was just allocated and holds no
                        // earlier struct to release.
                        Marshal.StructureToPtr(ci, pData, false);
                        // The result of this call is the only success signal returned. An
                        // exception anywhere in the try block is caught and leaves retval false.
                        retval = CFTSetPrinterParameters(15, pData, dataSize, ref needed);
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (pData != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pData);
                    }
                }
            }
            // This returns false when no printer is open, when the sizes differ, when an exception
            // occurs, or when the SDK rejects the data.
            return retval;
        }

        /// <summary>
        /// CUT＿MODEの値を正式なフラグの数字に変換します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private uint GetModeValue(int index)
        {
            // Enum.Parse on a numeric string yields the CUT_MODE whose underlying value equals
            // index. A number with no named member still parses, but it matches no branch below
            // and contributes 0.
            CUT_MODE t = (CUT_MODE)Enum.Parse(typeof(CUT_MODE), index.ToString());
            if (t == CUT_MODE.CUT_AFTERJOB)
            {
                return 2;
            }
            else if (t == CUT_MODE.CUT_BETJOB)
            {
                return 1;
            }
            else if (t == CUT_MODE.CUT_INJOB_CUTINGROUP
                || t == CUT_MODE.CUT_INJOB_RECORD
                || t == CUT_MODE.CUT_INJOB_CUTINRECORD
                )
            {
                // These three in-job members share one flag value. The caller adds the value once
                // for each of them that is selected.
                return 4096;

            }
            else if (t == CUT_MODE.CUT_INJOB_DIRECT)
            {
                return 32;
            }
            else if (t == CUT_MODE.CUT_INJOB_DRV)
            {
                return 16;
            }
            else if (t == CUT_MODE.CUT_INJOB_GROUP_PRINT)
            {
                return 256;
            }
            else
            {
                // Returning 0 means an unmatched index leaves the caller's running sum unchanged.
                return 0;
            }
        }

        /// <summary>
        /// 文書の上書きを設定
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool SetOverlay(System.Drawing.Printing.PrinterSettings ps,
            int overlayMode, string ovlFormTitle, string ovlFormFileName, int ovlFormId,
            bool ovlFormIdFix, bool autoDeleteFormFile)
        {
            // With no open printer, this returns false before any validation or SDK call.
            if (_hPrinter == IntPtr.Zero)
            {
                return false;
            }
            //フォームタイトルのバイト数制限がある
            if (ovlFormTitle.Length > 32
                || ovlFormFileName.Length > 260)
            {
                // The limits are counted in .NET characters: a title over 32 or a file name over
                // 260 returns false without calling the SDK. Both strings must be non-null,
                // because .Length is read here.
                return false;
            }

            bool retval = false;



            //設定
            UInt32 needed = 0;
            // This is the size query for parameter 16. Only the reported byte count is compared
            // with the managed OVERLAYINFO size.
            CFTSetPrinterParameters(16, IntPtr.Zero, 0, ref needed);
            NileDevDefine.OVERLAYINFO oInfo = new NileDevDefine.OVERLAYINFO();
            UInt32 dataSize = (UInt32)Marshal.SizeOf(oInfo);
            if (needed == dataSize)
            {
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);

                if (pData != IntPtr.Zero)
                {

                    // The overlay type stays 0 unless overlayMode selects one of the print-mode-2
                    // cases below.
                    oInfo.dwOvlOverlayType = 0;

                    // The mapping works as follows: 1 or 5 gives print mode 1 with type 0; 2 or 7
                    // gives mode 2 with type 1; 3 or 6 gives mode 2 with type 2. For example,
                    // overlayMode 6 gives mode 2 with type 2.
                    switch (overlayMode)
                    {
                        case 1:
                        case 5:
                            oInfo.dwOvlPrintMode = 1;
                            break;
                        case 2:
                        case 7:
                            oInfo.dwOvlPrintMode = 2;
                            oInfo.dwOvlOverlayType = 1;
                            break;
                        case 3:
                        case 6:
                            oInfo.dwOvlPrintMode = 2;
                            oInfo.dwOvlOverlayType = 2;
                            break;
                        default:
                            // Every other overlayMode, including 0, 4 and negative values, sends
                            // print mode 0 with overlay type 0.
                            oInfo.dwOvlPrintMode = 0;
                            break;
                    }
                    oInfo.lptcOvlFormTitle = ovlFormTitle;
                    oInfo.lptcOvlFormFileName = ovlFormFileName;
                    // The cast is unchecked, so a negative form ID wraps around. For example, -1
                    // becomes 4294967295.
                    oInfo.dwOvlFormId = (UInt32)ovlFormId;
                    oInfo.bOvlFormIdFix = ovlFormIdFix;                //絶対値IDにするかどうかの指定
                    oInfo.bAutoDeleteFormFile = autoDeleteFormFile;    //オーバレイのフォームファイル自動削除

                    Marshal.StructureToPtr(oInfo, pData, false);
                    retval = CFTSetPrinterParameters((uint)16, pData, dataSize, ref needed);

                    // The buffer is freed right after the SDK call, inside the allocation-success
                    // branch.
                    Marshal.FreeHGlobal(pData);
                }
            }
            return retval;
        }

        /// <summary>
        /// 上書き設定中止
        /// </summary>
        /// <param name="ovlInfo"></param>
        internal void ResetOverlay(NileDevDefine.OVERLAYINFO ovlInfo)
        {
            // This helper does not check _hPrinter and ignores every SDK result, so the caller
            // gets no sign of whether the overlay struct was applied.
            UInt32 needed = 0;
            CFTSetPrinterParameters((UInt32)16, IntPtr.Zero, 0, ref needed);
            // The expected size is taken from the struct the caller passed. The struct is written
            // only if that size matches what the SDK reports for parameter 16.
            UInt32 dataSize = (UInt32)Marshal.SizeOf(ovlInfo);

            if (needed == dataSize)
            {
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);

                if (pData != IntPtr.Zero)
                {
                    Marshal.StructureToPtr(ovlInfo, pData, false);
                    CFTSetPrinterParameters((uint)16, pData, dataSize, ref needed);
                    Marshal.FreeHGlobal(pData);
                }
            }
        }

        /// <summary>
        /// プリンタの上書き文書を取得
        /// </summary>
        /// <param name="ovlInfo"></param>
        /// <returns></returns>
        public bool GetOverlay(ref NileDevDefine.OVERLAYINFO ovlInfo)
        {
            // With no open printer, this returns false and leaves ovlInfo as the caller passed it.
            if (_hPrinter == IntPtr.Zero)
            {
                return false;
            }

            bool retval = false;

            UInt32 needed = 0;
            UInt32 dataType = 0;
            CFTGetPrinterParameters((UInt32)16, IntPtr.Zero, 0, ref needed, ref dataType);

            // Marshal.SizeOf of the caller's struct gives the managed OVERLAYINFO size that the
            // SDK's byte count must equal.
            UInt32 dataSize = (UInt32)Marshal.SizeOf(ovlInfo);
            if (needed == dataSize)
            {
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);
                if (pData != IntPtr.Zero)
                {
                    retval = CFTGetPrinterParameters((UInt32)16, pData, dataSize, ref needed, ref dataType);
                    if (retval)
                    {
                        // ovlInfo is replaced only on a successful read.
                        ovlInfo = (NileDevDefine.OVERLAYINFO)Marshal.PtrToStructure(pData, typeof(NileDevDefine.OVERLAYINFO));
                    }
                }
                // The buffer is freed after a failed read too. FreeHGlobal ignores IntPtr.Zero.
                Marshal.FreeHGlobal(pData);
            }
            return retval;
        }

        /// <summary>
        /// プリンタをオープンする。
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public bool CFTOpenPrinter(string lpctPrinterName)
        {
            // The new handle replaces _hPrinter without closing the previous one, so close an
            // already-open printer before opening another. A zero handle means the open failed.
            _hPrinter = CftSdkOpenPrinter(lpctPrinterName);
            return _hPrinter != IntPtr.Zero;
        }

        /// <summary>
        /// プリンタのクローズ処理。
        /// </summary>
        /// <returns></returns>
        public bool CFTClosePrinter()
        {
            bool retval = false;
            if (_hPrinter != IntPtr.Zero)
            {
                // The handle is cleared even if the SDK close fails. After that, helpers that
                // check _hPrinter return false, and a second close returns false without an SDK
                // call.
                retval = CftSdkClosePrinter(_hPrinter);
                _hPrinter = IntPtr.Zero;
            }
            return retval;
        }
        /// <summary>
        /// パラメータの取得
        /// </summary>
        /// <param name="dwParameterID"></param>
        /// <param name="lpvData"></param>
        /// <param name="dwDataSize"></param>
        /// <param name="lpdwNeeded"></param>
        /// <param name="lpdwDataType"></param>
        /// <returns></returns>
        public bool CFTGetPrinterParameters(UInt32 dwParameterID, IntPtr lpvData, UInt32 dwDataSize, ref UInt32 lpdwNeeded, ref UInt32 lpdwDataType)
        {
            // _hPrinter is passed without a check, so call this only after a successful
            // CFTOpenPrinter.
            return CftSdkGetPrinterParameters(_hPrinter, dwParameterID, lpvData, dwDataSize, ref lpdwNeeded, ref lpdwDataType);
        }

        /// <summary>
        /// パラメータを設定する
        /// </summary>
        /// <param name="dwParameterID"></param>
        /// <param name="lpvData"></param>
        /// <param name="dwDataSize"></param>
        /// <param name="lpdwNeeded"></param>
        /// <returns></returns>
        public bool CFTSetPrinterParameters(UInt32 dwParameterID, IntPtr lpvData, UInt32 dwDataSize, ref UInt32 lpdwNeeded)
        {
            // As with the getter, the stored handle is passed as is. Callers such as
            // SetLabelCutter use a null buffer first to read lpdwNeeded.
            return CftSdkSetPrinterParameters(_hPrinter, dwParameterID, lpvData, dwDataSize, ref lpdwNeeded);
        }

        /// <summary>
        /// ドライバで持っているプロパティを表示するための処理です。
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="dwPaperSize"></param>
        /// <returns></returns>
        public bool CFTDispCCPD(IntPtr hWnd, UInt32 dwPaperSize)
        {
            // This is a direct pass-through with the stored handle. The SDK's result is returned
            // unchanged.
            return CftSdkDispCCPD(_hPrinter, hWnd, dwPaperSize);
        }

        /// <summary>
        /// PAPERINFOで指定した用紙情報に設定する。
        /// </summary>
        /// <param name="lpPaperInfo"></param>
        /// <returns></returns>
        public bool CFTSetPaperInfo([In] ref NileDevDefine.PAPERINFO lpPaperInfo)
        {
            // PAPERINFO is passed by reference, marshaled as an in-only parameter, so the SDK's
            // changes are not copied back.
            return CftSdkSetPaperInfo(_hPrinter, ref lpPaperInfo);
        }
        /// <summary>
        /// 現在設定されている用紙に対応する用紙、ページ、余白サイズ
        /// をPixel単位で取得します。
        /// </summary>
        /// <param name="poPaperSize"></param>
        /// <param name="poPageSize"></param>
        /// <param name="poMarginSize"></param>
        /// <returns></returns>
        public bool CFTGetPaperSizePixel(ref NileDevDefine.PointL poPaperSize,
                                                            ref NileDevDefine.PointL poPageSize,
                                                            ref NileDevDefine.PointL poMarginSize)
        {
            // All three PointL values are filled by the SDK through their references. They are
            // valid only when this returns true.
            return CftSdkGetPaperSizePixel(_hPrinter, ref poPaperSize, ref poPageSize, ref poMarginSize);
        }
        /// <summary>
        /// CFTで使用が可能な用紙のIDを配列で返す。
        /// </summary>
        /// <param name="papersID"></param>
        /// <returns></returns>
        public bool CFTGetPapers(out NileDevDefine.PAPERS_ID[] papersID)
        {
            // papersID stays null unless both SDK calls succeed and at least one paper is
            // reported.
            papersID = null;
            UInt32 needed = 0;
            // The first call, with no buffer, asks only for the number of paper entries.
            bool retVal = CftSdkGetPapers(_hPrinter, IntPtr.Zero, 0, ref needed);
            if (retVal && needed > 0)
            {
                // The buffer size is the struct size times the count. For example, if the struct
                // were 8 bytes and 3 papers were reported, the buffer would be 24 bytes.
                UInt32 dataSize = (UInt32)Marshal.SizeOf(typeof(NileDevDefine.PAPERS_ID)) * needed;
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);
                retVal = CftSdkGetPapers(_hPrinter, pData, dataSize, ref needed);
                if (retVal)
                {
                    // The array is sized from the count that the second call reports.
                    papersID = new NileDevDefine.PAPERS_ID[needed];
                    // The address is worked out with Int64, so the stride arithmetic holds for
                    // both 32-bit and 64-bit pointers.
                    Int64 p = pData.ToInt64();
                    Int64 offset = 0;

                    for (int i = 0; i < needed; i++)
                    {
                        papersID[i] = (NileDevDefine.PAPERS_ID)Marshal.PtrToStructure(new IntPtr(p + offset), typeof(NileDevDefine.PAPERS_ID));
                        // Each entry starts one marshaled PAPERS_ID further on. With an 8-byte
                        // struct, the offsets are 0, 8 and 16.
                        offset += Marshal.SizeOf(typeof(NileDevDefine.PAPERS_ID));
                    }
                }
                // The unmanaged buffer is freed whether or not the second call succeeded.
                Marshal.FreeHGlobal(pData);
            }
            return retVal;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpvDevmodeIn"></param>
        /// <param name="dwDevmodeSize"></param>
        /// <param name="lpdwNeeded"></param>
        /// <returns></returns>
        public bool CFTSetDEVMODE(IntPtr lpvDevmodeIn, UInt32 dwDevmodeSize, ref UInt32 lpdwNeeded)
        {
            // The caller owns lpvDevmodeIn. RefrectByteArrayDevmode shows the expected size query
            // with a null pointer and size 0.
            return CftSdkSetDEVMODE(_hPrinter, lpvDevmodeIn, dwDevmodeSize, ref lpdwNeeded);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="lpvDevmodeOut"></param>
        /// <param name="dwDevmodeSize"></param>
        /// <param name="lpdwNeeded"></param>
        /// <returns></returns>
        public bool CFTGetDEVMODE(IntPtr lpvDevmodeOut, UInt32 dwDevmodeSize, ref UInt32 lpdwNeeded)
        {
            // The caller owns lpvDevmodeOut and must size it to the lpdwNeeded reported by a prior
            // call with a null pointer.
            return CftSdkGetDEVMODE(_hPrinter, lpvDevmodeOut, dwDevmodeSize, ref lpdwNeeded);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="lpbyRFIDData"></param>
        /// <param name="dwRFIDDataSize"></param>
        /// <param name="dwStartBlockNo"></param>
        /// <returns></returns>
        public bool CFTEscapeRFID(IntPtr hDC, IntPtr lpbyRFIDData, UInt32 dwRFIDDataSize, UInt32 dwStartBlockNo)
        {
            // The RFID data pointer and size are passed through unchanged with the stored handle
            // and the given device context.
            return CftSdkEscapeRFID(_hPrinter, hDC, lpbyRFIDData, dwRFIDDataSize, dwStartBlockNo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="lpbyRFIDData"></param>
        /// <param name="dwRFIDDataSize"></param>
        /// <param name="dwStartBlockNo"></param>
        /// <param name="lpcftExtraArea"></param>
        /// <returns></returns>
        public bool CFTExtEscapeRFID(IntPtr hDC, IntPtr lpbyRFIDData, UInt32 dwRFIDDataSize, UInt32 dwStartBlockNo, IntPtr lpcftExtraArea)
        {
            // This is the same as CFTEscapeRFID, plus an extra area pointer that the caller owns.
            return CftSdkExtEscapeRFID(_hPrinter, hDC, lpbyRFIDData, dwRFIDDataSize, dwStartBlockNo, lpcftExtraArea);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="dwEscapeID"></param>
        /// <param name="lpbyInData"></param>
        /// <param name="dwInDataSize"></param>
        /// <returns></returns>
        public bool CFTEscapeBase(IntPtr hDC, UInt32 dwEscapeID, IntPtr lpbyInData, UInt32 dwInDataSize)
        {
            // The escape ID and the input buffer are passed through unchanged. The caller owns and
            // frees lpbyInData.
            return CftSdkEscapeBase(_hPrinter, hDC, dwEscapeID, lpbyInData, dwInDataSize);
        }

        /// <summary>
        /// Win32API: ResetDC再実装用関数
        /// </summary>
        /// <param name="hDc"></param>
        /// <param name="lpDev"></param>
        /// <returns></returns>
        public bool ResetDC(IntPtr hDc, IntPtr lpDev)
        {
            // This is the only wrapper here that does not use _hPrinter, so it works without an
            // open printer.
            return CftSdkResetDC(hDc, lpDev);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dwPaperSize"></param>
        /// <param name="lpPaperInfo"></param>
        /// <returns></returns>
        public bool CFTGetPaperInfo(UInt32 dwPaperSize, out NileDevDefine.PAPERINFO lpPaperInfo)
        {
            // There is no size query here; the buffer is sized from the managed PAPERINFO.
            UInt32 dataSize = (UInt32)Marshal.SizeOf(typeof(NileDevDefine.PAPERINFO));
            IntPtr pData = Marshal.AllocHGlobal((int)dataSize);
            bool retVal = CftSdkGetPaperInfo(_hPrinter, dwPaperSize, pData);
            // The struct is read from the buffer whether or not the SDK call succeeded. Callers
            // must check the return value before trusting lpPaperInfo.
            lpPaperInfo = (NileDevDefine.PAPERINFO)Marshal.PtrToStructure(pData, typeof(NileDevDefine.PAPERINFO));
            Marshal.FreeHGlobal(pData);
            return retVal;

        }

        internal bool CheckSupport(string printerName)
        {
            // No handle is involved; only the printer name is passed to the SDK.
            return CftSdkCheckSupportPrinter(printerName);
        }

        /// <summary>
        /// 部枚カットを設定する。
        /// </summary>
        /// <param name="counter">作業カウンターの値</param>
        /// <param name="collate">部単位でエア処理するかどうか</param>
        /// <param name="copies">印刷部数</param>
        /// <returns></returns>
        internal bool LabelCutNow(uint counter, bool collate, uint copies)
        {
            // With no open printer, this returns false before any SDK call.
            if (_hPrinter == IntPtr.Zero)
            {
                return false;
            }

            UInt32 needed = 0;
            // This is the size query for parameter 15, the same one SetLabelCutter uses, so both
            // write the same CUTINFO layout.
            CFTSetPrinterParameters((UInt32)15, IntPtr.Zero, 0, ref needed);

            NileDevDefine.CUTINFO ci = new NileDevDefine.CUTINFO();
            UInt32 dataSize = (UInt32)Marshal.SizeOf(ci);
            bool retval = false;

            if (needed == dataSize)
            {
                IntPtr pData = IntPtr.Zero;
                try
                {
                    pData = Marshal.AllocHGlobal((int)dataSize);
                    if (pData != IntPtr.Zero)
                    {
                        // Unlike SetLabelCutter, this always turns the cutter on, whatever the
                        // template settings are.
                        ci.dwCutterMode = (uint)1;
                        //部枚カットが設定されている場合
                        //10ページ印刷後に1ページのエアーカットを指定
                        //そのかわりCopies数を10しているので10ページで1ページ紙が送られるという仕組み
                        if (!collate)
                        {
                            // Without collate, the piece interval equals the copy count. For
                            // example, counter 10, collate false and copies 10 give a piece
                            // interval of 10 and a page interval of 10.
                            ci.dwCutIntervalByPiece = copies;
                        }
                        else
                        {
                            ci.dwCutIntervalByPiece = 0;
                        }
                        // The work counter becomes the page interval in both the collated and the
                        // uncollated case.
                        ci.dwCutIntervalByPage = counter;
                        // This is the same fixed mode 32 that SetLabelCutter sends when formCut is
                        // set.
                        ci.dwJobCuttingMode = (uint)32;

                        Marshal.StructureToPtr(ci, pData, false);

                        // Only this call's result is returned. An exception above is caught and
                        // leaves retval false.
                        retval = CFTSetPrinterParameters((UInt32)15, pData, dataSize, ref needed);
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (pData != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pData);
                    }
                }
            }
            return retval;

        }

        /// <summary>
        /// CFTAPIテストプリント機能
        /// </summary>
        /// <param name="lptPrinterName"></param>
        /// <param name="dwTestPattern"></param>
        /// <param name="dwPrintNum"></param>
        /// <param name="lpPaperInfo"></param>
        /// <returns></returns>
        public bool WriteTestPrint(string lptPrinterName, UInt32 dwTestPattern, UInt32 dwPrintNum, ref NileDevDefine.PAPERINFO lpPaperInfo)
        {
            //生成先が指定されていなければ帰る。
            if (lptPrinterName == null || lptPrinterName == string.Empty)
            {
                // A null or empty name returns false before the SDK is called. This method needs
                // no open handle.
                return false;
            }
            // The printer name is passed directly. PAPERINFO goes by reference, so changes the SDK
            // makes are visible to the caller.
            return CftSdkWriteTestPrint(lptPrinterName, dwTestPattern, dwPrintNum, ref lpPaperInfo);
        }

        #endregion

        #region util method
        /// <summary>
        /// GetMediaTypeで取得したmediaTypeのテキストを取得する。
        /// </summary>
        /// <param name="paperMediaType"></param>
        /// <returns></returns>
        public static string GetMediaTypeText(uint paperMediaType)
        {
            // "不明" is returned for any code that no branch below matches.
            string label = "不明";


            // Labels are produced only for the two LABEL_CREATE product types. Under any other
            // Program.pType, every code returns "不明".
            if (Program.pType == PRODUCT_TYPE.LABEL_CREATE_BASIC
                || Program.pType == PRODUCT_TYPE.LABEL_CREATE_LITE)
            {
                // Index 0 is excluded because its entry is empty. Codes 1–8 index the array
                // directly; for example, 8 gives "封筒".
                if (0 < paperMediaType && paperMediaType < mediaTypeTextLabel.Length)
                {
                    label = mediaTypeTextLabel[paperMediaType];
                }
                else if (paperMediaType == 1001)
                {
                    // Codes 1001–1003 lie outside the array and are matched one by one. Other
                    // codes above 8 stay "不明".
                    label = "薄紙マットコート紙";
                }
                else if (paperMediaType == 1002)
                {
                    label = "リストバンド";
                }
                else if (paperMediaType == 1003)
                {
                    label = "リストバンド（不織布）";
                }
            }

            return label;

        }

        /// <summary>
        /// GetPaperTypeで取得したメディアタイプのテキストを取得する
        /// </summary>
        /// <param name="paperType"></param>
        /// <returns></returns>
        public static string GetPaperTypeText(UInt32 paperType)
        {
            string vRtn = "不明";
            // For example, 17 matches PAPER_TYPE_TAGMAKER_RFID and returns "タグ/マーカー/RFID", while 8
            // matches no case and stays "不明".
            switch (paperType)
            {
                case PAPER_TYPE_LABELGAP:
                    vRtn = "ラベル/ギャップ";
                    break;
                case PAPER_TYPE_TAGMAKER:
                    vRtn = "タグ/マーカー";
                    break;
                case PAPER_TYPE_TAGNOTOF:
                    vRtn = "タグ/TOF無し";
                    break;
                case PAPER_TYPE_LABELMAKER:
                    vRtn = "ラベル/マーカー";
                    break;
                case PAPER_TYPE_TAGHOLE:
                    vRtn = "タグ/ホール";
                    break;
                case PAPER_TYPE_WRISTBANDSTD:
                    vRtn = "リストバンド(標準)";
                    break;
                case PAPER_TYPE_WRISTBANDTHIN:
                    vRtn = "リストバンド(薄口)";
                    break;
                case PAPER_TYPE_LABELNOTOF:
                    vRtn = "ラベル/TOF無し";
                    break;
                case PAPER_TYPE_LABELGAP_RFID:
                    vRtn = "ラベル/ギャップ/RFID";
                    break;
                case PAPER_TYPE_TAGMAKER_RFID:
                    vRtn = "タグ/マーカー/RFID";
                    break;
                case PAPER_TYPE_LABELMAKE_RFID:
                    vRtn = "ラベル/マーカー/RFID";
                    break;
                case PAPER_TYPE_CARD:
                    vRtn = "カード";
                    break;
                case PAPER_TYPE_THICK:
                    vRtn = "厚紙";
                    break;
                case PAPER_TYPE_ENVELOPE:
                    vRtn = "封筒";
                    break;
                case PAPER_TYPE_STHICK:
                    vRtn = "特厚紙";
                    break;
                default:
                    break;
            }
            return vRtn;
        }

        /// <summary>
        /// Devmodeをプリンタドライバに反映させます。
        /// </summary>
        /// <param name="devArray"></param>
        /// <returns></returns>
        public bool RefrectByteArrayDevmode(byte[] devArray)
        {
            // A null or empty array returns false without any SDK call.
            if (devArray == null || devArray.Length == 0)
            {
                return false;
            }
            bool retVal = true;

            UInt32 dataSize = 0;

            // The size query with a null pointer reports the DEVMODE byte count in dataSize. Its
            // boolean result is overwritten on every later path.
            retVal = CFTSetDEVMODE(IntPtr.Zero, 0, ref dataSize);
            // The array must match the reported size exactly. For example, if the SDK reports 1200
            // bytes, a 1100-byte or 1300-byte array is rejected without being sent.
            if (dataSize != devArray.Length)
            {
                retVal = false;
            }
            else
            {
                IntPtr pData = Marshal.AllocHGlobal(devArray.Length);
                if (pData != IntPtr.Zero)
                {
                    // The managed bytes are copied into unmanaged memory, because the SDK takes a
                    // raw pointer.
                    Marshal.Copy(devArray, 0, pData, devArray.Length);

                    // dataSize serves both as the input size and as the needed-size output of this
                    // call.
                    retVal = CFTSetDEVMODE(pData, dataSize, ref dataSize);
                    if (!retVal)
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::RefrectByteArrayDevmode() : cftPrinterSDK.CFTSetDEVMODE() return false");
                    }

                    // The buffer is freed and the local cleared on both the success and failure
                    // paths.
                    Marshal.FreeHGlobal(pData);
                    pData = IntPtr.Zero;
                }
                else
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::RefrectByteArrayDevmode() : Marshal.AllocHGlobal({0}) failed", devArray.Length.ToString());
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// メディアタイプを取得する
        /// </summary>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        public bool GetMediaType(ref uint mediaType)
        {
            // There is no _hPrinter check here; the size query below goes to the SDK with whatever
            // handle is stored.
            bool retVal = false;

            UInt32 needed = 0;
            UInt32 dataType = 0;
            // If the size check below fails, this query's result is what the method returns, and
            // mediaType stays unchanged.
            retVal = CFTGetPrinterParameters((UInt32)21, IntPtr.Zero, 0, ref needed, ref dataType);
            // Marshal.SizeOf of a uint is 4, so the SDK must report a 4-byte parameter 21.
            UInt32 dataSize = (UInt32)Marshal.SizeOf(mediaType);
            if (needed == dataSize)
            {
                IntPtr pData = Marshal.AllocHGlobal((int)dataSize);
                if (pData != IntPtr.Zero)
                {
                    retVal = CFTGetPrinterParameters((UInt32)21, pData, dataSize, ref needed, ref dataType);
                    if (retVal)
                    {
                        // The four bytes are read as a signed Int32 and cast to uint. The bits are
                        // kept, so a raw value of -1 becomes 4294967295.
                        mediaType = (uint)Marshal.ReadInt32(pData);
                    }
                    else
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : CFTGetPrinterParameters(CFT_SDK_PARAM_MEDIATYPE) return false");
                    }

                    Marshal.FreeHGlobal(pData);
                    pData = IntPtr.Zero;
                }
                else
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : Marshal.AllocHGlobal({0}) failed;", dataSize.ToString());
                }
            }
            else
            {
                // This logs a size mismatch without reading anything. mediaType keeps the caller's
                // value.
                CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : needed:{0} != dataSize:{1}", needed.ToString(), dataSize.ToString());
            }
            return retVal;
        }

        internal EvvoDex.Template.Common.PageOrder GetPageOrder()
        {
            bool retVal = false;
            // PageOrder.Error is returned on every failure path: size mismatch, failed read, or a
            // parse exception.
            PageOrder pageOrder = PageOrder.Error;

            UInt32 needed = 0;
            UInt32 dataType = 0;
            IntPtr pData = IntPtr.Zero;
            retVal = CFTGetPrinterParameters((UInt32)22, IntPtr.Zero, 0, ref needed, ref dataType);
            // Parameter 22 must be exactly one 32-bit integer.
            UInt32 dataSize = (UInt32)Marshal.SizeOf(typeof(Int32));
            try
            {
                if (needed == dataSize)
                {
                    pData = Marshal.AllocHGlobal((int)dataSize);
                    if (pData != IntPtr.Zero)
                    {
                        retVal = CFTGetPrinterParameters((UInt32)22, pData, dataSize, ref needed, ref dataType);
                        if (retVal)
                        {
                            try
                            {
                                int ret = Marshal.ReadInt32(pData);
                                // Enum.Parse on a numeric string yields the PageOrder with that
                                // underlying value. An integer with no named member still parses,
                                // holding that number. The catch keeps PageOrder.Error only if
                                // parsing throws.
                                pageOrder = (PageOrder)Enum.Parse(typeof(PageOrder), ret.ToString());
                            }
                            catch
                            {
                                // unknown enum param
                            }
                        }
                        else
                        {
                            CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetPageOrder() : CFTGetPrinterParameters(CFT_SDK_PARAM_MEDIATYPE) return false");
                        }

                    }
                    else
                    {
                        CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetPageOrder() : Marshal.AllocHGlobal({0}) failed;", dataSize.ToString());
                    }
                }
                else
                {
                    CreateDebug.WriteLine(TraceLevel.Error, "CFTPrinterSDK::GetMediaType() : needed:{0} != dataSize:{1}", needed.ToString(), dataSize.ToString());
                }
            }
            finally
            {
                // The finally block frees the buffer on every path. When it was never allocated,
                // pData is IntPtr.Zero and FreeHGlobal does nothing.
                Marshal.FreeHGlobal(pData);
                pData = IntPtr.Zero;
            }
            return pageOrder;
        }
        #endregion

    }


}
