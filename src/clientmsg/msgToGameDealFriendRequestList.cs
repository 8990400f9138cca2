/*
 * Pairs a UserFriendListInfo with a request flag and an OrderProcDBType, as optional protobuf
 * fields 1 to 3 with the same XML order. Each field has a default (null, false, enumOrderDB_None)
 * that is left off the wire, so a receiver sees that default for any field not sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameDealFriendRequestList"), ProtoContract(Name="msgToGameDealFriendRequestList")]
	public class msgToGameDealFriendRequestList : IExtensible
	{
		private UserFriendListInfo _deal_info;
		private bool _b_request;
		private OrderProcDBType _type;
		private IExtension extensionObject;
		/// <summary>
		/// Null is the default, so code reading deal_info must handle a message that arrives
		/// without it.
		/// </summary>
		[DefaultValue(null), ProtoMember(1, IsRequired=false, Name="deal_info", DataFormat=DataFormat.Default), XmlElement("deal_info", Order=1)]
		public UserFriendListInfo deal_info
		{
			get
			{
				return this._deal_info;
			}
			set
			{
				this._deal_info = value;
			}
		}
		[DefaultValue(false), ProtoMember(2, IsRequired=false, Name="b_request", DataFormat=DataFormat.Default), XmlElement("b_request", Order=2)]
		public bool b_request
		{
			get
			{
				return this._b_request;
			}
			set
			{
				this._b_request = value;
			}
		}
		/// <summary>
		/// Written as the enum's integer value in varint form, and omitted when it equals
		/// enumOrderDB_None.
		/// </summary>
		[XmlElement("type", Order=3), DefaultValue(OrderProcDBType.enumOrderDB_None), ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public OrderProcDBType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
