/*
 * Assigns a stock Windows Forms cursor to each editing tool and drag direction, held in static
 * read-only fields so callers can read them without creating an instance.
 */
using System.Windows.Forms;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// Description résumée de ToolCursors.
	/// </summary>
	public class ToolCursors
	{
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ToolCursors()
		{
		}
		public static readonly Cursor Select = Cursors.Arrow;
		public static readonly Cursor Move = Cursors.SizeAll;
		public static readonly Cursor Copy = Cursors.Hand;
		/// <summary>
		/// Rotate and Radius both use the cross cursor, so these two tools show the same pointer.
		/// </summary>
		public static readonly Cursor Rotate = Cursors.Cross;
		public static readonly Cursor Radius = Cursors.Cross;
		public static readonly Cursor Text = Cursors.Hand;
		public static readonly Cursor Image = Cursors.Hand;
		public static readonly Cursor Frame = Cursors.Hand;
		public static readonly Cursor Barcode = Cursors.Hand;
		/// <summary>
		/// From Text through Table, every tool uses the hand cursor, so the cursor alone cannot
		/// tell these tools apart.
		/// </summary>
		public static readonly Cursor Number1 = Cursors.Hand;
		public static readonly Cursor Number2 = Cursors.Hand;
		public static readonly Cursor Date = Cursors.Hand;
		public static readonly Cursor Line = Cursors.Hand;
		public static readonly Cursor Rect = Cursors.Hand;
		public static readonly Cursor Ellipse = Cursors.Hand;
		public static readonly Cursor Polygon = Cursors.Hand;
		public static readonly Cursor Arc1 = Cursors.Hand;
		public static readonly Cursor Arc2 = Cursors.Hand;
		public static readonly Cursor Polyline = Cursors.Hand;
		public static readonly Cursor FreeLine = Cursors.Hand;
		public static readonly Cursor Bezier = Cursors.Hand;
		public static readonly Cursor TypeAlign = Cursors.Hand;
		public static readonly Cursor Table = Cursors.Hand;

		/// <summary>
		/// SizeWE and SizeNS show left-right and up-down arrows, unlike the four-way SizeAll arrow
		/// used by Move.
		/// </summary>
		public static readonly Cursor MoveH = Cursors.SizeWE;
		public static readonly Cursor MoveV = Cursors.SizeNS;
		public static readonly Cursor No = Cursors.No;
	}
}
