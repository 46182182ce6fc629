/*
 * Draws rectangles, ellipses, arcs, lines and Bézier curves onto a System.Drawing Graphics,
 * converting coordinates from each caller's unit into the engine's output unit. BeginDraw pushes a
 * per-thread frame. For the first frame on a given Graphics it saves the target's state and sets
 * page unit, page scale and world transform so that one world unit is one output unit at its true
 * physical size. Nested frames on the same Graphics reuse that setup and add their own render
 * matrix. Each shape method builds a GraphicsPath in output units and hands it to DrawPath, which
 * converts brush and pen, applies the frame's transform, fills and strokes, then restores the
 * target. EndDraw pops the frame and restores whatever it saved.
 */
namespace EvvoDex.Core.Drawing.Fx20
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using EvvoDex.Core.Common;

	using Brush = EvvoDex.Core.Common.Brush;
	using Pen = EvvoDex.Core.Common.Pen;
	using SolidBrush = EvvoDex.Core.Common.SolidBrush;
	using HatchBrush = EvvoDex.Core.Common.HatchBrush;
	using Color = EvvoDex.Core.Common.Color;
	using Matrix = EvvoDex.Core.Common.Matrix;
	using DashStyle = EvvoDex.Core.Common.DashStyle;
	using LineCap = EvvoDex.Core.Common.LineCap;
	using LineJoin = EvvoDex.Core.Common.LineJoin;
	using Graphics = System.Drawing.Graphics;
	using GraphicsUnit = System.Drawing.GraphicsUnit;
	using RectangleF = System.Drawing.RectangleF;
	using PointF = System.Drawing.PointF;

	/// <summary>
	/// GDI+ (System.Drawing) による描画エンジンです。
	/// </summary>
	/// <remarks>
	/// <para>描画先の Graphics のワールド座標を出力単位（OutputUnit）として扱います。最も外側の BeginDraw で、
	/// 出力単位が描画先のページ単位・解像度に正しく写るように Graphics を設定し、EndDraw で元に戻します。</para>
	/// <para>各描画メソッドは、BeginDraw で指定した単位の座標を出力単位に換算し、描画マトリックスを
	/// 出力単位に換算した変換を設定して描きます。Graphics プロパティを参照すると、その変換が
	/// 描画先に設定されたまま EndDraw まで保たれます（テキスト描画などで直接描く場合）。</para>
	/// </remarks>
	public partial class Drawing : EvvoDex.Core.Common.Drawing
	{
		#region 描画状態

		/// <summary>
		/// BeginDraw 1 回分の描画状態です。
		/// </summary>
		private sealed class DrawFrame
		{
			/// <summary>
			/// Target of this frame; BeginDraw matches an outer frame to a new one by reference
			/// equality on this field.
			/// </summary>
			public Graphics Graphics;
			/// <summary>
			/// Caller's unit from BeginDraw; RenderUnit reports it, and DrawPath passes it to
			/// ToBrush and ToPen for placing brushes.
			/// </summary>
			public UnitType Unit;
			/// <summary>単位 1 あたりの出力単位の値。</summary>
			public double UnitScale;
			/// <summary>不透明度（0～1）。</summary>
			public double Opacity;
			/// <summary>
			/// Printing flag and resolution are measured once by the outermost frame on a Graphics
			/// and copied into nested frames on that Graphics.
			/// </summary>
			public bool IsPrinting;
			public double DpiX;
			public double DpiY;
			/// <summary>
			/// Page settings the outermost frame put on the target; Apply writes them back before
			/// each shape is drawn.
			/// </summary>
			public GraphicsUnit PageUnit;
			public float PageScale;
			/// <summary>出力単位のワールド座標からページへの変換（描画マトリックスなし）。</summary>
			public System.Drawing.Drawing2D.Matrix BaseTransform;
			/// <summary>出力単位のワールド座標からページへの変換（描画マトリックスあり）。</summary>
			public System.Drawing.Drawing2D.Matrix Transform;
			/// <summary>この描画で描画先の基本設定を行った場合の、元の状態。</summary>
			public System.Drawing.Drawing2D.GraphicsState OuterState;
			/// <summary>Graphics プロパティで変換を設定した場合の、設定前の状態。</summary>
			public System.Drawing.Drawing2D.GraphicsState AppliedState;
		}

		/// <summary>
		/// 描画の状態（スレッドごと）。
		/// </summary>
		private sealed class DrawState
		{
			/// <summary>
			/// Innermost frame on top; there is one stack per thread because _state is
			/// thread-local.
			/// </summary>
			public readonly Stack<DrawFrame> Frames = new Stack<DrawFrame>();
			/// <summary>
			/// Copies of the last pushed frame's values, answered by IsPrinting, DpiX and DpiY
			/// while no frame is open; resolution starts at PixelDpi.
			/// </summary>
			public bool LastPrinting;
			public double LastDpiX = UnitTypeConverter.PixelDpi;
			public double LastDpiY = UnitTypeConverter.PixelDpi;
			/// <summary>
			/// The Graphics for which InsidePrintJob was last run, with its result, so the stack
			/// walk is repeated only when a different Graphics object arrives.
			/// </summary>
			public Graphics ProbedGraphics;
			public bool ProbedPrinting;
		}

		/// <summary>
		/// Thread-local, so threads sharing the registered Instance keep separate nesting and
		/// last-used values.
		/// </summary>
		private readonly System.Threading.ThreadLocal<DrawState> _state = new System.Threading.ThreadLocal<DrawState>(() => new DrawState());

		/// <summary>このスレッドの描画の入れ子（最も内側が先頭）。</summary>
		private Stack<DrawFrame> Frames
		{
			get
			{
				Stack<DrawFrame> frames = _state.Value.Frames;
				// A part that failed between BeginDraw and EndDraw leaves its drawing behind; it is
				// dropped once its Graphics has been disposed.
				while (frames.Count > 0 && IsDisposed(frames.Peek().Graphics))
				{
					frames.Pop();
				}
				return frames;
			}
		}

		/// <summary>
		/// Reading PageUnit on a disposed Graphics throws ArgumentException, which counts as
		/// disposed; valid GraphicsUnit values are never negative, so a readable Graphics gives
		/// false.
		/// </summary>
		private static bool IsDisposed(Graphics g)
		{
			try
			{
				return g.PageUnit < 0;
			}
			catch (ArgumentException)
			{
				return true;
			}
		}

		/// <summary>
		/// True when the Mono runtime type can be found; selects the libgdiplus branches in
		/// SetUpTarget and DevicePerPageUnit.
		/// </summary>
		private static readonly bool IsMono = (Type.GetType("Mono.Runtime") != null);

		#endregion

		/// <summary>
		/// 出力単位を指定して描画エンジンを作成します。
		/// </summary>
		protected Drawing(UnitType unit)
			: base(unit)
		{
		}

		/// <summary>
		/// GDI+ 描画エンジンを、指定した出力単位で登録します。
		/// </summary>
		public static void Register(UnitType unit)
		{
			// Replaces the shared Instance; the constructor is protected, so this is the way to
			// create the engine from outside.
			Drawing.Instance = new Drawing(unit);
		}

		#region プロパティ

		public override UnitType RenderUnit
		{
			// Shape methods pass this to ToRect, so coordinates are read in the innermost frame's
			// unit, or in the output unit when nothing is open.
			get { return (Frames.Count > 0) ? Frames.Peek().Unit : this.OutputUnit; }
		}

		/// <summary>
		/// 現在の描画先を取得します。描画中であれば、描画単位と描画マトリックスの変換を描画先に設定し、
		/// EndDraw までそのままにします。描画中でなければ null です。
		/// </summary>
		public override Graphics Graphics
		{
			get
			{
				if (Frames.Count == 0)
				{
					return null;
				}
				DrawFrame frame = Frames.Peek();
				// The target is saved only on the first read per frame, so repeated reads do not
				// stack saves; EndDraw restores this state before OuterState.
				if (frame.AppliedState == null)
				{
					frame.AppliedState = frame.Graphics.Save();
					Apply(frame);
				}
				return frame.Graphics;
			}
		}

		public override bool IsPrinting
		{
			get
			{
				if (Frames.Count > 0)
				{
					return Frames.Peek().IsPrinting;
				}
				// Between drawings the last target decides. After a print job the first check
				// looks at the call stack again, so the screen is not taken for the printer.
				DrawState state = _state.Value;
				// Only a true value is rechecked, with a stack walk; a false value is returned as
				// it stands.
				if (state.LastPrinting)
				{
					state.LastPrinting = InsidePrintJob();
				}
				return state.LastPrinting;
			}
		}

		public override double DpiX
		{
			// Outside a drawing this falls back to the last frame's resolution, or PixelDpi if
			// nothing has been drawn on this thread.
			get { return (Frames.Count > 0) ? Frames.Peek().DpiX : _state.Value.LastDpiX; }
		}

		public override double DpiY
		{
			get { return (Frames.Count > 0) ? Frames.Peek().DpiY : _state.Value.LastDpiY; }
		}

		#endregion

		#region BeginDraw / EndDraw

		public override void BeginDraw(object drawingObject, UnitType unit)
		{
			// Defaults to the identity render matrix and full opacity.
			BeginDraw(drawingObject, unit, Matrix.Identity, 100.0);
		}

		public override void BeginDraw(object drawingObject, UnitType unit, Matrix renderMatrix, double opacityPercent)
		{
			Graphics g = drawingObject as Graphics;
			if (g == null)
			{
				throw new ArgumentException("drawingObject must be a System.Drawing.Graphics.", "drawingObject");
			}
			DrawFrame outer = null;
			// Searches every open frame from innermost outward, so a nested call on the same
			// Graphics finds the nearest frame for that target even if frames for other targets
			// lie between them.
			foreach (DrawFrame f in Frames)
			{
				if (ReferenceEquals(f.Graphics, g))
				{
					outer = f;
					break;
				}
			}
			DrawFrame frame = new DrawFrame();
			frame.Graphics = g;
			frame.Unit = unit;
			// Output units per one caller unit, per the field's description; ToPoint and the
			// radius and offset scaling multiply by it.
			frame.UnitScale = UnitTypeConverter.ToValue(this.OutputUnit, unit, 1.0);
			// Percent becomes a 0–1 factor and is clamped: 150 gives 1.0, -20 gives 0.0.
			frame.Opacity = Math.Max(0.0, Math.Min(1.0, opacityPercent / 100.0));
			if (outer == null)
			{
				// Only the outermost frame for a Graphics changes the target and gets an
				// OuterState; nested frames leave OuterState null, so their EndDraw does not undo
				// the outer setup.
				SetUpTarget(g, frame);
			}
			else
			{
				frame.IsPrinting = outer.IsPrinting;
				frame.DpiX = outer.DpiX;
				frame.DpiY = outer.DpiY;
				frame.PageUnit = outer.PageUnit;
				frame.PageScale = outer.PageScale;
				// Cloned so the nested frame holds its own Matrix object rather than sharing the
				// outer frame's instance.
				frame.BaseTransform = outer.BaseTransform.Clone();
			}
			// The render matrix is given in the part's unit; in output units its linear part is the
			// same and its offsets scale with the unit.
			System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix(
				(float)renderMatrix.M11, (float)renderMatrix.M12, (float)renderMatrix.M21, (float)renderMatrix.M22,
				(float)(renderMatrix.OffsetX * frame.UnitScale), (float)(renderMatrix.OffsetY * frame.UnitScale));
			// Append order applies the render matrix first, in output units, and then the base
			// transform to the page. For example, an offset of 2 in a unit whose UnitScale is 25.4
			// becomes 50.8 before the base transform.
			transform.Multiply(frame.BaseTransform, MatrixOrder.Append);
			frame.Transform = transform;
			DrawState state = _state.Value;
			// Reading Frames again drops frames whose Graphics was disposed before the new frame
			// is pushed.
			Frames.Push(frame);
			// Recorded so IsPrinting and the DPI properties still answer for this target after the
			// frame is closed.
			state.LastPrinting = frame.IsPrinting;
			state.LastDpiX = frame.DpiX;
			state.LastDpiY = frame.DpiY;
		}

		public override void EndDraw()
		{
			// An EndDraw with nothing open is ignored.
			if (Frames.Count == 0)
			{
				return;
			}
			// Pops the innermost frame and restores in the reverse order of saving: first the
			// Graphics-property state, then the outer setup.
			DrawFrame frame = Frames.Pop();
			try
			{
				if (frame.AppliedState != null)
				{
					frame.Graphics.Restore(frame.AppliedState);
				}
				if (frame.OuterState != null)
				{
					frame.Graphics.Restore(frame.OuterState);
				}
			}
			catch (ArgumentException exception)
			{
				// The Graphics was disposed while the drawing was open.
				EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
			}
		}

		/// <summary>
		/// 最も外側の描画で、出力単位のワールド座標が描画先に正しい大きさで写るように Graphics を設定します。
		/// </summary>
		private void SetUpTarget(Graphics g, DrawFrame frame)
		{
			// The printing probe is cached per Graphics object and reused when the same object
			// starts another outermost drawing.
			DrawState state = _state.Value;
			if (!ReferenceEquals(g, state.ProbedGraphics))
			{
				state.ProbedGraphics = g;
				state.ProbedPrinting = InsidePrintJob();
			}
			frame.IsPrinting = state.ProbedPrinting;
			frame.DpiX = g.DpiX;
			frame.DpiY = g.DpiY;
			// Saved before any page or transform change so that EndDraw can return the target to
			// the caller's settings.
			frame.OuterState = g.Save();

			// Output units in one inch, used to rescale the caller's page units and to choose the
			// new page scale.
			double outputPerInch = UnitTypeConverter.ToValue(this.OutputUnit, UnitType.Inch, 1.0);
			// Caller's page units per inch and device pixels per caller page unit, taken from the
			// target's settings before they are replaced.
			double pageX = PageUnitsPerInch(g.PageUnit, g.PageScale, frame.DpiX, frame.IsPrinting);
			double pageY = PageUnitsPerInch(g.PageUnit, g.PageScale, frame.DpiY, frame.IsPrinting);
			double deviceX = DevicePerPageUnit(g.PageUnit, g.PageScale, frame.DpiX, frame.IsPrinting);
			double deviceY = DevicePerPageUnit(g.PageUnit, g.PageScale, frame.DpiY, frame.IsPrinting);
			double newDeviceX, newDeviceY;
			if (IsMono)
			{
				// libgdiplus lays text out in world units as 96 dpi pixels and ignores the page unit,
				// so the page unit is pixels and all scaling goes into the world transform.
				frame.PageUnit = GraphicsUnit.Pixel;
				frame.PageScale = 1f;
				newDeviceX = 1.0;
				newDeviceY = 1.0;
			}
			else
			{
				// GDI+ sizes fonts in page units, so one page unit is made one output unit.
				frame.PageUnit = GraphicsUnit.Inch;
				// One page unit becomes 1/outputPerInch inch, which is one output unit. With 25.4
				// output units per inch on a 600 dpi printer, that gives 600 / 25.4 ≈ 23.6 device
				// pixels per page unit.
				frame.PageScale = (float)(1.0 / outputPerInch);
				newDeviceX = frame.DpiX / outputPerInch;
				newDeviceY = frame.DpiY / outputPerInch;
			}
			// Output units are scaled to the caller's page units, go through the caller's world
			// transform (zoom and scroll of the page view), and are then rescaled to the new page unit.
			System.Drawing.Drawing2D.Matrix baseTransform = new System.Drawing.Drawing2D.Matrix(
				(float)(pageX / outputPerInch), 0f, 0f, (float)(pageY / outputPerInch), 0f, 0f);
			using (System.Drawing.Drawing2D.Matrix world = g.Transform)
			{
				baseTransform.Multiply(world, MatrixOrder.Append);
			}
			using (System.Drawing.Drawing2D.Matrix page = new System.Drawing.Drawing2D.Matrix(
				(float)(deviceX / newDeviceX), 0f, 0f, (float)(deviceY / newDeviceY), 0f, 0f))
			{
				baseTransform.Multiply(page, MatrixOrder.Append);
			}
			frame.BaseTransform = baseTransform;
			// Written to the target only after the whole base transform has been computed from its
			// old settings.
			g.PageUnit = frame.PageUnit;
			g.PageScale = frame.PageScale;
			g.Transform = baseTransform;
		}

		/// <summary>
		/// ページ単位で表した 1 インチの長さ（描画先が表す用紙・画面の上で）。
		/// </summary>
		private static double PageUnitsPerInch(GraphicsUnit unit, float scale, double dpi, bool printing)
		{
			// Scale at or below zero counts as 1; a PageScale of 2 with the Inch page unit gives
			// 0.5 page units per inch. Pixel, World and any other unit use the dpi.
			double perInch;
			switch (unit)
			{
				case GraphicsUnit.Display:
					// Printer pages (and their previews) are measured in hundredths of an inch.
					perInch = printing ? 100.0 : dpi;
					break;
				case GraphicsUnit.Point: perInch = 72.0; break;
				case GraphicsUnit.Inch: perInch = 1.0; break;
				case GraphicsUnit.Document: perInch = 300.0; break;
				case GraphicsUnit.Millimeter: perInch = 25.4; break;
				default: perInch = dpi; break;
			}
			return perInch / ((scale > 0f) ? scale : 1f);
		}

		/// <summary>
		/// ページ単位 1 つが描画先で占めるデバイスピクセル数（グラフィックスライブラリの換算）。
		/// </summary>
		private static double DevicePerPageUnit(GraphicsUnit unit, float scale, double dpi, bool printing)
		{
			// Inverse view of PageUnitsPerInch in device pixels. Display on a 600 dpi printer
			// gives 6 pixels per page unit; on screen, Display and Pixel give 1. The result is
			// multiplied by the page scale, with a non-positive scale counted as 1.
			double perUnit;
			switch (unit)
			{
				case GraphicsUnit.Display:
					// A printer device context takes Display as 1/100 inch. The print preview of
					// libgdiplus draws into a plain bitmap (one pixel per 1/100 inch, reported as 96 dpi).
					perUnit = (printing && !(IsMono && dpi == UnitTypeConverter.PixelDpi)) ? dpi / 100.0 : 1.0;
					break;
				case GraphicsUnit.Point: perUnit = dpi / 72.0; break;
				case GraphicsUnit.Inch: perUnit = dpi; break;
				case GraphicsUnit.Document: perUnit = dpi / 300.0; break;
				case GraphicsUnit.Millimeter: perUnit = dpi / 25.4; break;
				default: perUnit = 1.0; break;
			}
			return perUnit * ((scale > 0f) ? scale : 1f);
		}

		/// <summary>
		/// 印刷ジョブ（PrintDocument.Print、印刷プレビューを含む）の中から呼ばれているかどうかを調べます。
		/// </summary>
		private static bool InsidePrintJob()
		{
			// Walks the current thread's stack without file information, looking for
			// PrintDocument.Print or any method of a PrintController or a type derived from it.
			StackTrace trace = new StackTrace(false);
			for (int i = 0; i < trace.FrameCount; i++)
			{
				System.Reflection.MethodBase method = trace.GetFrame(i).GetMethod();
				Type type = (method != null) ? method.DeclaringType : null;
				if (type == null)
				{
					continue;
				}
				if ((type == typeof(PrintDocument) && method.Name == "Print") || typeof(PrintController).IsAssignableFrom(type))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Throws when no drawing is open; shape methods reach it through ToPoint, DrawPath and the
		/// radius scaling.
		/// </summary>
		private DrawFrame CurrentFrame
		{
			get
			{
				if (Frames.Count == 0)
				{
					throw new InvalidOperationException("BeginDraw has not been called.");
				}
				return Frames.Peek();
			}
		}

		/// <summary>
		/// 現在のクリップを矩形 (現在の座標系) と交差させます。
		/// </summary>
		/// <remarks>
		/// 経路で渡します。libgdiplus は反転した変換の下で矩形のクリップを空にしてしまいます (既にクリップがある場合)。
		/// </remarks>
		protected static void ClipToRectangle(Graphics g, RectangleF rectangle)
		{
			// Intersects the existing clip rather than replacing it, and is interpreted in
			// whatever transform is on the Graphics at the time of the call.
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddRectangle(rectangle);
				g.SetClip(path, CombineMode.Intersect);
			}
		}

		/// <summary>
		/// Writes the frame's page unit, scale and full transform, render matrix included, so
		/// settings changed on the Graphics between calls do not affect the next shape.
		/// </summary>
		private static void Apply(DrawFrame frame)
		{
			Graphics g = frame.Graphics;
			g.PageUnit = frame.PageUnit;
			g.PageScale = frame.PageScale;
			g.Transform = frame.Transform;
		}

		#endregion

		#region 図形

		public override void DrawRectangle(Brush fill, Pen stroke, RectD rect)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				// Normalized so that a rectangle given by reversed corners still has positive
				// size; the unnormalized rect goes on as bounds for brush placement.
				path.AddRectangle(ToRect(this.RenderUnit, Normalize(rect)));
				DrawPath(fill, stroke, rect, path, path);
			}
		}

		public override void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY)
		{
			rect = Normalize(rect);
			RectangleF r = ToRect(this.RenderUnit, rect);
			// Radii are scaled into output units and capped at half the side. On a 10 × 4
			// rectangle a radius of 3 gives rx 3 and ry 2; a zero radius on either axis gives a
			// plain rectangle.
			double scale = CurrentFrame.UnitScale;
			float rx = (float)Math.Min(Math.Abs(radiusX) * scale, r.Width / 2.0);
			float ry = (float)Math.Min(Math.Abs(radiusY) * scale, r.Height / 2.0);
			using (GraphicsPath path = new GraphicsPath())
			{
				if (rx <= 0f || ry <= 0f)
				{
					path.AddRectangle(r);
				}
				else
				{
					float dx = rx * 2f;
					float dy = ry * 2f;
					// Quarter arcs run clockwise from the top-left corner around to the
					// bottom-left, and GraphicsPath joins them with the straight sides.
					path.AddArc(r.Left, r.Top, dx, dy, 180f, 90f);
					path.AddArc(r.Right - dx, r.Top, dx, dy, 270f, 90f);
					path.AddArc(r.Right - dx, r.Bottom - dy, dx, dy, 0f, 90f);
					path.AddArc(r.Left, r.Bottom - dy, dx, dy, 90f, 90f);
					path.CloseFigure();
				}
				DrawPath(fill, stroke, rect, path, path);
			}
		}

		public override void DrawEllipse(Brush fill, Pen stroke, RectD rect)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(ToRect(this.RenderUnit, Normalize(rect)));
				DrawPath(fill, stroke, rect, path, path);
			}
		}

		/// <summary>
		/// 円弧を描画します。塗りは弧の両端を結んだ内側です。
		/// </summary>
		public override void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise)
		{
			DrawArcShape(fill, stroke, rect, startPoint, endPoint, isClockwise, ArcKind.Arc);
		}

		public override void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise)
		{
			DrawArcShape(fill, stroke, rect, startPoint, endPoint, isClockwise, ArcKind.Chord);
		}

		public override void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise)
		{
			DrawArcShape(fill, stroke, rect, startPoint, endPoint, isClockwise, ArcKind.Pie);
		}

		private enum ArcKind
		{
			Arc,
			Chord,
			Pie,
		}

		/// <summary>
		/// Angles are measured from the rectangle's centre in caller units. Scaling to output units
		/// is the same on both axes, so the angles do not change.
		/// </summary>
		private void DrawArcShape(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, bool isClockwise, ArcKind kind)
		{
			rect = Normalize(rect);
			RectangleF r = ToRect(this.RenderUnit, rect);
			if (r.Width <= 0f || r.Height <= 0f)
			{
				return;
			}
			PointD center = rect.Center;
			// Atan2 returns -180 to 180 degrees. For a clockwise arc from -10 to 10, the sweep is
			// 20. Counter-clockwise from 10 to -10, it is 20 after wrapping, then -20.
			double start = Math.Atan2(startPoint.Y - center.Y, startPoint.X - center.X) * 180.0 / Math.PI;
			double end = Math.Atan2(endPoint.Y - center.Y, endPoint.X - center.X) * 180.0 / Math.PI;
			// Angles grow clockwise on the y-down page. Equal start and end points give a full turn.
			double sweep = isClockwise ? (end - start) : (start - end);
			sweep = ((sweep % 360.0) + 360.0) % 360.0;
			if (sweep == 0.0)
			{
				sweep = 360.0;
			}
			if (!isClockwise)
			{
				sweep = -sweep;
			}
			using (GraphicsPath outline = new GraphicsPath())
			using (GraphicsPath area = new GraphicsPath())
			{
				// A pie's fill and outline include both radii. Arc and chord fill the arc closed
				// by its straight chord, but an Arc strokes only the curve, while Chord and Pie
				// stroke the closed outline.
				if (kind == ArcKind.Pie)
				{
					area.AddPie(r.X, r.Y, r.Width, r.Height, (float)start, (float)sweep);
				}
				else
				{
					area.AddArc(r, (float)start, (float)sweep);
					area.CloseFigure();
				}
				if (kind == ArcKind.Arc)
				{
					outline.AddArc(r, (float)start, (float)sweep);
					DrawPath(fill, stroke, rect, area, outline);
				}
				else
				{
					DrawPath(fill, stroke, rect, area, area);
				}
			}
		}

		public override void DrawLine(Pen stroke, RectD rect, PointD startPoint, PointD endPoint)
		{
			// An empty bounds rectangle is replaced by the one spanned by the end points, for pen
			// brush placement; a line has no fill path, so only the stroke is drawn.
			if (rect.IsEmpty)
			{
				rect = new RectD(startPoint, endPoint);
			}
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddLine(ToPoint(startPoint), ToPoint(endPoint));
				DrawPath(null, stroke, rect, null, path);
			}
		}

		/// <summary>
		/// 折れ線を描画します。塗りが指定されたときは閉じた図形として描きます。
		/// </summary>
		public override void DrawLines(Brush fill, Pen stroke, RectD rect, PointCollection points)
		{
			// With fewer than two points nothing is drawn.
			if (points == null || points.Count < 2)
			{
				return;
			}
			PointF[] array = new PointF[points.Count];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = ToPoint(points[i]);
			}
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddLines(array);
				// Closed only when filled; without a fill the polyline is stroked open.
				if (fill != null)
				{
					path.CloseFigure();
				}
				DrawPath(fill, stroke, rect, path, path);
			}
		}

		/// <summary>
		/// 連続したベジエ曲線を描画します（端点、制御点 2 つ、端点…）。塗りが指定されたときは閉じた図形として描きます。
		/// </summary>
		public override void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points)
		{
			// Four points, one anchor plus one full segment, are the minimum for anything to be
			// drawn.
			if (points == null || points.Count < 4)
			{
				return;
			}
			List<PointF> list = new List<PointF>(points.Count + 1);
			foreach (PointD point in points)
			{
				list.Add(ToPoint(point));
			}
			// A closed curve keeps the last two control points and ends on the first anchor.
			if ((list.Count % 3) == 0)
			{
				list.Add(list[0]);
			}
			// Trims to 3k + 1 points, the count AddBeziers needs. Six points get the first anchor
			// appended to make 7, which is two segments; 8 points are cut to 7, and 7 stay as they
			// are.
			int count = ((list.Count - 1) / 3) * 3 + 1;
			list.RemoveRange(count, list.Count - count);
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddBeziers(list.ToArray());
				if (fill != null)
				{
					path.CloseFigure();
				}
				DrawPath(fill, stroke, rect, path, path);
			}
		}

		/// <summary>
		/// 塗りの領域と線の経路を、現在の描画の変換で描きます。
		/// </summary>
		private void DrawPath(Brush fill, Pen stroke, RectD bounds, GraphicsPath fillPath, GraphicsPath strokePath)
		{
			// Brush and pen use the frame's unit for their bounds; when both are null, for example
			// a fully transparent fill with no stroke, nothing is saved or drawn.
			DrawFrame frame = CurrentFrame;
			Graphics g = frame.Graphics;
			System.Drawing.Brush brush = (fill != null && fillPath != null) ? ToBrush(frame.Unit, bounds, fill) : null;
			System.Drawing.Pen pen = (stroke != null && strokePath != null) ? ToPen(frame.Unit, bounds, stroke) : null;
			if (brush == null && pen == null)
			{
				return;
			}
			// Saving and restoring around Apply leaves the target exactly as before the shape,
			// including any transform already set through the Graphics property.
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			try
			{
				Apply(frame);
				if (brush != null)
				{
					g.FillPath(brush, fillPath);
				}
				if (pen != null)
				{
					g.DrawPath(pen, strokePath);
				}
			}
			catch (Exception exception)
			{
				// Exceptions thrown while drawing are logged as warnings and not rethrown; the
				// finally block restores the target and disposes the brush and pen.
				EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, exception);
			}
			finally
			{
				g.Restore(state);
				if (brush != null)
				{
					brush.Dispose();
				}
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		private static RectD Normalize(RectD rect)
		{
			// Swaps edges as needed so that Left ≤ Right and Top ≤ Bottom.
			return RectD.FromLTRB(Math.Min(rect.Left, rect.Right), Math.Min(rect.Top, rect.Bottom),
				Math.Max(rect.Left, rect.Right), Math.Max(rect.Top, rect.Bottom));
		}

		private PointF ToPoint(PointD point)
		{
			// A UnitScale of 25.4 turns the point (1, 2) into (25.4, 50.8) in output units.
			double scale = CurrentFrame.UnitScale;
			return new PointF((float)(point.X * scale), (float)(point.Y * scale));
		}

		#endregion

		#region GDI+ への変換

		/// <summary>
		/// 指定した単位の矩形を、描画先のワールド座標（出力単位）の矩形に変換します。
		/// </summary>
		public RectangleF ToRect(UnitType unit, RectD rect)
		{
			// Converts through UnitTypeConverter using the unit argument, not the frame's
			// UnitScale, so it also works outside a drawing.
			RectD r = UnitTypeConverter.ToRect(this.OutputUnit, unit, rect);
			return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
		}

		/// <summary>
		/// 単位に対応する GDI+ の単位を取得します。
		/// </summary>
		public override GraphicsUnit ToGraphicsUnit(UnitType unit)
		{
			// Any unit not listed maps to Pixel.
			switch (unit)
			{
				case UnitType.Point: return GraphicsUnit.Point;
				case UnitType.Inch: return GraphicsUnit.Inch;
				case UnitType.Document: return GraphicsUnit.Millimeter;
				case UnitType.Mm: return GraphicsUnit.Millimeter;
				case UnitType.Dot: return GraphicsUnit.Document;
				default: return GraphicsUnit.Pixel;
			}
		}

		/// <summary>
		/// 現在の描画の不透明度を掛けた GDI+ の色を取得します。
		/// </summary>
		private System.Drawing.Color ToColor(Color color)
		{
			// Alpha is multiplied by the innermost frame's opacity and rounded: alpha 200 at 50 %
			// gives 100. Outside a drawing the colour is unchanged.
			double opacity = (Frames.Count > 0) ? Frames.Peek().Opacity : 1.0;
			int alpha = (int)Math.Round(color.A * opacity);
			return System.Drawing.Color.FromArgb(alpha, color.R, color.G, color.B);
		}

		/// <summary>
		/// ブラシを GDI+ のブラシに変換します。
		/// </summary>
		/// <param name="unit">bounds の単位。</param>
		/// <param name="bounds">塗る図形の外接矩形（グラデーションや画像の配置に使います）。</param>
		/// <param name="brush">変換するブラシ。</param>
		/// <returns>GDI+ のブラシ。何も塗らないブラシ（null、透明など）の場合は null。</returns>
		public System.Drawing.Brush ToBrush(UnitType unit, RectD bounds, Brush brush)
		{
			// A solid colour whose resulting alpha is 0 gives null, so that fill or stroke is
			// skipped; hatch brushes are returned regardless of alpha, and unknown brush types
			// give null.
			if (brush == null)
			{
				return null;
			}
			SolidBrush solid = brush as SolidBrush;
			if (solid != null)
			{
				System.Drawing.Color color = ToColor(solid.Color);
				return (color.A == 0) ? null : new System.Drawing.SolidBrush(color);
			}
			HatchBrush hatch = brush as HatchBrush;
			if (hatch != null)
			{
				return new System.Drawing.Drawing2D.HatchBrush(hatch.Style, ToColor(hatch.ForegroundColor), ToColor(hatch.BackgroundColor));
			}
			GradientBrush gradient = brush as GradientBrush;
			if (gradient != null)
			{
				return ToGradientBrush(unit, bounds, gradient);
			}
			ImageBrush image = brush as ImageBrush;
			if (image != null)
			{
				return ToImageBrush(unit, bounds, image);
			}
			return null;
		}

		/// <summary>
		/// グラデーションブラシを、外接矩形に合わせたテクスチャブラシに変換します。
		/// </summary>
		public virtual System.Drawing.TextureBrush ToGradientBrush(UnitType unit, RectD bounds, GradientBrush gradientBrush)
		{
			GradientColor[] colors = gradientBrush.Colors;
			if (colors == null || colors.Length == 0)
			{
				return null;
			}
			// A zero or negative size becomes 1, so a degenerate shape still gets a valid bitmap
			// and texture scale.
			RectangleF r = ToRect(unit, Normalize(bounds));
			if (r.Width <= 0f)
			{
				r.Width = 1f;
			}
			if (r.Height <= 0f)
			{
				r.Height = 1f;
			}
			// The gradient is rendered once into a bitmap of at most 512 pixels a side and stretched
			// over the bounds.
			int width = (int)Math.Max(2, Math.Min(512, Math.Ceiling(r.Width)));
			int height = (int)Math.Max(2, Math.Min(512, Math.Ceiling(r.Height)));
			// A copy is sorted by offset so the gradient brush's own array keeps its order.
			GradientColor[] stops = (GradientColor[])colors.Clone();
			Array.Sort(stops, (a, b) => a.Offset.CompareTo(b.Offset));
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				RectangleF area = new RectangleF(0f, 0f, width, height);
				if (stops.Length == 1)
				{
					using (System.Drawing.SolidBrush solid = new System.Drawing.SolidBrush(ToColor(stops[0].Color)))
					{
						g.FillRectangle(solid, area);
					}
				}
				else if (gradientBrush.Style == GradientStyle.Radial)
				{
					// The ellipse through the corners of the area, so that the outer colour reaches them.
					float cx = (float)(width / 2.0 * (1.0 + gradientBrush.OffsetX / 100.0));
					float cy = (float)(height / 2.0 * (1.0 + gradientBrush.OffsetY / 100.0));
					float rx = (float)(Math.Max(cx, width - cx) * Math.Sqrt(2.0));
					float ry = (float)(Math.Max(cy, height - cy) * Math.Sqrt(2.0));
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddEllipse(cx - rx, cy - ry, rx * 2f, ry * 2f);
						using (PathGradientBrush brush = new PathGradientBrush(path))
						{
							brush.CenterPoint = new PointF(cx, cy);
							// A path gradient runs from the boundary (0) to the centre (1).
							brush.InterpolationColors = ToColorBlend(stops, true);
							g.FillRectangle(brush, area);
						}
					}
				}
				else
				{
					// The gradient rectangle reaches one pixel beyond the bitmap on every side, so
					// the bitmap's edge pixels lie inside it; the angle is scaled with the
					// rectangle.
					using (LinearGradientBrush brush = new LinearGradientBrush(
						new RectangleF(-1f, -1f, width + 2f, height + 2f), System.Drawing.Color.Black, System.Drawing.Color.White,
						(float)gradientBrush.Angle, true))
					{
						brush.InterpolationColors = ToColorBlend(stops, false);
						g.FillRectangle(brush, area);
					}
				}
			}
			// Mirrored tiling and a transform that stretches the bitmap back over the bounds in
			// output units. A 1000-wide area drawn from a 512-pixel bitmap gets an x scale of 1000
			// / 512 ≈ 1.95 and starts at the area's left edge.
			System.Drawing.TextureBrush texture = new System.Drawing.TextureBrush(bitmap, WrapMode.TileFlipXY);
			texture.Transform = new System.Drawing.Drawing2D.Matrix(r.Width / width, 0f, 0f, r.Height / height, r.X, r.Y);
			return texture;
		}

		private ColorBlend ToColorBlend(GradientColor[] stops, bool reverse)
		{
			// Offsets are 0-100; the blend needs positions from 0 to 1 that start at 0 and end at 1.
			List<System.Drawing.Color> blendColors = new List<System.Drawing.Color>();
			List<float> positions = new List<float>();
			foreach (GradientColor stop in stops)
			{
				// Offsets are clamped to 0–100. In reverse mode an offset o is placed at 1 − o, so
				// offset 0 sits at the ellipse's centre; the lists are then reversed to keep
				// positions ascending.
				float position = (float)Math.Max(0.0, Math.Min(1.0, stop.Offset / 100.0));
				if (reverse)
				{
					position = 1f - position;
				}
				blendColors.Add(ToColor(stop.Color));
				positions.Add(position);
			}
			if (reverse)
			{
				blendColors.Reverse();
				positions.Reverse();
			}
			// Stops at 20 and 80 give positions 0.2 and 0.8; the first and last colours are
			// repeated at 0 and 1 so the ends are flat.
			if (positions[0] > 0f)
			{
				blendColors.Insert(0, blendColors[0]);
				positions.Insert(0, 0f);
			}
			if (positions[positions.Count - 1] < 1f)
			{
				blendColors.Add(blendColors[blendColors.Count - 1]);
				positions.Add(1f);
			}
			ColorBlend blend = new ColorBlend(blendColors.Count);
			blend.Colors = blendColors.ToArray();
			blend.Positions = positions.ToArray();
			return blend;
		}

		/// <summary>
		/// ペンを GDI+ のペンに変換します。
		/// </summary>
		/// <param name="unit">bounds の単位。</param>
		/// <param name="bounds">線を引く図形の外接矩形（線のブラシの配置に使います）。</param>
		/// <param name="pen">変換するペン。</param>
		/// <returns>GDI+ のペン。線を引かない（null、透明など）場合は null。</returns>
		public System.Drawing.Pen ToPen(UnitType unit, RectD bounds, Pen pen)
		{
			// No pen is made when the pen is null or its brush paints nothing.
			if (pen == null)
			{
				return null;
			}
			System.Drawing.Brush brush = ToBrush(unit, bounds, pen.Brush);
			if (brush == null)
			{
				return null;
			}
			// Width is asked from the pen in output units and clamped at zero.
			float width = (float)Math.Max(0.0, pen.GetPenWidth(this.OutputUnit));
			System.Drawing.Pen result;
			System.Drawing.SolidBrush solid = brush as System.Drawing.SolidBrush;
			if (solid != null)
			{
				// A solid colour becomes a plain coloured pen, and the temporary brush is disposed
				// once its colour has been read.
				result = new System.Drawing.Pen(solid.Color, width);
				brush.Dispose();
			}
			else
			{
				result = new System.Drawing.Pen(brush, width);
			}
			switch (pen.DashStyle)
			{
				case DashStyle.Dash: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
				case DashStyle.DashDot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
				case DashStyle.DashDotDot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
				case DashStyle.Dot: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
				default: result.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
			}
			switch (pen.DashCap)
			{
				case LineCap.Round: result.DashCap = DashCap.Round; break;
				case LineCap.Triangle: result.DashCap = DashCap.Triangle; break;
				default: result.DashCap = DashCap.Flat; break;
			}
			switch (pen.LineJoin)
			{
				case LineJoin.Bevel: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel; break;
				case LineJoin.Round: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Round; break;
				default: result.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter; break;
			}
			// The miter limit is kept at 1 or more.
			result.MiterLimit = (float)Math.Max(1.0, pen.MiterLimit);
			// Arrow ends get a filled custom cap; every other cap style goes through ToLineCap,
			// where anything unlisted becomes Flat.
			if (pen.StartCap == LineCap.Arrow)
			{
				result.CustomStartCap = CreateArrowCap(pen, width);
			}
			else
			{
				result.StartCap = ToLineCap(pen.StartCap);
			}
			if (pen.EndCap == LineCap.Arrow)
			{
				result.CustomEndCap = CreateArrowCap(pen, width);
			}
			else
			{
				result.EndCap = ToLineCap(pen.EndCap);
			}
			return result;
		}

		private static System.Drawing.Drawing2D.LineCap ToLineCap(LineCap cap)
		{
			switch (cap)
			{
				case LineCap.Round: return System.Drawing.Drawing2D.LineCap.Round;
				case LineCap.Square: return System.Drawing.Drawing2D.LineCap.Square;
				case LineCap.Triangle: return System.Drawing.Drawing2D.LineCap.Triangle;
				default: return System.Drawing.Drawing2D.LineCap.Flat;
			}
		}

		/// <summary>
		/// ペンの矢印の長さ（mm）と開き角度から、塗りつぶした矢印の線端を作成します。
		/// </summary>
		private AdjustableArrowCap CreateArrowCap(Pen pen, float penWidth)
		{
			// Length is converted from millimetres to output units, and the opening angle is
			// clamped to 1–179 degrees and halved. A length of 3 output units at 60 degrees gives
			// a width of 2 × 3 × tan 30° ≈ 3.46.
			double length = UnitTypeConverter.ToValue(this.OutputUnit, UnitType.Mm, pen.ArrowLength);
			double half = Math.Max(1.0, Math.Min(179.0, pen.ArrowDegrees)) / 2.0 * Math.PI / 180.0;
			double width = 2.0 * length * Math.Tan(half);
			// Cap sizes are multiples of the pen width.
			double unit = (penWidth > 0f) ? penWidth : 1.0;
			return new AdjustableArrowCap((float)(width / unit), (float)(length / unit), true);
		}

		/// <summary>
		/// フォントスタイルを GDI+ のフォントスタイルに変換します。
		/// </summary>
		public System.Drawing.FontStyle ToFontStyle(EvvoDex.Core.Common.FontStyle style)
		{
			// Each of the four flags is copied on its own; any other bits in the style are
			// ignored.
			System.Drawing.FontStyle result = System.Drawing.FontStyle.Regular;
			if ((style & EvvoDex.Core.Common.FontStyle.Bold) != 0)
			{
				result |= System.Drawing.FontStyle.Bold;
			}
			if ((style & EvvoDex.Core.Common.FontStyle.Italic) != 0)
			{
				result |= System.Drawing.FontStyle.Italic;
			}
			if ((style & EvvoDex.Core.Common.FontStyle.Underline) != 0)
			{
				result |= System.Drawing.FontStyle.Underline;
			}
			if ((style & EvvoDex.Core.Common.FontStyle.Strikeout) != 0)
			{
				result |= System.Drawing.FontStyle.Strikeout;
			}
			return result;
		}

		#endregion
	}
}
