using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Barcode
{
	/// <summary>
	/// 一次元バーコードの部品の基本クラスです。
	/// バーの幅は細バーの幅 (BarNarrowWidth, mm) と太細比 (Ratio) で決まり、
	/// シンボルは自身の大きさ (DefaultSize) で境界の中央に描かれます。
	/// </summary>
	[Serializable]
	public class BarcodeBase : PartsBase
	{
		/// <summary>
		/// 描画処理です。EvvoDex.Library.Barcode.Fx20.Drawing.Register() が登録します。
		/// </summary>
		internal static BarcodeDataCore.Painter Painter;

		#region フィールド

		private string _code = string.Empty;
		private string _code128Code = string.Empty;
		private BarcodeTypes _barcodeType = BarcodeTypes.Jan13;
		private bool _isCodeError = true;
		private double _barHeight = 10;
		private double _barNarrowWidth = 0.33;
		private int _adjustmentDot = 0;
		private bool _isCheckDigit = true;
		private bool _isMargin = true;
		private bool _isText = true;
		private TextFont _font;
		private double _ratio = 2.5;
		private bool _bearerbar = false;
		private int _targetDpi = 1200;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public BarcodeBase()
		{
			_font = new TextFont();
			this.AttachFont();
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeBase(BarcodeBase source)
			: base(source)
		{
			_code = source._code;
			_code128Code = source._code128Code;
			_barcodeType = source._barcodeType;
			_isCodeError = source._isCodeError;
			_barHeight = source._barHeight;
			_barNarrowWidth = source._barNarrowWidth;
			_adjustmentDot = source._adjustmentDot;
			_isCheckDigit = source._isCheckDigit;
			_isMargin = source._isMargin;
			_isText = source._isText;
			_font = source._font.Clone();
			_ratio = source._ratio;
			_bearerbar = source._bearerbar;
			_targetDpi = source._targetDpi;
			this.AttachFont();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_code = info.GetString("BarcodeBase_Code");
			_code128Code = info.GetString("BarcodeBase_Code128Code");
			_barcodeType = (BarcodeTypes)info.GetInt32("BarcodeBase_BarcodeType");
			_barHeight = info.GetDouble("BarcodeBase_BarHeight");
			_barNarrowWidth = info.GetDouble("BarcodeBase_BarNarrowWidth");
			_adjustmentDot = info.GetInt32("BarcodeBase_AdjustmentDot");
			_isCheckDigit = info.GetBoolean("BarcodeBase_IsCheckDigit");
			_isMargin = info.GetBoolean("BarcodeBase_IsMargin");
			_isText = info.GetBoolean("BarcodeBase_IsText");
			_font = (TextFont)info.GetValue("BarcodeBase_Font", typeof(TextFont));
			_ratio = info.GetDouble("BarcodeBase_Ratio");
			_bearerbar = info.GetBoolean("BarcodeBase_Bearerbar");
			_targetDpi = info.GetInt32("BarcodeBase_TargetDpi");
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
			info.AddValue("BarcodeBase_Code", _code);
			info.AddValue("BarcodeBase_Code128Code", _code128Code);
			info.AddValue("BarcodeBase_BarcodeType", (int)_barcodeType);
			info.AddValue("BarcodeBase_BarHeight", _barHeight);
			info.AddValue("BarcodeBase_BarNarrowWidth", _barNarrowWidth);
			info.AddValue("BarcodeBase_AdjustmentDot", _adjustmentDot);
			info.AddValue("BarcodeBase_IsCheckDigit", _isCheckDigit);
			info.AddValue("BarcodeBase_IsMargin", _isMargin);
			info.AddValue("BarcodeBase_IsText", _isText);
			info.AddValue("BarcodeBase_Font", _font);
			info.AddValue("BarcodeBase_Ratio", _ratio);
			info.AddValue("BarcodeBase_Bearerbar", _bearerbar);
			info.AddValue("BarcodeBase_TargetDpi", _targetDpi);
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new BarcodeBase(this);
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
		/// Code128 系 (Code128, GS1-128) のデータ (BarcodeFunctions.TextToCode128Chara の結果) を
		/// 取得または設定します。Code128 系のときに設定するとコードエラーを判定し直します。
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
			get { return _barcodeType == BarcodeTypes.Code128 || _barcodeType == BarcodeTypes.EAN128; }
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
		/// 細バーの幅 (mm) を取得または設定します。
		/// </summary>
		public virtual double BarNarrowWidth
		{
			get { return _barNarrowWidth; }
			set
			{
				if (value != _barNarrowWidth)
				{
					BeginUpdate();
					_barNarrowWidth = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// バーの太さの補正 (TargetDpi のドット) を取得または設定します。
		/// バーはこの分太くなり、スペースはその分細くなります。
		/// </summary>
		public virtual int AdjustmentDot
		{
			get { return _adjustmentDot; }
			set
			{
				if (value != _adjustmentDot)
				{
					BeginUpdate();
					_adjustmentDot = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 補正ドットの解像度 (dpi) を取得または設定します。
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
		/// 太細比を使う種類 (Code39, NW-7, ITF) かどうかを取得します。
		/// </summary>
		public bool RatioEnabled
		{
			get
			{
				switch (_barcodeType)
				{
					case BarcodeTypes.Code39:
					case BarcodeTypes.Nw7:
					case BarcodeTypes.Itf:
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 太バーの細バーに対する比 (2.5～3.0) を取得または設定します。
		/// </summary>
		public virtual double Ratio
		{
			get { return _ratio; }
			set
			{
				if (value != _ratio)
				{
					BeginUpdate();
					_ratio = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// ベアラーバーを付けられる種類 (ITF) かどうかを取得します。
		/// </summary>
		public bool BearerbarEnabled
		{
			get { return _barcodeType == BarcodeTypes.Itf; }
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
					case BarcodeTypes.Jan8: return BarcodeDataCore.Symbology.EAN8;
					case BarcodeTypes.Jan13: return BarcodeDataCore.Symbology.EAN13;
					case BarcodeTypes.UpcA: return BarcodeDataCore.Symbology.UPCA;
					case BarcodeTypes.UpcE: return BarcodeDataCore.Symbology.UPCE;
					case BarcodeTypes.Nw7: return BarcodeDataCore.Symbology.Codabar;
					case BarcodeTypes.Itf: return BarcodeDataCore.Symbology.ITF;
					case BarcodeTypes.Code39: return BarcodeDataCore.Symbology.Code39;
					case BarcodeTypes.Code128: return BarcodeDataCore.Symbology.Code128;
					case BarcodeTypes.EAN128: return BarcodeDataCore.Symbology.GS1_128;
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
		/// 符号化してバーを配置します。描けないときは null を返します。
		/// </summary>
		private BarcodeDataCore Layout()
		{
			BarcodeDataCore symbol = this.Encode();
			if (symbol == null)
			{
				return null;
			}
			UnitType unit = this.Unit;
			double narrow = UnitTypeConverter.ToValue(unit, UnitType.Mm, _barNarrowWidth);
			double ratio = this.RatioEnabled ? _ratio : 2.0;
			double adjust = _targetDpi > 0 ? UnitTypeConverter.ToValue(unit, (double)_targetDpi, _adjustmentDot) : 0;
			double textHeight = _isText ? _font.GetFontSize(unit) * 1.2 : 0;
			double bearer = (this.BearerbarEnabled && _bearerbar) ? narrow * 2 : 0;
			symbol.Layout1D(
				delegate(int modules, bool isBar) { return symbol.WideNarrow ? (modules > 1 ? narrow * ratio : narrow) : modules * narrow; },
				_isMargin ? narrow * 10 : 0,
				adjust,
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
			if (BarcodeBase.Painter != null)
			{
				BarcodeBase.Painter(drawingObject, this, symbol, symbol.CenterIn(this.Bounds), Brushes.Black, null, _font);
			}
		}

		#endregion
	}
}
