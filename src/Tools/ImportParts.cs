/*
 * The base for tools that place parts. InitializeTool stores the preview type, the final parts
 * type, a parameter and the event. SetFigureParts creates the preview figure by reflection.
 * AddParts builds the final part, turning text, image and barcode types into a DataFrame that
 * hosts a field of the matching kind, sizes it from the preview's bounds and hands it to
 * Manager.AddParts. ResetTool disposes the preview and clears both types, so InitializeTool must
 * run again before the tool is reused. What _param must hold depends on the part: a List<object>
 * for a DataFrame, or FramePages for a CftNumberFrame.
 */
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;
using EvvoDex.Template.Parts;
using System;
using System.Collections.Generic;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.CFTBarcode;
using EvvoDex.Library.Barcode;

namespace EvvoDex.Template.Tools
{
	public abstract class ImportParts : ToolBase
	{
		/// <summary>
		/// The type of the preview figure. It must create a Figure, or SetFigureParts throws.
		/// </summary>
		private Type _importType = null;
		private Type _partsType = null;
		/// <summary>
		/// ResetTool leaves _param and _toolEvent as they are, so they persist until the next
		/// InitializeTool.
		/// </summary>
		private object _param = null;
		protected ToolEvent _toolEvent = ToolEvent.None;

		protected Figure _figure = null;

		public ImportParts(ToolManager manager) : base(manager)
		{

		}

		public virtual void InitializeTool(Cursor cursor, object param, Type importType, Type partsType,ToolEvent toolEvent)
		{
			_param = param;
			_importType = importType;
			_partsType = partsType;
			_toolEvent = toolEvent;
			base.InitializeTool(cursor);
		}

		public override void Cancel()
		{
			Manager.UpdateToolParts(this, null);
			this.ResetTool();
		}

		public override void ResetTool()
		{
			base.ResetTool();

			if (_figure != null)
			{
				_figure.Dispose();
				_figure = null;
			}

			_importType = null;
			_partsType = null;
		}

		/// <summary>
		/// The type needs a parameterless constructor for Activator.CreateInstance. A type that is
		/// not a PartsBase throws ArgumentException.
		/// </summary>
		protected virtual PartsBase CreateParts(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException();
			}
			object instance = Activator.CreateInstance(type);
			if (instance == null)
			{
				throw new ArgumentException();
			}
			PartsBase parts = instance as PartsBase;
			if (parts == null)
			{
				throw new ArgumentException();
			}
			return parts;
		}

		protected virtual void SetFigureParts()
		{
			_figure = this.CreateParts(_importType) as Figure;
			if (_figure == null)
			{
				throw new InvalidOperationException();
			}
		}

