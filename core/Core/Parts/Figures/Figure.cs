/*
 * Base part for shapes that have a fill brush and a stroke pen. It subscribes to each attribute's
 * Changed event, so editing a brush or pen in place counts as a change to the part. Every
 * constructor and both property setters keep that subscription matched to the current objects.
 * Render prepares the shared Drawing instance with the part's unit, matrix and opacity, then calls
 * DrawShape once; subclasses override DrawShape to draw their own geometry. The fill is passed to
 * DrawShape only while Closed is true.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
	using Drawing = EvvoDex.Core.Common.Drawing;

	/// <summary>
	/// 塗りと線を持つ図形の基本クラスです。
	/// </summary>
	[Serializable]
	public class Figure : PartsBase
	{
		private Brush _fill;
		private Pen _stroke;

		/// <summary>
		/// Figure クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Figure()
		{
			// New figures start with a transparent fill and a black pen 1 point wide.
			_fill = Brushes.Transparent;
			_stroke = new Pen(Brushes.Black, UnitType.Point, 1);
			this.AttachAttributes();
		}

		/// <summary>
		/// 指定した図形のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Figure(Figure source)
			: base(source)
		{
			// The brush and pen are cloned so that the copy and the source each hold their own.
			// Otherwise a Changed event on a shared object would reach both parts.
			_fill = source._fill == null ? null : source._fill.Clone();
			_stroke = source._stroke == null ? null : source._stroke.Clone();
			this.AttachAttributes();
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Figure(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_fill = (Brush)info.GetValue("Figure_Fill", typeof(Brush));
			_stroke = (Pen)info.GetValue("Figure_Stroke", typeof(Pen));
			// Deserialized brushes and pens need their Changed handlers wired here, just as in the
			// other constructors.
			this.AttachAttributes();
		}

		#region プロパティ

		/// <summary>
		/// 塗りを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual Brush Fill
		{
			get { return _fill; }
			set
			{
				// This is a reference comparison, so assigning an equal but different brush still
				// counts as a change.
				if (value != _fill)
				{
					BeginUpdate();
					// The handler is detached from the old brush before it is replaced, so later
					// edits to that brush no longer mark this figure as changed.
					this.DetachAttributes();
					_fill = value;
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 線を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual Pen Stroke
		{
			get { return _stroke; }
			set
			{
				if (value != _stroke)
				{
					BeginUpdate();
					this.DetachAttributes();
					_stroke = value;
					this.AttachAttributes();
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 閉じた図形かどうか (塗りを使うかどうか) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual bool Closed
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// 大きさを取得または設定します。左上の位置は変わりません。
		/// </summary>
		[Browsable(false)]
		public virtual SizeD Size
		{
			get { return this.Bounds.Size; }
			set
			{
				RectD bounds = this.Bounds;
				if (value != bounds.Size)
				{
					BeginUpdate();
					// Keeps Location and replaces only the size. Subclasses such as PointBase
					// rescale their content in SetBoundsCore.
					this.SetBoundsCore(new RectD(bounds.Location, value));
					EndUpdate(true);
				}
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Figure(this);
		}

		/// <summary>
		/// 指定した図形の内容をこの図形へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			Figure source = sender as Figure;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			// Clones are assigned so that the target does not share brush or pen objects with the
			// source.
			this.Fill = source.Fill == null ? null : source.Fill.Clone();
			this.Stroke = source.Stroke == null ? null : source.Stroke.Clone();
			EndUpdate(true);
		}

		/// <summary>
		/// 図形を描画します。
		/// </summary>
		public override void Render(object drawingObject)
		{
			// A temporary part uses the dashed preview instead of its own fill and pen.
			if (this.Temporary)
			{
				this.RenderTemporary(drawingObject);
				return;
			}
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			// Open figures get no fill even when a brush is set.
			this.DrawShape(drawing, this.Closed ? this.Fill : null, this.Stroke);
			drawing.EndDraw();
		}

		/// <summary>
		/// 編集中の仮表示として、塗りなしの細い点線で図形を描画します。
		/// </summary>
		public virtual void RenderTemporary(object drawingObject)
		{
			// The preview pen is 1 pixel wide whatever the part's unit, so it looks the same at
			// any zoom or unit.
			Pen pen = Pens.Black;
			pen.Unit = UnitType.Pixel;
			pen.Width = 1;
			pen.DashStyle = DashStyle.Dash;
			Drawing drawing = Drawing.Instance;
			drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
			this.DrawShape(drawing, null, pen);
			drawing.EndDraw();
		}

		/// <summary>
		/// BeginDraw 済みの描画オブジェクトに図形の形を一回の描画で描きます。
		/// </summary>
		protected virtual void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			// The base figure is a rectangle filling its bounds.
			drawing.DrawRectangle(fill, stroke, this.Bounds);
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Figure_Fill", _fill);
			info.AddValue("Figure_Stroke", _stroke);
		}

		/// <summary>
		/// Null attributes are allowed and are simply skipped.
		/// </summary>
		private void AttachAttributes()
		{
			if (_fill != null)
			{
				_fill.Changed += this.Changed_EventHandler;
			}
			if (_stroke != null)
			{
				_stroke.Changed += this.Changed_EventHandler;
			}
		}

		private void DetachAttributes()
		{
			if (_fill != null)
			{
				_fill.Changed -= this.Changed_EventHandler;
			}
			if (_stroke != null)
			{
				_stroke.Changed -= this.Changed_EventHandler;
			}
		}

		#endregion
	}
}
