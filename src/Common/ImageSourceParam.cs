/*
 * Carries one image through its stages: the format name, the source path, the original bytes, the
 * converted common image, two downscaled renderings and a fixed-image copy. A flag asks consumers
 * to reload the display images. The Serializable attribute lets every field, byte arrays included,
 * travel with binary serialization.
 */
using System;
using EvvoDex.Template;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の対象ごとの情報（形式、元画像、表示用画像、サムネイル、印刷用画像）を保持します。
	/// </summary>
	[Serializable]
	public class ImageSourceParam
	{
		private ImageTarget _target;
		/// <summary>
		/// FileType and ImagePath start as empty strings rather than null.
		/// </summary>
		private string _fileType = string.Empty;
		private string _imagePath = string.Empty;
		private byte[] _orgBaseImage;
		private byte[] _appBaseImage;
		private byte[] _thumbImage;
		private byte[] _printImage;
		private byte[] _fixedImageData;
		/// <summary>
		/// DataClear does not reset this flag, so a cleared object keeps the value it last had.
		/// </summary>
		private bool _imageChange;

		/// <summary>この情報が属する画像の対象。</summary>
		public ImageTarget Target { get { return _target; } set { _target = value; } }

		/// <summary>画像形式（"BMP"、"JPEG"、"PNG" など。不明なら空文字列）。</summary>
		public string FileType { get { return _fileType; } set { _fileType = value; } }

		/// <summary>画像を読み込んだファイルのパス。</summary>
		public string ImagePath { get { return _imagePath; } set { _imagePath = value; } }

		/// <summary>元の画像ファイルの内容（BMP に変換できる形式のとき）。</summary>
		public byte[] OrgBaseImage { get { return _orgBaseImage; } set { _orgBaseImage = value; } }

		/// <summary>アプリケーション共通画像（BMP に変換した画像、または変換できない形式の元データ）。</summary>
		public byte[] AppBaseImage { get { return _appBaseImage; } set { _appBaseImage = value; } }

		/// <summary>動作優先表示用の小さなサムネイル。</summary>
		public byte[] ThumbImage { get { return _thumbImage; } set { _thumbImage = value; } }

		/// <summary>標準表示とプレビュー用の縮小画像。</summary>
		public byte[] PrintImage { get { return _printImage; } set { _printImage = value; } }

		/// <summary>固定画像の読み込み時の内容。</summary>
		public byte[] FixedImageData { get { return _fixedImageData; } set { _fixedImageData = value; } }

		/// <summary>画像が変わり、表示用画像の読み直しが必要かどうか。</summary>
		public bool ImageChange { get { return _imageChange; } set { _imageChange = value; } }

		/// <summary>
		/// 画像データ（元画像、共通画像、サムネイル、印刷用画像、固定画像）を消去します。対象、形式、パスは残します。
		/// </summary>
		public void DataClear()
		{
			// Only the byte arrays are dropped. Target, FileType, ImagePath and ImageChange stay,
			// so the object still describes the image after its data is released.
			_orgBaseImage = null;
			_appBaseImage = null;
			_thumbImage = null;
			_printImage = null;
			_fixedImageData = null;
		}

		/// <summary>
		/// 複製を作成します（画像データの配列は共有します）。
		/// </summary>
		public ImageSourceParam Cone()
		{
			// MemberwiseClone makes a shallow copy, so the copy shares every byte array with the
			// original. Changing an array's contents shows in both objects, but assigning a new
			// array to one object does not affect the other.
			return (ImageSourceParam)this.MemberwiseClone();
		}
	}
}
