/*
 * Represents a barcode part on a frame whose content comes from one of three sources chosen by
 * DataType: fixed text, the answer of a macro expression evaluated against field names and values,
 * or variable text. Whichever text is active goes through SetInputData. For QR codes with
 * ContainBinary set, that text is converted to Shift_JIS bytes in InputDataA, with bracketed pairs
 * of hex digits turned into raw bytes; otherwise it is stored as plain InputData. Cell pitch is
 * kept as a resolution-dependent base value. UpdateDrawParam derives CellPitch and CellAdjust from
 * that base, either through BarcodePropertyAdjuster in automatic mode or from the stored manual
 * adjustment, and ChangeResulution rescales the base when the resolution changes. State is saved
 * through ISerializable with optional keys that fall back to defaults, and loading ends by
 * re-encoding the input data.
 */
namespace EvvoDex.Template.Parts
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    using EvvoDex.Core.Common;
    using EvvoDex.Core.Parts;
    using EvvoDex.Core.Parts.Frames;
    using EvvoDex.Core.Parts.Tables;
    using EvvoDex.Library.Barcode;
    using EvvoDex.Library.CFTBarcode;
    using EvvoDex.Library.ExpressionParser;
    using EvvoDex.Library.Image;
    using EvvoDex.Template.Common;
    using QRMAKERADLib;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>バーコードAd部品の機能を提供します。</summary>
    [Serializable]
    public class FieldBarcodeAd : BarcodeAd, IFrameInternalParts
    {
        #region メンバー変数
        // CD27000217 mod 開始
        private RectD centerPosition = new RectD();
        /// <summary>
        /// When true, MacroPreach also re-encodes the newly computed answer into the input data;
        /// when false the answer is computed but the barcode data keeps its previous content.
        /// </summary>
        private bool codeRefresh = true;
        // CD27000217 mod 終了

        private string fixedText = string.Empty;
        /// <summary>
        /// Text result of the last macro evaluation, used as the source text by SetInputData and
        /// UpdateInputData when DataType is Macro; it becomes "0" when evaluation throws and empty
        /// when there is no expression.
        /// </summary>
        private string macroAns = string.Empty;
        private string macroExpression = string.Empty;
        private string variableText = string.Empty;
        private string _columnname = string.Empty;

        /// <summary>
        /// Selects which of fixedText, macroAns or variableText is the active source of barcode
        /// data; a new part starts with Fix.
        /// </summary>
        private DataTypes _dataType = DataTypes.Fix;
        /// <summary>
        /// Empty modes for fixed and macro data; several setters reset them to Confirm when data is
        /// found to be present.
        /// </summary>
        private EmptyModes _emptyMode = EmptyModes.Confirm;
        private EmptyModes _macroEmptyMode = EmptyModes.Confirm;
        private string input = string.Empty;

        /// <summary>
        /// Sentinel returned by GetBinaryInBracket when a bracket group cannot be parsed; a
        /// successful result is an index of zero or more, so -1 cannot collide with it.
        /// </summary>
        private const int searchError = -1;
        /// <summary>
        /// Sentinel from GetHex for a byte that is not a hexadecimal digit.
        /// </summary>
        private const int getHexError = -1;

        /// <summary>
        /// Byte values compared against the Shift_JIS-encoded input while scanning bracket groups
        /// and hex digits; the scan compares single bytes, so each constant is matched against one
        /// byte position at a time.
        /// </summary>
        private static byte SJIS_LEFT_BRACKET = 91, SJIS_RIGHT_BRACKET = 93;
        private static byte SJIS_NUMBER_0 = 48, SJIS_NUMBER_9 = 57, SJIS_SMALL_A = 97, SJIS_SMALL_F = 102, SJIS_LARGE_A = 65, SJIS_LARGE_F = 70;

        // CD27000222 mod 開始    
        public static readonly decimal maxCellPitch_mm = 2.00m;     // HndConst.cs ：FieldBarcodeAd.maxCellPitch_mm = 2.00m ; // mm
        // CD27000222 mod 終了

        public const double defaultCellSize_mm = 0.5; // mm
        /// <summary>
        /// Defaults applied to RssHeight and RssExpColumn by SetTypeChecngeDefaultCellPicth when
        /// the part's type settings are reset.
        /// </summary>
        private const short defaultRssHeight = 33;
        private const short defaultRssExpColmun = 4;
        /// <summary>
        /// Field names and values handed, as copies, to the macro Expression evaluator; evaluation
        /// runs without fields when either list is null.
        /// </summary>
        private ArrayList _fieldNames = null;
        private ArrayList _fieldDatas = null;

        /// <summary>
        /// Turns on bracketed hex parsing in SetInputData, but only while CodeType is QR.
        /// </summary>
        private bool containBinary = false;
        /// <summary>
        /// Reference cell pitch from which CellPitch is restored in manual mode and in fallbacks;
        /// ChangeResulution rescales it, and the CellPitchBase setter caps it against
        /// maxCellPitch_mm.
        /// </summary>
        private uint cellPitchBase = 1;

        /// <summary>
        /// True for a newly built part and set to false by the deserializing constructor, so it
        /// tells a freshly placed part from one loaded from saved data.
        /// </summary>
        private bool firstArrange = true;
        /// <summary>
        /// Selects the automatic branch of UpdateDrawParam; cellAdjustAuto holds the adjustment
        /// computed there, and cellAdjustManual holds the one applied when this is false.
        /// </summary>
        private bool autoSetting = true;
        private short cellAdjustAuto = 0;
        private short cellAdjustManual = 0;

        /// <summary>
        /// Set by SetInputData when the bracketed binary form cannot be parsed; cleared at the
        /// start of every SetInputData call and whenever DataType changes.
        /// </summary>
        private bool isInputDataError = false;

        /// <summary>
        /// When true, Render resizes the part to DefaultSize before drawing.
        /// </summary>
        private bool frameSizeToCharaSize = false;
        #endregion

        #region プロパティ


        // CD27000217 mod 開始

        /// <summary>センター位置を取得または設定します</summary>
        /// <value>センター位置</value>
        public RectD CenterPosition
        {
            get { return this.centerPosition; }
            set { this.centerPosition = value; }
        }

        public bool CodeRefresh
        {
            get { return this.codeRefresh; }
            set { this.codeRefresh = value; }
        }

        // CD27000217 mod 終了

        /// <summary>固定テキストを取得または設定します</summary>
        /// <value>固定テキスト</value>
        public string FixedText
        {
            get { return this.fixedText; }
            set
            {
                // Checks the text held before this assignment: if it was non-empty, the empty mode
                // returns to Confirm, and then the new text is stored and encoded.
                if (!string.IsNullOrEmpty(this.fixedText))
                {
                    this._emptyMode = EmptyModes.Confirm;
                }
                this.SetInputData(ref this.fixedText, value, false);
            }
        }

        /// <summary>マクロ計算結果を取得または設定します</summary>
        /// <value>マクロ計算結果</value>
        public string MacroAns
        {
            get { return this.macroAns; }
            set { this.macroAns = value; }
        }

        /// <summary>マクロ計算式を取得または設定します</summary>
        /// <value>マクロ計算式</value>
        public string MacroExpression
        {
            get { return this.macroExpression; }
            set
            {
                this.macroExpression = value;
                // Re-evaluates at once so that macroAns matches the expression just assigned; an
                // empty expression clears macroAns and sets the macro empty mode back to Confirm.
                this.MacroPreach();
                if (string.IsNullOrEmpty(this.macroExpression))
                {
                    this._macroEmptyMode = EmptyModes.Confirm;
                }
            }
        }

        /// <summary>可変テキスト</summary>
        /// <value>可変テキスト</value>
        public string VariableText
        {
            get { return this.variableText; }
            // A non-null value makes SetInputData store the text in variableText and re-encode the
            // input data if it differs from the current InputData.
            set { this.SetInputData(ref this.variableText, value, false); }
        }

        #region IAmFrame メンバ


        public FrameTypes FrameType
        {
            get
            {
                return FrameTypes.FieldBarcodeAd;
            }
        }

        /// <summary>印字・確認データを取得または設定します。
        /// </summary>
        /// <value>印字・確認データ</value>

        public string Data
        {
            set
            {
                // Only the Variable branch stores the incoming value. The Fix and Macro branches
                // leave their texts as they are and reset their empty modes only when IsDataEmpty
                // reports data present; Macro also re-evaluates its expression first.
                switch (this.DataType)
                {
                    case DataTypes.Fix:
                        {
                            if (!this.IsDataEmpty())
                            {
                                this._emptyMode = EmptyModes.Confirm;
                            }
                        }
                        break;

                    case DataTypes.Macro:
                        {
                            this.MacroPreach();
                            if (!this.IsDataEmpty())
                            {
                                this._macroEmptyMode = EmptyModes.Confirm;
                            }
                        }
                        break;

                    case DataTypes.Variable:
                        {
                            this.SetInputData(ref this.variableText, value, false);
                        }
                        break;

                    default:
                        {
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 描画時に描画する対象かどうかを取得します。
        /// </summary>
        public bool IsDraw
        {
            get
            {
                return this.CanDraw;
            }
        }

        /// <summary>
        /// カラム
        /// </summary>
        public string ColumnTitle
        {
            set
            {
                this._columnname = value;
            }
        }
        #endregion
        #endregion

        #region プロパティ
        /// <summary>
        /// Field name and value lists used only as input to macro evaluation in MacroPreach; a copy
        /// is taken on each evaluation, so later changes to these lists take effect only at the
        /// next evaluation.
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

        [Browsable(false)]
        public virtual DataTypes DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                // A type switch is wrapped in BeginUpdate/EndUpdate with a forced change, and any
                // error flag left by the previous source text is dropped; assigning the current
                // type does nothing.
                if (value != this._dataType)
                {
                    this.BeginUpdate();
                    this._dataType = value;
                    isInputDataError = false;
                    this.EndUpdate(true);
                }
            }
        }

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

        /// <summary>バーコードへ渡す文字列</summary>
        public string Input
        {
            get { return this.input; }
            set { this.input = value; }
        }

        /// <summary>バイナリを含んでいるかを示す値を取得または設定します。</summary>
        public bool ContainBinary
        {
            get { return this.containBinary; }
            set { this.containBinary = value; }
        }

        /// <summary>セルピッチ基準値</summary>
        public uint CellPitchBase
        {
            get { return this.cellPitchBase; }
            set
            {

                // Converts the candidate pitch to a length using the resolution in CellPitchRes,
                // which must be non-zero here. If the length exceeds maxCellPitch_mm, the stored
                // value is one less than the one given, a single step of one.
                decimal maxCellPitch = value * Resulution.inchMagnification_decimal / this.CellPitchRes;

                if (maxCellPitch > maxCellPitch_mm)
                {
                    this.cellPitchBase = value - 1;
                }
                else
                {
                    this.cellPitchBase = value;
                }
            }
        }

        /// <summary>セルサイズ</summary>
        public short CellAdjustAuto
        {
            get { return this.cellAdjustAuto; }
            set
            {
                // Clamps the value to plus or minus (CellPitch - 1), so the adjustment never
                // reaches a whole cell. For example, with CellPitch 4 the range is -3 to 3 and an
                // assignment of 5 stores 3. The range is read from the current CellPitch, so
                // CellPitch must be set before this property.
                System.Int16 cell_adjust_min = System.Convert.ToInt16(-(CellPitch - 1.0));
                System.Int16 cell_adjust_max = System.Convert.ToInt16(CellPitch - 1.0);
                if (value < cell_adjust_min)
                {
                    this.cellAdjustAuto = cell_adjust_min;
                }
                else if (value > cell_adjust_max)
                {
                    this.cellAdjustAuto = cell_adjust_max;
                }
                else
                {
                    this.cellAdjustAuto = value;
                }
            }
        }

        public short CellAdjustManual
        {
            get { return this.cellAdjustManual; }
            set
            {
                // Uses the same clamping as CellAdjustAuto; UpdateDrawParam copies this value into
                // CellAdjust when automatic setting is off.
                System.Int16 cell_adjust_min = System.Convert.ToInt16(-(CellPitch - 1.0));
                System.Int16 cell_adjust_max = System.Convert.ToInt16(CellPitch - 1.0);
                if (value < cell_adjust_min)
                {
                    this.cellAdjustManual = cell_adjust_min;
                }
                else if (value > cell_adjust_max)
                {
                    this.cellAdjustManual = cell_adjust_max;
                }
                else
                {
                    this.cellAdjustManual = value;
                }
            }
        }

        public override short CellAdjust
        {
            get { return base.CellAdjust; }
            set
            {
                // Clamps before handing the value to the base class, so every path that sets
                // CellAdjust, including UpdateDrawParam, stays within plus or minus (CellPitch -
                // 1); with CellPitch 1 the only value accepted is 0.
                System.Int16 cell_adjust_min = System.Convert.ToInt16(-(CellPitch - 1.0));
                System.Int16 cell_adjust_max = System.Convert.ToInt16(CellPitch - 1.0);
                if (value < cell_adjust_min)
                {
                    base.CellAdjust = cell_adjust_min;
                }
                else if (value > cell_adjust_max)
                {
                    base.CellAdjust = cell_adjust_max;
                }
                else
                {
                    base.CellAdjust = value;
                }
            }
        }

        public bool FirstArrange
        {
            get { return this.firstArrange; }
            set { this.firstArrange = value; }
        }

        public bool AutoSetting
        {
            get { return this.autoSetting; }
            set { this.autoSetting = value; }
        }

        public bool IsInputDataError
        {
            get { return this.isInputDataError; }
            set { this.isInputDataError = value; }

        }
        public bool FrameSizeToCharaSize
        {
            get { return this.frameSizeToCharaSize; }
            set
            {
                // Changes are wrapped in BeginUpdate/EndUpdate and forced, so the next Render uses
                // the new sizing; assigning the current value skips the update.
                if (value != this.frameSizeToCharaSize)
                {
                    this.BeginUpdate();
                    this.frameSizeToCharaSize = value;
                    this.EndUpdate(true);
                }
            }
        }
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>新しいインスタンスを初期化します</summary>
        public FieldBarcodeAd()
            : base()
        {
            // Starts with empty byte and text input, so the first SetInputData call has a defined
            // baseline to compare against.
            this.InputDataA = new byte[0];
            this.InputData = string.Empty;

            int cellPitch = 0;
            // 解像度取得
            this.CellPitchRes = (int)Program.App_Resulution;

            // 解像度副走査方向ならセルピッチを計算
            cellPitch = (int)(defaultCellSize_mm * CellPitchRes / Resulution.inchMagnification);
            // The default cell size converted through the application resolution is truncated
            // toward zero; a resolution low enough to give less than one dot raises the pitch to
            // the minimum of 1.
            if (cellPitch < 1)
            {
                cellPitch = 1;
            }
            // CellPitch is assigned first and cellPitchBase is copied from it, so a new part
            // starts with the base pitch and the actual pitch equal.
            this.CellPitch = cellPitch;     // プロパティ経由でのみ変更
            this.cellPitchBase = (uint)this.CellPitch;

            this.IsInputDataError = false;
        }
        /// <summary>
        /// 印字センター位置に位置調整を行う
        /// </summary>
        /// <remarks>CFTBarcode.Designerから移植
        /// </remarks>
        internal void CenterAdjust()
        {
            double mvX, mvY;
            RectD tmpRect;

            // Alignment runs only once a center position with non-zero X and Y has been recorded;
            // otherwise the bounds are left untouched.
            if ((CenterPosition.X != 0) && (CenterPosition.Y != 0))
            {
                // mvX and mvY measure how far the current center lies from the recorded center;
                // when both are zero nothing moves.
                mvX = (this.Bounds.Center.X - CenterPosition.Center.X);
                mvY = (this.Bounds.Center.Y - CenterPosition.Center.Y);
                if ((mvX != 0) || (mvY != 0))
                {
                    tmpRect = this.Bounds;

                    // If the size is unchanged, the current bounds simply become the new recorded
                    // center position. If the size has changed, the part is shifted back by the
                    // center offset and then by half the size difference.
                    if ((this.Bounds.Width == CenterPosition.Width) && (this.Bounds.Height == CenterPosition.Height))
                    {
                        CenterPosition = tmpRect;
                    }
                    else
                    {
                        tmpRect.X -= mvX;
                        tmpRect.Y -= mvY;

                        tmpRect.Y = tmpRect.Y + ((this.Bounds.Width - CenterPosition.Width) / 2);
                        tmpRect.X = tmpRect.X + ((this.Bounds.Height - CenterPosition.Height) / 2);
                        this.Bounds = tmpRect;
                    }
                }
            }
        }
        #endregion

        #region クローン
        protected FieldBarcodeAd(FieldBarcodeAd source)
            : base((BarcodeAd)source)
        {
            // Copies every data-source field so the clone encodes the same text; in binary mode
            // only the byte array is copied, and InputData is not assigned here.
            this._dataType = source.DataType;
            this._emptyMode = source.EmptyMode;
            this._macroEmptyMode = source.MacroEmptyMode;
            this.fixedText = source.FixedText;
            this.macroAns = source.MacroAns;
            this.variableText = source.VariableText;
            this.macroExpression = source.MacroExpression;
            this.containBinary = source.ContainBinary;
            if (this.containBinary)
            {
                this.InputDataA = source.InputDataA;
            }
            else
            {
                this.InputDataA = source.InputDataA;
                this.InputData = source.InputData;
            }

            // The pitch base and the manual adjustment are written straight into fields, skipping
            // the clamping in their setters.
            this.cellPitchBase = source.CellPitchBase;
            this.firstArrange = source.FirstArrange;
            this.autoSetting = source.AutoSetting;
            this.cellAdjustManual = source.CellAdjustManual;

            this.IsInputDataError = source.IsInputDataError;
            this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
            // CD27000217 mod 開始
            this.CenterPosition = source.CenterPosition;
            // CD27000217 mod 終了
        }

        public override PartsBase Clone()
        {
            // Runs the copy constructor, which first copies the BarcodeAd state through the base
            // copy constructor and then this class's fields.
            return new FieldBarcodeAd(this);
        }
        #endregion

        #region シリアライズ
        public System.Version CurrentVersion
        {
            // Version written under FieldBarcodeAd_Version and compared in the deserializing
            // constructor; data carrying a lower version skips all of this class's fields.
            get { return new System.Version(1, 0); }
        }

        protected FieldBarcodeAd(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The version key is read without a guard, so it must be present. The keys read later
            // inside try blocks fall back to defaults when they are missing from older data.
            Version version = (Version)info.GetValue("FieldBarcodeAd_Version", typeof(Version));

            if (version >= new Version(1, 0))
            {
                // DataType, EmptyMode and the four text fields are required; the enums are stored
                // as ints and cast back.
                this._dataType = (DataTypes)info.GetInt32("DataType");
                this._emptyMode = (EmptyModes)info.GetInt32("EmptyMode");
                try
                {
                    this._macroEmptyMode = (EmptyModes)info.GetInt32("MacroEmptyMode");
                }
                catch
                {
                    this._macroEmptyMode = EmptyModes.Confirm;
                }
                this.macroExpression = (string)info.GetValue("MacroExpression", typeof(string));
                this.variableText = (string)info.GetValue("VariableText", typeof(string));
                this.macroAns = (string)info.GetValue("MacroAns", typeof(string));
                this.fixedText = (string)info.GetValue("FixedText", typeof(string));
                try
                {
                    this.containBinary = (bool)info.GetValue("ContainBinary", typeof(bool));
                }
                catch
                {
                    this.containBinary = false;
                }
                try
                {
                    this.autoSetting = (bool)info.GetValue("AutoSetting", typeof(bool));
                }
                catch
                {
                    this.autoSetting = true;

                }
                try
                {
                    this.cellPitchBase = (uint)info.GetValue("CellPitchBase", typeof(uint));
                }
                catch
                {
                    // Without a saved base, the CellPitch value available after the base
                    // constructor ran becomes the base.
                    this.cellPitchBase = (uint)this.CellPitch;
                }
                // Marks the part as loaded rather than newly placed.
                this.firstArrange = false;
                try
                {
                    this.cellAdjustAuto = (short)info.GetValue("CellAdjustAuto", typeof(short));
                }
                catch
                {
                    // Without saved values, both the automatic and the manual adjustments start
                    // from the CellAdjust restored by the base.
                    this.cellAdjustAuto = this.CellAdjust;
                }
                try
                {
                    this.cellAdjustManual = (short)info.GetValue("CellAdjustManual", typeof(short));
                }
                catch
                {
                    this.cellAdjustManual = this.CellAdjust;
                }
                try
                {
                    this.isInputDataError = (bool)info.GetValue("IsInputDataError", typeof(bool));
                }
                catch
                {
                    this.isInputDataError = false;
                }
                try
                {
                    this.FrameSizeToCharaSize = (bool)info.GetValue("FrameSizeToCharaSize", typeof(bool));
                }
                catch
                {
                    this.FrameSizeToCharaSize = false;
                }
                // Re-encodes the restored source text for the restored DataType with a forced
                // update, which rebuilds InputData or InputDataA and the error flag.
                UpdateInputData();
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Key names and value types here must match those read by the deserializing
            // constructor; the base data is written first under its own keys.
            info.AddValue("FieldBarcodeAd_Version", this.CurrentVersion);
            info.AddValue("DataType", (int)this.DataType);
            info.AddValue("EmptyMode", (int)this.EmptyMode);
            info.AddValue("MacroEmptyMode", (int)this.MacroEmptyMode);
            info.AddValue("MacroExpression", this.MacroExpression);
            info.AddValue("VariableText", this.VariableText);
            info.AddValue("MacroAns", this.MacroAns);
            info.AddValue("FixedText", this.FixedText);
            info.AddValue("ContainBinary", this.ContainBinary);
            info.AddValue("CellPitchBase", this.CellPitchBase);
            info.AddValue("AutoSetting", this.AutoSetting);
            info.AddValue("CellAdjustAuto", this.CellAdjustAuto);
            info.AddValue("CellAdjustManual", this.CellAdjustManual);
            info.AddValue("IsInputDataError", this.IsInputDataError);
            info.AddValue("FrameSizeToCharaSize", this.FrameSizeToCharaSize);
        }
        #endregion

        #region データ入力

        /// <summary>現在のDataTypeに従って印字・確認データが空かどうかを判断します。</summary>
        /// <returns>印字・確認データが空かどうかを示す値</returns>
        public bool IsDataEmpty()
        {
            // Defaults to empty for any DataType not handled below; Variable always counts as
            // non-empty, whatever variableText holds.
            bool isEmpty = true;

            // マクロデータ埋めの判定にも利用できるように
            // メソッド化する。
            if (this.DataType == DataTypes.Fix)
            {
                isEmpty = string.IsNullOrEmpty(this.fixedText);
            }
            else if (this.DataType == DataTypes.Macro)
            {
                isEmpty = string.IsNullOrEmpty(this.MacroExpression);
            }
            else if (this.DataType == DataTypes.Variable)
            {
                isEmpty = false;
            }
            return isEmpty;
        }

        /// <summary>マクロ式を計算します。</summary>
        public void MacroPreach()
        {
            // Evaluation works on copies of the field lists, so the evaluator cannot change this
            // part's lists; both lists must be non-null, or the expression is evaluated without
            // fields.
            if (!string.IsNullOrEmpty(this.macroExpression))
            {
                Expression exp = new Expression();
                if ((this.FieldNames != null) && (this.FieldDatas != null))
                {
                    exp.FieldNames = new ArrayList(this.FieldNames);    // クローン
                    exp.FieldDatas = new ArrayList(this.FieldDatas);    // クローン
                }
                try
                {
                    exp.Expression = this.MacroExpression;
                    EasyVariant answer = exp.Answer;
                    macroAns = answer.TextValue;
                }
                catch
                {
                    // Any exception from parsing or evaluating the expression yields "0" instead
                    // of propagating.
                    macroAns = "0";
                }
            }
            else
            {
                macroAns = string.Empty;
            }

            // CD27000217
            if (this.CodeRefresh)
            {
                // Passing null keeps macroAns as the source text and only re-encodes it; this
                // happens whatever the current DataType is.
                SetInputData(ref this.macroAns, null, false);
            }
        }

        /// <summary>データ入力を更新します</summary>
        public void UpdateInputData()
        {
            // Forces re-encoding of the text that belongs to the current DataType even when it
            // matches the stored input, which also refreshes isInputDataError; any other DataType
            // does nothing.
            if (this.DataType == DataTypes.Variable)
            {
                this.SetInputData(ref this.variableText, null, true);
            }
            else if (this.DataType == DataTypes.Fix)
            {
                this.SetInputData(ref this.fixedText, null, true);
            }
            else if (this.DataType == DataTypes.Macro)
            {
                this.SetInputData(ref this.macroAns, null, true);
            }
        }

        /// <summary>バイナリデータ入力を行います</summary>
        /// <param name="srcInputData">参照元入力文字列</param>
        /// <param name="value">入力文字列</param>
        /// <param name="forceUpdate">入力データを反映するかどうか</param>
        private void SetInputData(ref string srcInputData, string value, bool forceUpdate)
        {
            // A null value keeps the current text in srcInputData and only re-encodes it; a
            // non-null value first overwrites the referenced field. BeginUpdate is matched by
            // EndUpdate at the end, which reports a change only when the stored input data was
            // replaced.
            bool valueChanged = false;
            this.BeginUpdate();
            if (value != null)
            {
                srcInputData = value;
            }
            this.isInputDataError = false;

            // Binary parsing applies only to QR codes with ContainBinary set: the text becomes
            // Shift_JIS bytes with bracketed hex expanded, and InputData is cleared so that only
            // InputDataA carries the data.
            if (this.CodeType == enumCodeType.QR && this.containBinary)
            {
                byte[] _inputDataA = null;
                this.isInputDataError = !this.Convert_UnicodeToSJIS_ContainBinaly(srcInputData, out _inputDataA);
                if (this.isInputDataError)
                {
                    // A parse error forces the update, so the previous bytes are replaced by the
                    // empty array that the converter returns on failure.
                    forceUpdate = true;
                }
                if (!this.IsSameByteArray(this.InputDataA, _inputDataA) || forceUpdate)
                {
                    this.InputData = string.Empty;
                    this.InputDataA = _inputDataA;
                    valueChanged = true;
                }
            }
            else if (this.InputData != srcInputData || forceUpdate)
            {
                // Plain text mode: the byte array is emptied and the text is stored as it is, but
                // only when it differs from InputData or an update is forced.
                this.InputDataA = new byte[0];
                this.InputData = srcInputData;
                valueChanged = true;
            }
            this.EndUpdate(valueChanged);
        }

        private bool IsSameByteArray(byte[] array1, byte[] array2)
        {
            // A null on either side counts as different, so a missing previous array always
            // triggers an update.
            if ((null == array1) || (null == array2)) return false;
            if (array1.Length != array2.Length) return false;
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i]) return false;
            }
            return true;
        }

        private bool Convert_UnicodeToSJIS_ContainBinaly(string unicodeStr, out byte[] shiftJisBytes)
        {
            // The out array starts empty, so every failing return leaves an empty array; null or
            // empty text succeeds with no bytes.
            shiftJisBytes = new byte[0];
            if (string.IsNullOrEmpty(unicodeStr))
            {
                return true;
            }

            try
            {
                Encoding shiftjis = Encoding.GetEncoding("shift_jis");
                Encoding unicode = Encoding.GetEncoding("utf-16");
                byte[] unicodeBytes = unicode.GetBytes(unicodeStr);

                byte[] bytes = Encoding.Convert(unicode, shiftjis, unicodeBytes);

                List<byte> arrList = new List<byte>();
                bool isParseErr = false;
                // Scans byte by byte. A left bracket either opens a hex group or, when doubled,
                // stands for one literal bracket, and every other byte is copied unchanged,
                // including a right bracket found outside a group. For example, A[[B[0A1f] yields
                // A, a single [, B, then the bytes 0x0A and 0x1F.
                for (int i = 0; i < bytes.Length; i++)
                {
                    byte src = bytes[i];
                    if (src == SJIS_LEFT_BRACKET)
                    {
                        if (i + 1 >= bytes.Length)
                        {
                            // A left bracket as the final byte cannot open a group, so the whole
                            // conversion fails.
                            return false; //右カッコがない。エラー。
                        }

                        if (bytes[i + 1] == SJIS_LEFT_BRACKET)
                        {
                            // ［［ の場合は連続する２つ目を無視
                            arrList.Add(src);
                            i++;
                            continue;
                        }
                        else if (bytes[i + 1] == SJIS_RIGHT_BRACKET)
                        {
                            return false; //[] の形はありえない
                        }
                        else
                        {
                            int res;
                            // On success GetBinaryInBracket returns the index of the closing
                            // bracket, and assigning it to i lets the loop's increment resume just
                            // past the group; a missing or malformed group ends the scan as a
                            // failure.
                            res = GetBinaryInBracket(bytes, i, ref arrList);
                            if (res == searchError)
                            {
                                isParseErr = true;
                                break;
                            }
                            i = res;
                        }
                    }
                    else
                    {
                        arrList.Add(src);
                    }
                }
                if (isParseErr)
                {
                    return false;
                }
                shiftJisBytes = arrList.ToArray();
            }
            catch (Exception e)
            {
                // Exceptions from encoding or conversion are logged at error level and reported as
                // a failed conversion instead of being rethrown.
                CreateDebug.WriteLine(TraceLevel.Error, "FieldBarcodeAd::Convert_UnicodeToSJIS_ContainBinaly() : catch Exception : \"{0}\" ", new string[] { e.Message });
                return false;
            }
            return true;
        }

        private int GetBinaryInBracket(byte[] shiftJisArray, int leftBracketindex, ref List<byte> shiftJisBytesList)
        {
            int index = searchError;
            // Searches forward for the first right bracket and returns searchError if there is
            // none; only the first closing bracket counts, so a group cannot contain one.
            for (int i = leftBracketindex + 1; i < shiftJisArray.Length; i++)
            {
                if (shiftJisArray[i] == SJIS_RIGHT_BRACKET)
                {
                    if ((i - leftBracketindex - 1) == 0)
                    {
                        return searchError; //[]の様にバイナリ表記がない。エラー。
                    }

                    // The group must hold a non-zero, even number of bytes, each pair forming one
                    // byte with the upper digit first. For [0A1f] the length is 4, giving 0*16+10
                    // = 10 and 1*16+15 = 31.
                    if ((i - leftBracketindex - 1) % 2 != 0)
                    {
                        return searchError; //[AA]DDの様に二桁ずつにならないエラー。
                    }
                    for (int j = leftBracketindex + 1; j < i; j += 2)
                    {
                        int binary = 0;
                        int upper, lower;
                        upper = GetHex(shiftJisArray[j]);
                        lower = GetHex(shiftJisArray[j + 1]);
                        if (upper != getHexError && lower != getHexError)
                        {
                            binary = upper * 16 + lower;
                            if (binary > 255)
                            {
                                return searchError; //[FF]入力を簡単に検知可能
                            }
                            // Bytes are appended as each pair is decoded, so a later bad pair can
                            // return an error after earlier bytes were added; the caller then
                            // discards the whole list.
                            shiftJisBytesList.Add((byte)binary);
                        }
                        else
                        {
                            return searchError; // [A0FG] Fとかはだめプログラム内で見つけられるので
                        }
                    }
                    index = i;
                    break;
                }

            }
            return index;
        }

        private int GetHex(byte code)
        {
            // Accepts 0-9, a-f and A-F and maps them to 0 through 15, so the byte for 'c' gives
            // 12; any other byte gives getHexError.
            if (SJIS_NUMBER_0 <= code && code <= SJIS_NUMBER_9)
            {
                return code - SJIS_NUMBER_0;
            }
            else if (SJIS_SMALL_A <= code && code <= SJIS_SMALL_F)
            {
                return code - SJIS_SMALL_A + 10;
            }
            else if (SJIS_LARGE_A <= code && code <= SJIS_LARGE_F)
            {
                return code - SJIS_LARGE_A + 10;
            }
            return getHexError;
        }

        #endregion

        #region 自動設定

        /// <summary>描画に必要なパラメータを更新します</summary>
        /// <remarks></remarks>
        internal void UpdateDrawParam()
        {
            BarcodePropertyAdjuster.AutoBarAdjustParam tmp;

            // Builds the adjustment parameters from saved settings: the saved print adjustment
            // only when bar adjustment is enabled, and the saved high-quality-paper choice only
            // when that option is enabled, otherwise 0 and false. The overload's return value is
            // discarded here.
            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                tmp.adjustValue = Program.ComSetting.BarcodeAdjust;     //バーコード印字調整ONの場合のみ前回保存値を使用
            }
            else
            {
                tmp.adjustValue = 0;
            }
            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                tmp.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;   // 高品位用紙用プロパティがtrueの場合のみ前回保存値を使用
            }
            else
            {
                tmp.useHighQualityPaper = false;
            }

            UpdateDrawParam(tmp);
        }

        internal bool UpdateDrawParam(BarcodePropertyAdjuster.AutoBarAdjustParam autoBarAdjustParam)
        {
            bool ret = false;

            // There are three outcomes. Automatic mode with ISupportBarAdujstValue of -1 or -2
            // asks BarcodePropertyAdjuster for pitch and adjustment; automatic mode otherwise
            // falls back to the base pitch with zero adjustment; manual mode uses the base pitch
            // and cellAdjustManual. The result is true when a tracked value changed.
            if (this.autoSetting == true)
            {
                if ((BarcodePropertyAdjuster.ISupportBarAdujstValue == -1)
                    || (BarcodePropertyAdjuster.ISupportBarAdujstValue == -2))
                {
                    // 自動設定
                    int[] prm;
                    int[] adjustInfo;

                    // バーコード印字調整のチェック状態（前回保存値）にて「バーコード印字調整」
                    // IJPSettingオブジェクトのPixelsPerInchからコンソール解像度の値を読み込み。
                    // 高品位用紙用プロパティ（前回保存値）にて「高品位用紙」

                    BarcodePropertyAdjuster c = new BarcodePropertyAdjuster();
                    // The adjuster receives a fixed BarTypeID, the application resolution and the
                    // pitch base in Black1, plus the same conditional adjustment and paper
                    // settings used by the parameterless UpdateDrawParam.
                    c.BarTypeID = 9u;
                    c.Resulution = (uint)Program.App_Resulution;
                    c.Black1 = this.cellPitchBase;

                    if (BarcodePropertyAdjuster.GetBarAdjustEnable())
                    {
                        c.AdjustValue = Program.ComSetting.BarcodeAdjust;     //バーコード印字調整ONの場合のみ前回保存値を使用
                    }
                    else
                    {
                        c.AdjustValue = 0;
                    }
                    if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
                    {
                        c.UseHighQualityPaper = Program.ComSetting.UseHighQualityPaper;   // 高品位用紙用プロパティがtrueの場合のみ前回保存値を使用
                    }
                    else
                    {
                        c.UseHighQualityPaper = false;
                    }

                    // On success prm[0] is the pitch and prm[1] the adjustment. CellPitch is set
                    // before CellAdjust because CellAdjust is clamped against the current
                    // CellPitch, and PropertyManager.UndoFontFlag is false during these
                    // assignments and set back to true afterwards.
                    bool res = c.GetBarcodeWidth(out prm, out adjustInfo);
                    if (res)
                    {
                        PropertyManager.UndoFontFlag = false;
                        this.CellPitch = prm[0];
                        this.CellAdjust = (short)prm[1];
                        // Only a change in cellAdjustAuto counts toward the result on this path; a
                        // new CellPitch alone leaves the return value false.
                        if (this.CellAdjustAuto != this.CellAdjust)
                        {
                            this.CellAdjustAuto = this.CellAdjust;
                            ret = true;
                        }
                        PropertyManager.UndoFontFlag = true;
                    }
                    else
                    {
                        // CDCONSTA900026：連続一次元；EX/* 及び標準；EXで自動設定時のエラー
                        this.CellPitch = (int)this.cellPitchBase; // 自動調整できないときはセルピッチ基準値を使用
                        // When the adjuster fails, the base pitch is used with zero automatic
                        // adjustment, and a change is always reported.
                        this.CellAdjustAuto = (short)0;
                        ret = true;
                    }
                }
                else
                {
                    // ビットマップで動揺
                    if (CellPitch != (int)this.cellPitchBase)
                    {
                        // Each value is compared before it is assigned, so the result is true only
                        // when the pitch, the automatic adjustment or the actual adjustment
                        // changed.
                        this.CellPitch = (int)this.cellPitchBase;
                        ret = true;
                    }
                    if (this.CellAdjustAuto != 0)
                    {
                        this.CellAdjustAuto = 0;
                        ret = true;
                    }
                    if (this.CellAdjust != 0)
                    {
                        this.CellAdjust = (short)0;
                        ret = true;
                    }
                }
            }
            else
            {

                // Manual mode restores the pitch first, so assigning cellAdjustManual to
                // CellAdjust is clamped against the restored pitch.
                if (CellPitch != (int)this.cellPitchBase)
                {
                    this.CellPitch = (int)this.cellPitchBase;
                    ret = true;
                }
                if (CellAdjust != this.cellAdjustManual)
                {
                    this.CellAdjust = this.cellAdjustManual;
                    ret = true;
                }
            }
            return ret;
        }

        #endregion

        #region 解像度関連

        /// <summary>
        /// Rescales the pitch base by the ratio of the new resolution to the old one and records
        /// the new resolution; CellPitch itself is left for UpdateDrawParam to derive. Returns true
        /// only when the rounded base changed.
        /// </summary>
        internal bool ChangeResulution(double newResulution)
        {
            bool update = false;

            // バーコードの場合、解像度が変更になる瞬間だけ、プロパティをいじる。
            // セルピッチベースを定寸基準にしておけば
            // 定寸されるはず

            // 解像度変更比の計算
            double resulutionRatio = newResulution / this.CellPitchRes;

            // 新解像度設定
            this.CellPitchRes = (int)newResulution;

            // セルピッチベースの更新
            double tmpCellPitch;

            // The ratio was taken before CellPitchRes was overwritten, so it compares the new
            // resolution with the old one, not with itself.
            tmpCellPitch = (double)CellPitchBase;

            // 解像度比を乗ずる
            tmpCellPitch *= resulutionRatio;

            // Rounding is away from zero, then raised to at least 1. A base of 3 going from 300 to
            // 600 becomes 6; from 300 to 150 it gives 1.5, which rounds up to 2; from 300 to 50 it
            // gives 0.5, which rounds to 1.
            tmpCellPitch = System.Math.Round(tmpCellPitch, 0, MidpointRounding.AwayFromZero);
            if (tmpCellPitch < 1) // 少数点以下が出ることはまずありえなさそうですが
            {
                tmpCellPitch = 1;
            }

            // 更新対象であれば８
            if ((uint)tmpCellPitch != this.CellPitchBase)
            {
                // Goes through the CellPitchBase setter, so a value above maxCellPitch_mm at the
                // new resolution is reduced by one.
                this.CellPitchBase = (uint)tmpCellPitch;
                update = true;
            }

            return update;
        }
        #endregion

        #region タイプ切り替え時のデフォルト設定

        /// <summary>
        /// タイプ切り替え時のデフォルト解像度を設定
        /// </summary>
        /// <remarks>
        /// 初期配置時のデフォルトエレメントとして利用する
        /// </remarks>
        internal void SetTypeChecngeDefaultCellPicth()
        {

            int cellPitch = 0;
            // 解像度取得
            this.CellPitchRes = (int)Program.App_Resulution;

            // 解像度副走査方向ならセルピッチを計算
            cellPitch = (int)(FieldBarcodeAd.defaultCellSize_mm * CellPitchRes / Resulution.inchMagnification);
            // Uses the same default pitch calculation as the constructor, but writes the result
            // straight to cellPitchBase, bypassing the setter's maximum check; CellPitch is then
            // derived by UpdateDrawParam below.
            if (cellPitch < 1)
            {
                cellPitch = 1;
            }
            this.cellPitchBase = (uint)cellPitch;
            // The RSS height and expanded column count are reset to the class defaults.
            this.RssHeight = defaultRssHeight;
            this.RssExpColumn = defaultRssExpColmun;

            // 自動設定
            BarcodePropertyAdjuster.AutoBarAdjustParam tmp;

            if (BarcodePropertyAdjuster.GetBarAdjustEnable())
            {
                tmp.adjustValue = Program.ComSetting.BarcodeAdjust;     //バーコード印字調整ONの場合のみ前回保存値を使用
            }
            else
            {
                tmp.adjustValue = 0;
            }
            if (BarcodePropertyAdjuster.GetUseHighQualityPaperEnable())
            {
                tmp.useHighQualityPaper = Program.ComSetting.UseHighQualityPaper;   // 高品位用紙用プロパティがtrueの場合のみ前回保存値を使用
            }
            else
            {
                tmp.useHighQualityPaper = false;
            }
            // Calls the overload directly and ignores whether anything changed.
            UpdateDrawParam(tmp);
        }


        #endregion

        public void UpdateData(string data)
        {
        }

        #region 描画

        public override void Render(Object drawingObject)
        {
            // Before drawing, a part set to size itself from its content takes DefaultSize for its
            // width and height while keeping its position; UndoFontFlag is false during the change
            // and is restored before base.Render draws.
            if (FrameSizeToCharaSize)
            {
                PropertyManager.UndoFontFlag = false;
                RectD tmpRect = this.Bounds;
                tmpRect.Width = this.DefaultSize.Width;
                tmpRect.Height = this.DefaultSize.Height;
                this.Bounds = tmpRect;
                PropertyManager.UndoFontFlag = true;


            }
            base.Render(drawingObject);
        }
        #endregion
    }
}
