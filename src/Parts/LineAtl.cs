/*
 * Defines an open line part that carries field names and field data alongside its points and hands
 * them to the Fx20 drawing singleton when rendered. It also keeps a list of ImageSourceParam
 * entries keyed by ImageTarget; GetThumbInfo finds or creates an entry, and ReplaceThumbInfo
 * overwrites or appends one. Clone goes through a copy constructor that shallow-copies the two
 * ArrayLists and passes each image entry through Cone. Serialization adds only the image list to
 * what the Line base writes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel;
using EvvoDex.Core;
using EvvoDex.Core.Parts;
using EvvoDex.Template;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.CftDrawing.Fx20;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// LineAtl の概要の説明です。
	/// </summary>
	[Serializable]
	public class LineAtl : Line
	{
		#region 定数定義
		#endregion
		#region インスタンス変数

		private string _columnname = String.Empty; //対象とするフィールド名
		private ArrayList _fieldNames;
        private ArrayList _fieldDatas;
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();

		#endregion

		#region プロパティ
		[Browsable(false)]
		public virtual string ColumnName 
		{
			get{return this._columnname;}
			set{this._columnname = value;}
		}

        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return this._fieldNames; }
            set { this._fieldNames = value; }
        }
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return this._fieldDatas; }
            set { this._fieldDatas = value; }
        }

        /// <summary>
        /// 画像表示品質のプロパティ
        /// </summary>
        public ThumbnailQuality ViewQuality
        {
            get { return this.viewQuality; }
            set { this.viewQuality = value; }
        }

        /// <summary>
        /// 画像表示情報のプロパティ
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get { return this.strThumbInfo; }
            set { this.strThumbInfo = value; }
        }

		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LineAtl()
		{
			// 閉じた線では無い
			Closed = false;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <returns></returns>
		protected LineAtl(LineAtl source) : base(source)
		{
            this._columnname = source._columnname;
            this.viewQuality = source.viewQuality;
            // ArrayList.Clone is shallow: the copy gets its own list, but the elements are shared
            // with the source.
            this._fieldNames = source._fieldNames == null ? null : (ArrayList)source._fieldNames.Clone();
            this._fieldDatas = source._fieldDatas == null ? null : (ArrayList)source._fieldDatas.Clone();
            //画像情報の複製（さらに下位へ複製するので近い中身も含めて複製する）
            if (ImgParam != null)
            {
                // The field initializer has already given this instance an empty list. Each source
                // entry is then passed through Cone, so the clone holds the returned objects
                // rather than the source's own entries.
                ImgParam.Clear();
                foreach (ImageSourceParam strThumb in source.ImgParam)
                {
                    ImgParam.Add(strThumb.Cone());
                }
            }
        }
        /// <summary>
        /// シリアライズのコンストラクタです。
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LineAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Any failure while reading ImgParam falls through to the catch and leaves an empty
            // list. Examples are a missing key in data saved without it, or a null array rejected
            // by AddRange.
            try
            {
                //画像情報の復元
                if (ImgParam != null)
                {
                    ImgParam.Clear();
                }
                else
                {
                    ImgParam = new List<ImageSourceParam>();
                }
                ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImgParam", typeof(ImageSourceParam[])));
            }
            catch
            {
                //すでに情報を取得できていない場合は改めて初期化しておく。
                ImgParam = new List<ImageSourceParam>();
            }
        }
		#endregion

		#region クローンメソッド
		/// <summary>
		/// クローンの作成
		/// </summary>
		public override PartsBase Clone()
		{
			// The copy is returned as PartsBase, so callers that need LineAtl members must cast it
			// back.
			return new LineAtl(this);	// copy constructor を呼ぶ
		}
		#endregion

		#region シリアライズメンバ
		/// <summary>
		/// GetObjectData(シリアライズ時の処理)
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only ImgParam is added by this class. A loaded part therefore has an empty
			// ColumnName, null FieldNames and FieldDatas, and ViewQuality Default.
			info.AddValue("ImgParam",this.ImgParam.ToArray());

			base.GetObjectData(info, context);
		}
		#endregion

		#region 描画
		/// <summary>
		/// Renderメソッド　LineAtlを描画
		/// </summary>
		/// <param name="g">描画オブジェクト</param>
		public override void Render(object drawingObject)
		{
			// Temporary parts take the RenderTemporary path and skip the field data entirely.
			if(Temporary)
			{
				RenderTemporary(drawingObject);
				return;
			}

			// The shared Drawing.Instance is cast to the Fx20 Drawing type for its DrawLines
			// overload with field names and data. The cast throws InvalidCastException if another
			// drawing type is installed.
			CftDrawing.Fx20.Drawing drawing = (CftDrawing.Fx20.Drawing)EvvoDex.Core.Common.Drawing.Instance;
			drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

			// DrawLines runs between BeginDraw, which receives the unit, render matrix and
			// opacity, and EndDraw.
			drawing.DrawLines(null, Stroke, Bounds, Points,FieldNames,FieldDatas);

			drawing.EndDraw();
		}
        #endregion
        #region 画像情報
        /// <summary>
        /// 画像情報の取得
        /// 　無い場合は新規に作成する
        /// </summary>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            //パーツの対象にあわせた情報の取得
            foreach (ImageSourceParam imageInfo in ImgParam)
            {
                // The first entry with a matching target wins, so a later entry with the same
                // target is never returned here.
                if (imageInfo.Target == imageTarget) return imageInfo;
            }
            //情報が取れなかったので新規作成しておく
            ImageSourceParam newImageInfo = new ImageSourceParam();
            newImageInfo.Target = imageTarget;
            // The new entry is appended to ImgParam, so a second call with the same target returns
            // this same object.
            ImgParam.Add(newImageInfo);

            return newImageInfo;
        }

        /// <summary>
        /// 画像情報の更新
        /// </summary>
        /// <param name="strThumb"></param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            //情報を検索して該当の情報の入れ替え
            for (int i = 0; i < ImgParam.Count; i++)
            {
                // Only the first matching entry is overwritten. If none matches, the entry is
                // appended, so each call adds at most one item.
                if (strThumb.Target == ImgParam[i].Target)
                {
                    ImgParam[i] = strThumb;
                    return;
                }
            }
            //情報がなかった場合は新規に入れておく
            ImgParam.Add(strThumb);
        }
        #endregion

    }
}
