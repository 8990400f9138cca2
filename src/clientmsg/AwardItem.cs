/*
 * Holds one award as a protobuf-net message that XmlSerializer can also write: a repeated list of
 * drop entries plus three optional scalars. Each ProtoMember tag fixes the field's number on the
 * wire, and each XmlElement Order fixes its place in XML. Both must keep their values for stored
 * or sent awards to keep decoding.
 */
namespace clientmsg
{
	using System;
	using System.Collections.Generic;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardItem")]
	[global::System.Xml.Serialization.XmlType(TypeName="AwardItem")]
	public class AwardItem : global::ProtoBuf.IExtensible
	{
		public AwardItem()
		{
		}
		
		/// <summary>
		/// Created empty along with the object, so a message with no drop entries gives an empty
		/// list rather than null. Each DropItemInfo read from the wire is added to this list as a
		/// nested message.
		/// </summary>
		private global::System.Collections.Generic.List<global::clientmsg.DropItemInfo> _drop = new global::System.Collections.Generic.List<global::clientmsg.DropItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("drop", Order = 1)]
		public global::System.Collections.Generic.List<global::clientmsg.DropItemInfo> drop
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

		private bool _choose = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"choose", DataFormat=global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("choose", Order = 2)]
		public bool choose
		{
			get
			{
				return this._choose;
			}
			set
			{
				this._choose = value;
			}
		}

		private uint _cost = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"cost", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("cost", Order = 3)]
		public uint cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		
		/// <summary>
		/// The initializer and DefaultValue must agree. protobuf-net skips writing a value equal to
		/// DefaultValue, and an absent field keeps the initializer's value, so 999 travels as
		/// absent and still reads back as 999.
		/// </summary>
		private uint _doubleNeedVip = 999u;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"doubleNeedVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(999u)]
		[global::System.Xml.Serialization.XmlElement("doubleNeedVip", Order = 4)]
		public uint doubleNeedVip
		{
			get
			{
				return this._doubleNeedVip;
			}
			set
			{
				this._doubleNeedVip = value;
			}
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare, so they survive a read and a
		/// rewrite. GetExtensionObject creates the holder only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

}
