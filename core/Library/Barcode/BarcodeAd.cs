/*
 * A barcode part whose settings use the QRMAKERADLib enum types and whose symbols are produced
 * through BarcodeDataCore with ZXing.Net. Encode picks the symbology and hints from the current
 * fields and returns null for any unsupported combination. Layout converts cell pitch, adjustment
 * and quiet zone into the part's unit and lays out either the 2D cell grid or the 1D bars and
 * text. Render hands the result, the colors and a TextFont to the static Painter, centered in
 * Bounds. Nothing is cached, so CanDraw, DefaultSize and Render each encode again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Barcode;
using QRMAKERADLib;
using ZXing;
using ZXing.Datamatrix.Encoder;
using ZXing.QrCode.Internal;

namespace EvvoDex.Library.Barcode
{
	/// <summary>
	/// 二次元コード・GS1 コードを含むバーコード部品の基本クラスです。
	/// 設定はバーコードコントロールの型ライブラリの列挙型 (QRMAKERADLib) で持ち、符号化は ZXing.Net で行います。
	/// セルは CellPitch ドット (CellPitchRes の解像度) の大きさで、黒セル・バーは CellAdjust ドット
	/// 太らせて描きます。シンボルは自身の大きさ (DefaultSize) で境界の中央に描かれます。
	/// MaxiCode, GS1 データバー, 合成シンボル, マイクロ QR, QR モデル1, Code11, STF と
	/// EAN/UPC のアドオンは書き出せないため、描けません (CanDraw が false)。
	/// </summary>
	[Serializable]
	public class BarcodeAd : PartsBase
	{
		/// <summary>
		/// 描画処理です。EvvoDex.Library.Barcode.Fx20.Drawing.Register() が登録します。
		/// </summary>
		internal static BarcodeDataCore.Painter Painter;

		#region フィールド

		/// <summary>
		/// The defaults are QR model 2, error correction M, automatic version, 6-dot cells at 300
		/// dpi, a 4-cell quiet zone and black bars on white.
		/// </summary>
		private enumCodeType _codeType = enumCodeType.QR;
		private enumRSSModel _rssModel = enumRSSModel.modelRSS1;
		private enumCompositeModel _compositeModel = enumCompositeModel.modelCC1;
		private enumModelNo _modelNo = enumModelNo.modelNo2;
		private enumEccLevel _eccLevel = enumEccLevel.eccM;
		/// <summary>
		/// 0 means automatic. For DataMatrix, the same field picks a 1-based entry in the size
		/// tables.
		/// </summary>
		private short _qrVersion = 0;
		private enumPDF417Model _pdf417Model = enumPDF417Model.modelStandard;
		private enumPDF417HWratio _pdf417HWratio = enumPDF417HWratio.hwRatio3;
		private enumPDF417Ecc _pdf417Ecc = enumPDF417Ecc.eccAuto;
		private short _pdf417Row = 0;
		private short _pdf417Column = 0;
		private short _pdf417XYratio = 3;
		private enumMaxiCodeMode _maxiCodeMode = enumMaxiCodeMode.mode2;
		private enumDmxModel _dmxModel = enumDmxModel.eDmS;
		private short _rssHeight = 33;
		private short _rssExpColumn = 4;
		/// <summary>
		/// The cell size is counted in dots at _cellPitchRes dpi. For example, 6 dots at 300 dpi is
		/// 0.02 inch, about 0.508 mm.
		/// </summary>
		private double _cellPitch = 6;
		private int _cellPitchRes = 300;
		private short _cellAdjust = 0;
		/// <summary>
		/// This is the unit of _barHeight only; cell sizes are counted in dots instead.
		/// </summary>
		private UnitType _cellUnit = UnitType.Mm;
		private short _quietZone = 4;
		private System.Drawing.Color _foreBColor = System.Drawing.Color.Black;
		private System.Drawing.Color _foreWColor = System.Drawing.Color.White;
		private string _inputData = string.Empty;
		/// <summary>
		/// Binary input, which replaces _inputData in Encode whenever it is non-empty.
		/// </summary>
		private byte[] _inputDataA = new byte[0];
		private double _barHeight = 10;
		private enumChrDisplay _chrDisplay = enumChrDisplay.chrBottom;
		/// <summary>
		/// The font for the readable text of 1D codes. Its size also sets the height of the text
		/// band in Layout.
		/// </summary>
		private System.Drawing.Font _font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9f);
		/// <summary>
		/// Wide-to-narrow ratio, used in Layout only for symbologies that report WideNarrow.
		/// </summary>
		private float _nwRatio = 2.5f;
		private short _barChrGap = 1;
		private enumOptCODE128 _optCODE128 = enumOptCODE128.ccOptAuto;
		private enumOptPLESSEY _optPLESSEY = enumOptPLESSEY.ccOptNormal;
		private enumOptEANUPC _optEANUPC = enumOptEANUPC.ccOptNormal;
		private enumOnOff _chkDigit = enumOnOff.ccOff;
		private enumOptITF _optITF = enumOptITF.ccOptNone;
		private enumOptSTF _optSTF = enumOptSTF.ccOptNone;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public BarcodeAd()
		{
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeAd(BarcodeAd source)
			: base(source)
		{
			_codeType = source._codeType;
			_rssModel = source._rssModel;
			_compositeModel = source._compositeModel;
			_modelNo = source._modelNo;
			_eccLevel = source._eccLevel;
			_qrVersion = source._qrVersion;
			_pdf417Model = source._pdf417Model;
			_pdf417HWratio = source._pdf417HWratio;
			_pdf417Ecc = source._pdf417Ecc;
			_pdf417Row = source._pdf417Row;
			_pdf417Column = source._pdf417Column;
			_pdf417XYratio = source._pdf417XYratio;
			_maxiCodeMode = source._maxiCodeMode;
			_dmxModel = source._dmxModel;
			_rssHeight = source._rssHeight;
			_rssExpColumn = source._rssExpColumn;
			_cellPitch = source._cellPitch;
			_cellPitchRes = source._cellPitchRes;
			_cellAdjust = source._cellAdjust;
			_cellUnit = source._cellUnit;
			_quietZone = source._quietZone;
			_foreBColor = source._foreBColor;
			_foreWColor = source._foreWColor;
			_inputData = source._inputData;
			// The byte array and the Font are cloned so the copy owns them. The other fields are
			// values, enums or an immutable string.
			_inputDataA = (byte[])source._inputDataA.Clone();
			_barHeight = source._barHeight;
			_chrDisplay = source._chrDisplay;
			_font = (System.Drawing.Font)source._font.Clone();
			_nwRatio = source._nwRatio;
			_barChrGap = source._barChrGap;
			_optCODE128 = source._optCODE128;
			_optPLESSEY = source._optPLESSEY;
			_optEANUPC = source._optEANUPC;
			_chkDigit = source._chkDigit;
			_optITF = source._optITF;
			_optSTF = source._optSTF;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeAd(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Each key and type must match what GetObjectData writes: enums as Int32, short fields
			// as Int16, colors as ARGB integers.
			_codeType = (enumCodeType)info.GetInt32("BarcodeAd_CodeType");
			_rssModel = (enumRSSModel)info.GetInt32("BarcodeAd_RssModel");
			_compositeModel = (enumCompositeModel)info.GetInt32("BarcodeAd_CompositeModel");
			_modelNo = (enumModelNo)info.GetInt32("BarcodeAd_ModelNo");
			_eccLevel = (enumEccLevel)info.GetInt32("BarcodeAd_EccLevel");
			_qrVersion = info.GetInt16("BarcodeAd_QRversion");
			_pdf417Model = (enumPDF417Model)info.GetInt32("BarcodeAd_PDF417Model");
			_pdf417HWratio = (enumPDF417HWratio)info.GetInt32("BarcodeAd_PDF417HWratio");
			_pdf417Ecc = (enumPDF417Ecc)info.GetInt32("BarcodeAd_PDF417Ecc");
			_pdf417Row = info.GetInt16("BarcodeAd_PDF417Row");
			_pdf417Column = info.GetInt16("BarcodeAd_PDF417Column");
			_pdf417XYratio = info.GetInt16("BarcodeAd_PDF417XYratio");
			_maxiCodeMode = (enumMaxiCodeMode)info.GetInt32("BarcodeAd_MaxiCodeMode");
			_dmxModel = (enumDmxModel)info.GetInt32("BarcodeAd_DmxModel");
			_rssHeight = info.GetInt16("BarcodeAd_RssHeight");
			_rssExpColumn = info.GetInt16("BarcodeAd_RssExpColumn");
			_cellPitch = info.GetDouble("BarcodeAd_CellPitch");
			_cellPitchRes = info.GetInt32("BarcodeAd_CellPitchRes");
			_cellAdjust = info.GetInt16("BarcodeAd_CellAdjust");
			_cellUnit = (UnitType)info.GetInt32("BarcodeAd_CellUnit");
			_quietZone = info.GetInt16("BarcodeAd_QuietZone");
			// FromArgb rebuilds each color from the ToArgb integer written in GetObjectData. Only
			// the ARGB value is kept, not whether the color was a named one.
			_foreBColor = System.Drawing.Color.FromArgb(info.GetInt32("BarcodeAd_ForeBColor"));
			_foreWColor = System.Drawing.Color.FromArgb(info.GetInt32("BarcodeAd_ForeWColor"));
			_inputData = info.GetString("BarcodeAd_InputData");
			_inputDataA = (byte[])info.GetValue("BarcodeAd_InputDataA", typeof(byte[]));
			_barHeight = info.GetDouble("BarcodeAd_BarHeight");
			_chrDisplay = (enumChrDisplay)info.GetInt32("BarcodeAd_ChrDisplay");
			_font = (System.Drawing.Font)info.GetValue("BarcodeAd_Font", typeof(System.Drawing.Font));
			_nwRatio = info.GetSingle("BarcodeAd_NwRatio");
			_barChrGap = info.GetInt16("BarcodeAd_BarChrGap");
			_optCODE128 = (enumOptCODE128)info.GetInt32("BarcodeAd_OptCODE128");
			_optPLESSEY = (enumOptPLESSEY)info.GetInt32("BarcodeAd_OptPLESSEY");
			_optEANUPC = (enumOptEANUPC)info.GetInt32("BarcodeAd_OptEANUPC");
			_chkDigit = (enumOnOff)info.GetInt32("BarcodeAd_ChkDigit");
			_optITF = (enumOptITF)info.GetInt32("BarcodeAd_OptITF");
			_optSTF = (enumOptSTF)info.GetInt32("BarcodeAd_OptSTF");
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, and each field follows under its "BarcodeAd_" key
			// read back by the constructor above.
			base.GetObjectData(info, context);
			info.AddValue("BarcodeAd_CodeType", (int)_codeType);
			info.AddValue("BarcodeAd_RssModel", (int)_rssModel);
			info.AddValue("BarcodeAd_CompositeModel", (int)_compositeModel);
			info.AddValue("BarcodeAd_ModelNo", (int)_modelNo);
			info.AddValue("BarcodeAd_EccLevel", (int)_eccLevel);
			info.AddValue("BarcodeAd_QRversion", _qrVersion);
			info.AddValue("BarcodeAd_PDF417Model", (int)_pdf417Model);
			info.AddValue("BarcodeAd_PDF417HWratio", (int)_pdf417HWratio);
			info.AddValue("BarcodeAd_PDF417Ecc", (int)_pdf417Ecc);
			info.AddValue("BarcodeAd_PDF417Row", _pdf417Row);
			info.AddValue("BarcodeAd_PDF417Column", _pdf417Column);
			info.AddValue("BarcodeAd_PDF417XYratio", _pdf417XYratio);
			info.AddValue("BarcodeAd_MaxiCodeMode", (int)_maxiCodeMode);
			info.AddValue("BarcodeAd_DmxModel", (int)_dmxModel);
			info.AddValue("BarcodeAd_RssHeight", _rssHeight);
			info.AddValue("BarcodeAd_RssExpColumn", _rssExpColumn);
			info.AddValue("BarcodeAd_CellPitch", _cellPitch);
			info.AddValue("BarcodeAd_CellPitchRes", _cellPitchRes);
			info.AddValue("BarcodeAd_CellAdjust", _cellAdjust);
			info.AddValue("BarcodeAd_CellUnit", (int)_cellUnit);
			info.AddValue("BarcodeAd_QuietZone", _quietZone);
			info.AddValue("BarcodeAd_ForeBColor", _foreBColor.ToArgb());
			info.AddValue("BarcodeAd_ForeWColor", _foreWColor.ToArgb());
			info.AddValue("BarcodeAd_InputData", _inputData);
			info.AddValue("BarcodeAd_InputDataA", _inputDataA);
			info.AddValue("BarcodeAd_BarHeight", _barHeight);
			info.AddValue("BarcodeAd_ChrDisplay", (int)_chrDisplay);
			info.AddValue("BarcodeAd_Font", _font);
			info.AddValue("BarcodeAd_NwRatio", _nwRatio);
			info.AddValue("BarcodeAd_BarChrGap", _barChrGap);
			info.AddValue("BarcodeAd_OptCODE128", (int)_optCODE128);
			info.AddValue("BarcodeAd_OptPLESSEY", (int)_optPLESSEY);
			info.AddValue("BarcodeAd_OptEANUPC", (int)_optEANUPC);
			info.AddValue("BarcodeAd_ChkDigit", (int)_chkDigit);
			info.AddValue("BarcodeAd_OptITF", (int)_optITF);
			info.AddValue("BarcodeAd_OptSTF", (int)_optSTF);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			// Uses the copy constructor, so the clone gets its own byte array and Font.
			return new BarcodeAd(this);
		}

		#endregion

		#region プロパティ

		/// <summary>値を変えるとき、変更を通知して設定します。</summary>
		private void Set<T>(ref T field, T value)
		{
			// EqualityComparer<T>.Default lets one helper serve enums, shorts, doubles, colors and
			// strings. An equal value returns before BeginUpdate.
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				BeginUpdate();
				field = value;
				EndUpdate(true);
			}
		}

		/// <summary>コードの種類を取得または設定します。</summary>
		public enumCodeType CodeType { get { return _codeType; } set { this.Set(ref _codeType, value); } }
		/// <summary>GS1 データバーの種類を取得または設定します。</summary>
		public enumRSSModel RssModel { get { return _rssModel; } set { this.Set(ref _rssModel, value); } }
		/// <summary>合成シンボルの種類を取得または設定します。</summary>
		public enumCompositeModel CompositeModel { get { return _compositeModel; } set { this.Set(ref _compositeModel, value); } }
		/// <summary>QR コードのモデルを取得または設定します。</summary>
		public enumModelNo ModelNo { get { return _modelNo; } set { this.Set(ref _modelNo, value); } }
		/// <summary>QR コードの誤り訂正レベルを取得または設定します。</summary>
		public enumEccLevel EccLevel { get { return _eccLevel; } set { this.Set(ref _eccLevel, value); } }
		/// <summary>QR コード・データマトリックスのバージョン (0 で自動) を取得または設定します。</summary>
		public short QRversion { get { return _qrVersion; } set { this.Set(ref _qrVersion, value); } }
		/// <summary>PDF417 のモデルを取得または設定します。</summary>
		public enumPDF417Model PDF417Model { get { return _pdf417Model; } set { this.Set(ref _pdf417Model, value); } }
		/// <summary>PDF417 の段数・桁数が自動のときの、シンボルの高さと幅の比を取得または設定します。</summary>
		public enumPDF417HWratio PDF417HWratio { get { return _pdf417HWratio; } set { this.Set(ref _pdf417HWratio, value); } }
		/// <summary>PDF417 のエラー訂正レベルを取得または設定します。</summary>
		public enumPDF417Ecc PDF417Ecc { get { return _pdf417Ecc; } set { this.Set(ref _pdf417Ecc, value); } }
		/// <summary>PDF417 の段数 (0 で自動, 3～90) を取得または設定します。</summary>
		public short PDF417Row { get { return _pdf417Row; } set { this.Set(ref _pdf417Row, value); } }
		/// <summary>PDF417 の桁数 (0 で自動, 1～30) を取得または設定します。</summary>
		public short PDF417Column { get { return _pdf417Column; } set { this.Set(ref _pdf417Column, value); } }
		/// <summary>PDF417 の段の高さのモジュール幅に対する比 (1～10) を取得または設定します。</summary>
		public short PDF417XYratio { get { return _pdf417XYratio; } set { this.Set(ref _pdf417XYratio, value); } }
		/// <summary>マキシコードのモードを取得または設定します。</summary>
		public enumMaxiCodeMode MaxiCodeMode { get { return _maxiCodeMode; } set { this.Set(ref _maxiCodeMode, value); } }
		/// <summary>データマトリックスの形を取得または設定します。</summary>
		public enumDmxModel DmxModel { get { return _dmxModel; } set { this.Set(ref _dmxModel, value); } }
		/// <summary>GS1 データバーの高さ (セル数) を取得または設定します。</summary>
		public short RssHeight { get { return _rssHeight; } set { this.Set(ref _rssHeight, value); } }
		/// <summary>GS1 データバー拡張多層型の列数 (2～20) を取得または設定します。</summary>
		public short RssExpColumn { get { return _rssExpColumn; } set { this.Set(ref _rssExpColumn, value); } }

		/// <summary>セルの大きさ (CellPitchRes のドット) を取得または設定します。</summary>
		public double CellPitch { get { return _cellPitch; } set { this.Set(ref _cellPitch, value); } }
		/// <summary>セルの大きさの解像度 (dpi) を取得または設定します。</summary>
		public int CellPitchRes { get { return _cellPitchRes; } set { this.Set(ref _cellPitchRes, value); } }
		/// <summary>黒セル・バーを太らせるドット数 (負で細らせる) を取得または設定します。</summary>
		public virtual short CellAdjust { get { return _cellAdjust; } set { this.Set(ref _cellAdjust, value); } }
		/// <summary>バーの高さ (BarHeight) の単位を取得または設定します。</summary>
		public UnitType CellUnit { get { return _cellUnit; } set { this.Set(ref _cellUnit, value); } }
		/// <summary>周囲の余白 (セル数, 0～10) を取得または設定します。</summary>
		public short QuietZone { get { return _quietZone; } set { this.Set(ref _quietZone, value); } }
		/// <summary>バー (黒セル) の色を取得または設定します。</summary>
		public System.Drawing.Color ForeBColor { get { return _foreBColor; } set { this.Set(ref _foreBColor, value); } }
		/// <summary>背景 (白セル) の色を取得または設定します。</summary>
		public System.Drawing.Color ForeWColor { get { return _foreWColor; } set { this.Set(ref _foreWColor, value); } }

		/// <summary>入力データ (文字列) を取得または設定します。</summary>
		public string InputData { get { return _inputData; } set { this.Set(ref _inputData, value ?? string.Empty); } }

		/// <summary>
		/// 入力データ (バイナリ) を取得または設定します。空でなければ InputData の代わりに使います。
		/// </summary>
		public byte[] InputDataA
		{
			get { return _inputDataA; }
			set
			{
				// There is no equality check, so assigning even the same array goes through
				// BeginUpdate/EndUpdate(true). Null becomes an empty array, which makes Encode use
				// InputData.
				BeginUpdate();
				_inputDataA = value ?? new byte[0];
				EndUpdate(true);
			}
		}

		/// <summary>一次元コードのバーの高さ (CellUnit) を取得または設定します。</summary>
		public double BarHeight { get { return _barHeight; } set { this.Set(ref _barHeight, value); } }
		/// <summary>一次元コードの読み取り文字の位置を取得または設定します。</summary>
		public enumChrDisplay ChrDisplay { get { return _chrDisplay; } set { this.Set(ref _chrDisplay, value); } }

		/// <summary>一次元コードの読み取り文字のフォントを取得または設定します。</summary>
		public System.Drawing.Font Font
		{
			get { return _font; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				// The Font is replaced without a comparison, and the given object is stored as is.
				BeginUpdate();
				_font = value;
				EndUpdate(true);
			}
		}

		/// <summary>太細比 (2.0～3.0) を取得または設定します。</summary>
		public float NwRatio { get { return _nwRatio; } set { this.Set(ref _nwRatio, value); } }
		/// <summary>バーと読み取り文字の間 (セル数, 1～10) を取得または設定します。</summary>
		public short BarChrGap { get { return _barChrGap; } set { this.Set(ref _barChrGap, value); } }
		/// <summary>Code128 のコードセットを取得または設定します。</summary>
		public enumOptCODE128 OptCODE128 { get { return _optCODE128; } set { this.Set(ref _optCODE128, value); } }
		/// <summary>Plessey のオプションを取得または設定します。</summary>
		public enumOptPLESSEY OptPLESSEY { get { return _optPLESSEY; } set { this.Set(ref _optPLESSEY, value); } }
		/// <summary>EAN/UPC のアドオンを取得または設定します。</summary>
		public enumOptEANUPC OptEANUPC { get { return _optEANUPC; } set { this.Set(ref _optEANUPC, value); } }
		/// <summary>チェックデジットを付けるかを取得または設定します (NW-7, ITF, STF, Code39, MSI)。</summary>
		public enumOnOff ChkDigit { get { return _chkDigit; } set { this.Set(ref _chkDigit, value); } }
		/// <summary>ITF のベアラーバーを取得または設定します。</summary>
		public enumOptITF OptITF { get { return _optITF; } set { this.Set(ref _optITF, value); } }
		/// <summary>STF のスタート/ストップを取得または設定します。</summary>
		public enumOptSTF OptSTF { get { return _optSTF; } set { this.Set(ref _optSTF, value); } }

		/// <summary>
		/// 今のデータと設定でシンボルを作れるかどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool CanDraw
		{
			// Runs a full Encode each time it is read; only whether the result is null matters.
			get { return this.Encode() != null; }
		}

		/// <summary>
		/// シンボルの大きさ (余白と読み取り文字を含む, 部品の単位) を取得します。
		/// 描けないときは今の大きさを返します。
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// When Layout gives null, the current Bounds size is returned, so a part sized to
				// its symbol keeps its size for data that cannot be encoded.
				BarcodeDataCore symbol = this.Layout();
				return symbol != null ? symbol.Size : this.Bounds.Size;
			}
		}

		#endregion

		#region 符号化と描画

		/// <summary>
		/// Side lengths of square DataMatrix symbols, indexed by version − 1. For example, version
		/// 3 gives 14 by 14.
		/// </summary>
		private static readonly int[] DataMatrixSquare = { 10, 12, 14, 16, 18, 20, 22, 24, 26, 32, 36, 40, 44, 48, 52, 64, 72, 80, 88, 96, 104, 120, 132, 144 };
		/// <summary>
		/// Rectangular sizes stored as {height, width} pairs. Encode swaps them into
		/// Dimension(width, height), so version 2 gives Dimension(32, 8).
		/// </summary>
		private static readonly int[,] DataMatrixRectangle = { { 8, 18 }, { 8, 32 }, { 12, 26 }, { 12, 36 }, { 16, 36 }, { 16, 48 } };

		/// <summary>
		/// 今のデータと設定で符号化します。作れないときは null を返します。
		/// </summary>
		private BarcodeDataCore Encode()
		{
			// Binary input takes priority. ISO-8859-1 maps each byte to the char with the same
			// code from 0 to 255, and CharacterSet then names ISO-8859-1 for the 2D encoders.
			bool binary = _inputDataA != null && _inputDataA.Length > 0;
			string data = binary ? Encoding.GetEncoding("iso-8859-1").GetString(_inputDataA) : _inputData;
			// The check-digit flag reaches only Code39, ITF, Codabar and MSI. The EAN/UPC,
			// Code128, GS1-128 and Plessey calls pass false.
			bool check = _chkDigit == enumOnOff.ccOn;
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			switch (_codeType)
			{
				case enumCodeType.QR:
					// ZXing.Net が書けるのはモデル2 だけです
					if (_modelNo != enumModelNo.modelNo2)
					{
						// Returning null here makes CanDraw false and makes DefaultSize keep the
						// current bounds.
						return null;
					}
					// eccL, eccQ and eccH map to the matching ZXing level. Any other value, eccM
					// included, becomes M.
					hints[EncodeHintType.ERROR_CORRECTION] =
						_eccLevel == enumEccLevel.eccL ? ErrorCorrectionLevel.L :
						_eccLevel == enumEccLevel.eccQ ? ErrorCorrectionLevel.Q :
						_eccLevel == enumEccLevel.eccH ? ErrorCorrectionLevel.H : ErrorCorrectionLevel.M;
					if (_qrVersion > 0)
					{
						hints[EncodeHintType.QR_VERSION] = (int)_qrVersion;
					}
					// The 2D symbologies pass the data, the chosen character set and the hints.
					// The 1D calls below take a check flag and a code-set string instead.
					return BarcodeDataCore.Encode2D(BarcodeDataCore.Symbology.QR, data, BarcodeAd.CharacterSet(data, binary), hints);
				case enumCodeType.PDF417:
					// eccAuto leaves the level to the encoder. Any other value is passed as the
					// enum's numeric value.
					if (_pdf417Ecc != enumPDF417Ecc.eccAuto)
					{
						hints[EncodeHintType.ERROR_CORRECTION] = (int)_pdf417Ecc;
					}
					hints[EncodeHintType.PDF417_COMPACT] = _pdf417Model == enumPDF417Model.modelTruncated;
					// The ratio of row height to module width, raised to at least 1.
					hints[EncodeHintType.PDF417_ASPECT_RATIO] = Math.Max(1, (int)_pdf417XYratio);
					// A fixed row or column count pins that dimension and leaves the other at its
					// full range: Row 10 with Column 0 gives columns 1–30 and rows 10–10. With
					// both at 0, the numeric value of PDF417HWratio is passed as the image aspect
					// ratio instead.
					if (_pdf417Row > 0 || _pdf417Column > 0)
					{
						int minCols = _pdf417Column > 0 ? _pdf417Column : 1;
						int maxCols = _pdf417Column > 0 ? _pdf417Column : 30;
						int minRows = _pdf417Row > 0 ? _pdf417Row : 3;
						int maxRows = _pdf417Row > 0 ? _pdf417Row : 90;
						hints[EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(minCols, maxCols, minRows, maxRows);
					}
					else
					{
						hints[EncodeHintType.PDF417_IMAGE_ASPECT_RATIO] = (float)(int)_pdf417HWratio;
					}
					return BarcodeDataCore.Encode2D(BarcodeDataCore.Symbology.PDF417, data, BarcodeAd.CharacterSet(data, binary), hints);
				case enumCodeType.DataMatrix:
					// eDmM forces a rectangle, and every other model forces a square.
					hints[EncodeHintType.DATA_MATRIX_SHAPE] = _dmxModel == enumDmxModel.eDmM ? SymbolShapeHint.FORCE_RECTANGLE : SymbolShapeHint.FORCE_SQUARE;
					if (_qrVersion > 0)
					{
						Dimension size;
						if (_dmxModel == enumDmxModel.eDmM)
						{
							// Versions beyond either table return null instead of indexing out of
							// range. A version of 0 or below skips fixing the size.
							if (_qrVersion > 6)
							{
								return null;
							}
							size = new Dimension(DataMatrixRectangle[_qrVersion - 1, 1], DataMatrixRectangle[_qrVersion - 1, 0]);
						}
						else
						{
							if (_qrVersion > DataMatrixSquare.Length)
							{
								return null;
							}
							size = new Dimension(DataMatrixSquare[_qrVersion - 1], DataMatrixSquare[_qrVersion - 1]);
						}
						// Setting the minimum and maximum to the same Dimension asks for exactly
						// that symbol size.
						hints[EncodeHintType.MIN_SIZE] = size;
						hints[EncodeHintType.MAX_SIZE] = size;
					}
					return BarcodeDataCore.Encode2D(BarcodeDataCore.Symbology.DataMatrix, data, BarcodeAd.CharacterSet(data, binary), hints);
				case enumCodeType.EAN13:
				case enumCodeType.EAN8:
				case enumCodeType.UPCA:
				case enumCodeType.UPCE:
					// アドオンは書き出せません
					if (_optEANUPC == enumOptEANUPC.ccOptAddon)
					{
						// Only the add-on option stops EAN/UPC; without it, the data goes to the
						// encoder as it is.
						return null;
					}
					return BarcodeDataCore.Encode1D(
						_codeType == enumCodeType.EAN13 ? BarcodeDataCore.Symbology.EAN13 :
						_codeType == enumCodeType.EAN8 ? BarcodeDataCore.Symbology.EAN8 :
						_codeType == enumCodeType.UPCA ? BarcodeDataCore.Symbology.UPCA : BarcodeDataCore.Symbology.UPCE,
						data, false, null);
				case enumCodeType.Code39:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.Code39, data, check, null);
				case enumCodeType.Code128:
					// Code128 receives "A", "B" or "C" to force a code set, or null for automatic.
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.Code128, data, false,
						_optCODE128 == enumOptCODE128.ccOptCodeA ? "A" :
						_optCODE128 == enumOptCODE128.ccOptCodeB ? "B" :
						_optCODE128 == enumOptCODE128.ccOptCodeC ? "C" : null);
				case enumCodeType.EAN128:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.GS1_128, data, false, null);
				case enumCodeType.ITF:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.ITF, data, check, null);
				case enumCodeType.Codabar:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.Codabar, data, check, null);
				case enumCodeType.MSI:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.MSI, data, check, null);
				case enumCodeType.Plessey:
					return BarcodeDataCore.Encode1D(BarcodeDataCore.Symbology.Plessey, data, false, null);
			}
			// MaxiCode, RSS, Composite, Code11, STF
			return null;
		}

		/// <summary>
		/// 二次元コードの文字セットです。バイナリは ISO-8859-1、ASCII 以外を含む文字列はシフト JIS にします。
		/// </summary>
		private static string CharacterSet(string data, bool binary)
		{
			// Returns null for text that is all 7-bit ASCII, leaving the encoder's default. A
			// single char above 0x7F switches the whole string to Shift_JIS, so "ABC" gives null
			// and "ABCé" gives Shift_JIS.
			if (binary)
			{
				return "ISO-8859-1";
			}
			foreach (char c in data)
			{
				if (c > 0x7F)
				{
					return "Shift_JIS";
				}
			}
			return null;
		}

		/// <summary>
		/// 符号化してセル・バーを配置します。描けないときは null を返します。
		/// </summary>
		private BarcodeDataCore Layout()
		{
			BarcodeDataCore symbol = this.Encode();
			// A zero or negative pitch or resolution counts as not drawable, which also keeps
			// DefaultSize at the current Bounds.
			if (symbol == null || _cellPitchRes <= 0 || _cellPitch <= 0)
			{
				return null;
			}
			UnitType unit = this.Unit;
			double dpi = _cellPitchRes;
			// Pitch and adjustment are dot counts at CellPitchRes converted to the part's Unit.
			// The quiet zone is a multiple of the pitch, for example 4 × 0.508 mm = 2.032 mm.
			double pitch = UnitTypeConverter.ToValue(unit, dpi, _cellPitch);
			double adjust = UnitTypeConverter.ToValue(unit, dpi, _cellAdjust);
			double quiet = pitch * _quietZone;
			// A symbol with a cell grid is laid out in 2D; otherwise it is laid out as bars.
			if (symbol.Cells != null)
			{
				// The 2D layout gets only pitch, quiet zone and adjustment; bar height, text and
				// bearer apply to 1D only.
				symbol.Layout2D(pitch, quiet, adjust);
			}
			else
			{
				double ratio = _nwRatio;
				// The text band is 1.2 times the font's point size converted to the part's unit,
				// so a 9 pt font gives 10.8 pt. It is 0 when no text is shown.
				double textHeight = _chrDisplay != enumChrDisplay.chrNone ? UnitTypeConverter.ToValue(unit, UnitType.Point, _font.SizeInPoints) * 1.2 : 0;
				// The bearer value is two pitches for ITF with ccOptBearerBar and 0 in every other
				// case.
				double bearer = (_codeType == enumCodeType.ITF && _optITF == enumOptITF.ccOptBearerBar) ? pitch * 2 : 0;
				// The delegate returns an element's width. WideNarrow symbologies get pitch ×
				// NwRatio for anything over one module and pitch otherwise, for example 0.508 ×
				// 2.5 = 1.27 mm wide. Other symbologies get modules × pitch.
				symbol.Layout1D(
					delegate(int modules, bool isBar) { return symbol.WideNarrow ? (modules > 1 ? pitch * ratio : pitch) : modules * pitch; },
					quiet,
					adjust,
					UnitTypeConverter.ToValue(unit, _cellUnit, _barHeight),
					textHeight,
					bearer,
					pitch * _barChrGap,
					_chrDisplay == enumChrDisplay.chrTop);
			}
			// This is the same object Encode returned, now laid out, and it is what Render and
			// DefaultSize read.
			return symbol;
		}

		/// <summary>
		/// 指定した描画オブジェクトにバーコードを描画します。描けないときは何も描きません
		/// (エラーの枠は BarcodeFunctions.DrawBarcodeErrorBox が描きます)。
		/// </summary>
		public override void Render(object drawingObject)
		{
			// Layout runs on every render. Without a symbol or a registered Painter, nothing is
			// drawn.
			BarcodeDataCore symbol = this.Layout();
			if (symbol == null || BarcodeAd.Painter == null)
			{
				return;
			}
			// The System.Drawing font is turned into a TextFont by name and point size and filled
			// with the bar color, for the readable text.
			TextFont font = new TextFont();
			font.Name = _font.Name;
			font.Unit = UnitType.Point;
			font.Size = _font.SizeInPoints;
			font.Fill = new SolidBrush(BarcodeAd.ToColor(_foreBColor));
			// CenterIn gives the symbol's position in the middle of Bounds. The three brushes are
			// for bars, background and text.
			BarcodeAd.Painter(drawingObject, this, symbol, symbol.CenterIn(this.Bounds),
				new SolidBrush(BarcodeAd.ToColor(_foreBColor)), new SolidBrush(BarcodeAd.ToColor(_foreWColor)), font);
		}

		/// <summary>
		/// Copies the alpha, red, green and blue bytes into the core Color type used by SolidBrush.
		/// </summary>
		private static Color ToColor(System.Drawing.Color color)
		{
			return Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		#endregion
	}
}
