/*
 * A serializable poly-Bézier figure part. Beyond what PolyBezier keeps, it carries a column name,
 * database field name and field data lists, a thumbnail quality and a list of image source
 * parameters keyed by target. Rendering draws the curve through the shared Drawing instance and
 * hands it the field lists, filling only when the figure is closed. Copying and deserialization
 * fill a list object that belongs to the new part, never the source's list. GetThumbInfo and
 * ReplaceThumbInfo treat that list as one entry per ImageTarget, acting on the first match. A
 * small read-only barcode input holder sits beside the class.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Library.Image;
using EvvoDex.Library.ExpressionParser;
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

using Drawing = EvvoDex.Template.CftDrawing.Fx20.Drawing;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// Clone goes through the protected copy constructor, and serialization adds one key of its own
	/// on top of the base class data.
	/// </summary>
	[Serializable]
	public class PolyBezierAtl : PolyBezier
	{
		/// <summary>
		/// Passed unchanged to DrawBeziers along with the points on each render. The copy
		/// constructor gives the copy its own ArrayList via Clone, whose elements are still the
		/// same objects, and a null list stays null.
		/// </summary>
		private ArrayList _fieldNames;
		private ArrayList _fieldDatas;

		/// <summary>
		/// カラム名を取得または設定します。
		/// </summary>
		[Browsable( false )]
		public virtual string ColumnName
		{
			get
			{
				return _columnname;
			}
			set
			{
				_columnname = value;
			}
		}

		/// <summary>
		/// データベースのフィールド名リストを取得または設定します。
		/// </summary>
		[Browsable( false )]
		public virtual ArrayList FieldNames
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

		/// <summary>
		/// データベースのフィールドデータリストを取得または設定します。
		/// </summary>
		[Browsable( false )]
		public virtual ArrayList FieldDatas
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
        private string _columnname = string.Empty;

        /// <summary>
        /// サムネイルイメージの画質。
        /// </summary>
        public ThumbnailQuality ViewQuality
        {
            get
            {
                return this.viewQuality;
            }
            set
            {
                this.viewQuality = value;
            }
        }

        /// <summary>
        /// ユーザーパラメータ-
        /// 画像パス名
        /// </summary>
        [Browsable(false)]
        public List<ImageSourceParam> ImgParam
        {
            get
            {
                return this.strThumbInfo;
            }
            set
            {
                this.strThumbInfo = value;
            }
        }
        private ThumbnailQuality viewQuality = ThumbnailQuality.Default;
        /// <summary>
        /// Starts as an empty list, so the constructors and GetThumbInfo can use it without a null
        /// check unless null is assigned through ImgParam.
        /// </summary>
        private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();
		/* フィールドパーツのメソッド    */
		#region PolyBezierAtl メソッド

		/// <summary>
		/// PolyBezierクラスの新しいインスタンスを初期化します。
		/// </summary>
		public PolyBezierAtl()
		{
			// Takes the initial open or closed state from the figure configuration, which Render
			// later uses to decide whether to fill.
			Closed = EvvoDex.Core.Parts.ConfigSettings.Figures.PolyBezier.DefaultClosed;
		}

		/// <summary>
		/// 指定したPolyBezierのコピーを表すPolyBezierクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="source">コピー元のパーツ。</param>
		protected PolyBezierAtl( PolyBezierAtl source )
			: base( source )
		{
			this._columnname = source._columnname;
			this.viewQuality = source.viewQuality;
			this._fieldNames = source._fieldNames == null ? null : (ArrayList)source._fieldNames.Clone();
			this._fieldDatas = source._fieldDatas == null ? null : (ArrayList)source._fieldDatas.Clone();
            // ImgParam here is the copy's own list from the field initializer. Clearing it and
            // adding the result of Cone for every source entry means later edits to the copy's
            // list leave the source's list as it was.
            if (ImgParam!=null)
            {
                this.ImgParam.Clear();
                foreach (ImageSourceParam p in source.ImgParam)
                {
                    this.ImgParam.Add(p.Cone());
                }
            }
		}

		/// <summary>
		/// Serializationを指定した情報を使用して、PolyBezierの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">Serializationを実装しているオブジェクトに必要な情報が格納されているSerializationInfo。</param>
		/// <param name="context">転送元または転送先を特定するStreamingContext。</param>
		protected PolyBezierAtl( SerializationInfo info,
			StreamingContext context )
			: base( info,
			context )
		{
            // Only the image parameters are read here; the other members of this class keep their
            // field initializers after deserialization.
            try
            {
                if (ImgParam != null)
                {
                    this.ImgParam.Clear();
                }
                else
                {
                    this.ImgParam = new List<ImageSourceParam>();
                }
                // The key must match the one written in GetObjectData; GetValue throws when the
                // key is absent, for example in data saved without it.
                this.ImgParam.AddRange(
                        (ImageSourceParam[])info.GetValue("ImageParam",
                        typeof(ImageSourceParam[])));
            }
            catch
            {
                // Any failure while reading, including a missing key or a failed cast, leaves an
                // empty list instead of stopping deserialization.
                this.ImgParam = new List<ImageSourceParam>();
            }
		}

		/// <summary>
		/// 現在のオブジェクトの完全なコピーを表す新しいオブジェクトを生成します。
		/// </summary>
		/// <returns>このインスタンスのコピーであるオブジェクト。</returns>
		public override PartsBase Clone()
		{
			return new PolyBezierAtl( this );
		}

		/// <summary>
		/// Serializeを実装するオブジェクトを指定した情報を使用して、PolyBezierAtlの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">Serializationを実装しているオブジェクトに必要な情報が格納されているSerializationInfo。</param>
		/// <param name="context">転送元または転送先を特定するStreamingContext。</param>
		public override void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
            // ToArray stores a snapshot array under the same key the serialization constructor
            // reads back.
            info.AddValue("ImageParam", this.ImgParam.ToArray());
			base.GetObjectData( info,
				context );
		}

		/// <summary>
		/// 指定したオブジェクトにオブジェクトを描画します。
		/// </summary>
		/// <param name="drawingObject">描画に使用するオブジェクト。</param>
		public override void Render( object drawingObject )
		{
			// 点列数
			if ( Points.Count < MinimumPointCount )
			{
				// Below MinimumPointCount nothing is drawn and BeginDraw is never called.
				return;
			}

			// 作成中の描画
			if ( Temporary )
			{
				// A part still being created is drawn by RenderTemporary and skips the drawing
				// below.
				RenderTemporary( drawingObject );
				return;
			}

			// 枠を閉じる図形を描画
			Core.Common.Brush brush = null;
			// An open figure passes a null brush, so only the stroke is drawn; a closed one is
			// filled with Fill.
			if ( Closed )
			{
				brush = Fill;
			}
			Drawing drawing = (Drawing)Drawing.Instance;
            // BeginDraw and EndDraw bracket the draw call so the unit, render matrix and opacity
            // apply to it.
            drawing.BeginDraw(drawingObject,
                Unit,
                RenderMatrix,
                Opacity);

            // The field names and data go along with the points, so a null list reaches
            // DrawBeziers as null.
            drawing.DrawBeziers(brush,
				Stroke,
				Bounds,
				Points,
				FieldNames,
				FieldDatas);
			drawing.EndDraw();
		}

        /// <summary>
        /// 指定した対象の画像パラメータを返します。存在しない場合は新たに追加します。
        /// </summary>
        /// <param name="imageTarget">画像の対象</param>
        internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
        {
            // Returns the first entry whose Target matches. A miss appends a new entry, so even a
            // lookup changes the list.
            foreach (ImageSourceParam p in this.ImgParam)
            {
                if (p.Target == imageTarget)
                {
                    return p;
                }
            }
            ImageSourceParam thumb = new ImageSourceParam();
            thumb.Target = imageTarget;

            this.ImgParam.Add(thumb);
            return thumb;
        }

		/// <summary>
		/// 同じ対象の画像パラメータを置き換えます。存在しない場合は追加します。
		/// </summary>
		/// <param name="strThumb">画像パラメータ</param>
        internal void ReplaceThumbInfo(ImageSourceParam strThumb)
        {
            // Replaces only the first match by position; any later entries with the same Target
            // stay as they are.
            for (int i = 0; i < this.ImgParam.Count; i++)
            {
                if (strThumb.Target == this.ImgParam[i].Target)
                {
                    this.ImgParam[i] = strThumb;
                    return;
                }
            }
            this.ImgParam.Add(strThumb);
        }
		#endregion
	}

    /// <summary>
    /// Read-only holder for a barcode's allowed code length range and whether only digits are
    /// accepted. The constructor stores the three values as given, with no range check.
    /// </summary>
    public class BarcodeIputInfo
    {
        public readonly int minCodeLen;
        public readonly int maxCodeLen;
        public readonly bool numericOnly;

        public BarcodeIputInfo(int _minCodeLen, int _maxCodeLen, bool _numerciOnly)
        {
            this.minCodeLen = _minCodeLen;
            this.maxCodeLen = _maxCodeLen;
            this.numericOnly = _numerciOnly;
        }
    }


}
