/*
 * Returns a list of DropItemInfo entries as repeated protobuf field 1, and it can also be written
 * as XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgGetGuildNestRewardRes"), ProtoContract(Name="msgGetGuildNestRewardRes")]
	public class msgGetGuildNestRewardRes : IExtensible
	{
		/// <summary>
		/// Starts as an empty list, so a reply with no drops decodes as an empty list rather than
		/// null, and decoding adds each entry to this list.
		/// </summary>
		private List<DropItemInfo> _drop = new List<DropItemInfo>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="drop", DataFormat=DataFormat.Default), XmlElement("drop", Order=1)]
		public List<DropItemInfo> drop
		{
			get
			{
				return this._drop;
			}
			set
			{
				this._drop = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
