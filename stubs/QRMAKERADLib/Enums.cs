// QRMAKERADLib STAND-IN — enums only.
//
// The program was written against the COM type library of a barcode control (imported as
// Interop.QRMAKERADLib). It uses only the library's enum types: as the settings of the BarcodeAd
// part (EvvoDex.Library.Barcode.BarcodeAd) and as the names in the property pages' control Tags,
// which go through Enum.Parse, and in combo boxes, which show ToString(). The control itself cannot
// be had; BarcodeAd encodes with ZXing.Net instead. This assembly keeps the library's assembly and
// namespace names and holds one member per meaning.

namespace QRMAKERADLib
{
    /// <summary>
    /// コードの種類。メンバー名はプロパティページのタグ文字列 (Enum.Parse) と一致させます。
    /// </summary>
    public enum enumCodeType
    {
        /// <summary>QR コード</summary>
        QR = 0,
        /// <summary>PDF417</summary>
        PDF417 = 1,
        /// <summary>データマトリックス (ECC200)</summary>
        DataMatrix = 2,
        /// <summary>マキシコード</summary>
        MaxiCode = 3,
        /// <summary>GS1 データバー (RSS)</summary>
        RSS = 4,
        /// <summary>GS1 合成シンボル</summary>
        Composite = 5,
        /// <summary>JAN-13 / EAN-13</summary>
        EAN13 = 6,
        /// <summary>JAN-8 / EAN-8</summary>
        EAN8 = 7,
        /// <summary>UPC-A</summary>
        UPCA = 8,
        /// <summary>UPC-E</summary>
        UPCE = 9,
        /// <summary>Code39</summary>
        Code39 = 10,
        /// <summary>Code128</summary>
        Code128 = 11,
        /// <summary>GS1-128 (UCC/EAN-128)</summary>
        EAN128 = 12,
        /// <summary>ITF</summary>
        ITF = 13,
        /// <summary>NW-7 (Codabar)</summary>
        Codabar = 14,
        /// <summary>MSI</summary>
        MSI = 15,
        /// <summary>Plessey</summary>
        Plessey = 16,
        /// <summary>Code11</summary>
        Code11 = 17,
        /// <summary>Standard 2 of 5 (STF)</summary>
        STF = 18,
    }

    /// <summary>QR コードのモデル。コンボボックスには名前で表示します。</summary>
    public enum enumModelNo
    {
        /// <summary>モデル1 (バージョン 1～14)</summary>
        modelNo1 = 1,
        /// <summary>モデル2 (バージョン 1～40)</summary>
        modelNo2 = 2,
        /// <summary>マイクロ QR (バージョン 1～4)</summary>
        modelNo3 = 3,
    }

    /// <summary>QR コードの誤り訂正レベル</summary>
    public enum enumEccLevel
    {
        /// <summary>L (7%)</summary>
        eccL = 0,
        /// <summary>M (15%)</summary>
        eccM = 1,
        /// <summary>Q (25%)</summary>
        eccQ = 2,
        /// <summary>H (30%)</summary>
        eccH = 3,
    }

    /// <summary>PDF417 のモデル</summary>
    public enum enumPDF417Model
    {
        /// <summary>標準</summary>
        modelStandard = 0,
        /// <summary>トランケート (右側の指標と停止パターンを省く)</summary>
        modelTruncated = 1,
    }

    /// <summary>PDF417 の段の高さ (モジュール幅に対する比)</summary>
    public enum enumPDF417HWratio
    {
        /// <summary>2 倍</summary>
        hwRatio2 = 2,
        /// <summary>3 倍</summary>
        hwRatio3 = 3,
        /// <summary>4 倍</summary>
        hwRatio4 = 4,
        /// <summary>5 倍</summary>
        hwRatio5 = 5,
    }

    /// <summary>PDF417 のエラー訂正レベル</summary>
    public enum enumPDF417Ecc
    {
        /// <summary>レベル 0</summary>
        ecc0 = 0,
        /// <summary>レベル 1</summary>
        ecc1 = 1,
        /// <summary>レベル 2</summary>
        ecc2 = 2,
        /// <summary>レベル 3</summary>
        ecc3 = 3,
        /// <summary>レベル 4</summary>
        ecc4 = 4,
        /// <summary>レベル 5</summary>
        ecc5 = 5,
        /// <summary>レベル 6</summary>
        ecc6 = 6,
        /// <summary>レベル 7</summary>
        ecc7 = 7,
        /// <summary>レベル 8</summary>
        ecc8 = 8,
        /// <summary>データ量に応じて自動</summary>
        eccAuto = 9,
    }