		protected virtual void AddParts(ToolBase tool)
		{
			Type partsType = this._partsType;
			// Each of the five field-capable types becomes a DataFrame. Any other type is created
			// as given.
			if (this._partsType == typeof(TextBase))
			{
				partsType = typeof(DataFrame);
			}
			else if (this._partsType == typeof(ImageBase))
			{
				partsType = typeof(DataFrame);
			}
			else if (this._partsType == typeof(BarcodeBase))
			{
				partsType = typeof(DataFrame);
			}
			else if(this._partsType == typeof(CFTBarcodeBase))
			{
				partsType = typeof(DataFrame);
			}
			else if(this._partsType == typeof(BarcodeAd))
			{
				partsType = typeof(DataFrame);
			}

			PartsBase target = this.CreateParts(partsType);
			if (target == null)
			{
				throw new InvalidOperationException();
			}

			// For figure types, the new instance only tests the kind. It is disposed and replaced
			// by a clone of the preview, because Cancel disposes _figure after AddParts. A
			// zero-length line gets its end moved by 20 on both axes, so (5,5)-(5,5) becomes
			// (5,5)-(25,25).
			if (target is Figure)
			{
				target.Dispose();
				target = _figure.Clone();
				if (target is Line)
				{
					Line line = target as Line;
					if (line.StartPoint.X == line.EndPoint.X && line.StartPoint.Y == line.EndPoint.Y)
					{
						var adjust_pt = line.StartPoint;
						adjust_pt.X = adjust_pt.X + 20.0;
						adjust_pt.Y = adjust_pt.Y + 20.0;
						line.EndPoint = adjust_pt;
					}
				}
			}
			else if (target is TableAtl)
			{
				var newtable = target as TableAtl;
				// テーブルは図面にあった大きさで部品を作成する。
				newtable.Resize(_figure.Bounds);
			}
			else
			{
				// Every part other than a figure or a table takes the preview's bounds directly.
				target.Bounds = _figure.Bounds;
			}

			if (target is FrameBase)
			{
				FrameBase frame = target as FrameBase;
				// All five field types are registered. FrameType starts as Data and is overwritten
				// below for image and barcode types, while text frames stay Data.
				frame.Regist(typeof(FieldText));
				frame.Regist(typeof(FieldImage));
				frame.Regist(typeof(FieldBarcode));
				frame.Regist(typeof(FieldBarcodeCft));
				frame.Regist(typeof(FieldBarcodeAd));

				// フレームの型をデータフレームのみ
				frame.FrameType = FrameTypes.Data;
				if (target is DataFrame)
				{
					DataFrame dataFrame = target as DataFrame;
					if (dataFrame != null)
					{
						// The first entry of the list must be the FrameTable. ColumnName is
						// cleared, so the frame is not bound to a column yet.
						var data = _param as List<object>;
						var frameTable = data[0] as FrameTable;
						dataFrame.FrameTable = frameTable;
						dataFrame.ColumnName = "";
					}

					if (this._partsType == typeof(ImageBase))
					{
						frame.FrameType = FrameTypes.Image;
					}
					else if (this._partsType == typeof(BarcodeBase))
					{
						frame.FrameType = FrameTypes.Barcode;
					}
					else if (this._partsType == typeof(CFTBarcodeBase))
					{
						frame.FrameType = FrameTypes.FieldBarcodeCft;
					}
					else if (this._partsType == typeof(BarcodeAd))
					{
						frame.FrameType = FrameTypes.FieldBarcodeAd;
					}

					// This runs only when the type was remapped to DataFrame. The field gets fixed
					// data and the frame a transparent stroke. Only a BarcodeAd with the GS1
					// import event also gets the RSS code type.
					if (this._partsType != partsType)
					{
						if (this._partsType == typeof(TextBase))
						{
							FieldText text = frame.InternalParts as FieldText;
							if (text != null)
							{
								text.DataType = DataTypes.Fix;
                                frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(ImageBase))
						{
							FieldImage image = frame.InternalParts as FieldImage;
							if (image != null)
							{
								image.DataType = DataTypes.Fix;
                                frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(BarcodeBase))
						{
							FieldBarcode barcode = frame.InternalParts as FieldBarcode;
							if (barcode != null)
							{
								barcode.DataType = DataTypes.Fix;
                                frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(CFTBarcodeBase))
						{
							FieldBarcodeCft barcode = frame.InternalParts as FieldBarcodeCft;
							if (barcode != null)
							{
								barcode.DataType = DataTypes.Fix;
                                frame.Stroke = Pens.Transparent;
							}
						}
						else if (this._partsType == typeof(BarcodeAd))
						{
							FieldBarcodeAd barcode = frame.InternalParts as FieldBarcodeAd;
							if (barcode != null)
							{
								barcode.DataType = DataTypes.Fix;
								if(_toolEvent == ToolEvent.ImportBarcodeGS1)
								{
									barcode.CodeType = QRMAKERADLib.enumCodeType.RSS;
								}
								frame.Stroke = Pens.Transparent;
							}
						}
					}

					// 文字枠の場合、取り込んできた文字部品を、フレーム内に配置するが、行間等の違いから出力されない可能性を踏んだ。
					// 文字部品の場合、幅、高さを指定するとオートフィットするので、それで調整をする。
					if (this._partsType == typeof(TextBase))
					{
						FieldText text = frame.InternalParts as FieldText;
						if (text != null)
						{
							var data = _param as List<object>;
                            text.NameBalanceTable = data[1] as NameBalanceTable;
							// The second list entry is the NameBalanceTable. A list of two entries
							// gives FontType 0. A third entry must be an OtfSup, which selects
							// FontType 1 and its default font name.
							if (data.Count <= 2)
							{
								text.Config.FontType = 0;
							}
							else
							{
								text.Config.FontType = 1;
								var otf = data[2] as OtfSup;
								text.Font.Name = otf.DefaultFontName;
							}
						}

						// 枠内の改行でオートフィットの上方向の領域拡張が起こる分のズレを調整する。
						var tf = text != null ? text.Frame : null;
						// Wrapping is turned on only when the text field exposes a frame.
						if(tf != null)
						{
							tf.Wrapping = TextWrapping.On;
						}
					}
				}
				else if( target is CftNumberFrame)
				{
					CftNumberFrame cf = target as CftNumberFrame;
					if(cf != null)
					{
						// Here _param must be FramePages. It is cloned, so the frame does not
						// share the tool's copy.
						var param = _param as FramePages;
						cf.FramePages = param.Clone();
					}
				}
			}

			// The new part goes to the manager, while the preview in _figure stays with the tool
			// until ResetTool disposes it.
			this.Manager.AddParts(tool, target);
		}

		/// <summary>
		/// While Shift is held, a box taller than it is wide locks X to the base point, giving a
		/// vertical line; otherwise Y is locked. For example, base (0,0) and point (3,10) give
		/// (0,10).
		/// </summary>
		protected virtual PointD GetAdjustPoint(PointD basePoint, PointD point)
		{
			PointD diffPoint = point;

			RectD rect = new RectD(basePoint, point);
			if (Control.ModifierKeys == Keys.Shift)
			{
				if (rect.Width < rect.Height)
				{
					diffPoint.X = basePoint.X;
				}
				else
				{
					diffPoint.Y = basePoint.Y;
				}
			}

			return diffPoint;
		}

		/// <summary>
		/// Always reports a 20 by 20 size and true, whatever the tool.
		/// </summary>
		public bool IsDefaultSize(out SizeD size)
		{
			size = new SizeD(20, 20);
			return true;
		}
	}
}
