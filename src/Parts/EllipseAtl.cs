/*
 * Ellipse form part that hands field names and field data to the ellipse drawing call and keeps a
 * list of per-target thumbnail settings. Clone goes through the copy constructor. It copies the
 * base state, the column name, shallow copies of both field lists, the view quality and each
 * thumbnail entry via its Cone method. GetObjectData writes the thumbnail list under the key
 * "ImgParam", and the deserialization constructor reads it back under that key, falling back to an
 * empty list on any failure. GetThumbInfo and ReplaceThumbInfo look entries up by Target, and the
 * first match in list order wins.
 */
using System;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Runtime.Serialization;
using EvvoDex.Library.Image;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Core.Parts.Tables;
using System.ComponentModel;
using System.Collections.Generic;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// 楕円帳票描画クラス
	/// </summary>
	[Serializable()]
	public class EllipseAtl : Ellipse
	{
        #region  メンバー変数の定義
        /// <summary>
        /// Quality in effect until ViewQuality is set; the copy constructor carries it over to
        /// clones.
        /// </summary>
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        /// <summary>
        /// Starts as an empty string, not null; the copy constructor copies it as is.
        /// </summary>
        private string _columnname = string.Empty; // フィールド名

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual string ColumnName
        {
            get { return _columnname; }
            set { _columnname = value; }
        }

        /// <summary>
        /// フィールド名
        /// </summary>
        private ArrayList _fieldNames;
        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            // Null until assigned; Render passes it unchanged to DrawEllipse together with
            // FieldDatas.
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }

        /// <summary>
        /// データ
        /// </summary>
        private ArrayList _fieldDatas;
        /// <summary>
        /// データ名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            // Null until assigned; paired with FieldNames in the same drawing call.
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }

        /// <summary>
        /// 画像品質プロパティ
        /// </summary>
        public ThumbnailQuality ViewQuality
        {
            get { return viewQuality; }
            set { viewQuality = value; }
        }
        /// <summary>
        /// Field initializers run before the base constructor call, so both the copy and
        /// deserialization constructors find this empty list already in place when their bodies
        /// run.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();
        /// <summary>
        /// サムネイル差し替え情報
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return strThumbInfo; }
            set { strThumbInfo = value; }
        }
		#endregion

        #region  コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EllipseAtl()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">源オブジェクト</param>
        protected EllipseAtl(EllipseAtl source)
            : base(source)
        {
            this._columnname = source._columnname;
            // ArrayList.Clone is shallow: the clone gets its own list, so adding or removing items
            // on one object leaves the other alone, but the element objects are shared.
            this._fieldNames = source._fieldNames == null ? null : (ArrayList)source._fieldNames.Clone();
            this._fieldDatas = source._fieldDatas == null ? null : (ArrayList)source._fieldDatas.Clone();
            this.viewQuality = source.viewQuality;
            // Empties the list and refills it with the result of each source entry's Cone call, in
            // source order.
            if (ImgParam != null)
            {
                ImgParam.Clear();
                foreach (ImageSourceParam strInfo in source.ImgParam)
                {
                    ImgParam.Add(strInfo.Cone());
                }
            }
        }

        /// <summary>
        /// デシリアライザによるコンストラクタ
        /// </summary>
        /// <param name="info">オブジェクトのデータ</param>
        /// <param name="context">情報のコンテキスト</param>
        protected EllipseAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
            // Any failure here, such as a missing "ImgParam" entry or a stored value that is not
            // an ImageSourceParam array (the as cast yields null and AddRange throws), ends in the
            // catch with an empty list.
            try
            {
                if (ImgParam != null)
                {
                    ImgParam.Clear();
                }
                else
                {
                    ImgParam = new List<ImageSourceParam>();
                }
                // The key must match the one GetObjectData writes.
                ImgParam.AddRange(info.GetValue("ImgParam", typeof(ImageSourceParam[])) as ImageSourceParam[]);
            }
            catch
            {
                ImgParam = new List<ImageSourceParam>();
            }
        }
        #endregion

        #region  シリアライズ関係の実装

        /// <summary>
        /// インスタンスのクローン
        /// </summary>
        /// <returns>クローン(ディープ コピー)</returns>
        public override PartsBase Clone()
        {
            // The copy constructor supplies the copying rules above.
            return new EllipseAtl(this);
        }

        /// <summary>
        /// シリアライズ用データの設定
        /// </summary>
        /// <param name="info">オブジェクトのデータ</param>
        /// <param name="context">情報のコンテキスト</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The list is stored as an array before the base class adds its own values.
            info.AddValue("ImgParam", ImgParam.ToArray());
            base.GetObjectData(info, context);
        }

        #endregion
        #region  描画の実装

        /// <summary>
        /// レイアウトコントロールの内部描画メソッド
        /// </summary>
        /// <param name="drawingObject">描画対象</param>
        public override void Render(Object drawingObject)
        {
            // Temporary parts take the base class's temporary rendering; the field-aware ellipse
            // drawing below runs only otherwise.
            if (this.Temporary == true)
		    {
			    base.RenderTemporary(drawingObject);
		    }
		    else
		    {
                // The shared instance is cast to the concrete drawing type whose DrawEllipse
                // accepts field names and data; an instance of any other type makes this cast
                // throw InvalidCastException.
                CftDrawing.Fx20.Drawing drawing = (CftDrawing.Fx20.Drawing)Drawing.Instance;

            // BeginDraw must come before the drawing call and EndDraw after it; unit, render
            // matrix and opacity apply to the draw in between.
            drawing.BeginDraw(drawingObject, this.Unit, RenderMatrix, this.Opacity);

                        drawing.DrawEllipse(
				    this.Fill, 
				    this.Stroke,  
				    this.Bounds, 
				    this.FieldNames,
                    this.FieldDatas 
			    );
			    drawing.EndDraw();
		    }
        }
		#endregion

        #region " 画像取得 "

        /// <summary>
        /// サムネイル情報取得
        /// </summary>
        /// <param name="imageTarget">イメージ適用対象</param>
        /// <returns>イメージ</returns>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            foreach (ImageSourceParam strInfo in ImgParam)
            {
                // Returns the first entry whose Target equals the requested one.
                if (strInfo.Target == imageTarget)
                {
                    return strInfo;
                }
            }

            // With no match, a new default entry for the target is appended and returned, so a
            // lookup grows the list and later lookups for that target get this same object.
            ImageSourceParam strDefaultInfo = new ImageSourceParam();
            strDefaultInfo.Target = imageTarget;
            ImgParam.Add(strDefaultInfo);

            return strDefaultInfo;
        }

        /// <summary>
        /// サムネイル情報差し替え
        /// </summary>
        /// <param name="strThumb">サムネイル情報</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Replaces the first entry with the same Target in place, keeping its position: with
            // entries for targets X and Y, passing a new Y entry leaves X first and the new entry
            // second.
            for (int i = 0; i < ImgParam.Count; i++)
            {
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            // No entry had this target, so the new one goes at the end.
            ImgParam.Add(strThumb);
        }
        #endregion
    }
}
