/*
 * Interactive tool that draws a polyline point by point on top of the free-line tool it extends.
 * The first left click prepares the figure, places a snapped first point and moves _toolAction
 * from None to Begin; later single left clicks add snapped points, and moves with no button held
 * update the trailing point. A double click finishes the line, inserts it if it has enough points
 * or warns, then cancels the tool. Another button removes the last placed point or cancels, and
 * Escape cancels.
 */
using System;
using System.Drawing;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Figures;
using System.Windows.Forms;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Tools
{
	public class ImportPolyLine : ImportFreeLine
	{
		/// <summary>
		/// Last snapped pointer position from MouseMove, reused on Shift press or release to
		/// recompute the trailing point without a move.
		/// </summary>
		protected PointF _movePoint = PointF.Empty;

		public ImportPolyLine( ToolManager manager )
			: base( manager )
		{
		}

		#region ToolBase メンバ

		public override void MouseDown( object sender, MousePointFEventArgs e )
		{
			if( e.Button != MouseButtons.Left )
			{
				// When only the first point is left, RemovePoint returns false and the whole line
				// is cancelled instead.
				if( !this.RemovePoint() )
					this.Cancel();
				return;
			}

			switch( this._toolAction )
			{
				case ToolAction.None:
					if( this._figure == null )
					{
						this.SetFigureParts();
						PointF actualPoint = e.Location;
						Manager.SnapPoint(ref actualPoint);
						this.AddPoint(actualPoint);

						this.Manager.UpdateToolParts( this, this._figure );
						this._toolAction = ToolAction.Begin;
					}
					break;
				case ToolAction.Begin:
					if( this._figure != null )
					{
						if( e.Clicks == 1 )
						{
							PointF actualPoint = e.Location;
							Manager.SnapPoint(ref actualPoint);
							this.AddPoint(actualPoint);
						}
						else
						{
							// Any click count other than one, such as a double click, ends the
							// line here.
							this.FinishPoint();
							if( this._polyLine.Points.Count >= this._polyLine.MinimumPointCount )
							{
								try
								{
									this.AddParts( this );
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

							// Runs after success, the memory warning and the too-few-points
							// warning alike.
							this.Cancel();
						}
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void MouseMove( object sender, MousePointFEventArgs e )
		{
			switch( this._toolAction )
			{
				case ToolAction.None:
					break;
				case ToolAction.Begin:
					if( this._figure != null && e.Button == MouseButtons.None )
					{
						PointF actualPoint = e.Location;
						Manager.SnapPoint(ref actualPoint);
						this.UpdatePoint(this._movePoint = actualPoint);
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void MouseUp( object sender, MousePointFEventArgs e )
		{
			switch( this._toolAction )
			{
				case ToolAction.None:
				case ToolAction.Begin:
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void KeyDown( object sender, KeyEventArgs e )
		{
			base.KeyDown( sender, e );

			if( e.KeyCode == Keys.Escape )
			{
				this.Cancel();
				return;
			}

			switch( this._toolAction )
			{
				case ToolAction.None:
					break;
				case ToolAction.Begin:
					if( ( e.KeyCode & Keys.ShiftKey ) != 0 )
						this.UpdatePoint( this._movePoint );
					break;
				default:
					throw new NotSupportedException();
			}
		}

		public override void KeyUp( object sender, KeyEventArgs e )
		{
			base.KeyUp( sender, e );

			switch( this._toolAction )
			{
				case ToolAction.None:
					break;
				case ToolAction.Begin:
					switch( e.KeyCode )
					{
						case Keys.ShiftKey:
							this.UpdatePoint( this._movePoint );
							break;
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		#endregion

		protected override void AddPoint( PointF point )
		{
			base.AddPoint( point );

			// The trailing point is the last one, or the one before it on a closed line; index
			// then steps back to the point before it. Example: four open points give index 2,
			// adjusted against point 1 and copied into point 3.
			int index = this._polyLine.Points.LastIndex;
			if( this._polyLine.Closed )
				index--;
			index--;
			if( index > 0 )
			{
				PointD temp = this._polyLine.Points[index];
				temp = GetAdjustPoint(this._polyLine.Points[index - 1], temp);
				this._polyLine.Points[index] = temp;
				index++;
				this._polyLine.Points[index] = temp;
				index++;
			}
		}

		protected virtual void UpdatePoint( PointF point )
		{
			// Converts the screen point into the polyline's unit and adjusts it only when a
			// previous point exists; an empty point list is left untouched.
			PointD temp = ConvertToSpecifiedUnit(this._polyLine.Unit, point);

			if( this._polyLine.Points.Count > 0 )
			{
				int index = this._polyLine.Points.LastIndex;
				if( this._polyLine.Closed )
					index--;
				if( index > 0 )
					temp = GetAdjustPoint(this._polyLine.Points[index - 1], temp);
				this._polyLine.Points[index] = temp;
			}
		}

		protected virtual bool RemovePoint()
		{
			if( this._polyLine != null )
			{
				// Count - 2 skips the trailing point, one less for a closed line, and index 0 is
				// never removed: three open points remove index 1, two return false.
				int index = this._polyLine.Points.Count - 2;
				if( this._polyLine.Closed )
					index--;
				if( index > 0 )
				{
					this._polyLine.Points.RemoveAt( index );
					return true;
				}
			}
			return false;
		}
	}
}
