/*
 * Places a part by dragging. A left press creates a preview figure of the import type at the
 * snapped point, moves update its far corner or last point, and the release adds the part through
 * AddParts. An Arc preview enters a second phase instead: dragging sets the arc end point, Space
 * cycles the arc shape, Shift flips the direction, and the next release adds it. A non-left button
 * or Escape cancels, which clears the manager's tool parts, disposes the preview and ends the
 * tool. _toolAction carries the phase from one mouse or key handler to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Template.Parts;

namespace EvvoDex.Template.Tools
{
	public class ImportDrag : ImportParts
	{
		protected ToolAction _toolAction = ToolAction.None;
		/// <summary>
		/// Counts releases that leave the figure with an empty size. The first is tolerated and the
		/// second warns and cancels. Only Cancel resets it.
		/// </summary>
		private int clickCount;

		/// <summary>
		/// Both points are snapped and converted to the figure's unit. _startPoint stays fixed for
		/// the whole drag.
		/// </summary>
		protected PointD _startPoint;
		protected PointD _endPoint;

		/// <summary>
		/// Once an Arc drag finishes, this refers to the same object as _figure.
		/// </summary>
		protected Arc _arc = null;

		public ImportDrag(ToolManager manager) : base(manager)
		{

		}

		public override void MouseDown(object sender, MousePointFEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				this.Cancel();
				return;
			}

			switch (_toolAction)
			{
				case ToolAction.None:
					{
						if (_figure == null)
						{
							this.SetFigureParts();

							PointF pt = e.Location;
							Manager.SnapPoint(ref pt);

							// Start and end are equal, so the preview begins with zero size.
							_startPoint = _endPoint = this.ConvertToSpecifiedUnit(_figure.Unit, pt);

							// Point-based figures get two identical points so that AdjustShape can
							// keep overwriting the last one.
							if (_figure is PointBase)
							{
								var figure = _figure as PointBase;
								figure.Points.Add(_startPoint);
								figure.Points.Add(_endPoint);
							}
							else
							{
								_figure.Bounds = new RectD(_startPoint, _endPoint);
							}

							Manager.UpdateToolParts(this, _figure);

							_toolAction = ToolAction.Drag;
						}
					}
					break;

				case ToolAction.Drag:
					break;

				case ToolAction.Arc:
					// Each press in the arc phase resets both end points to the top-centre of the
					// arc's bounds, so the following drag sweeps from there. For example, bounds
					// whose Center.X is 20 and whose Top is 10 give (20, 10).
					if (_arc != null)
					{
						var rect = _arc.Bounds;
						var pt = new PointD(rect.Center.X, rect.Top);
						_arc.StartPoint = pt;
						_arc.EndPoint = pt;
					}
					else
					{
						goto case ToolAction.Drag;
					}
					break;

				default:
					throw new NotSupportedException();
			}
		}

		public override void MouseMove(object sender, MousePointFEventArgs e)
		{
			switch (_toolAction)
			{
				case ToolAction.Drag:
					// A move without the left button does nothing in this phase; it does not
					// cancel.
					if (e.Button != MouseButtons.Left)
					{
						goto case ToolAction.None;
					}

					Manager.TrackMouseMove(e.Location);

					PointF pt = e.Location;
					Manager.SnapPoint(ref pt);

					_endPoint = this.ConvertToSpecifiedUnit(_figure.Unit, pt);
					this.AdjustShape();
					break;

				case ToolAction.Arc:
					if (_arc == null || e.Button != MouseButtons.Left)
					{
						goto case ToolAction.None;
					}
					// Unlike the drag phase, this point is not snapped.
					var diffPoint = ConvertToSpecifiedUnit(_arc.Unit, e.Location);
					_arc.EndPoint = diffPoint;
					break;

				default:
					throw new NotSupportedException();

				case ToolAction.None:
					break;
			}
		}

		public override void MouseUp(object sender, MousePointFEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				this.Cancel();
				return;
			}

			switch (_toolAction)
			{
				case ToolAction.Drag:
					// A zero-size figure means the mouse was released without being moved.
					if (!_figure.Size.IsEmpty)
					{
						if (_figure is Arc)
						{
							_arc = _figure as Arc;
							_toolAction = ToolAction.Arc;
							/* カーソル変更 */
							ViewControl.Cursor = EvvoDex.Template.Tools.ToolCursors.Arc2;
						}
						else
						{
							// Any exception from AddParts is reported as the out-of-memory
							// message. Cancel then runs either way and discards the preview
							// figure.
							try
							{
								AddParts(this);
							}
							catch
							{
								MessageBox.Show("メモリ不足のため、部品の挿入ができませんでした。",
									Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}

							Cancel();
						}
					}
					else
					{
						// After the first empty release _toolAction stays Drag. The next press is
						// therefore ignored, and a further drag continues from the original start
						// point.
						++this.clickCount;
						if (this.clickCount > 1)
						{
							MessageBox.Show("範囲が選択されていません", EvvoDex.Template.Properties.Resources.Message_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							Cancel();
							return;
						}
						goto case ToolAction.None;
					}
					break;

				case ToolAction.Arc:
					if (_arc != null)
					{
						try
						{
							AddParts(this);
						}
						catch
						{
							MessageBox.Show("メモリ不足のため、部品の挿入ができませんでした。",
								Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						Cancel();
					}
					else
					{
						goto case ToolAction.None;
					}
					break;

				default:
					throw new NotSupportedException();

				case ToolAction.None:
					break;
			}
		}

		public override void KeyDown(object sender, KeyEventArgs e)
		{
			base.KeyDown(sender, e);

			// Escape cancels in every phase, after the base handler has run.
			if (e.KeyCode == Keys.Escape)
			{
				this.Cancel();
				return;
			}

			switch (_toolAction)
			{
				case ToolAction.Drag:
					switch (e.KeyCode)
					{
						// AdjustShape reads Control.ModifierKeys, so re-running it on Shift press
						// and release applies or removes the constraint without moving the mouse.
						case Keys.ShiftKey:
							AdjustShape();
							break;
					}
					break;

				case ToolAction.None:
				case ToolAction.Arc:
					break;

				default:
					throw new NotSupportedException();
			}
		}

		public override void KeyUp(object sender, KeyEventArgs e)
		{
			base.KeyUp(sender, e);

			switch (_toolAction)
			{
				case ToolAction.Drag:
					switch (e.KeyCode)
					{
						case Keys.ShiftKey:
							AdjustShape();
							break;
					}
					break;

				case ToolAction.Arc:
					if (_arc == null)
					{
						goto case ToolAction.None;
					}

					switch (e.KeyCode)
					{
						// Space cycles the shape and Shift toggles IsClockwise once per key
						// release.
						case Keys.Space:
							SetNextShape();
							break;

						case Keys.ShiftKey:
							_arc.IsClockwise = !_arc.IsClockwise;
							break;
					}
					break;

				default:
					throw new NotSupportedException();

				case ToolAction.None:
					break;
			}
		}

		/// <summary>
		/// clickCount is reset here, not in ResetTool, so calling ResetTool alone keeps the count.
		/// </summary>
		public override void Cancel()
		{
			Manager.UpdateToolParts(this, null);
			this.ResetTool();
			clickCount = 0;
		}

		public override void ResetTool()
		{
			base.ResetTool();

			if (_arc != null)
			{
				_arc.Dispose();
				_arc = null;
			}
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
		}

		protected virtual void AdjustShape()
		{
			if (_figure is PointBase)
			{
				// For point figures, GetAdjustPoint locks the last point to a horizontal or
				// vertical line while Shift is held.
				PointD diffPoint = this.GetAdjustPoint(_startPoint, _endPoint);

				var figure = _figure as PointBase;
				figure.Points[figure.Points.LastIndex] = diffPoint;
			}
			else
			{
				var rect = new RectD(_startPoint, _endPoint);
				if (Control.ModifierKeys == Keys.Shift)
				{
					// While Shift is held, the box becomes a square with the shorter side.
					rect.Width = Math.Min(rect.Width, rect.Height);
					rect.Height = rect.Width;

					// If the box extends left of or above the start point, it is moved back so
					// that its edge stays on the start point. For example, start X 10 with side 6
					// gives X = 4.
					if (rect.X < _startPoint.X)
					{
						rect.X = _startPoint.X - rect.Width;
					}

					if (rect.Y < _startPoint.Y)
					{
						rect.Y = _startPoint.Y - rect.Height;
					}
				}

				_figure.Bounds = rect;
			}
		}

		protected virtual void SetNextShape()
		{
			if (_arc == null)
			{
				return;
			}

			// Moves to the next value in the order Enum.GetValues returns, wrapping from the last
			// to the first. If the current shape matches no value, nothing changes.
			var values = Enum.GetValues(typeof(ArcShape));
			int count = values.Length;
			for (int i = 0; i < count; ++i)
			{
				ArcShape shape = (ArcShape)values.GetValue(i);
				if (shape == _arc.Shape)
				{
					++i;
					if (i >= count)
					{
						i = 0;
					}
					_arc.Shape = (ArcShape)values.GetValue(i);
					break;
				}
			}
		}

		/// <summary>
		/// None means idle, Drag is the first drag, and Arc is the second phase used only for Arc
		/// figures.
		/// </summary>
		protected enum ToolAction
		{
			None,
			Drag,
			Arc,
		}
	}
}
