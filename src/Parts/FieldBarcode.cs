/*
 * Holds a barcode frame part whose encoded text can come from bound field data. When DataType is
 * anything other than Fix, writing Data replaces the barcode's Code. In Fix mode the Code is kept,
 * and a non-empty Code only switches EmptyMode to Confirm. Clone goes through the copy
 * constructor, which carries over DataType and EmptyMode. Serialization writes a version tag
 * followed by both values as integers, and deserialization reads them back in the same form.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using EvvoDex.Core.Parts.Barcode;
using EvvoDex.Core.Parts.Frames;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Parts
{
	[Serializable()]
	public class FieldBarcode : BarcodeBase, IFrameInternalParts
	{
		public FrameTypes FrameType
		{
			get{return FrameTypes.Barcode;}
		}

		public string Data 
		{
			// The property is write-only. The incoming value is stored only for non-Fix data
			// types; in Fix mode it is dropped.
			set
			{
				if (this.DataType != DataTypes.Fix)
				{
					this.Code = value;
				}
				else
				{
					if (!String.IsNullOrEmpty(this.Code))
					{
						_emptyMode = EmptyModes.Confirm;
					}
				}
			}
		}

		#region IFieldParts メンバ
        public bool IsDraw
        {
            get { return true; }
        }

		public string ColumnTitle
		{
			set { _columnname = value; }
		}

		private ArrayList _fieldNames;
		[Browsable(false)]
		public virtual ArrayList FieldNames
		{
			get { return _fieldNames; }
			set { _fieldNames = value; }
		}

		private ArrayList _fieldDatas;
		[Browsable(false)]
		public virtual ArrayList FieldDatas
		{
			get { return _fieldDatas; }
			set { _fieldDatas = value; }
		}

		private string _columnname = String.Empty;

		private DataTypes _dataType = DataTypes.Fix;
		[Browsable(false)]
		public virtual DataTypes DataType
		{
			get { return _dataType; }
			// Assigning the current value is a no-op. A real change is bracketed by BeginUpdate
			// and EndUpdate(true), so dependants react once per change.
			set
			{
				if (value != _dataType)
				{
					BeginUpdate();
					_dataType = value;
					EndUpdate(true);
				}
			}
		}


		/*EmptyMode*/
		private EmptyModes _emptyMode;
		[Browsable(false)]
		public EmptyModes EmptyMode
		{
			get { return _emptyMode; }
			set { _emptyMode = value; }
		}

		#endregion

		public FieldBarcode() {}

		/// <summary>
		/// Used by Clone. The base copies shared barcode state, and this copies only DataType and
		/// EmptyMode, so FieldNames, FieldDatas and the column title start out empty or default in
		/// the copy.
		/// </summary>
		protected FieldBarcode(FieldBarcode source) : base(source)
		{
			_dataType = source.DataType;
			EmptyMode = source.EmptyMode;
		}

		public override EvvoDex.Core.Parts.PartsBase Clone()
		{
			return new FieldBarcode(this);
		}

		public Version CurrentVersion
		{
			get
			{
				return new Version("1.0");
			}
		}

		/// <summary>
		/// The version key must be present, because SerializationInfo throws when a requested name
		/// is missing. DataType and EmptyMode are read only for version 1.0 or later.
		/// </summary>
		protected FieldBarcode(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			Version ver = (System.Version)info.GetValue("FieldBarcode_Version", typeof(System.Version));
			if (ver >= new Version("1.0"))
			{
				_dataType = (DataTypes)info.GetInt32("DataType");
				EmptyMode = (EmptyModes)info.GetInt32("EmptyMode");
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// These keys and their integer form must stay in step with the deserializing
			// constructor.
			info.AddValue("FieldBarcode_Version", CurrentVersion);
			info.AddValue("DataType", (int)DataType);
			info.AddValue("EmptyMode", (int)EmptyMode);
		}

        /// <summary>
        ///  バーコードデータをチェックする
        /// </summary>
        /// <returns>
        ///  true : バーコードデータが空
        /// </returns>
        public bool IsDataEmpty()
        {
            // Both null and the empty string count as empty.
            return String.IsNullOrEmpty(this.Code);
        }

		public void UpdateData(string data)
		{
		}
	}
}
