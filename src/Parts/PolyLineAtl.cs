using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Template.CftDrawing.Fx20;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// Represents a polyline.
	/// </summary>
	[Serializable]
	public class PolyLineAtl : PolyLine
	{
		#region Public Properties.
		/// <summary>
		/// フィールド名の保存用Collection
		/// </summary>
		private ArrayList _fieldNames;
		/// <summary>
		/// Column name.
		/// </summary>
		[Browsable(false)]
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
		/// フィールド値の保存用Collection
		/// </summary>
		private ArrayList _fieldDatas;

		/// <summary>
		/// フィールド名用Collection
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldNames
		{
			get
			{
				return _fieldNames;
			}
			set
			{
				_fieldNames=value;
			}
		}

		/// <summary>
		/// フィールド値の保存用Collection
		/// </summary>
		[Browsable(false)]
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

		/// <summary>
		/// Get/sets bounds of the part.
		/// 
		/// X Coordinate of the point will be moved to Location.
		/// </summary>
		[Browsable(false)]
		public override RectD Bounds
		{
			get
			{
				return base.Bounds;
			}
			set
			{
				RectD source = value;

				// Setting bounds equal to the current ones is a no-op and raises no update.
				if (source == base.Bounds) return;

				// Wrapping the Location and Size changes in BeginUpdate/EndUpdate makes them count
				// as one update rather than two.
				BeginUpdate();

				this.Location = source.Location;
				SizeD size = new SizeD(source.Width, source.Height);
				// A width under 0.1 is forced to 0.049, so a purely vertical line still has a size
				// that is not zero; e.g. 0.05 becomes 0.049.
				if (size.Width < 0.1)
				{
					// A negative width is also replaced by 0.049 by this check, not mirrored.
					size.Width = 0.049;
				}
				if (size.Height < 0.1)
				{
					// The same rule as for width, so a purely horizontal line keeps a small height
					// that is not zero.
					size.Height = 0.049;
				}
				this.Size = size;

				// False means no refresh is requested when the update ends.
				EndUpdate(false);
			}
		}

		#region Attribute variable members.

		/// <summary>
		/// Attribute variable member.
		/// </summary>
		private string _columnname = string.Empty;

		/// <summary>
		/// Attribute variable member.
		/// </summary>
		private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

		/// <summary>
		/// Attribute variable member.
		/// </summary>
		private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();
		#endregion

		/// <summary>
		/// Thumbnail Quality
		/// </summary>
		public ThumbnailQuality ViewQuality
		{
			get
			{
				return viewQuality;
			}
			set
			{
				viewQuality = value;
			}
		}

		/// <summary>
		/// イメージ変換情報
		/// </summary>
		[Browsable(false)]
		public List<ImageSourceParam> ImgParam
		{
			get
			{
				return strThumbInfo;
			}
			set
			{
				strThumbInfo = value;
			}
		}
		#endregion

		#region constructors.

		/// <summary>
		/// Constructs new instance of the PolyLine class.
		/// </summary>
		public PolyLineAtl()
		{
			// Only new parts take the configured default; copied and deserialized parts keep
			// Closed from the base class.
			Closed = EvvoDex.Core.Parts.ConfigSettings.Figures.PolyLine.DefaultClosed;
		}

		#endregion

		#region Protected constructors.

		/// <summary>
		/// Protected constructor.
		/// </summary>
		protected PolyLineAtl(PolyLineAtl source) : base(source)
		{
			_columnname = source._columnname;
			viewQuality = source.viewQuality;
			_fieldNames = source._fieldNames == null ? null : (ArrayList)source._fieldNames.Clone();
			_fieldDatas = source._fieldDatas == null ? null : (ArrayList)source._fieldDatas.Clone();
			// ImgParam is the field initializer's list here, so it is cleared and filled with
			// copies, so that the clone never shares entries with the source.
			if (ImgParam != null)
			{
				ImgParam.Clear();
				foreach (ImageSourceParam ist in source.ImgParam)
				{
					// Each entry is copied with Cone so that later edits to the clone do not
					// change the source.
					ImgParam.Add(ist.Cone());
				}
			}
		}

		/// <summary>
		/// Protected deserialization constructor
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization.</param>
		protected PolyLineAtl(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// デシリアライズ時に今の形式で保存されていなかったときの値セット。
			try
			{
				// The field initializer has already run before this body, so the list usually
				// exists and is only cleared.
				if (ImgParam != null)
				{
					ImgParam.Clear();
				}
				else
				{
					ImgParam = new List<ImageSourceParam>();
				}

				// Data saved without "ImageParam" makes GetValue throw, which the catch handles.
				ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImageParam", typeof(ImageSourceParam[])));
			}
			catch 
			{
				// Any failure leaves an empty list rather than entries that were only partly read.
				ImgParam = new List<ImageSourceParam>();
			}
		}

		#endregion

		#region Public methods.
		/// <summary>
		/// Clones this part.
		/// </summary>
		/// <returns>New instance of the part which is exactry same as this instance.</returns>
		public override PartsBase Clone()
		{
			return new PolyLineAtl(this);
		}

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the PartsBase.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key must match the one read back in the deserialization constructor.
			info.AddValue("ImageParam", ImgParam.ToArray());
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Renders this part.
		/// </summary>
		/// <param name="drawingObject">Drawing object to draw this part.</param>
		public override void Render(object drawingObject)
		{
			// Temporary parts are drawn by their own routine and skip the field-aware drawing
			// below.
			if (Temporary)
			{
				RenderTemporary(drawingObject);
				return;
			}

			Brush useFill = null;
			// Only a closed polyline is filled; an open one is drawn with the stroke only.
			if (Closed)
			{
				useFill = Fill;
			}

			// The shared Drawing instance has to be the Fx20 type for DrawLines with field data,
			// otherwise the cast throws.
			EvvoDex.Template.CftDrawing.Fx20.Drawing drawing = (EvvoDex.Template.CftDrawing.Fx20.Drawing)EvvoDex.Core.Common.Drawing.Instance;
			((EvvoDex.Core.Common.Drawing)drawing).BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
			// Field names and values are passed on so the drawing can use bound data for each
			// line.
			drawing.DrawLines(useFill, Stroke, Bounds, Points, FieldNames, FieldDatas);
			((EvvoDex.Core.Common.Drawing)drawing).EndDraw();
		}
		#endregion

		#region other public methods not shared.
		/// <summary>
		/// Thumbnail情報の取得
		/// </summary>
		/// <param name="imageTarget">描画する場所</param>
		/// <returns>返却用Thumbnail情報。戻り地はShallowCopyなのでコード
		/// 内で値を入れ替えることはできません。</returns>
		internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
		{
			// The first entry matching the target is returned, so there should be no more than one
			// per target.
			foreach (ImageSourceParam ist in ImgParam)
			{
				if (ist.Target == imageTarget) return ist;
			}

			// When none is found a default entry is added, so calling this also changes ImgParam.
			ImageSourceParam thumb = new ImageSourceParam();
			thumb.Target = imageTarget;
			ImgParam.Add(thumb);
			return thumb;
		}

		/// <summary>
		/// Thumbnail情報のリプレイス
		/// </summary>
		/// <param name="strThumb">置き換えるThumbnalil情報</param>
		internal void ReplaceThumbInfo(ImageSourceParam strThumb)
		{
			// The entry for the same target is replaced in place, keeping the list order.
			for (int i = 0; i < ImgParam.Count; i++)
			{
				if (strThumb.Target == ImgParam[i].Target)
				{
					ImgParam[i] = strThumb;
					return;
				}
			}
			// When there is no entry for the target, the new one is appended, so each target still
			// has only one.
			ImgParam.Add(strThumb);
		}
		#endregion
	}
}
