/*
 * Models a rectangular background part that draws its Fill brush over its bounds and keeps image
 * parameters for each target in ImgParam. The Fill setter moves the part's Changing,
 * ChangingCancel and Changed handlers from the old brush to the new one, so edits to the brush
 * reach the part's own update handling. The copy constructor (used by Clone) and Copy both clone
 * Fill and each image entry rather than sharing them. Serialization adds a version, Fill and the
 * image list to the base data, and reading checks that version before restoring them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using ObjectChangeEventHandler = System.EventHandler;

namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// 背景パーツを表します。
	/// </summary>
	[Serializable()]
	public class BackGround : PartsBase
	{

		/// <summary>
		/// Starts as a transparent solid brush whose events the constructor hooks, so Fill is never
		/// null.
		/// </summary>
		private Brush _fill = new SolidBrush(Colors.Transparent);
		private ArrayList _fieldNames;
		private ArrayList _fieldDatas;
		private string _columnname = string.Empty;

		/// <summary>
		/// プロパティパレットに表示しない
		/// </summary>
		[Browsable(false)]
		public Core.Common.Brush Fill
		{
			get { return _fill; }
			set
			{

				// A null brush throws ArgumentNullException, and assigning the brush already held
				// does nothing, which avoids an update cycle and a double subscription.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				if (value != _fill)
				{
					// The swap runs between BeginUpdate and EndUpdate(true), so the handler
					// rewiring and the new brush are reported as one change.
					BeginUpdate();

					// Detaching from the old brush stops its later edits from still raising events
					// on this part.
					_fill.Changing -= new ObjectChangeEventHandler(Changing_EventHandler);
					_fill.ChangingCancel -= new ObjectChangeEventHandler(ChangingCancel_EventHandler);
					_fill.Changed -= new ObjectChangeEventHandler(Changed_EventHandler);

					_fill = value;

					_fill.Changing += new ObjectChangeEventHandler(Changing_EventHandler);
					_fill.ChangingCancel += new ObjectChangeEventHandler(ChangingCancel_EventHandler);
					_fill.Changed += new ObjectChangeEventHandler(Changed_EventHandler);

					EndUpdate(true);
				}

			}
		}
		
		/// <summary>
		/// プロパティパレットに表示しない
		/// </summary>
		[Browsable(false)]
		public virtual string ColumnName
		{
			get { return _columnname; }
			set
			{
				_columnname = value;
			}
		}
		

		/// <summary>
		/// プロパティパレットに表示しない
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldNames
		{
			get { return _fieldNames; }
			set
			{
				_fieldNames = value;
			}
		}
		
		
		/// <summary>
		/// プロパティパレットに表示しない
		/// </summary>
		[Browsable(false)]
		public virtual ArrayList FieldDatas
		{
			get { return _fieldDatas; }
			set
			{
				_fieldDatas = value;
			}
		}
		

		public ThumbnailQuality ViewQuality
		{
			get { return viewQuality; }
			set
			{
				viewQuality = value;
			}
		}
		

		private ThumbnailQuality viewQuality = ThumbnailQuality.Default;

		/// <summary>
		/// プロパティパレットに表示しない
		/// </summary>
		[Browsable(false)]
		public List<ImageSourceParam> ImgParam
		{
			get { return strThumbInfo; }
			set { strThumbInfo = value; }
		}
		private List<ImageSourceParam> strThumbInfo = new List<ImageSourceParam>();


		/// <summary>
		/// Hooks the default brush the same way the Fill setter hooks a newly assigned one.
		/// </summary>
		public BackGround()
		{

			_fill.Changing += new ObjectChangeEventHandler(Changing_EventHandler);
			_fill.ChangingCancel += new ObjectChangeEventHandler(ChangingCancel_EventHandler);
			_fill.Changed += new ObjectChangeEventHandler(Changed_EventHandler);
		}

		protected BackGround(BackGround source)
			: base((PartsBase)source)
		{

			// Assigning through Fill rewires the event handlers to the cloned brush.
			Fill = source.Fill.Clone();
			ViewQuality = source.ViewQuality;
			ColumnName = source.ColumnName;
			// ArrayList.Clone gives a new list that holds the same element objects, and a null
			// list stays null.
			FieldNames = source.FieldNames == null ? null : (ArrayList)source.FieldNames.Clone();
			FieldDatas = source.FieldDatas == null ? null : (ArrayList)source.FieldDatas.Clone();
			if (ImgParam != null)
			{
				// Replaces the list's contents with a Cone copy of each source entry, so the two
				// parts share no entries.
				this.ImgParam.Clear();

				foreach (ImageSourceParam sp in source.ImgParam)
				{
					this.ImgParam.Add(sp.Cone());
				}
			}
		}


		/// <summary>
		/// パーツのインスタンスのクローンを生成します。
		/// </summary>
		/// <returns>生成されたクローン。</returns>
		public override PartsBase Clone()
		{
			return new BackGround(this);
		}

		public override void Copy(object sender)
		{
			BackGround backGround = sender as BackGround;

			// A null sender also ends up here, because the as cast yields null.
			if (backGround == null)
			{
				throw new InvalidCastException();
			}

			BeginUpdate();

			// Base state is copied first, inside the same update bracket as Fill and ImgParam.
			base.Copy(backGround);

			Fill = backGround.Fill.Clone();
			// As in the copy constructor, each source entry is copied with Cone into a new list,
			// so the two parts never share the list or its entries.
			List<ImageSourceParam> imgParam = null;
			if (backGround.ImgParam != null)
			{
				imgParam = new List<ImageSourceParam>();
				foreach (ImageSourceParam sp in backGround.ImgParam)
				{
					imgParam.Add(sp.Cone());
				}
			}
			this.ImgParam = imgParam;

			EndUpdate(false);
		}

		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}


		protected BackGround(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The version is read first, and data below 1.0 keeps only the base state and the
			// default brush.
			Version version = (System.Version)info.GetValue("BackGround_Version", typeof(Version));

			if (version >= new Version(1, 0))
			{
				Fill = (Core.Common.Brush)info.GetValue("Fill", typeof(Core.Common.Brush));

				// If the ImageParam entry is missing or can't be read, the catch leaves an empty
				// list instead of failing the whole load.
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
					this.ImgParam.AddRange((ImageSourceParam[])info.GetValue("ImageParam", typeof(ImageSourceParam[])));
				}
				catch
				{
					ImgParam = new List<ImageSourceParam>();
					
				}
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("BackGround_Version", CurrentVersion);
			info.AddValue("Fill", Fill);
			// The list is stored as an array, which matches the ImageSourceParam[] type read back
			// by the serialization constructor.
			info.AddValue("ImageParam", ImgParam.ToArray());
		}

		/// <summary>
		/// パーツを描画する
		/// </summary>
		/// <param name="drawingObject"></param>
		public override void Render(object drawingObject)
		{
			// A brush of type None draws nothing, so the whole drawing bracket is skipped.
			if (this.Fill.Type != BrushType.None)
			{
				EvvoDex.Template.CftDrawing.Fx20.Drawing drawing = (EvvoDex.Template.CftDrawing.Fx20.Drawing)Drawing.Instance;

				// Drawing uses the part's unit, render matrix and opacity, and a transparent pen
				// so that only the fill shows; FieldNames and FieldDatas are passed to
				// DrawRectangle unchanged.
				drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

				// 線無し
				Pen pen = Pens.Transparent;

				// パーツを透過度を考慮して設定して描画する。
				drawing.DrawRectangle(this.Fill, pen, this.Bounds, FieldNames, FieldDatas);

				// パーツの描画を完了する。
				drawing.EndDraw();
			}
		}


		/// <summary>
		/// イメージの情報を取得(なければ作る)
		/// </summary>
		internal ImageSourceParam GetThumbInfo(ImageTarget imageTarget)
		{
			// Returns the first entry whose Target matches; otherwise it creates an entry with
			// only Target set, appends it and returns it, so a second call with that target
			// returns the same object.
			foreach (ImageSourceParam sp in ImgParam)
			{
				if (sp.Target == imageTarget)
				{
					return sp;
				}
			}

			ImageSourceParam strInfo = new ImageSourceParam();
			strInfo.Target = imageTarget;
			this.ImgParam.Add(strInfo);
			return strInfo;
		}

		/// <summary>
		/// 情報を更新
		/// </summary>
		/// <param name="strThumb"></param>
		internal void ReplaceThumbInfo(ImageSourceParam strThumb)
		{
			for (int i = 0; i < this.ImgParam.Count; i++)
			{
				// Replaces the first entry with the same Target and stops, or appends the new
				// entry if none matches: replacing target A in [A, B] leaves two entries, while
				// target C gives three.
				if (strThumb.Target == this.ImgParam[i].Target)
				{
					this.ImgParam[i] = strThumb;
					return;
				}
			}
			this.ImgParam.Add(strThumb);
		}
	
	}
}
