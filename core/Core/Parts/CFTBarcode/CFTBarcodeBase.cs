/*
 * Turns text into a one-dimensional barcode and lays its bars out at fixed printer-dot widths.
 * BarcodeType picks the encoder symbology, and QR, Aztec and any other unmapped value become
 * Unsupported. The black and white widths live in two four-entry arrays that copying,
 * serialization and the BarWidth properties share. Layout encodes the text, converts each bar or
 * space's dot count into the part's unit at TargetDpi, and gives the result to Arrange. Drawing
 * goes through the static Painter, which stays null until something assigns it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Barcode;

namespace EvvoDex.Core.Parts.CFTBarcode
{
	/// <summary>
	/// プリンタのドット単位でバー幅を指定する一次元バーコード部品の基本クラスです。
	/// n モジュール幅のバーは BarWidthBlack{n}、スペースは BarWidthWhite{n} のドット数
	/// (TargetDpi の解像度) で描きます。シンボルは自身の大きさ (DefaultSize) で境界の中央に描かれます。
	/// </summary>
	[Serializable]
	public class CFTBarcodeBase : LinearBarcodeBase
	{
		/// <summary>
		/// 描画処理です。EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register() が登録します。
		/// </summary>
		internal static BarcodeDataCore.Painter Painter;

		#region フィールド

		/// <summary>
		/// Code128 is the type a newly constructed part starts with.
		/// </summary>
		private BarcodeTypes _barcodeType = BarcodeTypes.Barcode128;
		/// <summary>
		/// Entry n-1 is the dot width of an n-module bar, so the defaults are 15 dots for each
		/// module (1→15, 2→30, 3→45, 4→60).
		/// </summary>
		private int[] _black = new int[] { 15, 30, 45, 60 };
		private int[] _white = new int[] { 15, 30, 45, 60 };

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public CFTBarcodeBase()
		{
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected CFTBarcodeBase(CFTBarcodeBase source)
			: base(source)
		{
			_barcodeType = source._barcodeType;
			// SetWidth writes into these arrays in place, so the copy needs its own arrays;
			// sharing them would let a width change on the copy also change the source.
			_black = (int[])source._black.Clone();
			_white = (int[])source._white.Clone();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected CFTBarcodeBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// These key names must match the ones GetObjectData writes below, or deserialization
			// fails to find them.
			_barcodeType = (BarcodeTypes)info.GetInt32("CFTBarcodeBase_BarcodeType");
			_black = (int[])info.GetValue("CFTBarcodeBase_BarWidthBlack", typeof(int[]));
			_white = (int[])info.GetValue("CFTBarcodeBase_BarWidthWhite", typeof(int[]));
			// Validate runs again because the type was set directly on the field and skipped the
			// property setter.
			this.Validate();
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CFTBarcodeBase_BarcodeType", (int)_barcodeType);
			info.AddValue("CFTBarcodeBase_BarWidthBlack", _black);
			info.AddValue("CFTBarcodeBase_BarWidthWhite", _white);
		}

		internal override string KeyPrefix
		{
			get { return "CFTBarcodeBase_"; }
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new CFTBarcodeBase(this);
		}

		#endregion

		#region データ

		/// <summary>
		/// コードの種類を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual BarcodeTypes BarcodeType
		{
			get { return _barcodeType; }
			set
			{
				// Setting the same type again returns early, so it starts no update and does not
				// run Validate.
				if (value != _barcodeType)
				{
					BeginUpdate();
					_barcodeType = value;
					this.Validate();
					EndUpdate(true);
				}
			}
		}

		#endregion

		#region 形状

		/// <summary>
		/// Writes one slot of the given array (index 0–3) inside an update. The update is raised
		/// only when the value actually differs.
		/// </summary>
		private void SetWidth(int[] widths, int index, int value)
		{
			if (widths[index] != value)
			{
				BeginUpdate();
				widths[index] = value;
				EndUpdate(true);
			}
		}

		/// <summary>1 モジュール幅のバーのドット数を取得または設定します。</summary>
		public int BarWidthBlack1 { get { return _black[0]; } set { this.SetWidth(_black, 0, value); } }
		/// <summary>2 モジュール幅のバーのドット数を取得または設定します。</summary>
		public int BarWidthBlack2 { get { return _black[1]; } set { this.SetWidth(_black, 1, value); } }
		/// <summary>3 モジュール幅のバーのドット数を取得または設定します。</summary>
		public int BarWidthBlack3 { get { return _black[2]; } set { this.SetWidth(_black, 2, value); } }
		/// <summary>4 モジュール幅のバーのドット数を取得または設定します。</summary>
		public int BarWidthBlack4 { get { return _black[3]; } set { this.SetWidth(_black, 3, value); } }
		/// <summary>1 モジュール幅のスペースのドット数を取得または設定します。</summary>
		public int BarWidthWhite1 { get { return _white[0]; } set { this.SetWidth(_white, 0, value); } }
		/// <summary>2 モジュール幅のスペースのドット数を取得または設定します。</summary>
		public int BarWidthWhite2 { get { return _white[1]; } set { this.SetWidth(_white, 1, value); } }
		/// <summary>3 モジュール幅のスペースのドット数を取得または設定します。</summary>
		public int BarWidthWhite3 { get { return _white[2]; } set { this.SetWidth(_white, 2, value); } }
		/// <summary>4 モジュール幅のスペースのドット数を取得または設定します。</summary>
		public int BarWidthWhite4 { get { return _white[3]; } set { this.SetWidth(_white, 3, value); } }

		#endregion

		#region 符号化と描画

		internal override BarcodeDataCore.Symbology Symbology
		{
			get
			{
				switch (_barcodeType)
				{
					case BarcodeTypes.Barcode_EAN8: return BarcodeDataCore.Symbology.EAN8;
					case BarcodeTypes.Barcode_EAN13: return BarcodeDataCore.Symbology.EAN13;
					case BarcodeTypes.UPCA: return BarcodeDataCore.Symbology.UPCA;
					case BarcodeTypes.UPCE: return BarcodeDataCore.Symbology.UPCE;
					case BarcodeTypes.NW7: return BarcodeDataCore.Symbology.Codabar;
					case BarcodeTypes.Barcode_Itf: return BarcodeDataCore.Symbology.ITF;
					case BarcodeTypes.Barcode_Code39:
					// Both Code39 variants use the same Code39 encoder.
					case BarcodeTypes.CODE39_FULL: return BarcodeDataCore.Symbology.Code39;
					case BarcodeTypes.Barcode128: return BarcodeDataCore.Symbology.Code128;
					case BarcodeTypes.Barcode_GS1_128: return BarcodeDataCore.Symbology.GS1_128;
				}
				// QR, AztecCode and any value not listed above fall through to Unsupported.
				return BarcodeDataCore.Symbology.Unsupported;
			}
		}

		internal override BarcodeDataCore.Painter SymbolPainter
		{
			get { return CFTBarcodeBase.Painter; }
		}

		/// <summary>
		/// n モジュール幅のバーまたはスペースのドット数です。0 以下の幅は 1 モジュール幅の n 倍とします。
		/// </summary>
		private int DotWidth(int modules, bool isBar)
		{
			int[] widths = isBar ? _black : _white;
			// Clamps the module count to 1..4 to get an index. For example, 6 modules uses the
			// 4-module width at index 3, and 0 modules uses index 0.
			int index = Math.Min(Math.Max(modules, 1), widths.Length) - 1;
			int dots = widths[index];
			// A width of zero or less means the slot is unset. The width is then n times the
			// 1-module width, and the white side borrows the 1-module bar width if its own is also
			// unset. For example, with black {15,30,0,60}, 3 modules gives 3 × 15 = 45 dots.
			if (dots <= 0)
			{
				dots = modules * (widths[0] > 0 ? widths[0] : _black[0]);
			}
			return dots;
		}

		/// <summary>
		/// 符号化してバーを配置します。描けないときは null を返します。
		/// </summary>
		protected override BarcodeDataCore Layout()
		{
			BarcodeDataCore symbol = this.Encode();
			double dpi = this.TargetDpi;
			// Without a symbol, a positive DPI and a positive 1-module bar width, the dot-to-unit
			// conversion can't be done, so nothing is laid out.
			if (symbol == null || dpi <= 0 || _black[0] <= 0)
			{
				return null;
			}
			UnitType unit = this.Unit;
			// The delegate captures the unit and DPI so that Arrange can ask for any bar or space
			// width already converted from dots into the part's unit.
			return this.Arrange(
				symbol,
				delegate(int modules, bool isBar) { return UnitTypeConverter.ToValue(unit, dpi, this.DotWidth(modules, isBar)); },
				UnitTypeConverter.ToValue(unit, dpi, _black[0]),
				0);
		}

		#endregion
	}
}
