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
	public class CFTBarcodeBase : PartsBase
	{
		/// <summary>
		/// 描画処理です。EvvoDex.Library.CFTBarcode.Fx20.Drawing.Register() が登録します。
		/// </summary>
		internal static BarcodeDataCore.Painter Painter;

		#region フィールド

		private string _code = string.Empty;
		private string _code128Code = string.Empty;
		private BarcodeTypes _barcodeType = BarcodeTypes.Barcode128;
		private bool _isCodeError = true;
		private double _barHeight = 10;
		private int _targetDpi = 1200;
		private int[] _black = new int[] { 15, 30, 45, 60 };
		private int[] _white = new int[] { 15, 30, 45, 60 };
		private bool _isCheckDigit = true;
		private bool _isMargin = true;
		private bool _isText = true;
		private TextFont _font;
		private bool _bearerbar = false;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public CFTBarcodeBase()
		{
			_font = new TextFont();
			this.AttachFont();
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected CFTBarcodeBase(CFTBarcodeBase source)
			: base(source)
		{
			_code = source._code;
			_code128Code = source._code128Code;
			_barcodeType = source._barcodeType;
			_isCodeError = source._isCodeError;
			_barHeight = source._barHeight;
			_targetDpi = source._targetDpi;
			_black = (int[])source._black.Clone();
			_white = (int[])source._white.Clone();
			_isCheckDigit = source._isCheckDigit;
			_isMargin = source._isMargin;
			_isText = source._isText;
			_font = source._font.Clone();
			_bearerbar = source._bearerbar;
			this.AttachFont();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// フォントは派生クラス (FieldBarcodeCft) が名前を確かめるので、最初に戻します。
		/// </summary>
		protected CFTBarcodeBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_font = (TextFont)info.GetValue("CFTBarcodeBase_Font", typeof(TextFont));
			_code = info.GetString("CFTBarcodeBase_Code");
			_code128Code = info.GetString("CFTBarcodeBase_Code128Code");
			_barcodeType = (BarcodeTypes)info.GetInt32("CFTBarcodeBase_BarcodeType");
			_barHeight = info.GetDouble("CFTBarcodeBase_BarHeight");
			_targetDpi = info.GetInt32("CFTBarcodeBase_TargetDpi");
			_black = (int[])info.GetValue("CFTBarcodeBase_BarWidthBlack", typeof(int[]));
			_white = (int[])info.GetValue("CFTBarcodeBase_BarWidthWhite", typeof(int[]));
			_isCheckDigit = info.GetBoolean("CFTBarcodeBase_IsCheckDigit");
			_isMargin = info.GetBoolean("CFTBarcodeBase_IsMargin");
			_isText = info.GetBoolean("CFTBarcodeBase_IsText");
			_bearerbar = info.GetBoolean("CFTBarcodeBase_Bearerbar");
			this.AttachFont();
			_isCodeError = this.Encode() == null;
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CFTBarcodeBase_Font", _font);
			info.AddValue("CFTBarcodeBase_Code", _code);
			info.AddValue("CFTBarcodeBase_Code128Code", _code128Code);
			info.AddValue("CFTBarcodeBase_BarcodeType", (int)_barcodeType);
			info.AddValue("CFTBarcodeBase_BarHeight", _barHeight);
			info.AddValue("CFTBarcodeBase_TargetDpi", _targetDpi);
			info.AddValue("CFTBarcodeBase_BarWidthBlack", _black);
			info.AddValue("CFTBarcodeBase_BarWidthWhite", _white);
			info.AddValue("CFTBarcodeBase_IsCheckDigit", _isCheckDigit);
			info.AddValue("CFTBarcodeBase_IsMargin", _isMargin);
			info.AddValue("CFTBarcodeBase_IsText", _isText);
			info.AddValue("CFTBarcodeBase_Bearerbar", _bearerbar);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new CFTBarcodeBase(this);
		}

		private void AttachFont()
		{
			_font.Changing += this.Changing_EventHandler;
			_font.ChangingCancel += this.ChangingCancel_EventHandler;
			_font.Changed += this.Changed_EventHandler;
		}

		private void DetachFont()
		{
			_font.Changing -= this.Changing_EventHandler;
			_font.ChangingCancel -= this.ChangingCancel_EventHandler;
			_font.Changed -= this.Changed_EventHandler;
		}

		#endregion

		#region データ

		/// <summary>
		/// バーコードのデータを取得または設定します。設定すると Code128Code も作り直し、
		/// コードエラーを判定し直します。
		/// </summary>
		[Browsable(false)]
		public virtual string Code
		{
			get { return _code; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				BeginUpdate();
				bool changed = value != _code;
				_code = value;
				_code128Code = BarcodeDataCore.TextToCode128Chara(value);
				this.Validate();
				EndUpdate(changed);
			}
		}

		/// <summary>
		/// Code128 系 (Code128, GS1-128) のデータを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual string Code128Code
		{
			get { return _code128Code; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				BeginUpdate();
				bool changed = value != _code128Code;
				_code128Code = value;
				if (this.Code128CodeEnabled)
				{
					this.Validate();
				}
				EndUpdate(changed && this.Code128CodeEnabled);
			}
		}

		/// <summary>
		/// データを Code128Code で持つ種類 (Code128, GS1-128) かどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool Code128CodeEnabled
		{
			get { return _barcodeType == BarcodeTypes.Barcode128 || _barcodeType == BarcodeTypes.Barcode_GS1_128; }
		}

		/// <summary>
		/// コードの種類を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual BarcodeTypes BarcodeType
		{
			get { return _barcodeType; }
			set
			{
				if (value != _barcodeType)
				{
					BeginUpdate();
					_barcodeType = value;
					this.Validate();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// データがコードの種類に合わず描けないかどうかを取得または設定します。
		/// 設定しても再描画は起きません。
		/// </summary>
		[Browsable(false)]
		public bool IsCodeError
		{
			get { return _isCodeError; }
			set { _isCodeError = value; }
		}

		#endregion

		#region 形状

		/// <summary>
		/// バー幅のドットの解像度 (dpi) を取得または設定します。
		/// </summary>
		public virtual int TargetDpi
		{
			get { return _targetDpi; }
			set
			{
				if (value != _targetDpi)
				{
					BeginUpdate();
					_targetDpi = value;
					EndUpdate(true);
				}
			}
		}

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

		/// <summary>
		/// バーの高さ (mm) を取得または設定します。
		/// </summary>
		public virtual double BarHeight
		{
			get { return _barHeight; }
			set
			{
				if (value != _barHeight)
				{
					BeginUpdate();
					_barHeight = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// チェックデジットを付けるかどうかを取得または設定します
		/// (Code39, ITF, NW-7。JAN/UPC は常に付きます)。
		/// </summary>
		public virtual bool IsCheckDigit
		{
			get { return _isCheckDigit; }
			set
			{
				if (value != _isCheckDigit)
				{
					BeginUpdate();
					_isCheckDigit = value;
					this.Validate();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 左右の余白 (クワイエットゾーン, 細バー 10 本分) を付けるかどうかを取得または設定します。
		/// </summary>
		public virtual bool IsMargin
		{
			get { return _isMargin; }
			set
			{
				if (value != _isMargin)
				{
					BeginUpdate();
					_isMargin = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 読み取り文字をバーの下に描くかどうかを取得または設定します。
		/// </summary>
		public virtual bool IsText
		{
			get { return _isText; }
			set
			{
				if (value != _isText)
				{
					BeginUpdate();
					_isText = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 読み取り文字のフォントを取得または設定します。
		/// </summary>
		public virtual TextFont Font
		{
			get { return _font; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				BeginUpdate();
				this.DetachFont();
				_font = value;
				this.AttachFont();
				EndUpdate(true);
			}
		}

		/// <summary>
		/// ベアラーバーを付けられる種類 (ITF) かどうかを取得します。
		/// </summary>
		public bool BearerbarEnabled
		{
			get { return _barcodeType == BarcodeTypes.Barcode_Itf; }
		}

		/// <summary>
		/// ベアラーバー (上下の枠線) を付けるかどうかを取得または設定します。
		/// </summary>
		public virtual bool Bearerbar
		{
			get { return _bearerbar; }
			set
			{
				if (value != _bearerbar)
				{
					BeginUpdate();
					_bearerbar = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// シンボルの大きさ (余白と読み取り文字を含む, 部品の単位) を取得します。
		/// データが描けないときは今の大きさを返します。
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				BarcodeDataCore symbol = this.Layout();
				return symbol != null ? symbol.Size : this.Bounds.Size;
			}
		}

		#endregion

		#region 符号化と描画

		private BarcodeDataCore.Symbology Symbology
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
					case BarcodeTypes.CODE39_FULL: return BarcodeDataCore.Symbology.Code39;
					case BarcodeTypes.Barcode128: return BarcodeDataCore.Symbology.Code128;
					case BarcodeTypes.Barcode_GS1_128: return BarcodeDataCore.Symbology.GS1_128;
				}
				return BarcodeDataCore.Symbology.Unsupported;
			}
		}

		private BarcodeDataCore Encode()
		{
			string data = this.Code128CodeEnabled ? _code128Code : _code;
			return BarcodeDataCore.Encode1D(this.Symbology, data, _isCheckDigit, null);
		}

		private void Validate()
		{
			_isCodeError = this.Encode() == null;
		}

		/// <summary>
		/// n モジュール幅のバーまたはスペースのドット数です。0 以下の幅は 1 モジュール幅の n 倍とします。
		/// </summary>
		private int DotWidth(int modules, bool isBar)
		{
			int[] widths = isBar ? _black : _white;
			int index = Math.Min(Math.Max(modules, 1), widths.Length) - 1;
			int dots = widths[index];
			if (dots <= 0)
			{
				dots = modules * (widths[0] > 0 ? widths[0] : _black[0]);
			}
			return dots;
		}

		/// <summary>
		/// 符号化してバーを配置します。描けないときは null を返します。
		/// </summary>
		private BarcodeDataCore Layout()
		{
			BarcodeDataCore symbol = this.Encode();
			if (symbol == null || _targetDpi <= 0 || _black[0] <= 0)
			{
				return null;
			}
			UnitType unit = this.Unit;
			double dpi = _targetDpi;
			double narrow = UnitTypeConverter.ToValue(unit, dpi, _black[0]);
			double textHeight = _isText ? _font.GetFontSize(unit) * 1.2 : 0;
			double bearer = (this.BearerbarEnabled && _bearerbar) ? narrow * 2 : 0;
			symbol.Layout1D(
				delegate(int modules, bool isBar) { return UnitTypeConverter.ToValue(unit, dpi, this.DotWidth(modules, isBar)); },
				_isMargin ? narrow * 10 : 0,
				0,
				UnitTypeConverter.ToValue(unit, UnitType.Mm, _barHeight),
				textHeight,
				bearer,
				0,
				false);
			return symbol;
		}

		/// <summary>
		/// 指定した描画オブジェクトにバーコードを描画します。データが描けないときは何も描かず、
		/// IsCodeError を true にします (エラーの枠は BarcodeFunctions.DrawBarcodeErrorBox が描きます)。
		/// </summary>
		public override void Render(object drawingObject)
		{
			BarcodeDataCore symbol = this.Layout();
			if (symbol == null)
			{
				_isCodeError = true;
				return;
			}
			if (CFTBarcodeBase.Painter != null)
			{
				CFTBarcodeBase.Painter(drawingObject, this, symbol, symbol.CenterIn(this.Bounds), Brushes.Black, null, _font);
			}
		}

		#endregion
	}
}
