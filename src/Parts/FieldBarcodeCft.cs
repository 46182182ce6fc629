/*
 * Holds a barcode frame whose encoded text comes from one of three sources, chosen by DataType:
 * fixed text, the result of a macro expression evaluated over the frame's field lists, or variable
 * text passed in through Data. Every source goes through SetCode, which checks the text against
 * the per-type length and character limits in barCodeIputInfo, wraps NW7 codes in start and stop
 * characters, and writes Code and Code128Code on the base class. Bar widths come either from
 * BarcodePropertyAdjuster (AutoSetting true) or from the four black and four white manual widths,
 * all in dots at TargetDpi. Changes are bracketed by BeginUpdate and EndUpdate, whose flag says
 * whether a change is reported. Settings persist through GetObjectData and the serialization
 * constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Core.Parts.Frames;
using System.Windows.Forms;
using EvvoDex.Template.Common;
using EvvoDex.Core.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// フィールドバーコードブロック(彩Fx対応版)
	/// </summary>
	[Serializable()]
	public class FieldBarcodeCft : EvvoDex.Core.Parts.CFTBarcode.CFTBarcodeBase, IFrameInternalParts
	{
		/// <summary>
		/// Dots per inch; not read by the members below.
		/// </summary>
		public const int defaultDpi = 1200;

		public const int minBarWidth_dot = 1;

		/// <summary>
		/// Decimal constructor with scale 2, so this is 0.33; SetTypeChecngeDefaultBarWidth builds
		/// the same value inline.
		/// </summary>
		public static readonly decimal narow_mm = new decimal(33, 0, 0, false, 2);

		/// <summary>
		/// Scale 1 makes this 12.7.
		/// </summary>
		public static readonly decimal maxBarWidth_mm = new decimal(127, 0, 0, false, 1);

		private FieldBarcodeCft.NW7Char startCharType;

		private FieldBarcodeCft.NW7Char endCharType;

		/// <summary>
		/// Stored frame rectangle that CenterAdjust compares against; an X or Y of 0.0 leaves
		/// CenterAdjust doing nothing.
		/// </summary>
		private RectD centerPosition = new RectD();

		/// <summary>
		/// Chooses between widths from BarcodePropertyAdjuster (true) and the manual width arrays
		/// (false) in UpdateDrawParam.
		/// </summary>
		private bool autoSetting = true;

		private string fixedText = string.Empty;

		private string macroAns = string.Empty;

		private string macroExpression = string.Empty;

		private string variableText = string.Empty;

		private string _columnname = string.Empty;

		private string inputData1 = string.Empty;

		/// <summary>
		/// Chooses which of fixedText, macroAns or variableText SetCode receives in UpdateCode.
		/// </summary>
		private DataTypes _dataType = DataTypes.Fix;

		private EmptyModes _emptyMode = EmptyModes.Confirm;

		private EmptyModes _macroEmptyMode = EmptyModes.Confirm;

		private bool frameSizeToCharaSize;

		private ArrayList _fieldNames;

		private ArrayList _fieldDatas;

		/// <summary>
		/// Narrow black bar width in dots at TargetDpi; AutoBarWidthSet passes it to the adjuster
		/// as Black1.
		/// </summary>
		private int autoBarWidthBlack1;

		/// <summary>
		/// Four black and four white widths in dots, copied onto the base BarWidthBlack1-4 and
		/// BarWidthWhite1-4 when AutoSetting is false.
		/// </summary>
		private int[] manualBarWidthBlack = new int[4];

		private int[] manualBarWidthWhite = new int[4];

		/// <summary>
		/// True on a new instance, copied by the clone constructor, and set false when loaded from
		/// a stream.
		/// </summary>
		private bool firstArrange = true;

		/// <summary>
		/// Indexed by (int)BarcodeType and read through minCodeLen, maxCodeLen and numericOnly, so
		/// any barcode type whose ordinal is 9 or more makes IsValidCode and isValidChar throw.
		/// </summary>
		public static BarcodeIputInfo[] barCodeIputInfo = new BarcodeIputInfo[]
		{
			new BarcodeIputInfo(7, 8, true),
			new BarcodeIputInfo(12, 13, true),
			new BarcodeIputInfo(11, 12, true),
			new BarcodeIputInfo(6, 7, true),
			new BarcodeIputInfo(3, 32767, false),
			new BarcodeIputInfo(1, 128, true),
			new BarcodeIputInfo(1, 32767, false),
			new BarcodeIputInfo(1, 128, false),
			new BarcodeIputInfo(1, 128, false)
		};

		/// <summary>
		/// When not empty, AutoBarWidthSet copies this into the static
		/// BarcodePropertyAdjuster.PrinterName before computing widths.
		/// </summary>
		public string  PrinterName = string.Empty ;

		public RectD CenterPosition
		{
			get
			{
				return this.centerPosition;
			}
			set
			{
				this.centerPosition = value;
			}
		}

		public FieldBarcodeCft.NW7Char StartCharType
		{
			get
			{
				return this.startCharType;
			}
			set
			{
				// Re-encoding only on a real change means that assigning the same character does
				// nothing.
				if (this.startCharType != value)
				{
					this.startCharType = value;
					this.UpdateCode();
				}
			}
		}

		public FieldBarcodeCft.NW7Char EndCharType
		{
			get
			{
				return this.endCharType;
			}
			set
			{
				if (this.endCharType != value)
				{
					this.endCharType = value;
					this.UpdateCode();
				}
			}
		}

		public bool FrameSizeToCharaSize
		{
			get
			{
				return this.frameSizeToCharaSize;
			}
			set
			{
				this.frameSizeToCharaSize = value;
			}
		}

		public bool AutoSetting
		{
			get
			{
				return this.autoSetting;
			}
			set
			{
				this.autoSetting = value;
			}
		}

		public EvvoDex.Core.Parts.Frames.FrameTypes FrameType
		{
			get
			{
				return EvvoDex.Core.Parts.Frames.FrameTypes.FieldBarcodeCft;
			}
		}

		public string FixedText
		{
			get
			{
				return this.fixedText;
			}
			set
			{
				// SetCode runs inside the update bracket, and EndUpdate(true) reports the change
				// even when the code is unchanged.
				this.BeginUpdate();
				this.fixedText = value;
				this.SetCode(value);
				this.EndUpdate(true);

				// An empty fixed text also resets the empty-value handling mode to Confirm.
				if (string.IsNullOrEmpty(this.fixedText) == true)
					this.EmptyMode = EmptyModes.Confirm;	

			}
		}

		public string MacroAns
		{
			get
			{
				return this.macroAns;
			}
			set
			{
				this.macroAns = value;
			}
		}

		public string MacroExpression
		{
			get
			{
				return this.macroExpression;
			}
			set
			{
				this.macroExpression = value;
				// Re-evaluates the expression at once, so macroAns and Code follow the new
				// expression.
				this.MacroPreach();

				if (string.IsNullOrEmpty(this.macroExpression) == true)
					this.MacroEmptyMode = EmptyModes.Confirm;
			}
		}

		public string VariableText
		{
			get
			{
				return this.variableText;
			}
			set
			{
				this.BeginUpdate();
				this.variableText = value;
				this.SetCode(value);
				this.EndUpdate(true);
			}
		}
		#region	データ入力
		public string Data
		{
			// The value is used only for Variable; Fix and Macro ignore it, and Macro re-runs its
			// expression over the current field lists instead.
			set
			{
				switch (this.DataType)
				{
					case DataTypes.Fix:
						// Non-empty fixed text puts the empty-value mode back to Confirm.
						if (this.IsDataEmpty() == false)
							this._emptyMode = EmptyModes.Confirm; 
						break;
					case DataTypes.Macro:
						this.MacroPreach();
						if (this.IsDataEmpty() == false)
							this._macroEmptyMode = EmptyModes.Confirm; 
						break;
					case DataTypes.Variable:
						this.BeginUpdate();
						this.variableText = value;
						this.SetCode(value);
						// 枠は描画のたびにデータを渡すので、コードが変わったときだけ変更を通知する
						this.EndUpdate(false);
						break;
					default:
						break;
				}

			}
		}
		#endregion

		public bool IsDraw
		{
			get
			{
				return true;
			}
		}

		public string ColumnTitle
		{
			set 
			{
				this._columnname = value;
			}
		}

		/// <summary>
		/// フレームに設定されているフィールドネームリストを取得／設定します
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldNames
		{
			get
			{
				return this._fieldNames;
			}
			set
			{
				this._fieldNames = value;
			}
		}

		/// <summary>
		/// フレームに設定されているフィールドデータリストを取得／設定します
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldDatas
		{
			get
			{
				return this._fieldDatas;
			}
			set
			{
				this._fieldDatas = value;
			}
		}

		public string InputData1
		{
			get
			{
				return this.inputData1;
			}
			set
			{
				this.inputData1 = value;
			}
		}

		/// <summary>
		/// フレームのデータタイプを取得／設定します
		/// </summary>
		[Browsable(false)]
		public virtual DataTypes DataType
		{
			get
			{
				return this._dataType;
			}
			set
			{
				// Assigning the current type again does not open an update bracket.
				if (value != this._dataType)
				{
					this.BeginUpdate();
					this._dataType = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// フレームのヌル値の処理モードを取得／設定します
		/// </summary>
		[Browsable(false)]
		public EmptyModes EmptyMode
		{
			get
			{
				return this._emptyMode;
			}
			set
			{
				this._emptyMode = value;
			}
		}

		[Browsable(false)]
		public EmptyModes MacroEmptyMode
		{
			get
			{
				return this._macroEmptyMode;
			}
			set
			{
				this._macroEmptyMode = value;
			}
		}

		public int AutoBarWidthBlack1
		{
			get
			{
				return this.autoBarWidthBlack1;
			}
			set
			{
				this.autoBarWidthBlack1 = value;
			}
		}

		public int[] ManualBarWidthBlack
		{
			get
			{
				return this.manualBarWidthBlack;
			}
			set
			{
				this.manualBarWidthBlack = value;
			}
		}

		public int[] ManualBarWidthWhite
		{
			get
			{
				return this.manualBarWidthWhite;
			}
			set
			{
				this.manualBarWidthWhite = value;
			}
		}

		public bool FirstArrange
		{
			get
			{
				return this.firstArrange;
			}
			set
			{
				this.firstArrange = value;
			}
		}

		/// <summary>
		/// Sets TargetDpi from the application resolution, derives default widths for it, and then
		/// loads the manual widths onto the base bar width properties.
		/// </summary>
		public FieldBarcodeCft()
		{
			this.TargetDpi = (int)Program.App_Resulution;

			// Fills the manual arrays from the adjuster's output, so the eight assignments below
			// copy those computed widths.
			this.SetTypeChecngeDefaultBarWidth();

			base.BarWidthBlack1 = this.manualBarWidthBlack[0];
			base.BarWidthBlack2 = this.manualBarWidthBlack[1];
			base.BarWidthBlack3 = this.manualBarWidthBlack[2];
			base.BarWidthBlack4 = this.manualBarWidthBlack[3];

			base.BarWidthWhite1 = this.manualBarWidthWhite[0];
			base.BarWidthWhite2 = this.manualBarWidthWhite[1];
			base.BarWidthWhite3 = this.manualBarWidthWhite[2];
			base.BarWidthWhite4 = this.manualBarWidthWhite[3];

			base.Font.Size = 10d;
		}

		/// <summary>
		/// Copies into this instance's own arrays element by element, so the clone and the source
		/// never share width arrays.
		/// </summary>
		protected FieldBarcodeCft(FieldBarcodeCft source) : base(source)
		{
			this._dataType = source.DataType;
			this._emptyMode = source.EmptyMode;
			this._macroEmptyMode = source._macroEmptyMode;

			this.fixedText = source.FixedText;
			this.macroAns = source.MacroAns;
			this.variableText = source.VariableText;
			this.macroExpression = source.MacroExpression;

			this.autoSetting = source.AutoSetting;
			this.autoBarWidthBlack1 = source.autoBarWidthBlack1;

			this.manualBarWidthBlack[0] = source.manualBarWidthBlack[0];
			this.manualBarWidthBlack[1] = source.manualBarWidthBlack[1];
			this.manualBarWidthBlack[2] = source.manualBarWidthBlack[2];
			this.manualBarWidthBlack[3] = source.manualBarWidthBlack[3];

			this.manualBarWidthWhite[0] = source.manualBarWidthWhite[0];
			this.manualBarWidthWhite[1] = source.manualBarWidthWhite[1];
			this.manualBarWidthWhite[2] = source.manualBarWidthWhite[2];
			this.manualBarWidthWhite[3] = source.manualBarWidthWhite[3];

			this.firstArrange = source.firstArrange;

			// Set through the properties, so UpdateCode runs when the source's start or stop
			// character is anything other than A.
			this.StartCharType = source.StartCharType;
			this.EndCharType = source.EndCharType;
			this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
			this.CenterPosition = source.CenterPosition;
		}

		public override EvvoDex.Core.Parts.PartsBase Clone()
		{
			return new FieldBarcodeCft(this);
		}

		public Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		/// <summary>
		/// Restores a stream written by GetObjectData; entries added later, such as MacroEmptyMode,
		/// the NW7 characters and FrameSizeToCharaSize, are read in try blocks so streams without
		/// them still load.
		/// </summary>
		protected FieldBarcodeCft(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			Version version = (Version)info.GetValue("FieldBarcodeCft_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				bool f = false;
				// Falls back to the configured default font name when the stored font is not among
				// the installed ones.
				string[] names = Drawing.Instance.GetFontNames();
				foreach (string name in names)
				{
					if (this.Font.Name.Equals(name))
					{
						f = true; break;
					}
				}
				if (!f) this.Font.Name = ConfigSettings.TextFont.DefaultName;

				this._dataType = (DataTypes)info.GetInt32("DataType");
				this._emptyMode = (EmptyModes)info.GetInt32("EmptyMode");

				try
				{
					this._macroEmptyMode = (EmptyModes)info.GetInt32("MacroEmptyMode");
				}
				catch
				{
					// A stream with no MacroEmptyMode entry gets Confirm.
					this._macroEmptyMode = EmptyModes.Confirm;
				}

				this.macroExpression = (string)info.GetValue("MacroExpression", typeof(string));
				this.variableText = (string)info.GetValue("VariableText", typeof(string));
				this.macroAns = (string)info.GetValue("MacroAns", typeof(string));
				this.fixedText = (string)info.GetValue("FixedText", typeof(string));

				this.autoSetting = (bool)info.GetValue("AutoSetting", typeof(bool));
				// The key is spelled "AautoBarWidthBlack1" here and in GetObjectData; both
				// spellings must stay identical or loading throws.
				this.autoBarWidthBlack1 = (int)info.GetValue("AautoBarWidthBlack1", typeof(int));
				// Replaces the arrays with the stored ones, so their length is whatever was
				// written.
				this.manualBarWidthBlack = (int[])info.GetValue("ManualBarWidthBlack", typeof(int[]));
				this.manualBarWidthWhite = (int[])info.GetValue("ManualBarWidthWhite", typeof(int[]));
				this.firstArrange = false;

				try
				{
					// Assigned through the property, so a stored value other than A re-encodes the
					// code at load time.
					this.StartCharType = (FieldBarcodeCft.NW7Char)info.GetInt32("StartCharType");
				}
				catch
				{
					;
				}

				try
				{
					this.EndCharType = (FieldBarcodeCft.NW7Char)info.GetInt32("EndCharType");
				}
				catch
				{
					;
				}

				try
				{
					this.FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool));
				}
				catch
				{
					;
				}
			}
		}

		/// <summary>
		/// Every key written here is read back by the serialization constructor, which expects the
		/// version entry first.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("FieldBarcodeCft_Version", this.CurrentVersion);
			info.AddValue("DataType", (int)this.DataType);
			info.AddValue("EmptyMode", (int)this.EmptyMode);
			info.AddValue("MacroEmptyMode", (int)this.MacroEmptyMode);
			info.AddValue("MacroExpression", this.MacroExpression);
			info.AddValue("VariableText", this.VariableText);
			info.AddValue("MacroAns", this.MacroAns);
			info.AddValue("FixedText", this.FixedText);
			info.AddValue("AutoSetting", this.AutoSetting);
			info.AddValue("AautoBarWidthBlack1", this.autoBarWidthBlack1);
			info.AddValue("ManualBarWidthBlack", this.manualBarWidthBlack);
			info.AddValue("ManualBarWidthWhite", this.manualBarWidthWhite);
			info.AddValue("StartCharType", (int)this.StartCharType);
			info.AddValue("EndCharType", (int)this.EndCharType);
			info.AddValue("FrameSizeToCharaSize", this.FrameSizeToCharaSize);
		}

        /// <summary>
        /// Fix is empty when fixedText is null or empty, Macro when the expression is; Variable is
        /// never reported empty, and so is any other type.
        /// </summary>
        public bool IsDataEmpty()
		{
			bool result = false;
			switch (this.DataType)
			{
                case EvvoDex.Template.Common.DataTypes.Fix:
					result = string.IsNullOrEmpty(this.fixedText);
					break;
                case EvvoDex.Template.Common.DataTypes.Macro:
					result = string.IsNullOrEmpty(this.macroExpression);
					break;
                case EvvoDex.Template.Common.DataTypes.Variable:
					result = false;
					break;
			}
			return result;
		}

		/// <summary>
		/// Evaluates MacroExpression into macroAns and encodes it; the field name and data lists
		/// are copied only when both are set.
		/// </summary>
		public void MacroPreach()
		{
			this.BeginUpdate();
			if (!string.IsNullOrEmpty(this.MacroExpression))
			{
				EvvoDex.Template.Common.Expression expression = new EvvoDex.Template.Common.Expression();
				if (this.FieldNames != null && this.FieldDatas != null)
				{
					expression.FieldNames = new ArrayList(this.FieldNames);
					expression.FieldDatas = new ArrayList(this.FieldDatas);
				}
				try
				{
					expression.Expression = this.MacroExpression;
					EvvoDex.Library.ExpressionParser.EasyVariant ev = expression.Answer;
					this.macroAns = ev.TextValue;
				}
				catch
				{
					// Any failure while parsing or evaluating leaves "0" as the answer rather than
					// throwing.
					this.macroAns = "0";
				}
			}
			else
			{
				this.macroAns = string.Empty;
			}
			this.SetCode(this.macroAns);
			// 描画のたびに計算し直すので、コードが変わったときだけ変更を通知する
			this.EndUpdate(false);
		}

		/// <summary>
		/// On valid input, Code and Code128Code are written only when the final text differs; on
		/// invalid input, Code is cleared and IsCodeError is set.
		/// </summary>
		private void SetCode(string strCode)
		{
			if (IsValidCode(strCode))
			{
				if (base.BarcodeType == BarcodeTypes.NW7)
				{
					// The enum names become the start and stop characters, so with StartCharType B
					// and EndCharType D, "1234" becomes "B1234D".
					strCode = ((StartCharType.ToString() + strCode) + EndCharType.ToString());
				}
				if (strCode != base.Code)
				{
					base.Code = strCode;
					base.Code128Code = BarcodeFunctions.TextToCode128Chara(strCode);
				}
			}
			else
			{
				if (base.Code !=  String.Empty)
				{
					base.Code = String.Empty;
					base.Code128Code = BarcodeFunctions.TextToCode128Chara(String.Empty);
				}
				IsCodeError = true ;
			}
		}

		/// <summary>
		/// NW7 and QR are always capped at maxCodeLen, and NW7 also rejects any letter; Macro and
		/// Variable text passes after that, and only Fix must also reach minCodeLen.
		/// </summary>
		public bool IsValidCode(string strCode)
		{
			if(base.BarcodeType == BarcodeTypes.NW7
				|| base.BarcodeType == BarcodeTypes.QR)
			{
				// The length is checked before SetCode adds start and stop characters, so an NW7
				// code may end up two characters over maxCodeLen.
				if (strCode.Length > barCodeIputInfo[(int)base.BarcodeType].maxCodeLen)
				{
					return false;
				}
			}
			char c;
			if (base.BarcodeType == BarcodeTypes.NW7)
			{
				foreach (char c_ in strCode)
				{
					c = c_;
					if (char.IsLetter(c))
					{
						return false;
					}
				}
			}
			if(this.DataType != DataTypes.Fix)
			{
				return true;
			}

			int strCodelen = strCode.Length;
			// For a table entry with min 7 and max 8, fixed text of 6 characters fails and 7 or 8
			// pass.
			if (barCodeIputInfo[(int)base.BarcodeType].minCodeLen <= strCodelen &&
				strCodelen <= barCodeIputInfo[(int)base.BarcodeType].maxCodeLen) 
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Recomputes bar widths in the mode chosen by AutoSetting and reports a change only when
		/// some width, or the error state, changed.
		/// </summary>
		public void UpdateDrawParam()
		{
			bool changeFlag = false;
			this.BeginUpdate();

			if(this.autoSetting)
			{
				BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
				if(BarcodePropertyAdjuster.GetBarAdjustEnable())
				{
					autoBarAdjustParam.adjustValue = Program.ComSetting.BarcodeAdjust;
				}
				else
				{
					autoBarAdjustParam.adjustValue = 0;
				}
				if(BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
				{
					autoBarAdjustParam.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
				}
				else
				{
					autoBarAdjustParam.useHighQualityPaper = false;
				}
				changeFlag = this.UpdateDrawParam(autoBarAdjustParam);
			}
			else
			{
				changeFlag = this.ManulalBarWidthSet();
			}

			this.EndUpdate(changeFlag);
		}

		/// <summary>
		/// Lets a caller that already holds an update bracket refresh widths without opening a new
		/// one.
		/// </summary>
		internal bool UpdateDrawParam(BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam)
		{
			bool changeFlag = false;
			if(this.autoSetting)
			{
				changeFlag = AutoBarWidthSet(autoBarAdjustParam);
			}
			else
			{
				changeFlag = this.ManulalBarWidthSet();
			}
			return changeFlag;
		}

		/// <summary>
		/// Asks BarcodePropertyAdjuster for the widths of this barcode type at TargetDpi, starting
		/// from autoBarWidthBlack1, and copies each of the four black and four white results that
		/// differ.
		/// </summary>
		public bool AutoBarWidthSet(BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam)
		{
			int[] barWidthBlack;
			int[] barWidthWhite;
			bool changeFlag = false;

			BarcodePropertyAdjuster barcodePropertyAdjuster = new BarcodePropertyAdjuster();
			barcodePropertyAdjuster.BarTypeID = (uint)(int)base.BarcodeType;
			barcodePropertyAdjuster.Resulution = (uint)this.TargetDpi;
			barcodePropertyAdjuster.Black1 = (uint)this.autoBarWidthBlack1;
			if (PrinterName != string.Empty)
			{
				// The adjuster's printer name is static, so this setting reaches every adjuster
				// created afterward.
				if (BarcodePropertyAdjuster.PrinterName != PrinterName)
					BarcodePropertyAdjuster.PrinterName = PrinterName;
			}

			// The adjust value and paper setting come from the program settings each time, if the
			// adjuster enables them, or else 0 and false.
			if(BarcodePropertyAdjuster.GetBarAdjustEnable())
			{
				barcodePropertyAdjuster.AdjustValue = Program.ComSetting.BarcodeAdjust;
			}
			else
			{
				barcodePropertyAdjuster.AdjustValue = 0;
			}
			if(BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
			{
				barcodePropertyAdjuster.UseHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
			}
			else
			{
				barcodePropertyAdjuster.UseHighQualityPaper = false;
			}

			bool result = barcodePropertyAdjuster.GetBarcodeWidth(out barWidthBlack, out barWidthWhite);
			if(!result)
			{
				// A failed width computation marks the code as in error and counts as a change so
				// that it is redrawn.
				IsCodeError = true ;
				changeFlag = true;
			}
			else
			{
				if(base.BarWidthBlack1 != barWidthBlack[0])
				{
					base.BarWidthBlack1 = barWidthBlack[0];
					changeFlag = true;
				}
				if(base.BarWidthBlack2 != barWidthBlack[1])
				{
					base.BarWidthBlack2 = barWidthBlack[1];
					changeFlag = true;
				}
				if(base.BarWidthBlack3 != barWidthBlack[2])
				{
					base.BarWidthBlack3 = barWidthBlack[2];
					changeFlag = true;
				}
				if(base.BarWidthBlack4 != barWidthBlack[3])
				{
					base.BarWidthBlack4 = barWidthBlack[3];
					changeFlag = true;
				}
				if(base.BarWidthWhite1 != barWidthWhite[0])
				{
					base.BarWidthWhite1 = barWidthWhite[0];
					changeFlag = true;
				}
				if(base.BarWidthWhite2 != barWidthWhite[1])
				{
					base.BarWidthWhite2 = barWidthWhite[1];
					changeFlag = true;
				}
				if(base.BarWidthWhite3 != barWidthWhite[2])
				{
					base.BarWidthWhite3 = barWidthWhite[2];
					changeFlag = true;
				}
				if(base.BarWidthWhite4 != barWidthWhite[3])
				{
					base.BarWidthWhite4 = barWidthWhite[3];
					changeFlag = true;
				}
			}
			return changeFlag;
		}

		/// <summary>
		/// Copies each manual width onto the matching base width and returns true if any differed.
		/// </summary>
		public bool ManulalBarWidthSet()
		{
			bool f = false;
			if(base.BarWidthBlack1 != manualBarWidthBlack[0])
			{
				base.BarWidthBlack1 = manualBarWidthBlack[0];
				f = true;
			}
			if(base.BarWidthBlack2 != manualBarWidthBlack[1])
			{
				base.BarWidthBlack2 = manualBarWidthBlack[1];
				f = true;
			}
			if(base.BarWidthBlack3 != manualBarWidthBlack[2])
			{
				base.BarWidthBlack3 = manualBarWidthBlack[2];
				f = true;
			}
			if(base.BarWidthBlack4 != manualBarWidthBlack[3])
			{
				base.BarWidthBlack4 = manualBarWidthBlack[3];
				f = true;
			}
			if(base.BarWidthWhite1 != manualBarWidthWhite[0])
			{
				base.BarWidthWhite1 = manualBarWidthWhite[0];
				f = true;
			}
			if(base.BarWidthWhite2 != manualBarWidthWhite[1])
			{
				base.BarWidthWhite2 = manualBarWidthWhite[1];
				f = true;
			}
			if(base.BarWidthWhite3 != manualBarWidthWhite[2])
			{
				base.BarWidthWhite3 = manualBarWidthWhite[2];
				f = true;
			}
			if(base.BarWidthWhite4 != manualBarWidthWhite[3])
			{
				base.BarWidthWhite4 = manualBarWidthWhite[3];
				f = true;
			}
			return f;
		}

		/// <summary>
		/// Checks one keystroke for the code input box. Control characters such as backspace always
		/// pass, and numeric-only types reject anything else that is not a digit.
		/// </summary>
		public bool isValidChar(char inputChar, int nowLength, int selectionLength)
		{
			bool f = true;
			if(barCodeIputInfo[(int)base.BarcodeType].numericOnly)
			{
				if(!char.IsDigit(inputChar) && !char.IsControl(inputChar))
				{
					f = false;
				}
			}
			if(f)
			{
				if(!char.IsControl(inputChar))
				{
					// Refuses a printable character once the text is at maxCodeLen, unless some
					// text is selected, since typing then replaces the selection.
					if(nowLength >= barCodeIputInfo[(int)base.BarcodeType].maxCodeLen && selectionLength == 0)
					{
						f = false;
					}
				}
			}
			return f;
		}

		/// <summary>
		/// Re-encodes from the source that DataType selects; any other type leaves Code as it is,
		/// but EndUpdate(true) still reports a change.
		/// </summary>
		public void UpdateCode()
		{
			this.BeginUpdate();
			switch(this.DataType)
			{
				case DataTypes.Variable:
					this.SetCode(this.VariableText);
					break;
				case DataTypes.Fix:
					this.SetCode(this.FixedText);
					break;
				case DataTypes.Macro:
					this.SetCode(this.MacroAns);
					break;
			}
			this.EndUpdate(true);
		}

		public override void Render(object drawingObject)
		{
			// Before drawing, resets the frame size to DefaultSize when both its dimensions are
			// non-zero. isModifiedAvoidance is set during the bounds change and restored in the
			// finally block; UndoFontFlag is cleared around it and then set to true.
			if (this.FrameSizeToCharaSize)
			{
				PropertyManager.UndoFontFlag = false;
				if (this.DefaultSize.Width != 0.0 && this.DefaultSize.Height != 0.0)
				{
					bool oldModifiedAvoidance = AppShareCommand.isModifiedAvoidance;
					try
					{
						AppShareCommand.isModifiedAvoidance = true;
						RectD bounds = base.Bounds;
						bounds.Width = this.DefaultSize.Width;
						bounds.Height = this.DefaultSize.Height;
						base.Bounds = bounds;
					}
					finally
					{
						AppShareCommand.isModifiedAvoidance = oldModifiedAvoidance;
					}
				}

				PropertyManager.UndoFontFlag = true;
			}

			//通常のバーコードで IsCodeError がfalseのままなら再描画時にセットする
			if(base.Code128CodeEnabled)
			{
				// Empty fixed text is marked as an error and still drawn, while an empty macro or
				// empty variable text skips drawing.
				if (DataTypes.Fix == this.DataType)
				{
					if (!base.IsCodeError && string.Empty == this.fixedText)
					{
						base.IsCodeError = true;
					}
				}
				else if (DataTypes.Macro == this.DataType)
				{
					if (string.Empty == this.macroExpression || string.Empty == this.macroAns)
					{
						return;
					}
				}
				else if (DataTypes.Variable == this.DataType && string.Empty == this.variableText)
				{
					return;
				}
				base.Render(drawingObject);
			}
			else
			{
				base.Render(drawingObject);
			}
		}

		/// <summary>
		/// Scales every bar width by the ratio of resolutions, rounding halves away from zero with
		/// a floor of one dot. Going from 600 to 1200 doubles a width of 3 to 6; going from 1200 to
		/// 600 takes 3 to 2 and 1 to 1.
		/// </summary>
		internal bool ChangeResulution(double newResulution)
		{
			bool chanegeFlag = false;
			int barWidth;

			double mag= newResulution / this.TargetDpi;
			// TargetDpi is updated before scaling, so a later AutoBarWidthSet uses the new
			// resolution.
			this.TargetDpi = (int)newResulution;

			barWidth = Convert.ToInt32(Math.Round(this.AutoBarWidthBlack1 * mag, 0, MidpointRounding.AwayFromZero));
			if(barWidth < 1) barWidth = 1;
			if (barWidth != this.AutoBarWidthBlack1)
			{
				this.AutoBarWidthBlack1 = barWidth;
				chanegeFlag = true;
			}

			for(int i= 0; i< this.ManualBarWidthBlack.Length ; i++)
			{
				barWidth = Convert.ToInt32(Math.Round(this.ManualBarWidthBlack[i] * mag , 0, MidpointRounding.AwayFromZero));
				if(barWidth < 1) barWidth = 1;
				if(barWidth != this.ManualBarWidthBlack[i])
				{
					this.ManualBarWidthBlack[i] = barWidth;
					chanegeFlag = true;
				}
			}
			for(int i= 0; i< this.ManualBarWidthWhite.Length ; i++)
			{
				barWidth = Convert.ToInt32(Math.Round(this.ManualBarWidthWhite[i] * mag , 0, MidpointRounding.AwayFromZero));
				if(barWidth < 1) barWidth = 1;
				if(barWidth != this.ManualBarWidthWhite[i])
				{
					this.ManualBarWidthWhite[i] = barWidth;
					chanegeFlag = true;
				}
			}
			return chanegeFlag;
			
		}

		/// <summary>
		/// Takes a narrow width in dots (at least 1), computes auto widths from it, and then seeds
		/// both manual arrays with the result so manual mode starts from the same widths.
		/// </summary>
		internal void SetDefaultBarWidth(int narrow)
		{
			if(narrow < 1)
			{
				narrow = 1;
			}
			this.autoBarWidthBlack1 = narrow;
			BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam;
			if(BarcodePropertyAdjuster.GetBarAdjustEnable())
			{
				autoBarAdjustParam.adjustValue = Program.ComSetting.BarcodeAdjust;
			}
			else
			{
				autoBarAdjustParam.adjustValue = 0;
			}
			if(BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
			{
				autoBarAdjustParam.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;
			}
			else
			{
				autoBarAdjustParam.useHighQualityPaper = false;
			}
			this.AutoBarWidthSet(autoBarAdjustParam);
			this.manualBarWidthBlack[0] = base.BarWidthBlack1;
			this.manualBarWidthBlack[1] = base.BarWidthBlack2;
			this.manualBarWidthBlack[2] = base.BarWidthBlack3;
			this.manualBarWidthBlack[3] = base.BarWidthBlack4;
			this.manualBarWidthWhite[0] = base.BarWidthWhite1;
			this.manualBarWidthWhite[1] = base.BarWidthWhite2;
			this.manualBarWidthWhite[2] = base.BarWidthWhite3;
			this.manualBarWidthWhite[3] = base.BarWidthWhite4;
		}

		internal void SetTypeChecngeDefaultBarWidth()
		{
			this.TargetDpi = (int)Program.App_Resulution;

			// Converts 0.33 to dots by multiplying by TargetDpi and dividing by 25.4, the
			// millimetres in an inch; at 1200 dpi, 396 / 25.4 = 15.59, and the int cast truncates
			// this to 15.
			int narow =  (int)(new decimal(33, 0, 0, false, (byte)2) * (decimal)this.TargetDpi / new decimal(254, 0, 0, false, (byte)1));

			if (narow < 1) 
			{
				narow = 1;
			}
			
			SetDefaultBarWidth(narow);
		}

		public void UpdateData(string data)
		{

		}

		internal void CenterAdjust()
		{
			// Acts only when a center position has been stored, that is, when both its X and Y are
			// non-zero.
			if (this.CenterPosition.X != 0.0 && this.CenterPosition.Y != 0.0)
			{
				double offsetX = this.Bounds.Center.X - this.CenterPosition.Center.X;
				double offsetY = this.Bounds.Center.Y - this.CenterPosition.Center.Y;

				if (offsetX != 0.0 || offsetY != 0.0)
				{
					RectD bPos = this.Bounds;
					// If the size is unchanged, the current bounds become the new stored position
					// and the frame is not moved; otherwise the frame is shifted by the offset
					// between the two centers.
					if (this.Bounds.Width == this.CenterPosition.Width && this.Bounds.Height == this.CenterPosition.Height)
					{
						this.CenterPosition = bPos;
					}
					else
					{
						bPos.X -= offsetX;
						bPos.Y -= offsetY;

						bPos.Y += (this.Bounds.Width - this.CenterPosition.Width) / 2.0;
						bPos.X += (this.Bounds.Height - this.CenterPosition.Height) / 2.0;

						this.Bounds = bPos;
					}
				}
			}
		}

		/// <summary>
		/// The member names are used directly, through ToString in SetCode, as the NW7 start and
		/// stop characters.
		/// </summary>
		public enum NW7Char
		{
			A,
			B,
			C,
			D
		}

	}
}
