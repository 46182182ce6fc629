/*
 * Reads the OpenType font list from a native helper DLL and creates font handles from it.
 * UpdateFontInfo must run first: it fetches fixed-size font records into unmanaged memory, keeps a
 * byte copy in _otfInfo, lists each record's face name in _otfFontNames and sets DefaultFontName.
 * CreateFont maps a name to its list position and cuts the matching record out of _otfInfo, so
 * list order and byte layout must stay in step.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using EvvoDex.Template;

namespace EvvoDex.Template.Common
{
    public class OtfSup
    {
        #region DLLの読み込み
        /// <summary>
        /// UpdateFontInfo calls this twice: with size 0 and a null buffer the result is used as the
        /// bytes needed, and with a buffer as the number of records written.
        /// </summary>
        [DllImport("OtfSupport.dll", EntryPoint = "GetOtfInfo")]
        private static extern int GetOtfInfo(IntPtr hDC, int buffSize, IntPtr pBuff); 
 
        [DllImport("OtfSupport.dll", EntryPoint = "CreateOtfFont")]
        private static extern int CreateOtfFont(IntPtr hDC, IntPtr pBuff, int fontSize, int fontWidth, UInt16 fontStyle, double ang);

        #endregion DLLの読み込み

        #region パブリックプロパティ
        public int OtfNum
        {
            set { _otfNum = value; }
            get { return _otfNum; }
        }
        public Byte[] OtfInfo
        {
            set { _otfInfo = value; }
            get { return _otfInfo; }
        }

        public List<string> OtfFontNames
        {
            get { return _otfFontNames; }
        }
        /// <summary>
        /// OTFで最初に検出したフォント名を返す
        /// </summary>
        public string DefaultFontName
        {
            get { return _defaultFontName; }
        }
        #endregion パブリックプロパティ

        #region プライベート変数

        // フォント管理構造体LOGFONT＆ENUMLOGFONT
        private static int _sizeofLogFont = 92;    // sizeof(LOGFONT)

        /// <summary>
        /// Adds 192 bytes (32 * 6) to the 92, giving a 284-byte record; UpdateFontNames and
        /// CreateFont both step through the data with this stride, so it has to match what the DLL
        /// writes.
        /// </summary>
        private static int _sizeofEnumLogFont = _sizeofLogFont + (32 * 6);

        int _otfNum = 0;
        byte[] _otfInfo = null;
        List<string> _otfFontNames = new List<string>();
        string _defaultFontName = string.Empty;
        // Work用
        static byte[] wkOtfInfo = new byte[_sizeofEnumLogFont];
        #endregion プライベート変数
        #region コンストラクタ

        public OtfSup()
        {
        }
        #endregion コンストラクタ
        #region パブリック関数
        /// <summary>
        /// Otfフォント管理情報の更新
        /// </summary>
        public void UpdateFontInfo()
        {
            _otfNum = 0;
            // ダミーデバイスコンテクスト作成
            Bitmap wkBmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(wkBmp);
            IntPtr hDC = g.GetHdc();
            // メモリ管理情報取得
            int size = GetOtfInfo(hDC, 0, (IntPtr)0);
            if (size > 0)
            {
                IntPtr pBuff = Marshal.AllocHGlobal(size);
                int fontNum = GetOtfInfo(hDC, size, pBuff);
                if (fontNum > 0)
                {
                    _otfNum = fontNum;
                    _otfInfo = new Byte[size];
                    Marshal.Copy(pBuff, _otfInfo, 0, size);
                }
                // Runs before the buffer is freed because it reads the records straight from
                // unmanaged memory; a count of 0 or less leaves the name list empty.
                UpdateFontNames(pBuff, fontNum);
                Marshal.FreeHGlobal(pBuff);
            }
            g.ReleaseHdc(hDC);
            g.Dispose();
            wkBmp.Dispose();
            if (_otfFontNames.Count > 0)
            {
                // Sorting a copy keeps _otfFontNames in record order, which CreateFont relies on
                // to find each name's bytes.
                List<string> wkFontNames = new List<string>(_otfFontNames);
                wkFontNames.Sort();
                _defaultFontName = wkFontNames[0];
            }
        }
        /// <summary>
        /// フォント名取得
        /// </summary>
        /// <param name="pBuff"></param>
        /// <param name="fontNum"></param>
        protected void UpdateFontNames(IntPtr pBuff, int fontNum)
        {
            _otfFontNames.Clear();
            if (fontNum == 0)
            {
                return;
            }
            // Record i starts at pBuff + i * 284, so with three fonts the structures are read at
            // offsets 0, 284 and 568.
            long lBuff = (long)pBuff;
            long offset = 0;
            for (int i = 0; i < fontNum; i++)
            {
                Win32.EnumLogFont font;
                font = (Win32.EnumLogFont)Marshal.PtrToStructure(new System.IntPtr(lBuff + offset), typeof(Win32.EnumLogFont));
                String faceName = font.elfLogFont.lfFaceName;
                _otfFontNames.Add(faceName);
                offset += _sizeofEnumLogFont;
            }
        }
        /// <summary>
        /// フォント作成
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="fontName"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontWidth"></param>
        /// <param name="fontStyle"></param>
        /// <param name="ang"></param>
        /// <returns></returns>
        public IntPtr CreateFont(IntPtr hDC, string fontName, int fontSize, int fontWidth, int fontStyle, double ang)
        {
            if ((_otfInfo == null) || (_otfFontNames.Count == 0))
            {
                return IntPtr.Zero;
            }
            // フォント名を検索
            int index = 0;
            foreach (string wkName in _otfFontNames)
            {
                if (wkName == fontName)
                {
                    break;
                }
                index++;
            }
            // Leaving the loop without a match makes index equal to Count, meaning the name is
            // unknown.
            if (index >= _otfFontNames.Count)
            {
                return IntPtr.Zero;
            }

            IntPtr pBuff = Marshal.AllocHGlobal(_sizeofEnumLogFont);
            for (int i = 0; i < _sizeofEnumLogFont; i++)
            {
                // For the second name (index 1) this copies bytes 284 to 567 of _otfInfo.
                wkOtfInfo[i] = _otfInfo[_sizeofEnumLogFont * index + i];
            }
            Marshal.Copy(wkOtfInfo, 0, pBuff, _sizeofEnumLogFont);
            // The style is narrowed to UInt16 for the native call and the returned int becomes the
            // handle; pBuff is freed right after the call.
            IntPtr rHHandle = (IntPtr)CreateOtfFont(hDC, pBuff, fontSize, fontWidth, (UInt16)fontStyle, ang);
            Marshal.FreeHGlobal(pBuff);
            return rHHandle;
        }
        #endregion パブリック関数
    }
}
