/*
 * Produces four black and four white width values for a barcode, either by arithmetic from the
 * narrow width or through two calls into a native DLL. Callers set per-instance inputs
 * (resolution, bar type, narrow width, adjust value, high-quality flag) and static, process-wide
 * ones (media type, paper type, support value, printer name), then call GetBarcodeWidth. That
 * method compares the inputs with a static snapshot of the last successful fetch and recomputes
 * only on a difference. The results go into the shared static blacks and whites arrays before
 * copies are handed out. The two Get...Enable methods report from the same static settings whether
 * the options apply.
 */
using System;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Drawing;
using EvvoDex.Template;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace EvvoDex.Template
{
    public class BarcodePropertyAdjuster
    {
        // SQUIP2（プリンタ制御ソフトVer.1.0.0.0）用の加算値 １２００ｄｐｉ基準
        private const int sqip2WhiteAddBaseDpi = 1200;

        private const uint CFPN_MEDIAOPTION_ON = 2147483648;
        private const uint CFPN_PRINTERTYPE_LABEL = 0;
        private const uint CFPN_PRINTERTYPE_CARD = 0x00000100;

        /// <summary>
        /// プリンタのバー幅調整の対応状態 (ISupportBarAdujstValue と比べる値)
        /// </summary>
        public static class BarcodePropertyAdjusterAbilityStyle
        {
            /// <summary>プリンタの調整用 DLL でバー幅を調整できる</summary>
            public const int Support = -1;
        }

        /// <summary>
        /// The IDs run from 9 to 13, and GetBarcodeWidthIF sends any ID of 9 or above to the DLL
        /// path whatever the support value is.
        /// </summary>
        internal enum QR_BARCODE_TYPE
        {
            QR_CODE = 9,
            MAXICODE = 10,
            PDF_417 = 11,
            DATA_MATRIX = 12,
            GS1_DATABAR = 13,

        }
        private static uint[] QR_CODE = { 9, 10, 11, 12, 13 };
        /// <summary>
        /// GetBarAdjustEnable indexes this table by media type, but only for types 2 through 8; as
        /// listed, only index 4 is true.
        /// </summary>
        private static readonly bool[] mediaTypeBarAdjustEnable =
           { false, false , false , false, true , false,false,false,false };

        public struct AutoBarAdjustParam
        {
            public int adjustValue;
            public bool useHighQualityPaper;
        }

        /// <summary>
        /// Copied to unmanaged memory with Marshal.StructureToPtr, so the field order and types
        /// must match what the native option call reads. The bool field is marshaled as a 4-byte
        /// Win32 BOOL by default.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct BarcodeOptionInfo 
        {
            public IntPtr DriverName;
            public bool MediaOtion;
            public UInt32 iAjdjustmentValue;
        }

        /// <summary>
        /// Has no StructLayout attribute, but C# structs default to sequential layout, so the six
        /// 32-bit fields reach the DLL in declaration order.
        /// </summary>
        private struct TargetBarInfo
        {
            public UInt32 mediaType;
            public UInt32 paperType;
            public UInt32 barType;
            public UInt32 nallowBarSize;
            public Int32 barAdjustValue;
            public UInt32 resulution;
        }
        /// <summary>
        /// Output buffer for the native width call. GetDllBarValue fills every field with 11 before
        /// the call and reads the buffer back only on success.
        /// </summary>
        private struct BarCorrectedValue
        {
	        public Int32 b1;
	        public Int32 b2;
	        public Int32 b3;
	        public Int32 b4;
	        public Int32 w1;
	        public Int32 w2;
	        public Int32 w3;
	        public Int32 w4;
        };

        /// <summary>
        /// Bound under the managed name GetBarcodeWidth, which overloads the instance method
        /// GetBarcodeWidth(out int[], out int[]). The two-IntPtr overload is the native call.
        /// </summary>
        [DllImport("CFTAPBAR.dll", EntryPoint = "CFTGetBarcodeValue", CharSet = CharSet.Unicode)]
        private static extern bool GetBarcodeWidth(IntPtr inBar, IntPtr outBar);
 
	    /// <summary>
	    /// Takes a pointer to a BarcodeOptionInfo and a pointer to one int, which receives the
	    /// value later placed in TargetBarInfo.barAdjustValue.
	    /// </summary>
	    [DllImport("CFTAPBAR.dll", EntryPoint = "CFTGetDeviceBarcodeOption", CharSet = CharSet.Unicode)]
        private static extern bool CFTGetDeviceBarcodeOption(IntPtr inBar , IntPtr outBarOption );
      

        /// <summary>
        /// Sent to the DLL only when high-quality paper is off and the product type is not CARD_SE.
        /// </summary>
        public int AdjustValue
        {
            get { return this.adjustValue; }
            set { this.adjustValue = value; }
        }
        public bool UseHighQualityPaper
        {
            get { return this.useHighQualityPaper; }
            set { this.useHighQualityPaper = value; }
        }
        /// <summary>
        /// Zeroes the shared arrays, then fills them by one of two paths. Bar type IDs below 9 with
        /// a support value of 0 or more use arithmetic; all other cases use the DLL. For example,
        /// ID 3 with support 0 takes the arithmetic path, while ID 9, or support -1, takes the DLL
        /// path. Any exception is logged and reported as false.
        /// </summary>
        private bool GetBarcodeWidthIF()
        {
            bool ret = false;
            try
            {
                //配列初期化
                for (int i = 0; i < blacks.Length; i++)
                {
                    // The reset matters because the arithmetic path writes nothing for bar types
                    // outside its switch, so those values read as zero instead of keeping the
                    // previous fetch's values.
                    blacks[i] = 0;
                }
                for (int i = 0; i < whites.Length; i++)
                {
                    whites[i] = 0;
                }

                //タイプがQRCode Maxicode DataMatrix PDF417 GS1(Databar)以外
                if (barTypeID < 9 && iSupportBarAdujstValue > -1)
                {
                    //調整無し
                    ret = BarcodePropertyAdjuster.GetBarcodeWidth_NonAdjustDLL(resulution, (BarcodeTypes)barTypeID, (int)black1, blacks, whites);
                }
                else
                {
                    //調整有り
                    ret = GetDllBarValue();
                }
            }
            catch (System.Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # GetBarcodeWidthIF() Error = " + e.ToString() );
            }
            return ret;

        }

        /// <summary>
        /// Makes two native calls in order. The first asks for an adjustment value based on the
        /// printer's driver name and media options. The second combines that value with the bar
        /// parameters to produce the eight widths. A failed first call is only logged: its output,
        /// or 0 if it was never written, still feeds the second call, and only the second call's
        /// result is returned.
        /// </summary>
        private bool GetDllBarValue()
        {
	        bool ret =false;
            int barAdjustValue = 0;

            IntPtr target =IntPtr.Zero;
            IntPtr response = IntPtr.Zero;

            try
            {
                BarcodeOptionInfo record = new BarcodeOptionInfo();
                // The driver name is copied into unmanaged memory as a Unicode string, and the
                // struct carries the pointer to it.
                NileDevDefine.PRINTER_INFO_2 printInfo = PrintDialogAction.GetPrinterInfo(PrinterName);
                record.DriverName = Marshal.StringToHGlobalUni(printInfo.pDriverName);

                if (this.useHighQualityPaper) //環境設定．画像イメージクリア「高品質プリントを使用する」
                {
                    record.MediaOtion = true;
                }
                else
                {
                    record.MediaOtion = false;
                }

                record.iAjdjustmentValue = 0;
                // For CARD_SE the adjustment field stays 0, whatever the high-quality and adjust
                // settings are.
                if( Program.pType !=  PRODUCT_TYPE.CARD_SE )
                { 
                if (this.useHighQualityPaper)
                {
                    UInt32 iHighQuality;
                    // The high-quality setting takes precedence, so AdjustValue is not sent while
                    // it is on.
                    iHighQuality = CFPN_MEDIAOPTION_ON;
                    record.iAjdjustmentValue = iHighQuality;
                }
                else
                {
                    record.iAjdjustmentValue = (uint)this.adjustValue;
                }
                }


                int structSize = Marshal.SizeOf(record);
                target = Marshal.AllocHGlobal(structSize);
                Marshal.StructureToPtr(record, target, false);

                // A slot for one int, zeroed first so that a call which leaves it unwritten yields
                // 0.
                response =  Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                Marshal.WriteInt32(response, 0);

                // This result is overwritten by the width call below and affects only the log
                // message.
                ret = CFTGetDeviceBarcodeOption(target, response);

                barAdjustValue = Marshal.ReadInt32(response);
                if (ret == false)
                {
                    Console.WriteLine("ERROR_CFTGetDeviceBarcodeOption(){0}", barAdjustValue);
                }
                
            }
            catch (System.Exception e)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "# ERROR # CFTGetDeviceBarcodeOption() Error = " + e.ToString());
            }
            finally
            {
                // Both pointers start as IntPtr.Zero, and FreeHGlobal does nothing for
                // IntPtr.Zero, so this block also works when an exception came before allocation.
                Marshal.FreeHGlobal(response);
                Marshal.FreeHGlobal(target);
            }

            TargetBarInfo tbInfo = new TargetBarInfo();
            int size;
            IntPtr Intptr_memblock =IntPtr.Zero;
            IntPtr intptr_oval = IntPtr.Zero;

            // Combines the per-instance bar inputs with the static media and paper types;
            // GetBarcodeWidth's change check compares these same inputs.
            tbInfo.barType = barTypeID;
            tbInfo.mediaType = mediaType;
            tbInfo.nallowBarSize = black1;
            tbInfo.paperType = paperType;
            tbInfo.barAdjustValue = barAdjustValue;
            tbInfo.resulution = resulution;
            size = Marshal.SizeOf(tbInfo);

            BarCorrectedValue bar;
            

            bar = new BarCorrectedValue();
            // Every field starts at 11; if the call fails, these values are discarded rather than
            // copied.
            bar.b1 = 11;
            bar.b2 = 11;
            bar.b3 = 11;
            bar.b4 = 11;
            bar.w1 = 11;
            bar.w2 = 11;
            bar.w3 = 11;
            bar.w4 = 11;
            int tmpSize = Marshal.SizeOf(bar); 
            try
            {

                Intptr_memblock = Marshal.AllocHGlobal(size);
                intptr_oval = Marshal.AllocHGlobal(tmpSize);
                
                Marshal.StructureToPtr(tbInfo, Intptr_memblock, false);
                Marshal.StructureToPtr(bar, intptr_oval, false);

                ret = GetBarcodeWidth(Intptr_memblock, intptr_oval);
                if (ret)
                {
                    // On success the outputs go in order: b1..b4 to blacks[0..3] and w1..w4 to
                    // whites[0..3].
                    BarCorrectedValue tmp = (BarCorrectedValue)Marshal.PtrToStructure(intptr_oval, typeof(BarCorrectedValue));

                    blacks[0] = tmp.b1;
                    blacks[1] = tmp.b2;
                    blacks[2] = tmp.b3;
                    blacks[3] = tmp.b4;

                    whites[0] = tmp.w1;
                    whites[1] = tmp.w2;
                    whites[2] = tmp.w3;
                    whites[3] = tmp.w4;
                }
            }

            catch (ArgumentException ae)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "BarcodePropertyAdjuster.SetBarInfo() ArgumentException Error!!! {0}", ae.Message);
                // Returns false at once; the finally block below still frees both buffers.
                return false;
            }
            catch (Exception exp)
            {
                CreateDebug.WriteLine(TraceLevel.Error, "BarcodePropertyAdjuster.SetBarInfo() Exception Error!!! {0}", exp.Message);
                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(Intptr_memblock);
                Marshal.FreeHGlobal(intptr_oval);
            }

            return ret;
        }
        
        /// <summary>
        /// Write-only. GetBarcodeWidthIF compares it with 9 and casts it to BarcodeTypes on the
        /// arithmetic path.
        /// </summary>
        public UInt32 BarTypeID
        {
            set
            {
                this.barTypeID = value;
            }
        }
        public UInt32 Resulution
        {
            get { return this.resulution; }
            set { this.resulution = value; }
        }
        public UInt32 Black1
        {
            get { return this.black1; }
            set { this.black1 = value; }
        }
        /// <summary>
        /// Static, so a change here applies to every instance and is checked against the shared
        /// snapshot.
        /// </summary>
        public static UInt32 MediaType
        {
            get { return BarcodePropertyAdjuster.mediaType; }
            set { BarcodePropertyAdjuster.mediaType = value; }
        }

        /// <summary>
        /// A value of 1 adds extra width on the arithmetic path, and a value of 0 or more with an
        /// ID below 9 selects arithmetic. The values -1 and -2 select the DLL and also make the
        /// change check track media, paper, quality, adjust value, sheen flag and printer name.
        /// </summary>
        public static int ISupportBarAdujstValue
        {
            get { return BarcodePropertyAdjuster.iSupportBarAdujstValue; }
            set { BarcodePropertyAdjuster.iSupportBarAdujstValue = value; }
        }

        public static UInt32 PaperType
        {
            get { return BarcodePropertyAdjuster.paperType; }
            set { BarcodePropertyAdjuster.paperType = value; }
        }
        /// <summary>
        /// Read only by the change check, so a change forces a refetch when the support value is -1
        /// or -2.
        /// </summary>
        public static bool IsSheenCard
        {
            get { return BarcodePropertyAdjuster.isSheenCard; }
            set { BarcodePropertyAdjuster.isSheenCard = value; }
        }

        /// <summary>
        /// The driver name is looked up from this printer name for both the DLL option call and
        /// GetBarAdjustEnable.
        /// </summary>
        public static string PrinterName { get { return BarcodePropertyAdjuster.printername; } set { BarcodePropertyAdjuster.printername = value; } }

        /// <summary>
        /// Stays false until the first successful fetch, so the first GetBarcodeWidth call always
        /// recomputes.
        /// </summary>
        private static bool firstCall = false;

        private int adjustValue = 0;
        /// <summary>
        /// The lastCall_ fields form a static snapshot of the inputs used by the last successful
        /// fetch. All instances share it, and it is updated only after success.
        /// </summary>
        private static int lastCall_adjustValue = 0;

        private bool useHighQualityPaper = false;
        private static bool lastCall_useHighQualityPaper = false;

        private UInt32 barTypeID = 0;
        private static UInt32 lastCall_barTypeID = 0;

        private UInt32 resulution = 0;
        private static UInt32 lastCall_resulution = 0;

        private UInt32 black1 = 0;
        private static UInt32 lastCall_black1 = 0;

        private static UInt32 mediaType = 0;
        private static UInt32 lastCall_mediaType = 0;

        private static int iSupportBarAdujstValue = 0;
        private static int lastCall_isSupportBarAdujstDll = 0;

        private static UInt32 paperType = 0;
        private static UInt32 lastCall_paperType = 0;

        private static bool isSheenCard = false;
        private static bool lastCall_isSheenCard = false;

        private static string lastCall_PrinterName = "";

        /// <summary>
        /// Shared result buffers that every fetch writes; callers receive clones, so their copies
        /// do not change on later fetches.
        /// </summary>
        public static int[] blacks = new int[4];
        public static int[] whites = new int[4];
        private static string printername = string.Empty;

        /// <summary>
        /// Hands out copies of the shared widths, first refetching when any input differs from the
        /// snapshot; isCashe set to true means a refetch is needed. For example, a second call with
        /// identical settings returns true without touching the DLL, while changing Black1 from 3
        /// to 4 triggers a refetch.
        /// </summary>
        internal bool GetBarcodeWidth(out int[] _blacks, out int[] _whites)
        {
            bool ret = false;

            bool isCashe = false;

            // The clones are taken up front so both out parameters are set on every path. After a
            // failed refetch they therefore hold the values from before it.
            _blacks = (int[])blacks.Clone();
            _whites = (int[])whites.Clone();

            if (!firstCall)
            {
                isCashe = true;
            }
            //変更チェック
            if (this.resulution != lastCall_resulution)
            {
                isCashe = true;
            }
            if (this.barTypeID != lastCall_barTypeID)
            {
                isCashe = true;
            }
            if (this.black1 != lastCall_black1)
            {
                isCashe = true;
            }
            if (BarcodePropertyAdjuster.iSupportBarAdujstValue != BarcodePropertyAdjuster.lastCall_isSupportBarAdujstDll)
            {
                isCashe = true;
            }
            //調整有DLLの場合
            if ((BarcodePropertyAdjuster.iSupportBarAdujstValue == -1) || (BarcodePropertyAdjuster.iSupportBarAdujstValue == -2))
            {
                // These six inputs are tracked only for support values -1 and -2; for other
                // values, a change in them alone causes no refetch.
                if (BarcodePropertyAdjuster.mediaType != BarcodePropertyAdjuster.lastCall_mediaType)
                {
                    isCashe = true;
                }
                if (this.adjustValue != lastCall_adjustValue)
                {
                    isCashe = true;
                }

                if (this.useHighQualityPaper != lastCall_useHighQualityPaper)
                {
                    isCashe = true;
                }
                if (BarcodePropertyAdjuster.paperType != BarcodePropertyAdjuster.lastCall_paperType)
                {
                    isCashe = true;
                }
                if (BarcodePropertyAdjuster.isSheenCard != BarcodePropertyAdjuster.lastCall_isSheenCard)
                {
                    isCashe = true;
                }
                if (BarcodePropertyAdjuster.PrinterName != BarcodePropertyAdjuster.lastCall_PrinterName)
                {
                    isCashe = true;
                }
            }

            if (isCashe) //変更あり
            {
                ret = this.GetBarcodeWidthIF(); //取得
                if (ret == true)
                {
                    _blacks = (int[])blacks.Clone(); //値コピー
                    _whites = (int[])whites.Clone();

                    // The snapshot is updated only after a successful fetch, so a failed fetch is
                    // tried again on the next call.
                    BarcodePropertyAdjuster.firstCall = true;
                    BarcodePropertyAdjuster.lastCall_resulution = resulution;
                    BarcodePropertyAdjuster.lastCall_barTypeID = barTypeID;
                    BarcodePropertyAdjuster.lastCall_black1 = black1;
                    BarcodePropertyAdjuster.lastCall_isSupportBarAdujstDll = BarcodePropertyAdjuster.iSupportBarAdujstValue;
                    //調整用無DLLの時更新不要
                    if ((BarcodePropertyAdjuster.iSupportBarAdujstValue == -1) || (BarcodePropertyAdjuster.iSupportBarAdujstValue == -2))
                    {
                        // Uses the same -1/-2 condition as the comparison, which keeps the
                        // snapshot in step with what the check compares.
                        BarcodePropertyAdjuster.lastCall_mediaType = BarcodePropertyAdjuster.mediaType;
                        BarcodePropertyAdjuster.lastCall_adjustValue = adjustValue;
                        BarcodePropertyAdjuster.lastCall_useHighQualityPaper = useHighQualityPaper;
                        BarcodePropertyAdjuster.lastCall_paperType = BarcodePropertyAdjuster.paperType;
                        BarcodePropertyAdjuster.lastCall_isSheenCard = BarcodePropertyAdjuster.isSheenCard;
                        BarcodePropertyAdjuster.lastCall_PrinterName = BarcodePropertyAdjuster.PrinterName;
                    }
                }
            }
            else //変化なし
            {
                // With no changes, the method returns true along with the clones taken at the
                // start.
                ret = true;
            }

            return ret;

        }

        #region SQIP
        /// <summary>
        /// バー調整値取得　SQUIP用
        /// </summary>
        /// <param name="resulution">印字解像度</param>
        /// <param name="barTypeID">バータイプID</param>
        /// <param name="black1">ナロー値</param>
        /// <param name="blacks">印字調整値</param>
        /// <param name="whites">首調整値</param>
        /// <returns>値取得成功：true、失敗：false</returns>
        public static bool GetBarcodeWidth_NonAdjustDLL(
            uint resulution,
            BarcodeTypes barTypeID,
            int black1,
            int[] blacks,
            int[] whites)
        {
            // Apart from support value 1, adj is the support value itself and is added to each
            // white width; a support value of 0 makes the whites equal to the blacks.
            int adj = BarcodePropertyAdjuster.iSupportBarAdujstValue;

            //Squip2の場合（ドライバー ver.1.0.0.0）
            if (BarcodePropertyAdjuster.iSupportBarAdujstValue == 1)
            {
                // For example, 600 dpi adds 4*600/1200 = 2 to the narrow width, while 200 dpi adds
                // nothing because 800/1200 is 0 in integer division.
                black1 += (4 * (int)resulution) / sqip2WhiteAddBaseDpi;
                //バー調整無しの場合の加算値：0 固定
                adj = 0;
            }

            // Bar types not listed here leave both arrays untouched.
            switch (barTypeID)
            {
                case BarcodeTypes.Barcode_Code39:
                case BarcodeTypes.NW7:
                case BarcodeTypes.Barcode_Itf:
                case BarcodeTypes.Barcode128:
                case BarcodeTypes.CODE39_FULL:
                case BarcodeTypes.Barcode_GS1_128:
                    // The widths are 1x to 4x the narrow value. For example, black1 5 with adj 0
                    // gives blacks 5, 10, 15, 20, and the whites are the same.
                    blacks[0] = black1;
                    blacks[1] = blacks[0] * 2;
                    blacks[2] = blacks[0] * 3;
                    blacks[3] = blacks[0] * 4;
                    whites[0] = blacks[0] + adj;
                    whites[1] = blacks[1] + adj;
                    whites[2] = blacks[2] + adj;
                    whites[3] = blacks[3] + adj;
                    break;
                case BarcodeTypes.UPCA:
                case BarcodeTypes.UPCE:
                case BarcodeTypes.Barcode_EAN13:
                case BarcodeTypes.Barcode_EAN8:
                    blacks[0] = black1;
                    // The second width is 2.5x and truncated, so black1 3 gives 7; the third and
                    // fourth widths are zero.
                    blacks[1] = (int)(blacks[0] * 2.5);
                    blacks[2] = 0;
                    blacks[3] = 0;
                    whites[0] = blacks[0] + adj;
                    whites[1] = blacks[1] + adj;
                    whites[2] = 0;
                    whites[3] = 0;
                    break;
            }

            // Returns true in every case, including bar types not listed in the switch.
            return true;
        }
        #endregion


        public static bool GetBarAdjustEnable()
        {
            bool result = false;
            // A CARD_SE product returns false before the printer is queried.
            if (Program.pType == PRODUCT_TYPE.CARD_SE) { return false; }

            NileDevDefine.PRINTER_INFO_2 printInfo = PrintDialogAction.GetPrinterInfo(BarcodePropertyAdjuster.PrinterName);

            // Four specific driver names disable adjustment. CompareTo returning 0 requires a
            // culture-sensitive match of the whole name.
            if( printInfo.pDriverName.CompareTo("Canon LX-P5500")==0)
            {
                return result;
            }
            if( printInfo.pDriverName.CompareTo("Canon LX-P1500")==0)
            {
                return result;
            }
            if( printInfo.pDriverName.CompareTo("Canon LX-P1300")==0)
            {
                return result;
            }
            if( printInfo.pDriverName.CompareTo("Canon LX-P5600")==0)
            {
                return result;
            }
            // Media type 1 depends on the paper type and is enabled only for types 1 and 2.
            // Because type 1 is handled here, the table below is read only for types 2 to 8, and
            // the range check keeps the index inside the array.
            if (BarcodePropertyAdjuster.mediaType == 1)
            {
                switch (BarcodePropertyAdjuster.paperType)
                {
                    case 1: //通常
                    case 2: //端バリ針
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            else if ((BarcodePropertyAdjuster.mediaType > 0) &&
               (BarcodePropertyAdjuster.mediaType < (uint)mediaTypeBarAdjustEnable.Length))
            {
                result = mediaTypeBarAdjustEnable[BarcodePropertyAdjuster.mediaType];
            }
            else if (BarcodePropertyAdjuster.mediaType == 1001) //プリンタ機能使用
            {
                // Type 1001 lies outside the table and is enabled separately; media type 0 and all
                // other values yield false.
                result = true;
            }
            return result;
        }

        public static bool GetUseHighQualityPaperEnable()
        {
           bool result = false;
            if (Program.pType == PRODUCT_TYPE.CARD_SE) { return false; }

            // Only media type 1 with paper type 0, 3 or 7 enables the option; every other
            // combination yields false.
            if (BarcodePropertyAdjuster.mediaType == 1) //普通紙
            {
                switch (BarcodePropertyAdjuster.paperType)
                {
                    case 0:
                    case 3:
                    case 7:
                        result = true;
                        break;
                }
            }
            return result;
        }

    }
}
