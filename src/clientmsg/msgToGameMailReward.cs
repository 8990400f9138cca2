/*
 * Carries a list of MailData entries as repeated protobuf field 1 and as XML elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameMailReward"), ProtoContract(Name="msgToGameMailReward")]
	public class msgToGameMailReward : IExtensible
	{
		/// <summary>
		/// Starts empty: an empty list produces no field 1 bytes, and a message with no entries
		/// decodes to an empty list rather than null.
		/// </summary>
		private List<MailData> _mail_data = new List<MailData>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="mail_data", DataFormat=DataFormat.Default), XmlElement("mail_data", Order=1)]
		public List<MailData> mail_data
		{
			get
			{
				return this._mail_data;
			}
			set
			{
				this._mail_data = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
