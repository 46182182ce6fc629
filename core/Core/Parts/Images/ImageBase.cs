/*
 * Draws a picture inside the part's bounds from three pieces: a source image, an adjustment and
 * border attributes. When the source, the adjustment or AdjustmentSize changes,
 * ImageSource_Changed asks the shared Drawing instance for an adjusted image and caches it. Render
 * prefers the cached image and uses the raw source when there is none. Changed events from the
 * source and the adjustment come back through Attribute_Changed, and the attributes are attached
 * as a child. Each time one of these objects is replaced, the handlers are detached from the old
 * object before being attached to the new one. The cached image is not saved.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Images
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 画像を枠 (Bounds) に描くパーツの基本クラスです。
	/// 画像 (Source) に補正 (Adjustment) を掛けたものを AdjustmentSource に持ちます。
	/// </summary>
	[Serializable]
	public class ImageBase : PartsBase
	{
		private ImageSource _source;
		private ImageAdjustment _adjustment;
		private ImageAttributes _attributes;
		private int _adjustmentSize = 0;
		/// <summary>
		/// Neither the cached image nor the handler is serialized.
		/// </summary>
		[NonSerialized]
		private ImageSource _adjustmentSource;
		[NonSerialized]
		private EventHandler _imageSourceChanged;

		/// <summary>
		/// ImageBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ImageBase()
		{
			_source = new ImageSource();
			_adjustment = new ImageAdjustment();
			_attributes = new ImageAttributes();
			this.AttachAttributes();
		}

		/// <summary>
		/// 指定したパーツのコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected ImageBase(ImageBase source)
			: base(source)
		{
			_source = source._source.Clone();
			_adjustment = source._adjustment.Clone();
			_attributes = source._attributes.Clone();
			_adjustmentSize = source._adjustmentSize;
			// The cached adjusted image is shared with the source part, not cloned.
			_adjustmentSource = source._adjustmentSource;
			this.AttachAttributes();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected ImageBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_source = (ImageSource)info.GetValue("ImageBase_Source", typeof(ImageSource));
			_adjustment = (ImageAdjustment)info.GetValue("ImageBase_Adjustment", typeof(ImageAdjustment));
			_attributes = (ImageAttributes)info.GetValue("ImageBase_Attributes", typeof(ImageAttributes));
			_adjustmentSize = info.GetInt32("ImageBase_AdjustmentSize");
			// The cache stays null until the next change, so Render draws the raw source until
			// then.
			this.AttachAttributes();
		}

		#region プロパティ

		/// <summary>
		/// 画像を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ImageSource Source
		{
			get { return _source; }
			set
			{
				// Null is refused because AttachAttributes and DetachAttributes dereference this
				// object.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				// Compared by reference, so assigning the same object again does nothing.
				if (value != _source)
				{
					BeginUpdate();
					// Detached before the swap so that the old object no longer drives this part.
					this.DetachAttributes();
					_source = value;
					this.AttachAttributes();
					this.ImageSource_Changed(_source, EventArgs.Empty);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 画像の補正 (明るさ、透過色など) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ImageAdjustment Adjustment
		{
			get { return _adjustment; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _adjustment)
				{
					BeginUpdate();
					this.DetachAttributes();
					_adjustment = value;
					this.AttachAttributes();
					// Rebuilds the adjusted image at once from the new adjustment.
					this.ImageSource_Changed(_adjustment, EventArgs.Empty);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 描画の属性 (枠線) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual ImageAttributes Attributes
		{
			get { return _attributes; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				if (value != _attributes)
				{
					BeginUpdate();
					this.DetachAttributes();
					_attributes = value;
					// Only notifies the change; the adjusted image is not rebuilt, since it does
					// not depend on the attributes.
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 補正済みの画像を作るときの大きさの上限 (0 は元の大きさ) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual int AdjustmentSize
		{
			get { return _adjustmentSize; }
			set
			{
				if (value != _adjustmentSize)
				{
					BeginUpdate();
					_adjustmentSize = value;
					this.ImageSource_Changed(this, EventArgs.Empty);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 補正済みの画像 (補正がなければ null) を取得または設定します。保存しません。
		/// </summary>
		[Browsable(false)]
		public virtual ImageSource AdjustmentSource
		{
			get { return _adjustmentSource; }
			set { _adjustmentSource = value; }
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 画像か補正が変わったときに呼ばれます。補正済みの画像を作り直して変更を通知します。
		/// </summary>
		protected virtual void ImageSource_Changed(object sender, EventArgs e)
		{
			Drawing drawing = Drawing.Instance;
			// With no Drawing instance, or a source that cannot be used, the cache is cleared and
			// Render falls back to the raw source.
			if (drawing != null && _source != null && _source.CanUse)
			{
				_adjustmentSource = drawing.GetAdjustmentSource(_source, _adjustment, _adjustmentSize);
			}
			else
			{
				_adjustmentSource = null;
			}
			// Runs inside the caller's BeginUpdate when reached from a setter.
			this.OnChanged(e);
		}

		/// <summary>
		/// このパーツの変更を通知します。
		/// </summary>
		protected void OnChanged(EventArgs e)
		{
			// The change is reported through an otherwise empty BeginUpdate/EndUpdate(true) pair.
			BeginUpdate();
			EndUpdate(true);
		}

		/// <summary>
		/// 画像を描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			// Uses the adjusted image when one exists, otherwise the raw source.
			drawing.DrawImage(this.Bounds, _adjustmentSource ?? _source, _attributes);
			drawing.EndDraw();
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new ImageBase(this);
		}

		/// <summary>
		/// 指定したパーツの内容をこのパーツへ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			ImageBase source = sender as ImageBase;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// Detached before the fields are replaced and attached again afterwards, so events
			// follow the new objects.
			this.DetachAttributes();
			_source = source._source.Clone();
			_adjustment = source._adjustment.Clone();
			_attributes = source._attributes.Clone();
			_adjustmentSize = source._adjustmentSize;
			_adjustmentSource = source._adjustmentSource;
			this.AttachAttributes();
			EndUpdate(true);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ImageBase_Source", _source);
			info.AddValue("ImageBase_Adjustment", _adjustment);
			info.AddValue("ImageBase_Attributes", _attributes);
			info.AddValue("ImageBase_AdjustmentSize", _adjustmentSize);
		}

		/// <summary>
		/// Must be matched by DetachAttributes before the objects are replaced. Attaching twice to
		/// the same objects would subscribe twice.
		/// </summary>
		private void AttachAttributes()
		{
			if (_imageSourceChanged == null)
			{
				_imageSourceChanged = new EventHandler(this.Attribute_Changed);
			}
			_source.Changed += _imageSourceChanged;
			_adjustment.Changed += _imageSourceChanged;
			this.AttachChild(_attributes);
		}

		private void DetachAttributes()
		{
			_source.Changed -= _imageSourceChanged;
			_adjustment.Changed -= _imageSourceChanged;
			this.DetachChild(_attributes);
		}

		private void Attribute_Changed(object sender, EventArgs e)
		{
			// The sender is the source or the adjustment that raised Changed.
			this.ImageSource_Changed(sender, e);
		}

		#endregion
	}
}
