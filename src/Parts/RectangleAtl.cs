/*
 * Extends Rectangle with a column name, lists of field names and data, a view quality, and
 * ImageSourceParam entries looked up by their Target. Cloning goes through the protected copy
 * constructor. It shares the field lists and fills ImgParam through Cone, while Copy carries over
 * only the base state and the field lists. Serialization adds the image entries as an array on top
 * of the base data. Render passes the field lists to the drawing singleton along with fill, stroke
 * and bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template.Parts
{
    /// <summary>
    /// 角丸矩形クラスです。
    /// </summary>
    [Serializable]
    public class RectangleAtl : Rectangle
    {
        #region Fields

        // 文字列抽出関連要素
        private string _columnname = string.Empty;
        /// <summary>
        /// Both lists are handed to the renderer on every draw. Copying assigns the same ArrayList
        /// instances, so a copy and its source see each other's changes to these lists.
        /// </summary>
        private ArrayList _fieldNames;
        private ArrayList _fieldDatas;

        #endregion

        #region プロパティ

        /// <summary>フィールド情報[namespace.pack.format]</summary>
        [Browsable(false)]
        public virtual string ColumnName
        {
            get { return this._columnname; }
            set { this._columnname = value; }
        }

        /// <summary>Trefの物理名</summary>
        /// <value>Trefの物理名。</value>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }

        /// <summary>Trefのデータ</summary>
        /// <value>Trefのデータ。</value>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }
        #endregion

        #region イメージに関する要素
        // 表示品質Ｄ ファイルパス＋バックアップ情報要素
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

        /// <summary>
        /// The field initializer creates this list for every constructor, before the copy and
        /// deserialization constructor bodies use it.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

        /// <summary>表示品質</summary>
        /// <value>表示品質</value>
        #region プロパティ
        public ThumbnailQuality ViewQuality
        {
            get { return this.viewQuality; }
            set { this.viewQuality = value; }
        }

        /// <summary>Bitmap取得関連情報</summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return this.strThumbInfo; }
            set { this.strThumbInfo = value; }
        }
        #endregion
        #endregion

        #region Constructors

        public RectangleAtl() : base()
        {
        }

        /// <summary>
        /// このオブジェクトのクローン処理を行います。
        /// </summary>
        protected RectangleAtl(RectangleAtl source)
            : base(source)
        {
            // ColumnName and ViewQuality are assigned as they are and the two ArrayLists are
            // shared by reference. ImgParam receives the result of Cone for each source entry, so
            // the list itself is not shared.
            this.ColumnName = source.ColumnName;
            this.ViewQuality = source.ViewQuality;
            this.FieldNames = source.FieldNames;
            this.FieldDatas = source.FieldDatas;
            if (ImgParam != null)
            {
                ImgParam.Clear();

                foreach (ImageSourceParam imgParam in source.ImgParam)
                {
                    this.ImgParam.Add(imgParam.Cone());
                }
            }
        }

        #endregion

        #region Methods

        // 指定パーツと同内容で新規にパーツを作成する
        public override PartsBase Clone()
        {
            return new RectangleAtl(this);
        }

        public override void Copy(object sender)
        {
            // Any sender that is not a RectangleAtl, including null, is rejected with
            // InvalidCastException. ColumnName, ViewQuality and ImgParam keep their current
            // values.
            RectangleAtl src = sender as RectangleAtl;
            if (src == null)
            {
                throw new InvalidCastException();
            }
            base.Copy(src);
            this.FieldNames = src.FieldNames;
            this.FieldDatas = src.FieldDatas;
        }

        /// <summary>
        /// シリアル化したアプレムの内容からオブジェクトを再構成します。
        /// </summary>
        protected RectangleAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The list is refilled from the "ImageParam" entry written by GetObjectData. If that
            // entry is missing or unreadable, the catch installs an empty list, so the object
            // still loads without image entries.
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
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImageParam", typeof(ImageSourceParam[])));
            }
            catch
            {
                ImgParam = new List<ImageSourceParam>();
            }

        }

        /// <summary>
        /// 指定シリアライズ情報に、このオブジェクトのシリアライズを行います。
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stored under the same key the deserialization constructor reads; if the two keys
            // differ, loading ends with an empty ImgParam.
            info.AddValue("ImageParam", ImgParam.ToArray());
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// 指定グラフィックに、このオブジェクトの描画を行います。
        /// </summary>
        public override void Render(object drawingObject)
        {
            // Temporary parts are drawn only by RenderTemporary, skipping BeginDraw, the shape
            // drawing and EndDraw.
            if (this.Temporary)
            {
                this.RenderTemporary(drawingObject);
                return;
            }

            CftDrawing.Fx20.Drawing renderer = (CftDrawing.Fx20.Drawing)(object)EvvoDex.Core.Common.Drawing.Instance;
            ((EvvoDex.Core.Common.Drawing)renderer).BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

            double rx = this.RadiusSize.Width;
            double ry = this.RadiusSize.Height;
            // Rounded corners are drawn only when both radii are non-zero; a RadiusSize of 5 by 0
            // draws a plain rectangle.
            if (rx != 0 && ry != 0)
            {
                renderer.DrawRoundRectangle(this.Fill, this.Stroke, this.Bounds, rx, ry, this.FieldNames, this.FieldDatas);
            }
            else
            {
                renderer.DrawRectangle(this.Fill, this.Stroke, this.Bounds, this.FieldNames, this.FieldDatas);
            }

            ((EvvoDex.Core.Common.Drawing)renderer).EndDraw();
        }

        /// <summary>BitmapData取得情報</summary>
        /// <param name="imageTarget">method</param>
        /// <returns>内容</returns>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // Returns the first entry for imageTarget. When there is none, an entry with only
            // Target set is appended and returned, so a lookup can grow the list.
            foreach (ImageSourceParam t in ImgParam)
            {
                if (t.Target == imageTarget)
                {
                    return t;
                }
            }
            ImageSourceParam strThumbData = new ImageSourceParam();
            strThumbData.Target = imageTarget;
            ImgParam.Add(strThumbData);
            return strThumbData;
        }

        /// <summary>BitmapData取得情報更新</summary>
        /// <param name="strThumb">strThumb</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Replaces the first entry with the same Target in place, otherwise appends, so after
            // the call the list holds an entry for that Target.
            for (int i = 0; i < ImgParam.Count; i++)
            {
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            ImgParam.Add(strThumb);
        }
        #endregion

    }
}
