/*
 * Represents one horizontal or vertical guide line and the position it sits at. It can draw itself
 * in two ways: directly onto a control as a black dashed line at client coordinates, or through
 * the shared Drawing instance in the output unit. In that second path the line takes the guide
 * colour from user settings, or the complement of that colour while overGuide is set. Only the
 * orientation and the document location survive copying and serialization. HitTest matches a point
 * within 2 units of the line across its axis.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using DashStyle = System.Drawing.Drawing2D.DashStyle;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// ガイドラインの機能を提供します。
	/// </summary>
	[Serializable]
	public class GuideBar : ObjectBase
	{
		#region 変数

		private Orientation _orientation;
		/// <summary>
		/// Used only by ClientRender. It is neither copied by the copy constructor nor serialized,
		/// so a clone or a deserialized guide starts at the default point.
		/// </summary>
		private Point _clientLocation;
		private PointF _location;							// ガイド位置
		/// <summary>
		/// Set by the collection's hit test and read by Render to choose the complementary colour.
		/// It is not copied or serialized.
		/// </summary>
		public bool overGuide;                              // マウスがガイド上の場合はtrue
		#endregion

		#region プロパティ

		/// <summary>
		/// 向きを取得します。
		/// </summary>
		public virtual Orientation Orientation
		{
			get { return this._orientation; }
		}

		/// <summary>
		/// クライアント座標上の描画基準位置を設定または取得します。
		/// </summary>
		public virtual Point ClientLocation
		{
			get { return this._clientLocation; }
			set { this._clientLocation = value; }
		}

		/// <summary>
		/// 描画基準位置を設定または取得します。
		/// </summary>
		public virtual PointF Location
		{
			get { return this._location; }
			set { this._location = value; }
		}

		/// <summary>
		/// Cursor エンティティを取得します。
		/// </summary>
		public virtual Cursor Cursor
		{
			get
			{
				Cursor c = Cursors.Default;
				switch (Orientation)
				{
					// A horizontal guide moves up and down, so it gets the north-south resize
					// cursor, and a vertical guide gets the west-east one. Any other orientation
					// keeps the default cursor.
					case Orientation.Horizontal: c = Cursors.SizeNS; break;
					case Orientation.Vertical: c = Cursors.SizeWE; break;
				}
				return c;
			}
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// <see cref="GuideBar" />クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="orientation">ガイドラインの向き。</param>
		public GuideBar(Orientation orientation)
		{
			this._orientation = orientation;
		}

		/// <summary>
		/// source をコピーした内容で、<see cref="GuideBar" />クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="source">コピー元オブジェクト。</param>
		protected GuideBar(GuideBar source)
			: base(source)
		{
			// The client location and the hover flag are left at their defaults.
			this._orientation = source.Orientation;
			this._location = source.Location;
		}

		/// <summary>
		/// 現在のオブジェクトのクローンを作成します。
		/// </summary>
		/// <returns>新しいオブジェクト。</returns>
		public GuideBar Clone()
		{
			return new GuideBar(this);
		}

		// 逆シリアル化を行うコンストラクタ
		#region 逆シリアル化コンストラクタ

		private Version CurrentVersion
		{
			// Written with every serialized guide so the deserializing constructor can decide
			// which fields to read.
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// info 及び context を利用して<see cref="GuideBar" />クラスの新しいインスタンスを初期化します。 この API はバージョンアップの対象外となります。直接コードから呼び出さないでください。
		/// </summary>
		/// <param name="info">System.Runtime.Serialization.SerializationInfo オブジェクト。</param>
		/// <param name="context">送信元に関するシリアル化ストリームの情報。</param>
		protected GuideBar(SerializationInfo info, StreamingContext context)
		{
			Version version = info.GetValue("GuideBar_Version", typeof(Version)) as Version;				// バージョン情報
			// The fields are read only when the stored version is at least 1.0, and otherwise keep
			// their defaults. The key names must match those written in GetObjectData.
			if (version >= new Version(1, 0))
			{
				this._orientation = (Orientation)info.GetInt32("Orientation");
				this._location = (PointF)info.GetValue("Location", typeof(PointF));
			}
		}
		#endregion

		/// <summary>
		/// ユーザー定義のシリアル化を実装および / またはシリアル化フォーマッタを制御します。
		/// </summary>
		/// <param name="info">System.Runtime.Serialization.SerializationInfo オブジェクト。</param>
		/// <param name="context">送信元に関するシリアル化ストリームの情報。</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("GuideBar_Version", this.CurrentVersion);
			info.AddValue("Orientation", (int)this.Orientation);
			info.AddValue("Location", this.Location);
		}
		#endregion

		#region クライアント描画

		/// <summary>
		/// クライアント制御上に対して描画を開始します。
		/// </summary>
		/// <param name="control">クライアント制御。</param>
		public virtual void ClientRender(Control control)
		{
			// The method creates and disposes its own Graphics from the control, so it can draw
			// outside a paint event. The line spans the full client rectangle at ClientLocation.
			Graphics g = control.CreateGraphics();
			System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black);
			p.DashStyle = DashStyle.Dash;
			Point l = this.ClientLocation;
			Rectangle cr = control.ClientRectangle;
			switch (this.Orientation)
			{
				case Orientation.Horizontal: g.DrawLine(p, cr.Left, l.Y, cr.Right, l.Y); break;
				case Orientation.Vertical: g.DrawLine(p, l.X, cr.Top, l.X, cr.Bottom); break;
			}
			p.Dispose();
			g.Dispose();
		}
		#endregion

		#region 描画

		/// <summary>
		/// 指定アダプタに対して描画を開始します。
		/// </summary>
		/// <param name="drawingObject">描画サーフェイス。</param>
		/// <param name="rect">描画矩形。</param>
		public virtual void Render(object drawingObject, RectangleF rect)
		{
			Drawing drawing = Drawing.Instance;
			UnitType unit = drawing.OutputUnit;

			Graphics g = drawingObject as Graphics;
			GraphicsState saveState = g.Save();
			GraphicsUnit gunit = GraphicsUnit.World;

			switch (unit)
			{
				case UnitType.Mm: gunit = GraphicsUnit.Millimeter; break;
				case UnitType.Inch: gunit = GraphicsUnit.Inch; break;
				case UnitType.Pixel: gunit = GraphicsUnit.Pixel; break;
				case UnitType.Point: gunit = GraphicsUnit.Point; break;
				case UnitType.Document: gunit = GraphicsUnit.Document; break;
			}
			g.PageUnit = gunit;
			g.SmoothingMode = SmoothingMode.None;

			// 線幅を出力デバイスに応じて調整
			double penWidth = 1;
			double gTransform = g.Transform.Elements[0];

			// A non-positive horizontal scale leaves nothing to draw. Because this return happens
			// before Restore, the page unit and smoothing changes made above stay on the Graphics.
			if (gTransform <= 0)
			{
				return;
			}
			penWidth = UnitTypeConverter.ToValue(unit, g.DpiX, penWidth);
			// A width of 1 is converted through the device DPI and then divided by the scale, so a
			// higher zoom gives a thinner world-space pen.
			penWidth /= gTransform;

			// 描画式で利用する情報を計算
			EvvoDex.Core.Common.Matrix transform = EvvoDex.Core.Common.Matrix.Identity;
			double scale = 100;
			RectD bounds = new RectD(
				Convert.ToDouble(rect.X),
				Convert.ToDouble(rect.Y),
				Convert.ToDouble(rect.Width),
				Convert.ToDouble(rect.Height)
				);
			PointF location = this.Location;
			PointD l = new PointD(location.X, location.Y);

			// オーナドロー用 Pen
			EvvoDex.Core.Common.Pen pen;
			// The complementary colour marks the guide the pointer is currently over.
			if (!this.overGuide)
			{
				pen = new EvvoDex.Core.Common.Pen(UserSettings.Current.GuideColor);
			}
			else
			{	// 補色
				EvvoDex.Core.Common.Color cmpcolor = GetCmpColor(UserSettings.Current.GuideColor);
				pen = new EvvoDex.Core.Common.Pen(cmpcolor);
			}
			pen.Unit = unit;

			// If the computed width is rejected by the pen, the guide is not drawn.
			try
			{
				pen.Width = penWidth;
			}
			catch
			{
				return;
			}

			pen.DashStyle = UserSettings.Current.GuideStyle;

			drawing.BeginDraw(drawingObject, unit, transform, scale);
			// The bounds collapse onto the guide line. For example, with a rect of (0, 0, 200,
			// 100) and a horizontal guide at Y 30, the bounds become (0, 30, 200, 0), and the line
			// runs from (0, 30) to (200, 30).
			switch (Orientation)
			{
				case Orientation.Horizontal:
					bounds.Y = l.Y;
					bounds.Height = 0;
					break;
				case Orientation.Vertical:
					bounds.X = l.X;
					bounds.Width = 0;
					break;
				default:
					throw new NotSupportedException();
			}
			drawing.DrawLine(pen, bounds, bounds.TopLeft, bounds.BottomRight);
			// The graphics state is restored before EndDraw is called on the shared drawing
			// instance.
			g.Restore(saveState);
			drawing.EndDraw();
		}

		/// <summary>
		/// 補色取得メソッドです。
		/// </summary>
		/// <returns>補色。</returns>
		private EvvoDex.Core.Common.Color GetCmpColor(EvvoDex.Core.Common.Color inputColor)
		{
			EvvoDex.Core.Common.Color returnColor;
			returnColor = new EvvoDex.Core.Common.Color();
			returnColor.A = inputColor.A;  //補色取得用

			// Each channel is mirrored between the largest and smallest channels. For example,
			// (200, 100, 50) has a max of 200 and a min of 50, so the result is (50, 150, 200).
			// Each result stays between min and max, so the byte casts cannot overflow.
			int maxc = Math.Max(Math.Max(inputColor.R, inputColor.G), inputColor.B);
			int minc = Math.Min(Math.Min(inputColor.R, inputColor.G), inputColor.B);
			// For a gray input the mirror would return the same colour, so pure blue is used
			// instead. Alpha is kept in both cases.
			if (maxc == minc)
			{
				returnColor.R = (byte)(0);
				returnColor.G = (byte)(0);
				returnColor.B = (byte)(255);
			}
			else
			{
				returnColor.R = (byte)(maxc + minc - inputColor.R);
				returnColor.G = (byte)(maxc + minc - inputColor.G);
				returnColor.B = (byte)(maxc + minc - inputColor.B);
			}
			return returnColor;
		}
		#endregion

		#region ヒットテスト

		/// <summary>
		/// 指定した座標にガイドラインが存在するかどうかをテストします。
		/// </summary>
		/// <param name="point">座標（ドキュメント単位）。</param>
		/// <returns>ヒットした場合は true。</returns>
		public virtual bool HitTest(PointF point)
		{
			// Inflating the empty rectangle by 2 makes a band from 2 below to 2 above the point.
			// For example, a point at Y 10 hits a horizontal guide at Y 11.5 but not one at Y
			// 12.5.
			RectangleF expRect = new RectangleF(point, SizeF.Empty);
			expRect.Inflate(2, 2);
			bool ret = false;
			switch (Orientation)
			{
				case Orientation.Horizontal: ret = expRect.Top <= Location.Y && Location.Y <= expRect.Bottom; break;
				case Orientation.Vertical: ret = expRect.Left <= Location.X && Location.X <= expRect.Right; break;
			}
			return ret;
		}
		#endregion
	}
}