    /// <summary>マキシコードのモード</summary>
    public enum enumMaxiCodeMode
    {
        /// <summary>モード 2</summary>
        mode2 = 2,
        /// <summary>モード 3</summary>
        mode3 = 3,
        /// <summary>モード 4</summary>
        mode4 = 4,
        /// <summary>モード 5</summary>
        mode5 = 5,
        /// <summary>モード 6</summary>
        mode6 = 6,
    }

    /// <summary>データマトリックスの形 (バージョンは正方形 1～24、長方形 1～6)</summary>
    public enum enumDmxModel
    {
        /// <summary>正方形</summary>
        eDmS = 0,
        /// <summary>長方形</summary>
        eDmM = 1,
    }

    /// <summary>GS1 データバーの種類</summary>
    public enum enumRSSModel
    {
        /// <summary>標準型 (Omnidirectional)</summary>
        modelRSS1 = 1,
        /// <summary>標準二層型 (Truncated)</summary>
        eRSSTruncated = 2,
        /// <summary>二層型 (Stacked)</summary>
        eRSSStacked = 3,
        /// <summary>標準二層型 (Stacked Omnidirectional)</summary>
        eRSSStackedOmni = 4,
        /// <summary>限定型 (Limited)</summary>
        eRSSLimited = 5,
        /// <summary>拡張型 (Expanded)</summary>
        eRSSExpanded = 6,
        /// <summary>拡張多層型 (Expanded Stacked)</summary>
        eRSSExpandedStacked = 7,
    }

    /// <summary>GS1 合成シンボルの種類 (1～14; 奇数が CC-A、偶数が CC-B)</summary>
    public enum enumCompositeModel
    {
        /// <summary>標準型 + CC-A</summary>
        modelCC1 = 1,
        /// <summary>拡張型 + CC-A</summary>
        eCompositeRSSExpanded = 11,
        /// <summary>拡張多層型 + CC-A</summary>
        eCompositeRSSExpandedStacked = 13,
    }

    /// <summary>バーコード下の文字 (HRI) の表示位置</summary>
    public enum enumChrDisplay
    {
        /// <summary>表示しない</summary>
        chrNone = 0,
        /// <summary>下に表示</summary>
        chrBottom = 1,
        /// <summary>上に表示</summary>
        chrTop = 2,
    }

    /// <summary>Code128 のコードセット</summary>
    public enum enumOptCODE128
    {
        /// <summary>自動</summary>
        ccOptAuto = 0,
        /// <summary>コードセット A</summary>
        ccOptCodeA = 1,
        /// <summary>コードセット B</summary>
        ccOptCodeB = 2,
        /// <summary>コードセット C</summary>
        ccOptCodeC = 3,
    }

    /// <summary>Plessey のオプション</summary>
    public enum enumOptPLESSEY
    {
        /// <summary>標準</summary>
        ccOptNormal = 0,
    }

    /// <summary>EAN/UPC のアドオン</summary>
    public enum enumOptEANUPC
    {
        /// <summary>アドオンなし</summary>
        ccOptNormal = 0,
        /// <summary>アドオン付き</summary>
        ccOptAddon = 1,
    }

    /// <summary>オン/オフ</summary>
    public enum enumOnOff
    {
        /// <summary>オフ</summary>
        ccOff = 0,
        /// <summary>オン</summary>
        ccOn = 1,
    }

    /// <summary>ITF のベアラーバー</summary>
    public enum enumOptITF
    {
        /// <summary>なし</summary>
        ccOptNone = 0,
        /// <summary>ベアラーバー付き</summary>
        ccOptBearerBar = 1,
    }

    /// <summary>STF のスタート/ストップ</summary>
    public enum enumOptSTF
    {
        /// <summary>なし</summary>
        ccOptNone = 0,
        /// <summary>スタート/ストップ付き</summary>
        ccOptSTART = 1,
    }
}
