/*
 * Keeps an image file's raw bytes together with its pixel size, resolution and a view rectangle,
 * and raises ObjectBase change events. The public Load overloads pass the bytes to a private Load,
 * which probes them with Decode through System.Drawing. If Decode fails, nothing is stored; if it
 * succeeds, SetImage replaces the data and resets the view to the whole image. Outside the
 * constructors, only LoadUpdate and ClearData change state without raising events.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像データ（ファイルの内容そのまま）と、その大きさ、解像度、表示範囲を保持します。
	/// </summary>
	[Serializable]
	public class ImageSource : ObjectBase
	{
		/// <summary>
		/// The bytes are kept exactly as loaded. Width, Height and the dpi values come from Decode
		/// and are zeroed by Clear and ClearData.
		/// </summary>
		private byte[] _data;
		private int _width;
		private int _height;
		private double _dpiX;
		private double _dpiY;
		/// <summary>
		/// The view rectangle is in image pixels; for example, loading a 640x480 file sets it to
		/// (0, 0, 640, 480). The setters store any value without clamping it to the image.
		/// </summary>
		private int _viewX;
		private int _viewY;
		private int _viewWidth;
		private int _viewHeight;
		/// <summary>
		/// Fixed aspect starts on, and loading or clearing an image leaves it unchanged.
		/// </summary>
		private bool _fixedAspect = true;

		public ImageSource()
		{
		}

		protected ImageSource(ImageSource source)
			: base(source)
		{
			// The array is copied, so writes through one object's Data array do not show in the
			// other. A null source stays null.
			_data = (source._data == null) ? null : (byte[])source._data.Clone();
			_width = source._width;
			_height = source._height;
			_dpiX = source._dpiX;
			_dpiY = source._dpiY;
			_viewX = source._viewX;
			_viewY = source._viewY;
			_viewWidth = source._viewWidth;
			_viewHeight = source._viewHeight;
			_fixedAspect = source._fixedAspect;
		}

		protected ImageSource(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_data = (byte[])info.GetValue("Data", typeof(byte[]));
			_width = info.GetInt32("Width");
			_height = info.GetInt32("Height");
			_dpiX = info.GetDouble("DpiX");
			_dpiY = info.GetDouble("DpiY");
			_viewX = info.GetInt32("ViewX");
			_viewY = info.GetInt32("ViewY");
			_viewWidth = info.GetInt32("ViewWidth");
			_viewHeight = info.GetInt32("ViewHeight");
			_fixedAspect = info.GetBoolean("FixedAspect");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Data", _data);
			info.AddValue("Width", _width);
			info.AddValue("Height", _height);
			info.AddValue("DpiX", _dpiX);
			info.AddValue("DpiY", _dpiY);
			info.AddValue("ViewX", _viewX);
			info.AddValue("ViewY", _viewY);
			info.AddValue("ViewWidth", _viewWidth);
			info.AddValue("ViewHeight", _viewHeight);
			info.AddValue("FixedAspect", _fixedAspect);
		}

		/// <summary>画像ファイルの内容。読み込まれていなければ null。</summary>
		public byte[] Data
		{
			// Returns the stored array itself, not a copy.
			get { return _data; }
		}

		/// <summary>画像データがあり使用できるかどうか。</summary>
		public bool CanUse
		{
			// An empty array counts the same as null; Decode rejects both.
			get { return _data != null && _data.Length > 0; }
		}

		/// <summary>画像の幅（ピクセル）。</summary>
		public int Width
		{
			get { return _width; }
		}

		/// <summary>画像の高さ（ピクセル）。</summary>
		public int Height
		{
			get { return _height; }
		}

		/// <summary>画像の水平解像度（dpi）。画像に解像度がなければ 96。</summary>
		public double DpiX
		{
			get { return _dpiX; }
		}

		/// <summary>画像の垂直解像度（dpi）。画像に解像度がなければ 96。</summary>
		public double DpiY
		{
			get { return _dpiY; }
		}

		/// <summary>表示範囲の左端（ピクセル）。</summary>
		public int ViewX
		{
			get { return _viewX; }
			set
			{
				if (value != _viewX)
				{
					BeginUpdate();
					_viewX = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>表示範囲の上端（ピクセル）。</summary>
		public int ViewY
		{
			get { return _viewY; }
			set
			{
				if (value != _viewY)
				{
					BeginUpdate();
					_viewY = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>表示範囲の幅（ピクセル）。</summary>
		public int ViewWidth
		{
			get { return _viewWidth; }
			set
			{
				if (value != _viewWidth)
				{
					BeginUpdate();
					_viewWidth = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>表示範囲の高さ（ピクセル）。</summary>
		public int ViewHeight
		{
			get { return _viewHeight; }
			set
			{
				if (value != _viewHeight)
				{
					BeginUpdate();
					_viewHeight = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>縦横比を固定して表示するかどうか。</summary>
		public bool FixedAspect
		{
			get { return _fixedAspect; }
			set
			{
				if (value != _fixedAspect)
				{
					BeginUpdate();
					_fixedAspect = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// 画像ファイルを読み込みます。表示範囲は画像全体になります。
		/// </summary>
		/// <returns>画像として読み込めた場合は true。読み込めなければ false で、内容は変わりません。</returns>
		public bool Load(string path)
		{
			// File.ReadAllBytes throws for a missing or unreadable path. Only content that does
			// not decode yields false.
			return Load(File.ReadAllBytes(path), true);
		}

		/// <summary>
		/// ストリームの残りを画像として読み込みます。表示範囲は画像全体になります。
		/// </summary>
		/// <returns>画像として読み込めた場合は true。読み込めなければ false で、内容は変わりません。</returns>
		public bool Load(Stream stream)
		{
			using (MemoryStream memory = new MemoryStream())
			{
				// CopyTo reads from the stream's current position to its end and does not close
				// the stream.
				stream.CopyTo(memory);
				return Load(memory.ToArray(), true);
			}
		}

		/// <summary>
		/// 差し込みデータの更新として画像ファイルを読み込みます。変更通知は発生しません。
		/// </summary>
		/// <returns>画像として読み込めた場合は true。</returns>
		public bool LoadUpdate(string path)
		{
			// Passing false skips BeginUpdate and EndUpdate: the view is still reset to the full
			// image, but no Changing or Changed is raised.
			return Load(File.ReadAllBytes(path), false);
		}

		/// <summary>
		/// 画像データを消去します。
		/// </summary>
		public void Clear()
		{
			BeginUpdate();
			// SetImage also zeroes the view, and EndUpdate(true) raises Changed even when no image
			// was loaded.
			SetImage(null, 0, 0, 0, 0);
			EndUpdate(true);
		}

		/// <summary>
		/// 画像データだけを破棄します（表示範囲などの設定は残し、変更通知は発生しません）。
		/// </summary>
		public void ClearData()
		{
			// Unlike Clear, this keeps the view rectangle and FixedAspect and raises no event, so
			// CanUse becomes false while ViewWidth and ViewHeight keep their old values.
			_data = null;
			_width = 0;
			_height = 0;
			_dpiX = 0;
			_dpiY = 0;
		}

		private bool Load(byte[] data, bool raise)
		{
			int width, height;
			double dpiX, dpiY;
			// Decoding first makes a failed load return before BeginUpdate, so no Changing is
			// raised and the current image remains.
			if (!Decode(data, out width, out height, out dpiX, out dpiY))
			{
				return false;
			}
			// BeginUpdate and EndUpdate share the same condition, which keeps the update count
			// balanced in both modes.
			if (raise)
			{
				BeginUpdate();
			}
			SetImage(data, width, height, dpiX, dpiY);
			if (raise)
			{
				EndUpdate(true);
			}
			return true;
		}

		private void SetImage(byte[] data, int width, int height, double dpiX, double dpiY)
		{
			_data = data;
			_width = width;
			_height = height;
			_dpiX = dpiX;
			_dpiY = dpiY;
			// Each load, and Clear, resets the view to the full extent; with null data the result
			// is an empty view of 0 by 0.
			_viewX = 0;
			_viewY = 0;
			_viewWidth = width;
			_viewHeight = height;
		}

		/// <summary>
		/// 画像データの大きさと解像度を調べます。画像として解釈できなければ false を返します。
		/// </summary>
		private static bool Decode(byte[] data, out int width, out int height, out double dpiX, out double dpiY)
		{
			width = height = 0;
			dpiX = dpiY = 0;
			if (data == null || data.Length == 0)
			{
				return false;
			}
			try
			{
				// The using blocks close in reverse order, so the image is disposed before its
				// stream; GDI+ needs the stream alive while an image read from it exists.
				using (MemoryStream stream = new MemoryStream(data))
				using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
				{
					width = image.Width;
					height = image.Height;
					// 解像度を持たない画像（libgdiplus では BMP など）は 96 dpi とみなします。
					dpiX = (image.HorizontalResolution > 0) ? image.HorizontalResolution : UnitTypeConverter.PixelDpi;
					dpiY = (image.VerticalResolution > 0) ? image.VerticalResolution : UnitTypeConverter.PixelDpi;
				}
				return true;
			}
			catch (ArgumentException)
			{
				// Image.FromStream reports invalid data with ArgumentException, and GDI+ can
				// report an unknown or damaged format as OutOfMemoryException or
				// ExternalException. Each of these is treated as "not an image".
				return false;
			}
			catch (OutOfMemoryException)
			{
				return false;
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				return false;
			}
		}

		/// <summary>画像データも含めて複製します。</summary>
		public ImageSource Clone()
		{
			return new ImageSource(this);
		}
	}
}
