/*
 * Declares the data contracts for a set of client messages. They are written with protobuf-net's
 * binary format and can also be written with XmlSerializer. Each class only stores values; get and
 * set do no checks and no other work. The protobuf field number and the XML element order for each
 * property are set by its attributes, so both formats keep the same field order. Several messages
 * carry UserFriendListInfo, so they all use one shared nested layout. Every class implements
 * IExtensible and keeps an extension object, so fields it does not declare can be held on the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Contract names match the class names, so protobuf-net and the XML type mapping use these
	/// exact names. Renaming a class does not change the contract unless the Name values are
	/// changed too.
	/// </summary>
	[Serializable, ProtoContract(Name="msgSignInBoxRes"), XmlType(TypeName="msgSignInBoxRes")]
	public class msgSignInBoxRes : IExtensible
	{
		private uint _box_index;
		/// <summary>
		/// DataFormat.TwosComplement on a uint writes a plain varint. For example, 3 takes one
		/// byte. Because the field is optional with DefaultValue 0, protobuf-net skips writing
		/// box_index when it is 0, and a reader sees the unset field as 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="box_index", DataFormat=DataFormat.TwosComplement), DefaultValue((uint) 0), XmlElement("box_index", Order=1)]
		public uint box_index
		{
			get { return this._box_index; }
			set { this._box_index = value; }
		}
		/// <summary>
		/// Starts as null. GetExtensionObject creates it only when it is asked to, so messages with
		/// no unknown fields never allocate it.
		/// </summary>
		private IExtension extensionObject;

		public msgSignInBoxRes()
		{
		}
		/// <summary>
		/// Explicit interface implementation, so the member is reached only through IExtensible. It
		/// passes the field by ref, which lets Extensible.GetExtensionObject store the instance it
		/// creates on the first call with createIfMissing set to true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Declares no fields, so an instance serializes to zero bytes of its own. Only the message
	/// type, which the transport layer picks, tells it apart from other messages.
	/// </summary>
	[Serializable, ProtoContract(Name="RequestUserFriendList"), XmlType(TypeName="RequestUserFriendList")]
	public class RequestUserFriendList : IExtensible
	{
		private IExtension extensionObject;
		public RequestUserFriendList()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="RequestUserFriendListRes"), XmlType(TypeName="RequestUserFriendListRes")]
	public class RequestUserFriendListRes : IExtensible
	{
		/// <summary>
		/// The list starts out allocated, so readers can add to it without a null check. The setter
		/// accepts any value, including null.
		/// </summary>
		private List<UserFriendListInfo> _friendlist = new List<UserFriendListInfo>();
		/// <summary>
		/// A repeated field: each element is written as its own field-1 entry, and an empty list
		/// writes nothing.
		/// </summary>
		[ProtoMember(1, DataFormat=DataFormat.Default, Name="friendlist"), XmlElement("friendlist", Order=1)]
		public List<UserFriendListInfo> friendlist
		{
			get { return this._friendlist; }
			set { this._friendlist = value; }
		}
		private IExtension extensionObject;
		public RequestUserFriendListRes()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="RequestAddFriend"), XmlType(TypeName="RequestAddFriend")]
	public class RequestAddFriend : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty, and DefaultValue is "", so an empty name is not written. After a
		/// round trip an empty name comes back as string.Empty, not null.
		/// </summary>
		private string _name = string.Empty;
		[ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("name", Order=1)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		/// <summary>
		/// Field number 2 is part of the wire contract. Changing a number or reusing it breaks
		/// compatibility with peers that were built against the old numbers.
		/// </summary>
		private uint _charid;
		[ProtoMember(2, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement), DefaultValue((uint) 0), XmlElement("charid", Order=2)]
		public uint charid
		{
			get { return this._charid; }
			set { this._charid = value; }
		}
		private IExtension extensionObject;
		public RequestAddFriend()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="RequestAddFriendRes"), XmlType(TypeName="RequestAddFriendRes")]
	public class RequestAddFriendRes : IExtensible
	{
		private string _name = string.Empty;
		[ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("name", Order=1)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		/// <summary>
		/// Like the other uint fields, a result of 0 matches the default and is not written, so a
		/// reader cannot tell an explicit 0 from a missing field.
		/// </summary>
		private uint _result;
		[ProtoMember(2, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue((uint) 0), XmlElement("result", Order=2)]
		public uint result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		private uint _charid;
		[ProtoMember(3, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement), DefaultValue((uint) 0), XmlElement("charid", Order=3)]
		public uint charid
		{
			get { return this._charid; }
			set { this._charid = value; }
		}
		private IExtension extensionObject;
		public RequestAddFriendRes()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="UpdateFriendNotify"), XmlType(TypeName="UpdateFriendNotify")]
	public class UpdateFriendNotify : IExtensible
	{
		/// <summary>
		/// default(UserFriendListInfo) is used as the starting value, and when friendinfo is left
		/// unset no field 1 is written.
		/// </summary>
		private UserFriendListInfo _friendinfo = default(UserFriendListInfo);
		[ProtoMember(1, IsRequired=false, Name="friendinfo", DataFormat=DataFormat.Default), DefaultValue((string)null), XmlElement("friendinfo", Order=1)]
		public UserFriendListInfo friendinfo
		{
			get { return this._friendinfo; }
			set { this._friendinfo = value; }
		}
		private OrderProcDBType _db_type;
		/// <summary>
		/// The enum is written as a varint of its underlying value. When db_type equals
		/// enumOrderDB_None, it is left out of the output.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="db_type", DataFormat=DataFormat.TwosComplement), DefaultValue(OrderProcDBType.enumOrderDB_None), XmlElement("db_type", Order=2)]
		public OrderProcDBType db_type
		{
			get { return this._db_type; }
			set { this._db_type = value; }
		}
		private IExtension extensionObject;
		public UpdateFriendNotify()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="AddFriendNotify"), XmlType(TypeName="AddFriendNotify")]
	public class AddFriendNotify : IExtensible
	{
		/// <summary>
		/// Has the same field-1 layout as UpdateFriendNotify's friendinfo, so the two differ on the
		/// wire only by message type and by db_type.
		/// </summary>
		private UserFriendListInfo _friendinfo = default(UserFriendListInfo);
		[ProtoMember(1, IsRequired=false, Name="friendinfo", DataFormat=DataFormat.Default), DefaultValue((string)null), XmlElement("friendinfo", Order=1)]
		public UserFriendListInfo friendinfo
		{
			get { return this._friendinfo; }
			set { this._friendinfo = value; }
		}
		private IExtension extensionObject;
		public AddFriendNotify()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="ResponseAddOther"), XmlType(TypeName="ResponseAddOther")]
	public class ResponseAddOther : IExtensible
	{
		private bool _accept;
		/// <summary>
		/// With DefaultValue(false), only accept = true is written. A missing field reads back as
		/// false.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="accept", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("accept", Order=1)]
		public bool accept
		{
			get { return this._accept; }
			set { this._accept = value; }
		}
		private string _name = string.Empty;
		[ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("name", Order=2)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		/// <summary>
		/// The field order here (accept, name, charid) differs from RequestAddFriend (name,
		/// charid), so name and charid have different field numbers in the two classes.
		/// </summary>
		private uint _charid;
		[ProtoMember(3, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement), DefaultValue((uint) 0), XmlElement("charid", Order=3)]
		public uint charid
		{
			get { return this._charid; }
			set { this._charid = value; }
		}
		private IExtension extensionObject;
		public ResponseAddOther()
		{
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
