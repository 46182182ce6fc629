/*
 * Connects a print settings dialog to a LabelPrintManager. It lists installed printers, reads
 * spooler details through winspool, and selects a printer in a combo box, pushing the choice into
 * the manager's PrinterSettings. It also copies DEVMODE data between those settings and the byte
 * array kept in PrintCustomInfo. PManager must be assigned before any instance method that touches
 * the printer, because those methods use it directly. A DEVMODE buffer returned by the driver's
 * properties dialog stays in devModePropertyViewUp until FreeDevModePropertyViewUp or the next
 * PropertyViewUp releases it. Record ranges and sheet counts are measured against DbTB or, when
 * that is null, the manager's data window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvvoDex.Template.Documents;
using EvvoDex.Template.Printing;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template
{
    /// <summary>
    /// 印刷設定画面(PrintDialogEX)の操作をプリンターと印刷管理クラスに反映するクラス
    /// </summary>
    public class PrintDialogAction
    {
        #region Win32 API
        /// <summary>
        /// Mode flags for DocumentProperties. PropertyViewUp combines all three so that the driver
        /// starts from the current DEVMODE, shows its dialog, and writes the edited result into an
        /// output buffer.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_PROMPT = 4;
        private const int DM_IN_BUFFER = 8;

        /// <summary>
        /// Uses the wide-character entry point so Unicode printer names are passed as they are. The
        /// handle it returns must be given back through ClosePrinter, which both callers do in
        /// finally.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr hPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// GetPrinterInfo calls this twice at level 2. The first call passes a null buffer to learn
        /// the size in pcbNeeded. The second passes a buffer of that size so the driver can fill a
        /// PRINTER_INFO_2.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "GetPrinterW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetPrinter(IntPtr hPrinter, int dwLevel, IntPtr pPrinter, int cbBuf, out int pcbNeeded);
        #endregion

        #region フィールド
        private PrintDialogEX dialog;
        private LabelPrintManager pManager;
        private DataTable dbTB;
        /// <summary>
        /// Starts at 1 and is only stored and handed back through PreCopiesNum; nothing in this
        /// class reads it.
        /// </summary>
        private int preCopiesNum = 1;
        /// <summary>
        /// プリンターのプロパティ画面で設定されたDEVMODE（未適用の間だけ保持）
        /// </summary>
        private IntPtr devModePropertyViewUp = IntPtr.Zero;
        /// <summary>
        /// Name of the printer whose properties dialog produced devModePropertyViewUp. It is reset
        /// to empty whenever that buffer is released, so an empty name means no properties result
        /// is being held.
        /// </summary>
        private string printerNamePropertyViewUp = string.Empty;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dialog">操作元の印刷設定画面</param>
        public PrintDialogAction(PrintDialogEX dialog)
        {
            // The dialog's window handle later becomes the owner window of the driver properties
            // dialog in PropertyViewUp.
            this.dialog = dialog;
        }

        #region プロパティ
        /// <summary>
        /// 印刷管理クラス
        /// </summary>
        public LabelPrintManager PManager
        {
            get { return pManager; }
            // Must be set before SelectPrinter, the attribute setters, the DEVMODE methods or the
            // record helpers are used, since they all read pManager without a null check.
            set { pManager = value; }
        }

        /// <summary>
        /// 印刷対象のデータテーブル
        /// </summary>
        public DataTable DbTB
        {
            get { return dbTB; }
            set { dbTB = value; }
        }

        /// <summary>
        /// 直前に入力された部数
        /// </summary>
        public int PreCopiesNum
        {
            get { return preCopiesNum; }
            set { preCopiesNum = value; }
        }

        /// <summary>
        /// プリンターのプロパティ画面で設定されたDEVMODE
        /// </summary>
        public IntPtr DevModePropertyViewUp
        {
            // Read-only view of a buffer this class owns. Callers must not free it, and must not
            // use it after FreeDevModePropertyViewUp or another PropertyViewUp has released it.
            get { return devModePropertyViewUp; }
        }

        /// <summary>
        /// プリンターのプロパティ画面を開いたプリンター名
        /// </summary>
        public string PrinterNamePropertyViewUp
        {
            get { return printerNamePropertyViewUp; }
        }
        #endregion

        #region プリンター情報
        /// <summary>
        /// インストールされているプリンターの一覧を取得する
        /// </summary>
        /// <returns>プリンター名のリスト。取得できない場合は空</returns>
        public static List<string> GetInstalledPrinter()
        {
            // Any exception while enumerating is swallowed and whatever was collected so far is
            // returned. The result can therefore be empty or partial, but it is never null.
            List<string> printers = new List<string>();
            try
            {
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    printers.Add(printerName);
                }
            }
            catch
            {
            }
            return printers;
        }

        /// <summary>
        /// プリンターのドライバー情報を取得する
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <returns>プリンター情報。スプーラーから取得できない場合はプリンター名だけを設定した情報</returns>
        public static NileDevDefine.PRINTER_INFO_2 GetPrinterInfo(string printerName)
        {
            // The name and empty strings are filled in first, so every early return below hands
            // back usable strings rather than nulls when the spooler cannot be queried.
            NileDevDefine.PRINTER_INFO_2 info = new NileDevDefine.PRINTER_INFO_2();
            info.pPrinterName = printerName;
            info.pDriverName = string.Empty;
            info.pPortName = string.Empty;
            info.pDatatype = string.Empty;

            IntPtr hPrinter = IntPtr.Zero;
            IntPtr pInfo = IntPtr.Zero;
            try
            {
                if (!OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
                {
                    return info;
                }
                int needed;
                // This call only measures the size. With a zero-length buffer it reports the
                // required byte count in needed, so its boolean result is ignored.
                GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out needed);
                // A size of zero or less means no level-2 data can be read, and the pre-filled
                // info is returned unchanged.
                if (needed <= 0)
                {
                    return info;
                }
                pInfo = Marshal.AllocHGlobal(needed);
                // The second call fills the buffer. PtrToStructure then marshals the string fields
                // into managed strings, which is why the unmanaged block can be freed in finally
                // straight afterwards.
                if (GetPrinter(hPrinter, 2, pInfo, needed, out needed))
                {
                    info = (NileDevDefine.PRINTER_INFO_2)Marshal.PtrToStructure(pInfo, typeof(NileDevDefine.PRINTER_INFO_2));
                }
            }
            catch (Exception ex)
            {
                // スプーラーAPIの無い環境(Mono)ではプリンター名だけを返す
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Info, "PrintDialogAction.GetPrinterInfo() {0}", ex.Message);
            }
            finally
            {
                // The finally block runs on every return above, so the buffer and the printer
                // handle are released even on the early exits.
                if (pInfo != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInfo);
                }
                if (hPrinter != IntPtr.Zero)
                {
                    ClosePrinter(hPrinter);
                }
            }
            // The structure read from the spooler may carry a null driver name; it is turned into
            // an empty string like the other pre-filled fields.
            if (info.pDriverName == null)
            {
                info.pDriverName = string.Empty;
            }
            return info;
        }

        /// <summary>
        /// 共有(ネットワーク)プリンターかどうか
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <returns>\\サーバー\プリンター の形式ならtrue</returns>
        public bool CheckNetPrinter(string printerName)
        {
            // Only the UNC prefix is tested and the spooler is not asked. For example,
            // "\\server\labels" gives true, while "Labels" or null gives false.
            return printerName != null && printerName.StartsWith(@"\\");
        }

        /// <summary>
        /// プリンターのデータ形式がRAWかどうか
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <returns>RAWならtrue</returns>
        public bool IsRawMode(string printerName)
        {
            // For a printer that cannot be queried, pDatatype stays empty, so the case-insensitive
            // comparison with "RAW" yields false.
            NileDevDefine.PRINTER_INFO_2 info = GetPrinterInfo(printerName);
            return string.Compare(info.pDatatype, "RAW", true) == 0;
        }
        #endregion

        #region プリンター選択
        /// <summary>
        /// 既定のプリンターを選択する
        /// </summary>
        /// <param name="combo">プリンター選択コンボボックス</param>
        /// <returns>選択できたらtrue</returns>
        public bool SetDefaultPrinter(ComboBox combo)
        {
            // A freshly created PrinterSettings is bound to the system default printer, so its
            // name is that printer's name.
            string defaultName = new PrinterSettings().PrinterName;
            int index = combo.Items.IndexOf(defaultName);
            // When the default printer is not in the list, the first item is taken instead. For
            // example, items {"A","B"} with default "C" select "A". Only an empty combo returns
            // false.
            if (index == -1 && combo.Items.Count > 0)
            {
                index = 0;
            }
            if (index == -1)
            {
                return false;
            }
            combo.SelectedIndex = index;
            // After SelectedIndex is set, combo.Text holds the selected item, so the manager
            // switches to the same printer the combo now shows.
            this.SelectPrinter(combo.Text);
            return true;
        }

        /// <summary>
        /// 保存されているプリンターを選択する
        /// </summary>
        /// <param name="combo">プリンター選択コンボボックス</param>
        /// <param name="printerName">保存されているプリンター名</param>
        /// <param name="success">保存されているプリンターを選択できたらtrue</param>
        /// <returns>いずれかのプリンターを選択できたらtrue</returns>
        public bool SetDefaultPrinter(ComboBox combo, string printerName, out bool success)
        {
            success = false;
            int index = combo.Items.IndexOf(printerName);
            if (index == -1)
            {
                // The user is warned and the choice falls back to the default-printer overload.
                // success stays false even when that fallback manages to select a printer.
                MessageBox.Show("保存されているプリンター\"" + printerName + "\"が見つかりません。既定のプリンターを選択します。",
                    Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return this.SetDefaultPrinter(combo);
            }
            combo.SelectedIndex = index;
            this.SelectPrinter(printerName);
            success = true;
            return true;
        }

        /// <summary>
        /// 印刷管理クラスのプリンターを切り替える
        /// </summary>
        private void SelectPrinter(string printerName)
        {
            // PropertyChange is raised only when the name actually differs, so re-selecting the
            // current printer does not flag a settings change.
            if (pManager.PrinterSettings.PrinterName != printerName)
            {
                pManager.PrinterSettings.PrinterName = printerName;
                pManager.PropertyChange = true;
            }
        }

        /// <summary>
        /// 印刷設定に選択プリンターとDB部数項目を登録する
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <param name="index">部数に使うDB項目のインデックス。使わない場合は-1</param>
        public void SetPrintSettingForPM(string printerName, int index)
        {
            this.SelectPrinter(printerName);
            // An index of -1 means no database column supplies the copy count.
            pManager.PrintCustomInfo.DBPrintCIndex = index;
        }
        #endregion

        #region 印刷属性
        /// <summary>
        /// 印刷属性を既定値に戻す
        /// </summary>
        public void SetDefaultAttrib()
        {
            // Resets only the range, copy count and collation on the manager's PrinterSettings;
            // other settings are left as they are.
            pManager.PrinterSettings.PrintRange = PrintRange.AllPages;
            pManager.PrinterSettings.Copies = 1;
            pManager.PrinterSettings.Collate = false;
        }

        /// <summary>
        /// 部数と部単位をプリンター設定に反映する
        /// </summary>
        /// <param name="copies">部数</param>
        /// <param name="collate">部単位で印刷するか</param>
        public void SetCopiesAttrib(short copies, bool collate)
        {
            pManager.PrinterSettings.Copies = copies;
            pManager.PrinterSettings.Collate = collate;
        }
        #endregion

        #region DEVMODE
        /// <summary>
        /// プリンター設定のDEVMODEを印刷設定(Dev)に保存する
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        public void SetArrayFromDev(string printerName)
        {
            // GetHdevmode hands back a new global handle that this method owns, which is why it is
            // freed in finally whenever it was obtained.
            IntPtr hDevmode = IntPtr.Zero;
            try
            {
                // Saved DEVMODE bytes belong to one printer driver, so a name other than the
                // current printer leaves PrintCustomInfo unchanged.
                if (pManager.PrinterSettings.PrinterName != printerName)
                {
                    return;
                }
                hDevmode = pManager.PrinterSettings.GetHdevmode();
                IntPtr pDevmode = Win32Api.GlobalLock(hDevmode);
                NileDevDefine.DEVMODE devmode = (NileDevDefine.DEVMODE)Marshal.PtrToStructure(pDevmode, typeof(NileDevDefine.DEVMODE));
                // A full DEVMODE is the public block (dmSize) followed by the driver's private
                // data (dmDriverExtra). Copying both keeps the driver-specific settings; for
                // example, sizes of 220 and 1024 give a 1244-byte array.
                int size = devmode.dmSize + devmode.dmDriverExtra;
                byte[] devArray = new byte[size];
                Marshal.Copy(pDevmode, devArray, 0, size);
                Win32Api.GlobalUnlock(hDevmode);
                // The bytes and their size are stored together so they can later be written back
                // into PrinterSettings through SetDevFromArray.
                pManager.PrintCustomInfo.Dev = devArray;
                pManager.PrintCustomInfo.DevPropatySize = (uint)size;
            }
            catch (NotImplementedException)
            {
                // MonoのPrinterSettingsはDEVMODEを持たないので保存しない
            }
            finally
            {
                if (hDevmode != IntPtr.Zero)
                {
                    Win32Api.GlobalFree(hDevmode);
                }
            }
        }

        /// <summary>
        /// 保存されたDEVMODEをプリンター設定に戻す
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <param name="devArray">保存されたDEVMODE</param>
        public void SetDevFromArray(string printerName, byte[] devArray)
        {
            // Missing or empty data, or bytes taken for a printer other than the current one, are
            // ignored, so a DEVMODE is applied only to the printer it came from.
            if (devArray == null || devArray.Length == 0 || pManager.PrinterSettings.PrinterName != printerName)
            {
                return;
            }
            IntPtr hDevmode = Marshal.AllocHGlobal(devArray.Length);
            try
            {
                Marshal.Copy(devArray, 0, hDevmode, devArray.Length);
                // Both the printer settings and the default page settings receive the same
                // DEVMODE, so paper and orientation agree. The temporary block is freed in finally
                // on every path.
                pManager.PrinterSettings.SetHdevmode(hDevmode);
                pManager.DefaultPageSettings.SetHdevmode(hDevmode);
            }
            catch (NotImplementedException)
            {
                // MonoのPrinterSettingsはDEVMODEを受け付けないので、部数などの設定値だけが使われる
            }
            finally
            {
                Marshal.FreeHGlobal(hDevmode);
            }
        }

        /// <summary>
        /// プリンタードライバーのプロパティ画面を表示する
        /// </summary>
        /// <param name="printerName">プリンター名</param>
        /// <returns>OKで閉じられたらtrue</returns>
        public bool PropertyViewUp(string printerName)
        {
            // Any earlier properties result is released first, so at most one such buffer is held
            // at a time.
            this.FreeDevModePropertyViewUp();
            IntPtr hPrinter = IntPtr.Zero;
            IntPtr hDevmode = IntPtr.Zero;
            try
            {
                if (pManager.PrinterSettings.PrinterName != printerName)
                {
                    // The name is switched first so that GetHdevmode below returns the DEVMODE of
                    // the printer whose dialog is about to open.
                    pManager.PrinterSettings.PrinterName = printerName;
                }
                hDevmode = pManager.PrinterSettings.GetHdevmode();
                if (!OpenPrinter(printerName, out hPrinter, IntPtr.Zero))
                {
                    return false;
                }
                IntPtr pDevIn = Win32Api.GlobalLock(hDevmode);
                // When the mode argument is 0, DocumentProperties returns the byte size the driver
                // needs for a full DEVMODE; that size is used for the output buffer.
                int size = Win32Print.DocumentProperties(IntPtr.Zero, hPrinter, printerName, IntPtr.Zero, IntPtr.Zero, 0);
                IntPtr pDevOut = Marshal.AllocHGlobal(size);
                int ret = Win32Print.DocumentProperties(dialog.Handle, hPrinter, printerName, pDevOut, pDevIn,
                    DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER);
                Win32Api.GlobalUnlock(hDevmode);
                // Any result other than OK, such as cancel or an error, frees the output buffer
                // and leaves the manager's settings untouched.
                if (ret != (int)DialogResult.OK)
                {
                    Marshal.FreeHGlobal(pDevOut);
                    return false;
                }
                pManager.PrinterSettings.SetHdevmode(pDevOut);
                pManager.DefaultPageSettings.SetHdevmode(pDevOut);
                // On success pDevOut is not freed. It becomes the held buffer, paired with the
                // printer name it belongs to, until FreeDevModePropertyViewUp releases it.
                this.devModePropertyViewUp = pDevOut;
                this.printerNamePropertyViewUp = printerName;
                pManager.PropertyChange = true;
                return true;
            }
            catch (Exception ex)
            {
                // MonoのPrinterSettingsはDEVMODEを持たず、ドライバーのプロパティ画面も無い
                CreateDebug.WriteLine(System.Diagnostics.TraceLevel.Warning, "PrintDialogAction.PropertyViewUp() {0}", ex.Message);
                MessageBox.Show("このプリンターのプロパティ画面は表示できません。", Resources.Message_Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (hPrinter != IntPtr.Zero)
                {
                    ClosePrinter(hPrinter);
                }
                // The handle from GetHdevmode is only the input copy and is freed on every path,
                // while the output buffer survives.
                if (hDevmode != IntPtr.Zero)
                {
                    Win32Api.GlobalFree(hDevmode);
                }
            }
        }

        /// <summary>
        /// プロパティ画面で設定されたDEVMODEを解放する
        /// </summary>
        public void FreeDevModePropertyViewUp()
        {
            if (devModePropertyViewUp != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(devModePropertyViewUp);
                devModePropertyViewUp = IntPtr.Zero;
            }
            // The name is cleared even when no buffer was held, so the pointer and the name always
            // change together.
            printerNamePropertyViewUp = string.Empty;
        }
        #endregion

        #region 印刷対象
        /// <summary>
        /// 印刷するレコード範囲を印刷管理クラスに設定する
        /// </summary>
        /// <param name="range">レコード範囲の文字列（1始まり。例 "1-3,5"）</param>
        /// <returns>範囲が正しければtrue</returns>
        public bool SetVariableData(string range)
        {
            List<int> indexList = new List<int>();
            // A range that fails to parse, or parses to no indices, is rejected before any record
            // check is made.
            if (!PrintCommonMethod.SentenceToIndexList(range, indexList) || indexList.Count == 0)
            {
                return false;
            }
            // Every index must lie from 0 up to one below the record count. For example, with 10
            // records an index of 10 rejects the whole range and leaves VariableIndexList
            // unchanged.
            int rowCount = this.GetRecordCount();
            foreach (int index in indexList)
            {
                if (index < 0 || index >= rowCount)
                {
                    return false;
                }
            }
            // The list is stored in ascending order, the form VariableIndexList is kept in; it is
            // used to filter records when pages are built.
            indexList.Sort();
            pManager.VariableIndexList = indexList;
            return true;
        }

        /// <summary>
        /// 必要な用紙枚数を求める
        /// </summary>
        /// <param name="recordRange">レコード範囲。空なら全レコード</param>
        /// <param name="copies">部数</param>
        /// <param name="formNum">印刷するフォーム数</param>
        /// <returns>用紙枚数の文字列</returns>
        public string GetNecessaryPaperCount(string recordRange, int copies, int formNum)
        {
            int records = this.GetRecordCount();
            // An empty range counts all records. A non-empty one counts the parsed indices without
            // checking them against the table.
            if (recordRange != string.Empty)
            {
                List<int> indexList = new List<int>();
                if (!PrintCommonMethod.SentenceToIndexList(recordRange, indexList))
                {
                    return "-";
                }
                records = indexList.Count;
            }
            // At least one record is assumed, because a sheet is still printed when there is no
            // data.
            if (records < 1)
            {
                records = 1;
            }
            int sheets = records;
            Paper paper = pManager.ActivePaper;
            // Without an active paper, the paper of the printing document's first page decides
            // labels per sheet.
            if (paper == null && pManager.PrintingDocument != null && pManager.PrintingDocument.Pages.Count > 0)
            {
                paper = pManager.PrintingDocument.Pages[0].Paper;
            }
            if (paper != null)
            {
                int labels = PrintManager.LabelsPerSheet(paper);
                // Ceiling division of records by labels per sheet. For example, 25 records on a
                // 12-label paper gives (25+11)/12 = 3 sheets; with 2 copies and 1 form the result
                // is "6".
                sheets = (records + labels - 1) / labels;
            }
            // Without any paper, each record counts as one sheet before copies and forms are
            // multiplied in.
            return (sheets * copies * formNum).ToString();
        }

        /// <summary>
        /// 部数に使うDB項目の合計を求める
        /// </summary>
        /// <param name="columnName">項目名</param>
        /// <param name="val">読み取れた部数の合計</param>
        /// <returns>全レコードの値が部数として読み取れたらtrue</returns>
        public bool GetTableValue(string columnName, out int val)
        {
            val = 0;
            if (dbTB == null)
            {
                return false;
            }
            // The column index comes from the data window by name. An unknown name gives a
            // negative index, and the method returns false with val 0.
            int column = pManager.FdWindow.GetSelectedCulmnIndex(columnName);
            if (column < 0 || column >= dbTB.Columns.Count)
            {
                return false;
            }
            bool result = true;
            foreach (DataRow row in dbTB.Rows)
            {
                int count;
                // Each non-negative integer adds at most 9999. Unreadable or negative values make
                // the result false, yet the other rows still count. For example, "3", "x" and
                // "12000" give val 10002 and false.
                if (int.TryParse(row[column].ToString(), out count) && count >= 0)
                {
                    val += Math.Min(count, 9999);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 拡張印刷設定を変更したときの確認メッセージ
        /// </summary>
        public void ExPrintMessageControl()
        {
            // 「表示しない」が設定されていなければ表示する
            if (!UserSettings.Current.ShowExPrintMessageSetting)
            {
                MessageBox.Show("拡張印刷設定を変更しました。\r\n印刷前にプリンターの設定を確認してください。",
                    Resources.MessageSubtitleInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 印刷対象のレコード数
        /// </summary>
        private int GetRecordCount()
        {
            // The data table takes priority over the data window. With neither set the count is 0,
            // which makes SetVariableData reject every index.
            if (dbTB != null)
            {
                return dbTB.Rows.Count;
            }
            if (pManager.FdWindow != null)
            {
                return pManager.FdWindow.GetRowCount();
            }
            return 0;
        }
        #endregion
    }
}
