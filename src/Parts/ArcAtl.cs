/*
 * Defines an arc-shaped part that adds table field names and values and a list of per-target image
 * placement entries to the base arc. The copy constructor clones the field lists and the image
 * entries, and the serialization constructor pairs with GetObjectData through the "ImgParam"
 * entry. Render chooses between a full ellipse and an arc, pie or chord, and passes the field
 * lists to every drawing call. GetThumbInfo and ReplaceThumbInfo keep at most one entry per
 * ImageTarget, found by a linear search over ImgParam.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Parts;
using EvvoDex.Template.CftDrawing.Fx20;
using System.Collections.Generic;
using CommonDrawing = EvvoDex.Core.Common.Drawing;
using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// 扇形パーツ
	/// </summary>
	[Serializable]
	public class ArcAtl : Arc 
    {
        #region フィールド
		
		#region インスタンス変数

        private string _columnname = string.Empty;
		private ArrayList _fieldNames; //テーブル項目名
        private ArrayList _fieldDatas; //テーブル項目値
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;//サムネールの品質
        /// <summary>
        /// The field initializer runs before any constructor body, so ImgParam is already a list
        /// when the copy and serialization constructors reach it.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

		#endregion
		#endregion
		#region プロパティ

		#region ユーザー定義プロパティ

        /// <summary>
        ///  項目名を取得または設定します
        /// </summary>                   
        [Browsable(false)]
        public virtual string ColumnName
        {
            get { return this._columnname; }
            set { _columnname = value; }
        }

        /// <summary>
        ///  テーブル項目名を取得または設定します
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }

        /// <summary>
        ///  テーブル項目値を取得または設定します
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }
        public ThumbnailQuality ViewQuality
        {
            get { return this.viewQuality; }
            set { this.viewQuality = value; }
        }
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return this.strThumbInfo; }
            set { this.strThumbInfo = value; }
        }

		#endregion

		#endregion
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ArcAtl() 
        {
			this.Closed = Closed;
		}

		/// <summary>
		/// クローンコンストラクタ
		/// </summary>
		/// <param name="source">コピー元</param>
		protected ArcAtl(ArcAtl source)
			: base(source)
        {
            // These values are copied again after base(source), so the copy does not depend on the
            // base constructor having copied them.
            this.Shape = source.Shape;
            this.StartAngle = source.StartAngle;
            this.EndAngle = source.EndAngle;
            this.IsClockwise = source.IsClockwise;
            this._columnname = source._columnname;
            this.viewQuality = source.viewQuality;
            // ArrayList.Clone gives a shallow copy: the copy gets its own list, but the elements
            // are shared with the source.
            this._fieldNames = source._fieldNames == null ? null : (ArrayList)source._fieldNames.Clone();
            this._fieldDatas = source._fieldDatas == null ? null : (ArrayList)source._fieldDatas.Clone();
            // The list starts out empty, so it is filled with the result of Cone() for each source
            // entry, in the source's order.
            if( ImgParam != null )
            {
                ImgParam.Clear();
                foreach(ImageSourceParam v in source.ImgParam )
                {
                    ImgParam.Add( v.Cone() );
                }
            }
		}

        /// <summary>
        /// Serialize/Deserializeのコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ArcAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Any failure while reading the "ImgParam" entry, including data written without that
            // entry, leaves an empty list rather than stopping deserialization.
            try
            {
                if( ImgParam != null )
                {
                    ImgParam.Clear();
                }else
                {
                    ImgParam = new List<ImageSourceParam>();
                }
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
            }catch
            {
                //シリアル化されていない場合は空のリストにする
                ImgParam = new List<ImageSourceParam>();
            }
            
        }

        #endregion

		#region メソッドOverride

		/// <summary>
		/// シリアル化します
		/// </summary>
		/// <param name="info">シリアル化の中枢となるSerializationInfo オブジェクト</param>
		/// <param name="context">この直列化ストリームの送信先、送信元を表すStreamingContext</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Stored as an array under "ImgParam", the same name and type the serialization
            // constructor reads back.
            info.AddValue("ImgParam", ImgParam.ToArray());
			base.GetObjectData(info, context);
		}

       /// <summary>
		/// クローンを返します
		/// </summary>
		/// <returns></returns>
		public override PartsBase Clone() 
        {
			return new ArcAtl(this);
		}

        /// <summary>
		/// この図形を描画します
		/// </summary>
		/// <param name="drawingObject">描画対象を表すオブジェクト</param>
        public override void Render(object drawingObject)
        {
            // Temporary parts are drawn entirely by the base class, and this method's
            // BeginDraw/EndDraw pair is skipped.
            if (this.Temporary)
            {
                base.RenderTemporary(drawingObject);
                return;
            }
            Drawing drawing = (Drawing)CommonDrawing.Instance;
            ((CommonDrawing)drawing).BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

            Brush fill = null;

            // && binds tighter than ||, so this reads (start 0 and end 0) or width 0 or height 0;
            // for example, angles 0/90 with a height of 0 still take the ellipse branch.
            if (this.StartAngle == 0 && this.EndAngle == 0 || this.Bounds.Width == 0 || this.Bounds.Height == 0)
            {
                // fill is still null here, so the ellipse is drawn with its stroke only, whatever
                // Closed is.
                drawing.DrawEllipse(fill, this.Stroke, this.Bounds, this.FieldNames, this.FieldDatas);
            }
            else
            {
                // Only a closed shape gets the part's Fill; an open shape is drawn with a null
                // brush.
                if (this.Closed)
                {
                    fill = this.Fill;
                }

                switch (this.Shape)
                {
                    case ArcShape.Arc:
                        drawing.DrawArc(fill, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, this.FieldNames, this.FieldDatas);
                        break;
                    case ArcShape.Pie:
                        drawing.DrawPie(fill, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, this.FieldNames, this.FieldDatas);
                        break;
                    case ArcShape.Chord:
                        drawing.DrawChord(fill, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise, this.FieldNames, this.FieldDatas);
                        break;
                    default:
                        // Any ArcShape value other than the three handled ones stops rendering
                        // with this exception.
                        throw new InvalidEnumArgumentException();
                }
            }

            ((CommonDrawing)drawing).EndDraw();
        }
		#endregion
        /// <summary>
        /// 指定した寸法元の相対位置情報を返します。
        /// 指定情報が存在しない場合、新規に作成して内容を初期化して返します
        /// </summary>
        /// <param name="imageTarget">画像を貼り付けるパーツの対象画像ディメンジョン</param>
        /// <returns>相対位置情報</returns>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            //指定された寸法はあるか
            foreach (ImageSourceParam item in ImgParam)
            {
                // The first entry whose Target equals the request is returned as the live object,
                // so changes to it change the stored list.
                if (item.Target == imageTarget)
                {
                    return item;
                }
            }
            //新規作成して初期化
            ImageSourceParam info = new ImageSourceParam();
            info.Target = imageTarget;
            // A lookup that misses adds the new entry to ImgParam, so a later call for the same
            // target finds this same object.
            ImgParam.Add(info);
            return info;
        }

        /// <summary>
        ///    指定した寸法の相対位置情報を設定
        /// </summary>
        /// <param name="strThumb"></param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            //指定された寸法はあるか
            for (int i = 0; i < ImgParam.Count; i++)
            {
                // The first entry with a matching Target is replaced in place, which keeps its
                // position in the list.
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            // When no target matches, the entry is appended, so each target keeps a single entry.
            ImgParam.Add(strThumb);
        }
    }
}
