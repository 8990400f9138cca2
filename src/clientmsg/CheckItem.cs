/*
 * Defines two protobuf-net messages for checks. CheckItem carries a CheckType, two values, an
 * optional TimeRange and an id. UserCheckItem carries only type, value and id, and its id sits
 * under tag 3 instead of 5. Scalar fields are written as varints and are left out when they equal
 * their declared default. The mismatched id tag means the two types are not interchangeable on the
 * wire.
 */
namespace clientmsg
{
	using System;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckItem")]
	[global::System.Xml.Serialization.XmlType(TypeName="CheckItem")]
	public class CheckItem : global::ProtoBuf.IExtensible
	{
		public CheckItem()
		{
		}

		/// <summary>
		/// There is no initializer, so a new item holds 0, which is CheckType_Login and matches
		/// DefaultValue. An item of type Login therefore writes nothing for tag 1 and reads back as
		/// Login.
		/// </summary>
		private clientmsg.CheckType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(clientmsg.CheckType.CheckType_Login)]
		[global::System.Xml.Serialization.XmlElement("type", Order = 1)]
		public clientmsg.CheckType type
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

		private uint _value = default(uint);
		/// <summary>
		/// Written as a varint: a value below 128 takes one byte, 300 takes two (0xAC 0x02), and
		/// the largest uint takes five.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("value", Order = 2)]
		public uint value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		private uint _value2 = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"value2", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("value2", Order = 3)]
		public uint value2
		{
			get
			{
				return this._value2;
			}
			set
			{
				this._value2 = value;
			}
		}

		/// <summary>
		/// Null means no time range. A null sub-message is not written, and reading a message
		/// without tag 4 leaves this null, so readers must check before use.
		/// </summary>
		private clientmsg.TimeRange _timeRange = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"timeRange", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		[global::System.Xml.Serialization.XmlElement("timeRange", Order = 4)]
		public clientmsg.TimeRange timeRange
		{
			get
			{
				return this._timeRange;
			}
			set
			{
				this._timeRange = value;
			}
		}

		private uint _id = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("id", Order = 5)]
		public uint id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Keeps fields with undeclared tags for re-serialization; it is created on demand through
		/// GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserCheckItem")]
	[global::System.Xml.Serialization.XmlType(TypeName="UserCheckItem")]
	public class UserCheckItem : global::ProtoBuf.IExtensible
	{
		public UserCheckItem()
		{
		}
		
		/// <summary>
		/// Same default rule as CheckItem.type: the implicit 0 is CheckType_Login.
		/// </summary>
		private clientmsg.CheckType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(clientmsg.CheckType.CheckType_Login)]
		[global::System.Xml.Serialization.XmlElement("type", Order = 1)]
		public clientmsg.CheckType type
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

		private uint _value = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("value", Order = 2)]
		public uint value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		private uint _id = default(uint);
		/// <summary>
		/// Tag 3 is value2 in CheckItem. Bytes written as a CheckItem and read as a UserCheckItem
		/// therefore put value2 into id. CheckItem's real id, under tag 5, ends up in the extension
		/// data instead.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("id", Order = 3)]
		public uint id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Stores fields with tags this class does not declare, such as CheckItem's tags 4 and 5.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
