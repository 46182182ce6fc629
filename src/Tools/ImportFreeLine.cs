using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// Draws a free line: pressing the left button starts the figure, every move with the button
	/// held adds a point, and releasing the button finishes. The last point is a rubber-band point
	/// that follows the mouse; it is removed when the line is finished. ImportPolyLine (and
	/// ImportPolyBezier after it) builds on the same point handling.
	/// </summary>
	public class ImportFreeLine : ImportParts
	{
		protected PointBase _polyLine = null;
		protected ToolAction _toolAction = ToolAction.None;

		public ImportFreeLine(ToolManager manager)
			: base(manager)
		{
		}

		#region ToolBase メンバ

		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				this.Cancel();
				return;
			}

			switch (this._toolAction)
			{
				case ToolAction.None:
					if (this._figure == null)
					{
						this.SetFigureParts();
						PointF actualPoint = e.Location;
						Manager.SnapPoint(ref actualPoint);
						this.AddPoint(actualPoint);

						this.Manager.UpdateToolParts(this, this._figure);
						this._toolAction = ToolAction.Begin;
					}
					break;
				case ToolAction.Begin:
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
						this.AddPoint(e.Location);
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			switch (this._toolAction)
			{
				case ToolAction.None:
					break;
				case ToolAction.Begin:
					if (e.Button != MouseButtons.Left)
					{
						break;
					}
					this.FinishPoint();
					// A line with too few points is not inserted; in both cases the tool resets
					// through Cancel.
					if (this._polyLine.Points.Count >= this._polyLine.MinimumPointCount)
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

		public override void ResetTool()
		{
			base.ResetTool();
			this._polyLine = null;
			this._toolAction = ToolAction.None;
			Manager.EndTool(this);
		}

		#endregion

		protected override void SetFigureParts()
		{
			base.SetFigureParts();
			this._polyLine = this._figure as PointBase;
			if (this._polyLine == null)
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Adds a vertex at the given view point. The first call places the start point and the
		/// rubber-band point; later calls insert the vertex just before the rubber-band point (and
		/// before the closing point of a closed line).
		/// </summary>
		protected virtual void AddPoint(PointF point)
		{
			PointD temp = ConvertToSpecifiedUnit(this._polyLine.Unit, point);
			PointCollection points = this._polyLine.Points;
			if (points.Count == 0)
			{
				points.Add(temp);
				points.Add(temp);
				if (this._polyLine.Closed)
				{
					points.Add(temp);
				}
				return;
			}
			int index = points.LastIndex;
			if (this._polyLine.Closed)
			{
				index--;
			}
			points.Insert(index, temp);
			points[index + 1] = temp;
		}

		/// <summary>
		/// Ends the input by removing the rubber-band point.
		/// </summary>
		protected virtual void FinishPoint()
		{
			PointCollection points = this._polyLine.Points;
			int index = points.LastIndex;
			if (this._polyLine.Closed)
			{
				index--;
			}
			if (index > 0)
			{
				points.RemoveAt(index);
			}
		}

		protected enum ToolAction
		{
			None,
			Begin,
		}
	}
}
