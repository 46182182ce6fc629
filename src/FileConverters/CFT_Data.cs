/*
 * Holds the in-memory data for a database conversion. A database record carries its info object, a
 * list of item entries and five color field slots. A card record carries background info, optional
 * background image bytes and a list of objects. CFT_ItemInfo.SetType turns a raw item type code
 * into a compact type value. The constructors create the info objects and lists up front, so
 * callers can add to the lists at once.
 */
using System;
using System.Collections.Generic;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.FileConverters
{
	/// <summary>
	/// ItemInfo‚ğUTF8‚É‚·‚é‚Æ\‘¢‘Ì’·‚ªŒˆ‚Ü‚Á‚Ä‚µ‚Ü‚¤‚Ì‚Å‚¢‚Á‚½‚ñ•ÏŠ·
	/// </summary>
	public struct CFT_ItemInfo
	{
		/// <summary>
		/// ¨V
		/// </summary>
		public ushort type;
		/// <summary>
		/// ¨V
		/// </summary>
		public string name;


		public void SetType(int nType)
		{
			// Only the low byte is compared, so 0x103 is treated the same as 0x03.
			nType = nType & 0xff;
			switch(nType) 
			{
			// Codes 0x01, 0x03, 0x0e and 0x0f map to 0, 1, 2 and 3; 0x02 and any other code leave
			// type as it was.
			case 0x01:
				this.type = 0x00;
				break;
			case 0x03:
				this.type = 0x01;
				break;
			case 0x0e:
				this.type = 0x02;
				break;
			case 0x0f:
				this.type = 0x03;
				break;
			case 0x02:
				break;
			}
		}
	}

	/// <summary>
	/// DataBase‚ÌŠî–{Û‚ªø‚Ü‚Á‚Ä‚Ü‚·B
	/// </summary>
	[Serializable()]
	public class CFT_DataBase
	{
		private CFT_DataBaseInfo _dataBaseInfo;
		private List<CFT_ItemInfo> _itemInfos;
		private string[] _colorFields;
		/// <summary>
		/// Database
		/// </summary>
		public CFT_DataBaseInfo DataBaseInfo
		{
			get { return this._dataBaseInfo; }
			set { this._dataBaseInfo = value; }
		}
		/// <summary>
		/// ¨V
		/// </summary>
		public List<CFT_ItemInfo> ItemInfos
		{
			get { return this._itemInfos; }
			set { this._itemInfos = value; }
		}
		public string[] ColorFields
		{
			get { return this._colorFields; }
			set { this._colorFields = value; }
		}

		public CFT_DataBase() {
			this._dataBaseInfo = new CFT_DataBaseInfo();
			// All five slots start as null strings.
			this._colorFields = new string[5];
			this._itemInfos = new List<CFT_ItemInfo>();
		}		
	}

	/// <summary>
	/// Card‚ÌŠî–{Û‚ªø‚Ü‚Á‚Ä‚Ü‚·B
	/// </summary>
	[Serializable()]
	public class CFT_Card
	{
		private CFT_BackGroundInfo _backGroundInfo;
		/// <summary>
		/// The constructor does not set this, so it stays null until assigned.
		/// </summary>
		private byte[] _backGroundImageData;
		private System.Collections.Generic.List<ObjectBase> _objectList;

		public CFT_BackGroundInfo BackGroundInfo
		{
			get { return this._backGroundInfo; }
			set { this._backGroundInfo = value; }
		}
		public byte[] BackGroundImageData
		{
			get { return this._backGroundImageData; }
			set { this._backGroundImageData = value; }
		}
		public List<ObjectBase> ObjectList
		{
			get { return this._objectList; }
			set { this._objectList = value; }
		}

		public CFT_Card() {
			this._backGroundInfo = new CFT_BackGroundInfo();
			this._objectList = new List<ObjectBase>();
		}		
	}
}
