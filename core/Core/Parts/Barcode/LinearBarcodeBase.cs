/*
 * Holds the settings shared by one-dimensional barcode parts and turns them into an encoded,
 * laid-out and drawn symbol. The derived class supplies the symbology, the serialization key
 * prefix, the painter and Layout. Layout calls Encode for the data and Arrange to place the bars
 * using the shared quiet zone, bar height, text and bearer settings. Setters that change what is
 * encoded call Validate to refresh IsCodeError, while purely visual setters only wrap the change
 * in BeginUpdate and EndUpdate. The Font is attached as a child part and is replaced or cloned
 * along with the part.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Barcode
{
	/// <summary>
	/// 一次元バーコード部品 (BarcodeBase, CFTBarcodeBase) に共通の基本クラスです。
	/// バーとスペースの幅は派生クラスが決め (Layout)、シンボルは自身の大きさ (DefaultSize) で境界の中央に描かれます。
	/// シリアル化のキーは派生クラスの名前 (KeyPrefix) で始まります。
	/// </summary>
	[Serializable]
	public abstract class LinearBarcodeBase : PartsBase
	{
		#region フィールド

		/// <summary>
		/// _code holds the raw data, and _code128Code is derived from it by the Code setter.
		/// </summary>
		private string _code = string.Empty;
		private string _code128Code = string.Empty;
		/// <summary>
		/// Starts as true because empty data cannot be encoded; the deserializing constructor
		/// leaves it that way until the derived class calls Validate.
		/// </summary>
		private bool _isCodeError = true;
		private double _barHeight = 10;
		/// <summary>
		/// AdjustmentDot is measured in dots at this resolution.
		/// </summary>
		private int _targetDpi = 1200;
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
		protected LinearBarcodeBase()
		{
			_font = new TextFont();
			// Attached as a child so the font belongs to this part; each constructor does the same
			// with its own font.
			this.AttachChild(_font);
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected LinearBarcodeBase(LinearBarcodeBase source)
			: base(source)
		{
			_code = source._code;
			_code128Code = source._code128Code;
			_isCodeError = source._isCodeError;
			_barHeight = source._barHeight;
			_targetDpi = source._targetDpi;
			_isCheckDigit = source._isCheckDigit;
			_isMargin = source._isMargin;
			_isText = source._isText;
			// The font is cloned rather than shared, so the copy can attach its own child.
			_font = source._font.Clone();
			_bearerbar = source._bearerbar;
			this.AttachChild(_font);
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// コードエラーは派生クラスが自身の値を戻してから判定し直します (Validate)。
		/// </summary>
		protected LinearBarcodeBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// KeyPrefix is read from the derived class during base construction, so it must not
			// depend on derived fields; BarcodeBase returns a constant.
			string key = this.KeyPrefix;
			_font = (TextFont)info.GetValue(key + "Font", typeof(TextFont));
			_code = info.GetString(key + "Code");
			_code128Code = info.GetString(key + "Code128Code");
			_barHeight = info.GetDouble(key + "BarHeight");
			_targetDpi = info.GetInt32(key + "TargetDpi");
			_isCheckDigit = info.GetBoolean(key + "IsCheckDigit");
			_isMargin = info.GetBoolean(key + "IsMargin");
			_isText = info.GetBoolean(key + "IsText");
			_bearerbar = info.GetBoolean(key + "Bearerbar");
			this.AttachChild(_font);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			string key = this.KeyPrefix;
			// These keys match the names the deserializing constructor reads, so a renamed key
			// stops saved parts from loading.
			info.AddValue(key + "Font", _font);
			info.AddValue(key + "Code", _code);
			info.AddValue(key + "Code128Code", _code128Code);
			info.AddValue(key + "BarHeight", _barHeight);
			info.AddValue(key + "TargetDpi", _targetDpi);
			info.AddValue(key + "IsCheckDigit", _isCheckDigit);
			info.AddValue(key + "IsMargin", _isMargin);
			info.AddValue(key + "IsText", _isText);
			info.AddValue(key + "Bearerbar", _bearerbar);
		}

		/// <summary>
		/// シリアル化のキーの頭 ("BarcodeBase_" など) を取得します。
		/// </summary>
		internal abstract string KeyPrefix { get; }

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
				// Unlike the other setters, this one always rebuilds Code128Code and revalidates,
				// even for an unchanged value, and requests a redraw only when the data changed.
				bool changed = value != _code;
				_code = value;
				// Setting Code overwrites any Code128Code that was set directly.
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
				// When the type does not use Code128Code, Encode reads Code instead, so no
				// revalidation or redraw is needed.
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
			// Depends on the derived Symbology, so it changes with the code type.
			get { return this.Symbology == BarcodeDataCore.Symbology.Code128 || this.Symbology == BarcodeDataCore.Symbology.GS1_128; }
		}

		/// <summary>
		/// データがコードの種類に合わず描けないかどうかを取得または設定します。
		/// 設定しても再描画は起きません。
		/// </summary>
		[Browsable(false)]
		public bool IsCodeError
		{
			get { return _isCodeError; }
			// A plain field write with no BeginUpdate or EndUpdate.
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
		/// バーの幅や補正のドットの解像度 (dpi) を取得または設定します。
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
					// A null font is rejected before the old one is detached, which leaves the
					// part unchanged.
					throw new ArgumentNullException();
				}
				BeginUpdate();
				// The old font is detached before the new one is attached, so only one font is a
				// child at a time.
				this.DetachChild(_font);
				_font = value;
				this.AttachChild(_font);
				EndUpdate(true);
			}
		}

		/// <summary>
		/// ベアラーバーを付けられる種類 (ITF) かどうかを取得します。
		/// </summary>
		public bool BearerbarEnabled
		{
			get { return this.Symbology == BarcodeDataCore.Symbology.ITF; }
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
				// Runs a full encode and layout on every call; when that fails, the current bounds
				// are kept so the part keeps its size.
				BarcodeDataCore symbol = this.Layout();
				return symbol != null ? symbol.Size : this.Bounds.Size;
			}
		}

		#endregion

		#region 符号化と描画

		/// <summary>
		/// コードの種類のシンボル体系を取得します。
		/// </summary>
		internal abstract BarcodeDataCore.Symbology Symbology { get; }

		/// <summary>
		/// 派生クラスの描画処理 (Drawing.Register() が登録したもの) を取得します。
		/// </summary>
		internal abstract BarcodeDataCore.Painter SymbolPainter { get; }

		/// <summary>
		/// 今のデータを符号化します。描けないときは null を返します。
		/// </summary>
		protected BarcodeDataCore Encode()
		{
			// Code128 and GS1-128 encode the converted text, and other types encode Code as typed;
			// a null code set leaves the Code128 set choice automatic.
			string data = this.Code128CodeEnabled ? _code128Code : _code;
			return BarcodeDataCore.Encode1D(this.Symbology, data, _isCheckDigit, null);
		}

		/// <summary>
		/// コードエラーを判定し直します。
		/// </summary>
		protected void Validate()
		{
			// Encodes the data only to learn whether encoding succeeds; the result is discarded.
			_isCodeError = this.Encode() == null;
		}

		/// <summary>
		/// 符号化してバーを配置します。描けないときは null を返します。
		/// </summary>
		protected abstract BarcodeDataCore Layout();

		/// <summary>
		/// 符号化したシンボルを、n モジュール幅のバー・スペースの幅 (width)、細バーの幅と
		/// バーの太さの補正 (部品の単位) で配置します。
		/// </summary>
		protected BarcodeDataCore Arrange(BarcodeDataCore symbol, Func<int, bool, double> width, double narrow, double adjust)
		{
			UnitType unit = this.Unit;
			// The text area is 1.2 times the font size in the part's unit, or zero when text is
			// off.
			double textHeight = _isText ? _font.GetFontSize(unit) * 1.2 : 0;
			// Bearer bars are twice the narrow width and apply only to ITF, even if Bearerbar is
			// set for another type.
			double bearer = (this.BearerbarEnabled && _bearerbar) ? narrow * 2 : 0;
			// Example: a narrow width of 0.33 mm gives a 3.3 mm quiet zone on each side; the text
			// goes below the bars with no gap.
			symbol.Layout1D(
				width,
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
				// A layout failure is recorded as a code error and nothing is drawn.
				_isCodeError = true;
				return;
			}
			BarcodeDataCore.Painter painter = this.SymbolPainter;
			// Without a registered painter nothing is drawn, although the layout still ran.
			if (painter != null)
			{
				// The symbol is centred in Bounds at its own size and drawn with black bars and no
				// background fill.
				painter(drawingObject, this, symbol, symbol.CenterIn(this.Bounds), Brushes.Black, null, _font);
			}
		}

		#endregion
	}
}
