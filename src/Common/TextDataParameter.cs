/*
 * Wraps a NameBalance inside an ObjectBase parameter and relays that value's Changing,
 * ChangingCancel and Changed events to this object's handlers. The property setter moves all three
 * subscriptions whenever the instance is replaced, so the copy paths assign through the property
 * rather than the field. Serialization stores a version tag beside the value, and the
 * deserializing constructor uses it to decide which fields to read.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
	#region TextDataParameter
	[Serializable]
	public class TextDataParameter : ObjectBase
	{
		#region NameBalance
		private NameBalance _nameBalance = new NameBalance();
		public NameBalance NameBalance
		{
			get
			{
				return _nameBalance;
			}
			set
			{
				// The object casts force a reference comparison, so assigning the instance already
				// held skips the update bracket and the handler swap entirely.
				if ((object)value != (object)_nameBalance)
				{
					this.BeginUpdate();
					_nameBalance.Changing		-= Changing_EventHandler;
					_nameBalance.ChangingCancel	-= ChangingCancel_EventHandler;
					_nameBalance.Changed		-= Changed_EventHandler;
					_nameBalance = value;			
					_nameBalance.Changing		+= Changing_EventHandler;
					_nameBalance.ChangingCancel	+= ChangingCancel_EventHandler;
					_nameBalance.Changed		+= Changed_EventHandler;
					this.EndUpdate(true);
				}
			}
		}
		#endregion NameBalance

		/// <summary>Constructor
		/// </summary>
		public TextDataParameter()
		{
			_nameBalance.Changing		+= Changing_EventHandler;
			_nameBalance.ChangingCancel += ChangingCancel_EventHandler;
			_nameBalance.Changed		+= Changed_EventHandler;
		}

		#region Copy / Clone
		/// <summary>Copy constructor
		/// </summary>
		/// <param name="source">Copy source object</param>
		protected TextDataParameter(TextDataParameter source)
		{
			// This constructor attaches no handlers itself; the setter attaches them, because the
			// clone is not the fresh instance the field initializer made.
			this.NameBalance		= source.NameBalance.Clone();

			return;
		}

		/// <summary>Clone
		/// </summary>
		/// <returns></returns>
		public virtual TextDataParameter Clone()
		{
			return new TextDataParameter(this);
		}

		/// <summary>Copy
		/// </summary>
		/// <param name="sender">Copy source object</param>
		public override void Copy(object sender)
		{
			TextDataParameter _source = sender as TextDataParameter;
			// A null sender and one of another type both end up here, since the as-cast yields
			// null for either.
			if (_source == null)
			{
                throw new System.InvalidCastException();
			}

			this.BeginUpdate();					// ==== BeginUpdate ====

				base.Copy(_source);

				// Assigning through the property moves the event subscriptions onto the clone
				// instead of leaving them on the previous value.
				this.NameBalance = _source.NameBalance.Clone();

			this.EndUpdate(false);				// ==== EndUpdate ====
		}
		#endregion Copy / Clone

		#region Serialize / Deserialize
		#region 固定部
		public Version CurrentVersion
		{
			get 
			{				
				return new Version(1, 0);				
			}
		}
		#endregion 固定部

		/// <summary>Deserialize
		/// </summary>
		/// <param name="info">Serialization pack</param>
		/// <param name="context">Serialization stream</param>
		protected TextDataParameter(SerializationInfo info, StreamingContext context)
		{
			Version _version = (Version)info.GetValue("TextDataParameter_Version", typeof(Version));

			// A stream tagged below 1.0 keeps the NameBalance made by the field initializer.
			if (_version >= new Version(1, 0))
			{
				this.NameBalance		= (NameBalance)		  info.GetValue("NameBalance",          typeof(NameBalance));
			}

			return;
		}
		
		/// <summary>Serialize
		/// </summary>
		/// <param name="info">Serialization pack</param>
		/// <param name="context">Serialization stream</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// This key must match the one the deserializing constructor reads, or the version
			// cannot be found there.
			info.AddValue("TextDataParameter_Version",	this.CurrentVersion);
			info.AddValue("NameBalance",			    this.NameBalance);
		}
		#endregion Serialize / Deserialize
	}
	#endregion TextDataBalance

}
