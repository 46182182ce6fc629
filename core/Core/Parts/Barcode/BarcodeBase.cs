/*
 * Provides the concrete one-dimensional barcode part, whose code type selects JAN, UPC, NW-7, ITF,
 * Code39, Code128 or GS1-128. It maps BarcodeType to a BarcodeDataCore symbology. Its Layout
 * converts the narrow bar width, the wide-to-narrow ratio and the dot adjustment into part units
 * and passes them to the base Arrange. The base class reads and writes the shared fields under the
 * "BarcodeBase_" prefix, and this class then adds its own four values. The code error depends on
 * the type, so the deserializing constructor revalidates only after its own fields are restored.
 */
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
	public class BarcodeBase : LinearBarcodeBase
	{
		/// <summary>
		/// 描画処理です。EvvoDex.Library.Barcode.Fx20.Drawing.Register() が登録します。
		/// </summary>
		internal static BarcodeDataCore.Painter Painter;

		#region フィールド

		private BarcodeTypes _barcodeType = BarcodeTypes.Jan13;
		/// <summary>
		/// Default narrow bar width in millimetres; Layout converts it to the part's unit.
		/// </summary>
		private double _barNarrowWidth = 0.33;
		private int _adjustmentDot = 0;
		/// <summary>
		/// A default of 2.5 makes a wide element 2.5 times the narrow width when RatioEnabled is
		/// true.
		/// </summary>
		private double _ratio = 2.5;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public BarcodeBase()
		{
		}

		/// <summary>
		/// 指定した部品のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeBase(BarcodeBase source)
			: base(source)
		{
			_barcodeType = source._barcodeType;
			_barNarrowWidth = source._barNarrowWidth;
			_adjustmentDot = source._adjustmentDot;
			_ratio = source._ratio;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected BarcodeBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_barcodeType = (BarcodeTypes)info.GetInt32("BarcodeBase_BarcodeType");
			_barNarrowWidth = info.GetDouble("BarcodeBase_BarNarrowWidth");
			_adjustmentDot = info.GetInt32("BarcodeBase_AdjustmentDot");
			_ratio = info.GetDouble("BarcodeBase_Ratio");
			// Revalidates here because the base constructor ran before the code type was restored,
			// so the code error can only be judged now.
			this.Validate();
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The enum is stored as its int value, which matches the cast used when it is read
			// back in the deserializing constructor.
			info.AddValue("BarcodeBase_BarcodeType", (int)_barcodeType);
			info.AddValue("BarcodeBase_BarNarrowWidth", _barNarrowWidth);
			info.AddValue("BarcodeBase_AdjustmentDot", _adjustmentDot);
			info.AddValue("BarcodeBase_Ratio", _ratio);
		}

		internal override string KeyPrefix
		{
			// The base class puts this in front of its own keys, so its values are stored as
			// "BarcodeBase_Code" and similar names beside this class's keys.
			get { return "BarcodeBase_"; }
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new BarcodeBase(this);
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
				if (value != _barcodeType)
				{
					BeginUpdate();
					_barcodeType = value;
					// A new type can change the symbology and which data string Encode reads, so
					// the code error is judged again before EndUpdate.
					this.Validate();
					EndUpdate(true);
				}
			}
		}

		#endregion

		#region 形状

		/// <summary>
		/// 細バーの幅 (mm) を取得または設定します。
		/// </summary>
		public virtual double BarNarrowWidth
		{
			get { return _barNarrowWidth; }
			set
			{
				// Only the layout depends on the width, so unlike BarcodeType this setter does not
				// revalidate the code error.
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
		/// 太細比を使う種類 (Code39, NW-7, ITF) かどうかを取得します。
		/// </summary>
		public bool RatioEnabled
		{
			get
			{
				// Of the mapped types, only these three are encoded with WideNarrow set, so the
				// ratio matters for them alone.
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

		#endregion

		#region 符号化と描画

		internal override BarcodeDataCore.Symbology Symbology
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
				// Types without a mapping give Unsupported, which Encode1D rejects with null, so
				// the part reports a code error.
				return BarcodeDataCore.Symbology.Unsupported;
			}
		}

		internal override BarcodeDataCore.Painter SymbolPainter
		{
			get { return BarcodeBase.Painter; }
		}

		/// <summary>
		/// 符号化してバーを配置します。描けないときは null を返します。
		/// </summary>
		protected override BarcodeDataCore Layout()
		{
			// Encode yields null for empty or unencodable data, and Render then treats the part as
			// a code error.
			BarcodeDataCore symbol = this.Encode();
			if (symbol == null)
			{
				return null;
			}
			UnitType unit = this.Unit;
			int targetDpi = this.TargetDpi;
			double narrow = UnitTypeConverter.ToValue(unit, UnitType.Mm, _barNarrowWidth);
			// Non-ratio types fall back to 2.0, which the width function below reads only when the
			// symbol is WideNarrow.
			double ratio = this.RatioEnabled ? _ratio : 2.0;
			// AdjustmentDot is measured in dots at TargetDpi and converted to the part's unit; a
			// TargetDpi of zero or less turns the adjustment off.
			double adjust = targetDpi > 0 ? UnitTypeConverter.ToValue(unit, (double)targetDpi, _adjustmentDot) : 0;
			// For wide/narrow symbols, any run over one module is a wide element; otherwise the
			// width is modules times narrow. Example: with 0.33 mm and ratio 2.5, a Code39 wide
			// bar is 0.825 mm, while a three-module EAN bar is 0.99 mm.
			return this.Arrange(
				symbol,
				delegate(int modules, bool isBar) { return symbol.WideNarrow ? (modules > 1 ? narrow * ratio : narrow) : modules * narrow; },
				narrow,
				adjust);
		}

		#endregion
	}
}
