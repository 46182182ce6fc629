/*
 * Polygon form part that draws its outline as lines while passing field names and field data to
 * the drawing call, and keeps a per-target thumbnail list. Clone uses the copy constructor. It
 * repeats the base copy and also reassigns Shape, Corner and Ratio, copies the column name, view
 * quality and shallow copies of both field lists, and rebuilds the thumbnail list from each
 * entry's Cone result. The thumbnail list is serialized under the key "ImageParam" and restored
 * under the same key, with an empty list as the fallback. GetThumbInfo creates a missing entry on
 * lookup, and ReplaceThumbInfo overwrites or appends.
 */
using System;
using System.Collections;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using System.ComponentModel;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// 多角形帳票描画クラス
    /// </summary>
    [Serializable()]
    public class PolygonAtl : Polygon
    {
        #region  メンバー変数の定義

        /// <summary>
        /// Empty string by default; copied to clones through the ColumnName setter.
        /// </summary>
        private string _columnname = string.Empty; // フィールド名
        /// <summary>
        /// Default quality until changed; carried to clones by the copy constructor.
        /// </summary>
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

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
            // Null until assigned; handed to DrawLines as is.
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
            // Null until assigned; handed to DrawLines next to FieldNames.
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
        /// Initialized before the base constructor runs, so both non-default constructors start
        /// from an existing empty list.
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
        public PolygonAtl()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">源オブジェクト</param>
        protected PolygonAtl(PolygonAtl source)
            : base(source)
        {
            // Shape, Corner and Ratio are assigned again here from the source after the base copy
            // constructor has run.
            this.Shape = source.Shape;
            this.Corner = source.Corner;
            this.Ratio = source.Ratio;
            this.ColumnName = source.ColumnName;
            this.viewQuality = source.viewQuality;
            // Shallow ArrayList copies: each clone owns its list, while the items inside are
            // shared with the source.
            this.FieldNames = source.FieldNames == null ? null : (ArrayList)source.FieldNames.Clone();
            this.FieldDatas = source.FieldDatas == null ? null : (ArrayList)source.FieldDatas.Clone();
            // Rebuilds the list from the source entries' Cone results, keeping their order.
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
        protected PolygonAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{

            // A missing "ImageParam" value, or one that is not an ImageSourceParam array (null
            // from the as cast makes AddRange throw), is caught and leaves an empty list.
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
                // Reads the same key that GetObjectData writes; the two must stay equal.
                ImgParam.AddRange(info.GetValue("ImageParam", typeof(ImageSourceParam[])) as ImageSourceParam[]);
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
            // Relies on the copy constructor for what a clone shares and what it owns.
            return new PolygonAtl(this);
        }
		
		/// <summary>
		/// シリアライズ用データの設定
		/// </summary>
		/// <param name="info">オブジェクトのデータ</param>
		/// <param name="context">情報のコンテキスト</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // The thumbnail entries go in as an array before the base class writes its own data.
            info.AddValue("ImageParam", ImgParam.ToArray());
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
            // Temporary parts use the base class's temporary rendering instead of the line drawing
            // below.
            if (this.Temporary == true)
		    {
			    base.RenderTemporary(drawingObject);
		    }
		    else
		    {
                // The cast requires the shared drawing instance to be of this concrete type, and
                // throws InvalidCastException otherwise; this type's DrawLines takes the field
                // arguments.
                CftDrawing.Fx20.Drawing drawing = (CftDrawing.Fx20.Drawing)Drawing.Instance;

                // Every BeginDraw here is matched by the EndDraw after the drawing call.
                drawing.BeginDraw( drawingObject, this.Unit, RenderMatrix, this.Opacity);


			    // Points come from createPolygonPoints and are drawn within Bounds using the
			    // part's fill and stroke.
			    drawing.DrawLines(
				    this.Fill, 
				    this.Stroke, 
				    this.Bounds, 
				    this.createPolygonPoints () ,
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
            // The first entry with a matching Target is returned.
            foreach (ImageSourceParam strInfo in ImgParam)
            {
                if (strInfo.Target == imageTarget)
                {
                    return strInfo;
                }
            }

            // On a miss, a default entry for the target is appended and returned, so repeated
            // lookups for one target yield the same object.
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
            // Overwrites the first entry sharing the new entry's Target, keeping its index; for
            // entries [X, Y], a new Y gives [X, new Y].
            for (int i = 0; i < ImgParam.Count; i++)
            {
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            // Appended only when no entry had that target.
            ImgParam.Add(strThumb);
        }
        #endregion
    }
	
}
