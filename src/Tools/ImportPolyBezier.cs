using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// Draws a Bézier curve by clicks: each left click places an anchor, dragging with the button
	/// held bends the segment that ends at that anchor, and a double click finishes.
	/// The points are kept as anchor, control 1, control 2, anchor, …; until the user drags, the
	/// control points lie on the straight line between the anchors, a third of the way from each.
	/// A right click removes the last anchor, or cancels when only the first is left.
	/// </summary>
	public class ImportPolyBezier : ImportParts
	{
		protected PolyBezier _polyBezier = null;
		protected ToolAction _toolAction = ToolAction.None;
		private PointD _anchor;

		public ImportPolyBezier(ToolManager manager)
			: base(manager)
		{
		}

		#region ToolBase メンバ

		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				if (!this.RemoveAnchor())
				{
					this.Cancel();
				}
				return;
			}

			PointF actualPoint = e.Location;
			Manager.SnapPoint(ref actualPoint);
			PointD point = ConvertToSpecifiedUnit(this.UnitOf(), actualPoint);

			switch (this._toolAction)
			{
				case ToolAction.None:
					if (this._figure == null)
					{
						this.SetFigureParts();
						point = ConvertToSpecifiedUnit(this._polyBezier.Unit, actualPoint);
						this._polyBezier.Points.Add(point);
						this._anchor = point;
						this.Manager.UpdateToolParts(this, this._figure);
						this._toolAction = ToolAction.Begin;
					}
					break;
				case ToolAction.Begin:
					if (e.Clicks == 1)
					{
						this.AddAnchor(point);
					}
					else
					{
						// The first click of the double click has already placed the last anchor.
						if (this._polyBezier.Points.Count >= this._polyBezier.MinimumPointCount)
						{
							try
							{
								this.AddParts(this);
							}
							catch
							{
								MessageBox.Show("メモリ不足のため、部品の挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						else
						{
							MessageBox.Show("範囲が選択されていません", Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						this.Cancel();
					}
					break;
				default:
					throw new NotSupportedException();
			}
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
						this.PullControls(ConvertToSpecifiedUnit(this._polyBezier.Unit, e.Location));
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void KeyDown(object sender, KeyEventArgs e)
		{
			base.KeyDown(sender, e);

			if (e.KeyCode == Keys.Escape)
			{
				this.Cancel();
			}
		}

		public override void Cancel()
		{
			Manager.UpdateToolParts(this, null);
			this.ResetTool();
		}

		public override void ResetTool()
		{
			base.ResetTool();
			this._polyBezier = null;
			this._toolAction = ToolAction.None;
			Manager.EndTool(this);
		}

		#endregion

		protected override void SetFigureParts()
		{
			base.SetFigureParts();
			this._polyBezier = this._figure as PolyBezier;
			if (this._polyBezier == null)
			{
				throw new InvalidOperationException();
			}
		}

		private UnitType UnitOf()
		{
			return this._polyBezier != null ? this._polyBezier.Unit : EvvoDex.Core.Parts.PartsBase.DefaultUnit;
		}

		/// <summary>
		/// Appends a segment ending at the anchor, with straight-line control points.
		/// </summary>
		protected virtual void AddAnchor(PointD anchor)
		{
			PointCollection points = this._polyBezier.Points;
			PointD last = points[points.LastIndex];
			points.Add(new PointD(last.X + (anchor.X - last.X) / 3, last.Y + (anchor.Y - last.Y) / 3));
			points.Add(new PointD(last.X + (anchor.X - last.X) * 2 / 3, last.Y + (anchor.Y - last.Y) * 2 / 3));
			points.Add(anchor);
			this._anchor = anchor;
		}

		/// <summary>
		/// Drags out the last anchor's handle: the control point before the anchor is set to the
		/// mouse point mirrored through the anchor, so the curve arrives heading toward the mouse.
		/// </summary>
		protected virtual void PullControls(PointD mouse)
		{
			PointCollection points = this._polyBezier.Points;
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
		protected virtual bool RemoveAnchor()
		{
			if (this._polyBezier == null)
			{
				return false;
			}
			PointCollection points = this._polyBezier.Points;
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

		protected enum ToolAction
		{
			None,
			Begin,
		}
	}
}
