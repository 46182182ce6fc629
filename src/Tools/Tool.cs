using System;
using System.Windows.Forms;

namespace EvvoDex.Template.Tools
{
	/// <summary>
	/// Used to define handle of a scale locus.
	/// </summary>
    [FlagsAttribute()]
    public enum HandleTypes
    {
		/// <summary>
		/// Locus is resizeable and displayed by bounds.
		/// </summary>
        Bounds = 0x10000,
		/// <summary>
		/// Left point handle.
		/// </summary>
        BoundsLeft = 0x10001,
		/// <summary>
		/// Top point handle.
		/// </summary>
        BoundsTop = 0x10002,
		/// <summary>
		/// Right point handle.
		/// </summary>
        BoundsRight = 0x10004,
		/// <summary>
		/// Bottom point handle.
		/// </summary>
        BoundsBottom = 0x10008,
		/// <summary>
		/// Top-left point handle.
		/// </summary>
        BoundsTopLeft = 0x10010,
		/// <summary>
		/// Top-Right point handle.
		/// </summary>
        BoundsTopRight = 0x10020,
		/// <summary>
		/// Bottom-Left point handle.
		/// </summary>
        BoundsBottomLeft = 0x10040,
		/// <summary>
		/// Bottom-Right point handle.
		/// </summary>
        BoundsBottomRight = 0x10080,
		/// <summary>
		/// Locus has points.
		/// </summary>
        Points = 0x20000,
		/// <summary>
		/// Line point handle.
		/// </summary>
        LinePoint = 0x20001,
		/// <summary>
		/// Polyline point handle.
		/// </summary>
        PolylinePoint = 0x20002,
		/// <summary>
		/// Radius handle.
		/// </summary>
        Radius = 0x20004,
		/// <summary>
		/// Arc point handle.
		/// </summary>
        ArcPoint = 0x20008,
		/// <summary>
		/// Beziergon anchor handle.
		/// </summary>
        BezierAnchor = 0x20010,
		/// <summary>
		/// Beziergon control 1 handle.
		/// </summary>
        BezierControl1 = 0x20020,
		/// <summary>
		/// Beziergon control 2 handle.
		/// </summary>
        BezierControl2 = 0x20040,
		/// <summary>
		/// Locus is rotatable.
		/// </summary>
        Rotate = 0x40000,
		/// <summary>
		/// Top-left rotate handle.
		/// </summary>
        RotateTopLeft = 0x40010,
		/// <summary>
		/// Top-right rotate handle.
		/// </summary>
        RotateTopRight = 0x40020,
		/// <summary>
		/// Bottom-left rotate handle.
		/// </summary>
        RotateBottomLeft = 0x40040,
		/// <summary>
		/// Bottom-right rotate handle.
		/// </summary>
        RotateBottomRight = 0x40080,
    }

	/// <summary>
	/// Defines the event type.
	/// </summary>
    public enum ToolEvent
    {
        /// <summary>
        /// In editing.
        /// </summary>
        Editing,
		/// <summary>
		/// In editing sheet.
		/// </summary>
        EditingSheet,
		/// <summary>
		/// Import a text scale.
		/// </summary>
        ImportText,
		/// <summary>
		/// Import a type align scale.
		/// </summary>
        ImportTypeAlign,
		/// <summary>
		/// Import an image scale.
		/// </summary>
        ImportImage,
		/// <summary>
		/// Import a barcode scale.
		/// </summary>
        ImportBarcode,
		/// <summary>
		/// Import a CFT-barcode scale.
		/// </summary>
        ImportBarcodeCFT,
		/// <summary>
		/// Import a GS1 scale.
		/// </summary>
        ImportBarcodeGS1,
		/// <summary>
		/// Import a barcode-address scale.
		/// </summary>
        ImportBarcodeAd,
		/// <summary>
		/// Import a barcode-javiscode scale.
		/// </summary>
        ImportBarcodeJavisCode,
		/// <summary>
		/// Import a frame scale.
		/// </summary>
        ImportFrame,
		/// <summary>
		/// Import a number scale.
		/// </summary>
        ImportNumber,
		/// <summary>
		/// Import a barcode-number scale.
		/// </summary>
        ImportNumberBarcode,
		/// <summary>
		/// Import a date scale.
		/// </summary>
        ImportDate,
		/// <summary>
		/// Import a table scale.
		/// </summary>
        ImportTable,
		/// <summary>
		/// Import a line scale.
		/// </summary>
        ImportLine,
		/// <summary>
		/// Import a rectangle scale.
		/// </summary>
        ImportRect,
		/// <summary>
		/// Import an ellipse scale.
		/// </summary>
        ImportEllipse,
		/// <summary>
		/// Import a polygon scale.
		/// </summary>
        ImportPolygon,
		/// <summary>
		/// Import an arc scale.
		/// </summary>
        ImportArc,
		/// <summary>
		/// Import a polyline scale.
		/// </summary>
        ImportPolyLine,
		/// <summary>
		/// Import a freeline scale.
		/// </summary>
        ImportFreeLine,
		/// <summary>
		/// Import a beziergon scale.
		/// </summary>
        ImportBezier,
		/// <summary>
		/// Import a background scale.
		/// </summary>
        ImportBackGround,
		/// <summary>
		/// Import an OTF text scale.
		/// </summary>
        ImportOtfText,
		/// <summary>
		/// None.
		/// </summary>
        None,
    }
}
