/*
 * Holds an image's raw bytes alongside its info object. Assigning ImageData stores the array, then
 * copies the bytes at fixed offsets 56, 55 and 54 into the info's red, green and blue transparency
 * color fields. A failed read is logged rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;

namespace EvvoDex.Template.FileConverters
{
	/// <summary>
	/// CFT_Image의 요약 설명입니다.
	/// </summary>
	[Serializable]
	public class CFT_Image : ObjectBase
	{
		private CFT_ImageInfo _imageInfo = new CFT_ImageInfo();
		byte[] _imageData;
		public CFT_ImageInfo ImageInfo
		{
			get{return _imageInfo;}
			set{_imageInfo = value;}
		}

		public byte[] ImageData
		{
			get{return _imageData;}
			set
			{
				_imageData = value;
				
				try
				{
					// The highest offset is read first. A null array, or one of 56 bytes or fewer,
					// therefore throws here before any color field changes, so the earlier color
					// is kept while the new array is still stored.
					_imageInfo.TransColor_R = _imageData[(int)ImgDataAdder.TransColor_R];
					_imageInfo.TransColor_G = _imageData[(int)ImgDataAdder.TransColor_G];
					_imageInfo.TransColor_B = _imageData[(int)ImgDataAdder.TransColor_B];
				}
				catch(Exception e)
				{
					CreateDebug.WriteLine(TraceLevel.Error, "FileConverterInfo::ImgeData Property Error {0}", e.Message);
				}
			}
		}

		public CFT_Image() : base()
		{
		}

		protected CFT_Image(SerializationInfo info, StreamingContext context)
		{

		}
		#region ISerializable 멤버

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			
		}

		#endregion

		private enum ImgDataAdder : int
		{
			TransColor_R = 56,
			TransColor_G = 55,
			TransColor_B = 54,
		}
	}
}
