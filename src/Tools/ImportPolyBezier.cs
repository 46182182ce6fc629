using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// Draws a Bézier curve by clicks, as ImportPolyLine draws a polyline: each left click places an
	/// anchor, dragging with the button held bends the segment that ends at that anchor, and a double
	/// click finishes. The points are kept as anchor, control 1, control 2, anchor, …; until the user
	/// drags, the control points lie on the straight line between the anchors, a third of the way
	/// from each. A right click removes the last anchor, or cancels when only the first is left.
	/// There is no rubber-band point.
	/// </summary>
	public class ImportPolyBezier : ImportPolyLine
	{
		private PointD _anchor;

		public ImportPolyBezier(ToolManager manager)
			: base(manager)
		{
		}

		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			switch (this._toolAction)
			{
				case ToolAction.None:
					break;
				case ToolAction.Begin:
					if (this._figure != null && e.Button == MouseButtons.Left)
					{
						Manager.TrackMouseMove(e.Location);
						this.PullControls(ConvertToSpecifiedUnit(this._polyLine.Unit, e.Location));
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		protected override void SetFigureParts()
		{
			base.SetFigureParts();
			if (!(this._polyLine is PolyBezier))
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Places the first anchor, or appends a segment ending at the anchor with straight-line
		/// control points.
		/// </summary>
		protected override void AddPoint(PointF point)
		{
			PointD anchor = ConvertToSpecifiedUnit(this._polyLine.Unit, point);
			PointCollection points = this._polyLine.Points;
			if (points.Count > 0)
			{
				PointD last = points[points.LastIndex];
				points.Add(new PointD(last.X + (anchor.X - last.X) / 3, last.Y + (anchor.Y - last.Y) / 3));
				points.Add(new PointD(last.X + (anchor.X - last.X) * 2 / 3, last.Y + (anchor.Y - last.Y) * 2 / 3));
			}
			points.Add(anchor);
			this._anchor = anchor;
		}

		/// <summary>
		/// The first click of the double click has already placed the last anchor.
		/// </summary>
		protected override void FinishPoint()
		{
		}

		/// <summary>
		/// No point follows the mouse without a button held.
		/// </summary>
		protected override void UpdatePoint(PointF point)
		{
		}

		/// <summary>
		/// Drags out the last anchor's handle: the control point before the anchor is set to the
		/// mouse point mirrored through the anchor, so the curve arrives heading toward the mouse.
		/// </summary>
		protected virtual void PullControls(PointD mouse)
		{
			PointCollection points = this._polyLine.Points;
			int last = points.LastIndex;
			if (last < 3)
			{
				return;
			}
			PointD mirror = new PointD(2 * this._anchor.X - mouse.X, 2 * this._anchor.Y - mouse.Y);
			points[last - 1] = mirror;
		}

		/// <summary>
		/// Removes the last segment. Returns false when only the first anchor is left.
		/// </summary>
		protected override bool RemovePoint()
		{
			if (this._polyLine == null)
			{
				return false;
			}
			PointCollection points = this._polyLine.Points;
			if (points.Count < 4)
			{
				return false;
			}
			points.RemoveAt(points.LastIndex);
			points.RemoveAt(points.LastIndex);
			points.RemoveAt(points.LastIndex);
			this._anchor = points[points.LastIndex];
			return true;
		}
	}
}
