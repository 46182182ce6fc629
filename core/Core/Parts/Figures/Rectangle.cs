/*
 * Draws a plain or round-cornered rectangle that fills the part's bounds. The corner radii are
 * held as percentages of half the width and half the height, so they scale with the bounds.
 * RadiusSize converts between those percentages and part units. DrawShape uses the converted size
 * to choose between a round and a square rectangle. Every radius set through a property passes
 * through Clamp.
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
	/// 矩形 (角丸を含む) です。角の半径は幅・高さの半分に対する百分率で持ちます。
	/// </summary>
	[Serializable]
	public class Rectangle : Figure
	{
		private double _radiusX = 0;
		private double _radiusY = 0;

		/// <summary>
		/// Rectangle クラスの新しいインスタンスを初期化します。
		/// </summary>
		public Rectangle()
		{
		}

		/// <summary>
		/// 指定した矩形のコピーを表す新しいインスタンスを初期化します。
		/// </summary>
		protected Rectangle(Rectangle source)
			: base(source)
		{
			_radiusX = source._radiusX;
			_radiusY = source._radiusY;
		}

		/// <summary>
		/// シリアル化したデータから新しいインスタンスを初期化します。
		/// </summary>
		protected Rectangle(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_radiusX = info.GetDouble("Rectangle_RadiusX");
			_radiusY = info.GetDouble("Rectangle_RadiusY");
		}

		/// <summary>
		/// 横の角の半径 (幅の半分に対する %) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double RadiusX
		{
			get { return _radiusX; }
			set
			{
				value = Clamp(value);
				if (value != _radiusX)
				{
					BeginUpdate();
					_radiusX = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 縦の角の半径 (高さの半分に対する %) を取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual double RadiusY
		{
			get { return _radiusY; }
			set
			{
				value = Clamp(value);
				if (value != _radiusY)
				{
					BeginUpdate();
					_radiusY = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 角の半径をパーツの単位で取得または設定します。
		/// </summary>
		[Browsable(false)]
		public virtual SizeD RadiusSize
		{
			get
			{
				RectD bounds = this.Bounds;
				// Example: bounds 40 wide with RadiusX 50 give 40 / 2 * 50 / 100 = 10 units. Abs
				// keeps the result positive for bounds with a negative width.
				return new SizeD(Math.Abs(bounds.Width) / 2 * _radiusX / 100, Math.Abs(bounds.Height) / 2 * _radiusY / 100);
			}
			set
			{
				RectD bounds = this.Bounds;
				double halfWidth = Math.Abs(bounds.Width) / 2;
				double halfHeight = Math.Abs(bounds.Height) / 2;
				BeginUpdate();
				// This inverts the getter: a 10-unit width on 40-wide bounds gives 10 / 20 * 100 =
				// 50 percent. A zero extent yields 0 instead of a division by zero. The RadiusX
				// setter then clamps the percentage, so the stored radius can differ from the
				// requested size.
				this.RadiusX = halfWidth == 0 ? 0 : value.Width / halfWidth * 100;
				this.RadiusY = halfHeight == 0 ? 0 : value.Height / halfHeight * 100;
				EndUpdate(true);
			}
		}

		private static double Clamp(double value)
		{
			// NaN is mapped to 0 because Math.Max and Math.Min return NaN when either argument is
			// NaN, so NaN would pass straight through the clamp.
			if (double.IsNaN(value))
			{
				return 0;
			}
			return Math.Max(ConfigSettings.Figures.Rectangle.MinimumRadius, Math.Min(ConfigSettings.Figures.Rectangle.MaximumRadius, value));
		}

		/// <summary>
		/// このパーツの複製を作成します。
		/// </summary>
		public override PartsBase Clone()
		{
			return new Rectangle(this);
		}

		/// <summary>
		/// 指定した矩形の内容をこの矩形へ写します。
		/// </summary>
		public override void Copy(object sender)
		{
			Rectangle source = sender as Rectangle;
			if (source == null)
			{
				throw new InvalidCastException();
			}
			BeginUpdate();
			base.Copy(source);
			this.RadiusX = source.RadiusX;
			this.RadiusY = source.RadiusY;
			EndUpdate(true);
		}

		/// <summary>
		/// 矩形を描きます。半径がどちらも 0 でなければ角丸にします。
		/// </summary>
		protected override void DrawShape(Drawing drawing, Brush fill, Pen stroke)
		{
			SizeD radius = this.RadiusSize;
			// Bounds with zero width or height give a zero radius size here even when the
			// percentages are nonzero, so such bounds are drawn with square corners.
			if (radius.Width != 0 && radius.Height != 0)
			{
				drawing.DrawRoundRectangle(fill, stroke, this.Bounds, radius.Width, radius.Height);
			}
			else
			{
				drawing.DrawRectangle(fill, stroke, this.Bounds);
			}
		}

		/// <summary>
		/// シリアル化のためのデータを設定します。
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Rectangle_RadiusX", _radiusX);
			info.AddValue("Rectangle_RadiusY", _radiusY);
		}
	}
}
