/*
 * A text part that draws one of three kinds of content, chosen by DataType: fixed text, a value
 * bound through a column name, or the result of evaluating a macro expression against paired
 * field-name and field-data lists. Render and GetTextBounds never change this part's text. Each
 * works on a clone of the base state, sets the clone's text for the current DataType, then draws
 * or measures the clone and disposes it. For fixed text, Render can also resize this part's frame
 * to the drawn bounds. State is carried across copies by the copy constructor and across storage
 * by a versioned serialization pair whose key names must match.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using EvvoDex.Library.Barcode.Fx20;
using EvvoDex.Library.CFTBarcode;
using EvvoDex.Template.Common;
using EvvoDex.Core.Parts.Barcode;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// 固定文字パーツクラスです
	/// </summary>
	[Serializable]
    public class FieldText : TextBaseAtl, IFrameInternalParts
	{
        // 文字種類
        private DataTypes _dataType = DataTypes.Fix;

        // 固定文字
        private string _fixText = string.Empty;

        // マクロ文字
        private string _macroText = string.Empty;

        // 文字確定方法
        private EmptyModes _fixEmptyMode = EmptyModes.Confirm;
        /// <summary>
        /// Each empty mode is reset to Confirm whenever its matching text changes. Otherwise it is
        /// only set through its own property, copied and serialized.
        /// </summary>
        private EmptyModes _macroEmptyMode = EmptyModes.Confirm;

        //コラム名コレクション
        private System.Collections.ArrayList _fieldNames;
        /// <summary>
        /// Paired with _fieldNames. Macro evaluation uses the two lists only when both are
        /// non-null. Neither list is serialized, so both start null after deserialization.
        /// </summary>
        private System.Collections.ArrayList _fieldDatas;

        /// <summary>
        /// Only stored, copied and serialized in this class.
        /// </summary>
        private bool bLiteEditable = false;

        /// <summary>
        /// 文字に合わせて枠を変更するかどうか
        /// </summary>
        public override bool FrameSizeToCharaSize {
            get {
                return base.FrameSizeToCharaSize;
            }
            // The value is forced to false unless DataType is Fix. For example, with DataType
            // Macro, assigning true stores false in both the base and Config. Config may be null,
            // so it is updated only when present.
            set {
                //固定文字の時のみ有効
                if (this.DataType != DataTypes.Fix) {
                    value = false;
                }
                base.FrameSizeToCharaSize = value;
                if (this.Config != null) {
                    this.Config.FrameSizeToCharaSize = value;
                }
            }
        }

	    #region IFrameInternalParts メンバ
	    //枠でコントロールされる場合にはFrameTypesがセットされる
        //というかセットしないといけない
        public EvvoDex.Core.Parts.Frames.FrameTypes FrameType
	    {
            get
            {
                // Always reports a text frame, whatever DataType is.
                return FrameTypes.Text;
            }
	    }
	    public String Data
	    {
            set
            {
                // Writes Text, not FixText. Under Fix, Render and GetTextBounds draw FixText, so a
                // value set here does not change Fix output.
                this.Text = value;
            }
	    }
	    public bool IsDraw
	    {
            get
            {
                // Always true.
                return true;
            }
	    }

	    #endregion

        #region プロパティ

        /// <summary>
        /// 文字種類の設定取得
        /// </summary>
        /// <remarks>マクロに対応するため、仮想メソッドとしています。主側（固定文字）で全項目を扱う、
        /// 従側（マクロ文字）では固定とマクロのみ扱います</remarks>
        [Browsable(false)]
        public virtual DataTypes DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                // Assigning the current value does nothing. Only a real change is wrapped in
                // BeginUpdate/EndUpdate.
                if (value != _dataType)
                {
                    BeginUpdate();
                    _dataType = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 固定文字プロパティです
        /// カーソル脱出時に確定します
        /// </summary>
        [Browsable(false)]
        public virtual string FixText
        {
            get
            {
                return _fixText;
            }
            set
            {
                if (value != _fixText)
                {
                    BeginUpdate();
                    _fixText = value;
                    // A new fixed text resets its empty mode to Confirm inside the same update.
                    _fixEmptyMode = EmptyModes.Confirm;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// マクロ文字プロパティです
        /// カーソル脱出時に確定します
        /// </summary>
        [Browsable(false)]
        public virtual string MacroText
        {
            get
            {
                return _macroText;
            }
            set
            {
                if (value != _macroText)
                {
                    BeginUpdate();
                    _macroText = value;
                    _macroEmptyMode = EmptyModes.Confirm;
                    // Unlike the DataType and FixText setters, this ends the update with false.
                    EndUpdate(false);
                }
            }
        }

        //コラムタイトル
        //(プリンタプロパティ設定も行う為、注意して下さい。
        /// <summary>
        /// データベース用タイトルをbaseから置き換え
        /// </summary>
        public string ColumnTitle
        {
            set
            {
                // Write-only. It feeds base ColumnName, which Render copies to the clone under
                // Variable.
                base.ColumnName = value;
            }
        }
        #endregion

        #region デフォルト込みのプロパティ

        [Browsable(false)]
        public override System.Collections.ArrayList FieldNames
        {
            get
            {
                return _fieldNames;
            }
            set
            {
                _fieldNames = value;
            }
        }

        [Browsable(false)]
        public override System.Collections.ArrayList FieldDatas
        {
            get
            {
                return _fieldDatas;
            }
            set
            {
                _fieldDatas = value;
            }
        }

        /// <summary>
        /// A plain flag with no checks.
        /// </summary>
        public bool BLiteEditable
        {
            get { return bLiteEditable; }
            set { bLiteEditable = value; }
        }

        #endregion

        #region 廃止

        /// <summary>
        /// Kept so the copy constructor and GetObjectData can carry the value across copies and
        /// storage.
        /// </summary>
        [Browsable(false)]
        public EmptyModes FixEmptyMode
        {
            get
            {
                return _fixEmptyMode;
            }
            set
            {
                _fixEmptyMode = value;
            }
        }

        [Browsable(false)]
        public EmptyModes MacroEmptyMode
        {
            get
            {
                return _macroEmptyMode;
            }
            set
            {
                _macroEmptyMode = value;
            }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルト コンストラクタ
        /// </summary>
        public FieldText()
        {
        }

        /// <summary>
        /// コピー コンストラクタ
        /// </summary>
        protected FieldText(FieldText source)
            : base(source)
        {
            // Fields are copied straight into backing fields, so no update notifications fire.
            // _dataType must be copied before the FrameSizeToCharaSize assignment, because that
            // setter reads DataType and forces false for non-Fix parts.
            this.CenterPosition = source.CenterPosition;
            this._dataType = source.DataType;
            this._fixText = source.FixText;
            this._macroText = source.MacroText;
            this._fixEmptyMode = source.FixEmptyMode ;
            this._macroEmptyMode = source.MacroEmptyMode ;
            this.BLiteEditable = source.BLiteEditable;
            this.FrameSizeToCharaSize = source.FrameSizeToCharaSize;
        }

        #endregion

        #region PartsBase オーバーライド メソッド

        public override PartsBase Clone()
        {
            // Uses the copy constructor, so the clone shares the FieldNames and FieldDatas list
            // references held by the base and this part.
            return new FieldText(this);
        }

        #endregion

        #region シリアライズ

        /// <summary>
        /// 当クラスのバージョンを取得します
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                // Written under the key FieldText_Version. The deserialization constructor reads
                // it back.
                return new Version(1, 0);
            }
        }

            /// <summary>
            /// デシリアライズ コンストラクタ
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
            protected FieldText(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            // The fields are read only when the stored version is at least 1.0. Otherwise they
            // keep their initializer defaults: Fix, empty strings and Confirm.
            System.Version v = (System.Version)info.GetValue("FieldText_Version", typeof(System.Version));
            if (v >= new Version(1, 0))
            {
                this._dataType = (DataTypes)info.GetInt32("DataType");
                this._fixText = (string)info.GetValue("FixText", typeof(string));
                this._macroText = (string)info.GetValue("MacroText", typeof(string));
                this._fixEmptyMode = (EmptyModes)info.GetInt32("FixEmptyMode");
                this._macroEmptyMode = (EmptyModes)info.GetInt32("MacroEmptyMode");
                this.BLiteEditable = (bool)info.GetValue("BLiteEditable", typeof(bool));
            }
        }

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Enums are stored as int. Every key must match a name read in the deserialization
            // constructor, or deserialization will fail.
            base.GetObjectData(info, context);
            info.AddValue("FieldText_Version", CurrentVersion);
            info.AddValue("DataType", (int)this.DataType);
            info.AddValue("FixText", this.FixText);
            info.AddValue("MacroText", this.MacroText);
            info.AddValue("FixEmptyMode", (int)this.FixEmptyMode);
            info.AddValue("MacroEmptyMode", (int)this.MacroEmptyMode);
            info.AddValue("BLiteEditable", this.BLiteEditable);
        }

        #endregion

        /// <summary>
        /// 描画を行います
        /// </summary>
        /// <param name="drawingObject">描画対象のオブジェクト</param>
        public override void Render(object drawingObject)
        {
            // All drawing is done on a clone of the base state, so the text changes below never
            // alter this part. The clone is disposed at the end.
            TextBaseAtl item = (TextBaseAtl)base.Clone();

            // 描画データの作成
            if (this.DataType == DataTypes.Fix)
            {
                item.Text = this.FixText;
                // Clearing ColumnName makes the clone draw the literal FixText.
                item.ColumnName = String.Empty;
            }
            else if (this.DataType == DataTypes.Variable)
            {
                // Variable only passes the column name on. The clone's text is left as cloned.
                item.ColumnName = this.ColumnName;
            }
            else if (this.DataType == DataTypes.Macro)
            {
                // An empty expression draws empty text. Any exception while evaluating draws "0".
                // For example, MacroText "" gives "", and an expression that throws gives "0".
                if (!string.IsNullOrEmpty(this.MacroText)) {
                    EvvoDex.Template.Common.Expression expr = new EvvoDex.Template.Common.Expression();
                    // Copies are handed to the expression, and only when both lists exist, so
                    // evaluation cannot modify this part's lists.
                    if (this.FieldNames != null && this.FieldDatas != null) {
                        expr.FieldNames = new System.Collections.ArrayList(this.FieldNames);
                        expr.FieldDatas = new System.Collections.ArrayList(this.FieldDatas);
                    }
                    try {
                        expr.Expression = this.MacroText;
                        EvvoDex.Library.ExpressionParser.EasyVariant value = expr.Answer;
                        item.Text = value.TextValue;
                    }
                    catch {
                        item.Text = "0";
                    }
                } else {
                    item.Text = string.Empty;
                }
                item.ColumnName = string.Empty;
            }
            // 固定枠の場合変数のコピーを変更
            if (this._dataType == DataTypes.Fix)
            {
                //処理の共通化でデｰﾀ有りとデｰﾀ無しのメソッドを呼び出す
                System.Collections.ArrayList  NewfieldDatas = new System.Collections.ArrayList(); 
                System.Collections.ArrayList NewfieldNames = new System.Collections.ArrayList();
                AppShareCommand.ChangeFieldData(ref NewfieldDatas, ref NewfieldNames);
                this.FieldNames = NewfieldNames;
                this.FieldDatas = NewfieldDatas;
            }
            //枠固定サイズの場合はデｰﾀのｺﾋﾟｰ
            item.FieldDatas = this.FieldDatas;
            item.FieldNames = this.FieldNames;

            item.Render(drawingObject);

            // 枠重複時の位置 BindNormalにても必要
            if (item.Config.TextStyle != 0)//本当はTextStyleは非にする必要がある特にBindNormals
            {
                this.FrameSizeToCharaSize = false;
            }

            // 固定枠の場合自動で枠を変更する
            if (this.DataType == DataTypes.Fix && this.FrameSizeToCharaSize)//高速化のために条件簡素化
            {
                RectD CalcSize = item.Bounds;
                if (CalcSize.Width != 0 && item.Bounds.Height != 0)
                {
                    //履歴情報の不具合の為、フラグに回避条項を入れる処理をする。
                    PropertyManager.UndoFontFlag = false;
                    this.Bounds = item.Bounds;
                    PropertyManager.UndoFontFlag = true;
                }
            }
            item.Dispose();
        }

        /// <summary>
        /// テキストを囲む矩形を取得します
        /// </summary>
        /// <returns>テキストを囲む矩形</returns>
        public override RectD GetTextBounds()
        {
            // Chooses text the way Render does, but never touches ColumnName or the field lists.
            // Under Variable, the clone keeps its cloned text.
            TextBaseAtl item = (TextBaseAtl)base.Clone();

            // テキストの設定
            if (this.DataType == DataTypes.Fix)
            {
                item.Text = this.FixText;
            }
            else if (this.DataType == DataTypes.Macro)
            {
                if (!string.IsNullOrEmpty(this.MacroText)) {
                    EvvoDex.Template.Common.Expression expr = new EvvoDex.Template.Common.Expression();
                    if (this.FieldNames != null && this.FieldDatas != null) {
                        expr.FieldNames = new System.Collections.ArrayList(this.FieldNames);
                        expr.FieldDatas = new System.Collections.ArrayList(this.FieldDatas);
                    }
                    try {
                        expr.Expression = this.MacroText;
                        EvvoDex.Library.ExpressionParser.EasyVariant value = expr.Answer;
                        item.Text = value.TextValue;
                    }
                    catch {
                        item.Text = "0";
                    }
                } else {
                    item.Text = string.Empty;
                }
            }
            // The bounds are measured on the clone, then the clone is disposed before the result
            // is returned.
            RectD tRet = item.GetTextBounds();
            item.Dispose();
            return tRet;
        }

        public void UpdateData(string data)
        {
        }
	}
}
