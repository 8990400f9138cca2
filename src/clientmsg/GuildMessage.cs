/*
 * Defines guild-related message contracts that protobuf-net encodes on the wire and that
 * XmlSerializer can also write as XML. Each class is a plain data holder: a public parameterless
 * constructor, private backing fields with initial values, and properties whose ProtoMember tag
 * sets the wire field number and whose XmlElement Order sets the XML element order. Several
 * request and response pairs share one field layout, so their bytes decode into either type, and
 * which type a payload holds must be known outside the bytes. Every class keeps an IExtension
 * slot, so fields with unrecognized tags survive a read followed by a write.
 */
namespace clientmsg
{
    using pb = global::ProtoBuf;

    /// <summary>
    /// 申请加入帮派响应
    /// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgDealApply")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgDealApply")]
    public class msgDealApply : pb::IExtensible
	{
		/// <summary>
		/// protobuf-net and XmlSerializer create instances through this public parameterless
		/// constructor and then fill fields. The initial values below are therefore what a reader
		/// sees for any field absent from the payload.
		/// </summary>
		public msgDealApply() {}
		
		/// <summary>
		/// Starts as "", which equals its DefaultValue. protobuf-net does not write a member equal
		/// to its DefaultValue, so an empty name sends no bytes and decodes back as "". A null is
		/// also skipped on write and reads back as "", not null.
		/// </summary>
		private string _char_name = "";
		/// <summary>
		/// This is tag 2, while agreed is tag 1. protobuf-net writes fields in ascending tag order,
		/// so agreed comes first on the wire even though char_name is declared first. XML Order 2
		/// gives the same order in XML.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 2)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}
		
		/// <summary>
		/// false is the DefaultValue and is not written, so the reader cannot tell an explicit
		/// false from an absent field.
		/// </summary>
		private bool _agreed;
		/// <summary>
		/// 是否同意
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(false)]
        [System.Xml.Serialization.XmlElement("agreed", Order = 1)]
        public bool agreed
		{
			get { return _agreed; }
			set { _agreed = value; }
		}

		/// <summary>
		/// The store for unknown field data. It stays null until Extensible.GetExtensionObject is
		/// called with createIfMissing true. It is passed by ref so a newly created store is kept
		/// on this instance.
		/// </summary>
		private pb::IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so it can only be called through
		/// IExtensible and is not part of the class's public members. With createIfMissing false
		/// and no stored data, it returns null rather than allocating.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 申请加入帮派回复
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgDealApplyRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgDealApplyRes")]
	public class msgDealApplyRes : pb::IExtensible
	{
		/// <summary>
		/// It has the same tags and types as msgDealApply, so bytes written by either class decode
		/// into the other. Only the type the receiver picks tells them apart.
		/// </summary>
		public msgDealApplyRes() {}
		
		/// <summary>
		/// As in msgDealApply, "" and null both send nothing and read back as "".
		/// </summary>
		private string _char_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 2)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}
		
		/// <summary>
		/// Tag 1, so it is written before char_name. false is not written.
		/// </summary>
		private bool _agreed;
		/// <summary>
		/// 是否同意
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(false)]
        [System.Xml.Serialization.XmlElement("agreed", Order = 1)]
        public bool agreed
		{
			get { return _agreed; }
			set { _agreed = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 申请加入帮派通知
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgDealApplyNotify")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgDealApplyNotify")]
	public class msgDealApplyNotify : pb::IExtensible
	{
		/// <summary>
		/// Carries guild_name at tag 2, where the two classes above carry char_name. Both are
		/// strings, so decoding into the wrong one of these types puts the text in the other
		/// property without any error.
		/// </summary>
		public msgDealApplyNotify() {}
		
		private string _guild_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("guild_name", Order = 2)]
        public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
		}
		
		/// <summary>
		/// The same tag-1 bool as the types above. false is omitted, so a payload holding only an
		/// empty guild_name and false is zero bytes long.
		/// </summary>
		private bool _agreed;
		/// <summary>
		/// 是否同意
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"agreed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(false)]
        [System.Xml.Serialization.XmlElement("agreed", Order = 1)]
        public bool agreed
		{
			get { return _agreed; }
			set { _agreed = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 帮派成员全部信息
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgSendGuildMember")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgSendGuildMember")]
    public class msgSendGuildMember : pb::IExtensible
	{
		public msgSendGuildMember() {}
		
		/// <summary>
		/// Null at start, and its DefaultValue is null, so an unset members writes no field 1 and
		/// the reader leaves it null. Code reading it must check for null. This type holds one
		/// GuildMembersInfo, not a list.
		/// </summary>
		private GuildMembersInfo _members = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
        [System.Xml.Serialization.XmlElement("members", Order = 1)]
        public GuildMembersInfo members
		{
			get { return _members; }
			set { _members = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 解散帮派
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgDestroyGuild")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgDestroyGuild")]
    public class msgDestroyGuild : pb::IExtensible
	{
		/// <summary>
		/// Has no data members. With no extension data it serializes to zero bytes, so nothing in
		/// the payload itself identifies it as this type.
		/// </summary>
		public msgDestroyGuild() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 解散帮派响应
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgDestroyGuildRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgDestroyGuildRes")]
    public class msgDestroyGuildRes : pb::IExtensible
	{
		/// <summary>
		/// Same empty layout as msgDestroyGuild. An empty payload decodes equally into either one.
		/// </summary>
		public msgDestroyGuildRes() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 请求退出帮派
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgQuitFromGuild")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgQuitFromGuild")]
    public class msgQuitFromGuild : pb::IExtensible
	{
		/// <summary>
		/// An empty body. Any incoming fields with tags it does not know go into extensionObject
		/// instead of being dropped, and are written out again if the instance is reserialized.
		/// </summary>
		public msgQuitFromGuild() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 请求退出帮派响应
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgQuitFromGuildRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgQuitFromGuildRes")]
    public class msgQuitFromGuildRes : pb::IExtensible
	{
		/// <summary>
		/// Empty like the request above. Its zero-byte payload is the same as every other empty
		/// class in this namespace.
		/// </summary>
		public msgQuitFromGuildRes() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 玩家公会信息（创建帮派时发送）
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgUserGuildInfo")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgUserGuildInfo")]
    public class msgUserGuildInfo : pb::IExtensible
	{
		/// <summary>
		/// Tags 1 to 4 here are the same as tags 1 to 4 of msgUserGuildInfoRes, which adds tags 5
		/// to 7.
		/// </summary>
		public msgUserGuildInfo() {}
		
		/// <summary>
		/// TwosComplement on a uint encodes as a plain varint. 0 is omitted as the default, values
		/// below 128 take one byte, and the largest value, 4294967295, takes five bytes.
		/// </summary>
		private uint _char_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("char_id", Order = 1)]
        public uint char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}
		
		private uint _guild_lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_lv", Order = 2)]
        public uint guild_lv
		{
			get { return _guild_lv; }
			set { _guild_lv = value; }
		}
		
		/// <summary>
		/// A guild_id of 0 equals the default and is not written, so the reader cannot tell an
		/// explicit 0 from an absent field.
		/// </summary>
		private uint _guild_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_id", Order = 3)]
        public uint guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}
		
		/// <summary>
		/// enumGuildPosition_None is the DefaultValue, so that member is not written. Any other
		/// member goes out as its integer value in a varint.
		/// </summary>
		private enumGuildPosition _position;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(enumGuildPosition.enumGuildPosition_None)]
        [System.Xml.Serialization.XmlElement("position", Order = 4)]
        public enumGuildPosition position
		{
			get { return _position; }
			set { _position = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 玩家公会信息（创建帮派时发送）res
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgUserGuildInfoRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgUserGuildInfoRes")]
    public class msgUserGuildInfoRes : pb::IExtensible
	{
		/// <summary>
		/// Fields 1 to 4 match msgUserGuildInfo in tag, name and type, and fields 5 to 7 are added.
		/// A msgUserGuildInfo reader given these bytes fills its four fields and puts tags 5 to 7
		/// into its extension store instead of failing.
		/// </summary>
		public msgUserGuildInfoRes() {}
		
		private uint _char_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("char_id", Order = 1)]
        public uint char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}
		
		private uint _guild_lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_lv", Order = 2)]
        public uint guild_lv
		{
			get { return _guild_lv; }
			set { _guild_lv = value; }
		}
		
		private uint _guild_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_id", Order = 3)]
        public uint guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}
		
		private enumGuildPosition _position;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(enumGuildPosition.enumGuildPosition_None)]
        [System.Xml.Serialization.XmlElement("position", Order = 4)]
        public enumGuildPosition position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		/// <summary>
		/// A 64-bit varint. Zero is omitted, and a value using all 64 bits takes ten bytes on the
		/// wire.
		/// </summary>
		private ulong _exit_guild_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exit_guild_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(ulong))]
        [System.Xml.Serialization.XmlElement("exit_guild_time", Order = 5)]
        public ulong exit_guild_time
		{
			get { return _exit_guild_time; }
			set { _exit_guild_time = value; }
		}
		
		/// <summary>
		/// A repeated field with no DefaultValue. An empty list writes nothing. Each element is
		/// written as its own length-prefixed field 6 entry, in list order. On read, protobuf-net
		/// adds decoded items to the list created here, so reading into an instance that already
		/// holds items appends to them.
		/// </summary>
		private global::System.Collections.Generic.List<GuildImpeachForVice> _impeach_for_vice = new global::System.Collections.Generic.List<GuildImpeachForVice>();
		[global::ProtoBuf.ProtoMember(6, Name=@"impeach_for_vice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("impeach_for_vice", Order = 6)]
        public System.Collections.Generic.List<GuildImpeachForVice> impeach_for_vice
		{
			get { return _impeach_for_vice; }
			// The setter stores the given list reference as is. A caller that keeps the list and
			// changes it after assigning it also changes this message. Assigning null makes the
			// getter return null.
			set { _impeach_for_vice = value; }
		}
	  
		/// <summary>
		/// Null at start and by DefaultValue, so when it is unset no field 7 is written and the
		/// reader leaves it null.
		/// </summary>
		private GuildBoss _guild_boss = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guild_boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
        [System.Xml.Serialization.XmlElement("guild_boss", Order = 7)]
        public GuildBoss guild_boss
		{
			get { return _guild_boss; }
			set { _guild_boss = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 踢出帮派成员
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgKickingGuildMembers")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgKickingGuildMembers")]
    public class msgKickingGuildMembers : pb::IExtensible
	{
		/// <summary>
		/// Carries both a name and an id. Each is omitted when left at its default, so the receiver
		/// sees "" or 0 for whichever one the sender did not fill.
		/// </summary>
		public msgKickingGuildMembers() {}
		
		private string _char_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 1)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}
		
		/// <summary>
		/// Tag 2 after char_name at tag 1. 0 is not written.
		/// </summary>
		private uint _char_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("char_id", Order = 2)]
        public uint char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 踢出帮派成员响应
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgKickingGuildMembersRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgKickingGuildMembersRes")]
    public class msgKickingGuildMembersRes : pb::IExtensible
	{
		/// <summary>
		/// Same tags and types as msgKickingGuildMembers, so the two decode each other's bytes.
		/// </summary>
		public msgKickingGuildMembersRes() {}
		
		private string _char_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 1)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}
		
		private uint _char_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("char_id", Order = 2)]
        public uint char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 帮派升级
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildUp")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildUp")]
    public class msgGuildUp : pb::IExtensible
	{
		/// <summary>
		/// Has no data members, so it serializes to zero bytes unless extension data is present.
		/// </summary>
		public msgGuildUp() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 帮派升级响应
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildUpRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildUpRes")]
    public class msgGuildUpRes : pb::IExtensible
	{
		public msgGuildUpRes() {}
		
		/// <summary>
		/// The only field. A level of 0 is not written, which leaves the payload empty and
		/// identical to an empty msgGuildUp payload.
		/// </summary>
		private uint _guild_lv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_lv", Order = 1)]
        public uint guild_lv
		{
			get { return _guild_lv; }
			set { _guild_lv = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	///设置职位
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildPositionSet")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildPositionSet")]
    public class msgGuildPositionSet : pb::IExtensible
	{
		/// <summary>
		/// Tag order here puts guild_position first and char_name second, both on the wire and in
		/// XML.
		/// </summary>
		public msgGuildPositionSet() {}
		
		/// <summary>
		/// enumGuildPosition_None equals the DefaultValue and is not written. A reader given no
		/// field 1 gets the backing field's initial value.
		/// </summary>
		private enumGuildPosition _guild_position;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(enumGuildPosition.enumGuildPosition_None)]
        [System.Xml.Serialization.XmlElement("guild_position", Order = 1)]
        public enumGuildPosition guild_position
		{
			get { return _guild_position; }
			set { _guild_position = value; }
		}
		
		/// <summary>
		/// "" and null are both skipped on write and read back as "".
		/// </summary>
		private string _char_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 2)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	///设置职位响应
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildPositionSetRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildPositionSetRes")]
    public class msgGuildPositionSetRes : pb::IExtensible
	{
		/// <summary>
		/// Same tags and types as msgGuildPositionSet, so a payload from either one decodes into
		/// the other unchanged.
		/// </summary>
		public msgGuildPositionSetRes() {}
		
		private enumGuildPosition _guild_position;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(enumGuildPosition.enumGuildPosition_None)]
        [System.Xml.Serialization.XmlElement("guild_position", Order = 1)]
        public enumGuildPosition guild_position
		{
			get { return _guild_position; }
			set { _guild_position = value; }
		}
		
		private string _char_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("char_name", Order = 2)]
        public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 刷新帮派繁荣度信息
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgRefreshDevelop")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgRefreshDevelop")]
    public class msgRefreshDevelop : pb::IExtensible
	{
		public msgRefreshDevelop() {}
		
		/// <summary>
		/// The only field. A value of 0 is not written, so that message goes out as an empty
		/// payload.
		/// </summary>
		private uint _develop;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"develop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("develop", Order = 1)]
        public uint develop
		{
			get { return _develop; }
			set { _develop = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// 帮派签到
    /// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildSign")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildSign")]
    public class msgGuildSign : pb::IExtensible
	{
		/// <summary>
		/// Has no data members. With no extension data it serializes to zero bytes.
		/// </summary>
		public msgGuildSign() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// 帮派签到消息
    /// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildSignRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildSignRes")]
    public class msgGuildSignRes : pb::IExtensible
	{
		public msgGuildSignRes() {}
		
		/// <summary>
		/// A 64-bit varint like exit_guild_time. 0 is omitted and reads back as 0.
		/// </summary>
		private ulong _guild_sign_time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(ulong))]
        [System.Xml.Serialization.XmlElement("guild_sign_time", Order = 1)]
        public ulong guild_sign_time
		{
			get { return _guild_sign_time; }
			set { _guild_sign_time = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 通知退出帮派
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgCenterGuildQuitRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgCenterGuildQuitRes")]
    public class msgCenterGuildQuitRes : pb::IExtensible
	{
		/// <summary>
		/// A single string at tag 1.
		/// </summary>
		public msgCenterGuildQuitRes() {}
		
		/// <summary>
		/// "" and null both send nothing and read back as "".
		/// </summary>
		private string _mem_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mem_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("mem_name", Order = 1)]
        public string mem_name
		{
			get { return _mem_name; }
			set { _mem_name = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 通知踢出帮派
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgCenterGuildKitchRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgCenterGuildKitchRes")]
    public class msgCenterGuildKitchRes : pb::IExtensible
	{
		/// <summary>
		/// Same single string at tag 1 as msgCenterGuildQuitRes, so the two decode each other's
		/// bytes and only the type the receiver picks separates them.
		/// </summary>
		public msgCenterGuildKitchRes() {}
		
		private string _mem_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mem_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("mem_name", Order = 1)]
        public string mem_name
		{
			get { return _mem_name; }
			set { _mem_name = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 帮派信息结构
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildInfo")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildInfo")]
    public class msgGuildInfo : pb::IExtensible
	{
		/// <summary>
		/// Has no data members. An empty payload decodes into it with every value at its default.
		/// </summary>
		public msgGuildInfo() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// 帮派信息(玩家没帮派时，本人的/玩家选择查看某个帮派时对方的)
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildInfoRes")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildInfoRes")]
    public class msgGuildInfoRes : pb::IExtensible
	{
		/// <summary>
		/// Fields 1 to 4 and 6 to 8 are single values that are left out when at their defaults.
		/// Field 5 is a repeated member list.
		/// </summary>
		public msgGuildInfoRes() {}
		
		private uint _guild_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_id", Order = 1)]
        public uint guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}
		
		/// <summary>
		/// "" is the default and is not written. A guild_id of 0 and a guild_name of "" together
		/// give a payload with neither field.
		/// </summary>
		private string _guild_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("guild_name", Order = 2)]
        public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
		}
		
		private uint _guild_lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_lv", Order = 3)]
        public uint guild_lv
		{
			get { return _guild_lv; }
			set { _guild_lv = value; }
		}
		
		private uint _guild_develop;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guild_develop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("guild_develop", Order = 4)]
        public uint guild_develop
		{
			get { return _guild_develop; }
			set { _guild_develop = value; }
		}
		
		/// <summary>
		/// Each GuildMembersInfo is written as a separate field 5 entry, and list order is kept
		/// through a write and read. On read, items are added to this initialized list, so an
		/// instance that is reused gathers members from every payload read into it.
		/// </summary>
		private global::System.Collections.Generic.List<GuildMembersInfo> _members = new global::System.Collections.Generic.List<GuildMembersInfo>();
		[global::ProtoBuf.ProtoMember(5, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("members", Order = 5)]
        public System.Collections.Generic.List<GuildMembersInfo> members
		{
			get { return _members; }
			set { _members = value; }
		}
	  
		/// <summary>
		/// A free-text string. "" is omitted like the other string fields.
		/// </summary>
		private string _describe = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        [System.Xml.Serialization.XmlElement("describe", Order = 6)]
        public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		
		/// <summary>
		/// false is the DefaultValue and is not written, so a reader sees false when field 7 is
		/// absent.
		/// </summary>
		private bool _limit;
        // isLimit = 0 不限制  1 = 限制
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(false)]
        [System.Xml.Serialization.XmlElement("limit", Order = 7)]
        public bool limit
		{
			get { return _limit; }
			set { _limit = value; }
		}
		
		/// <summary>
		/// A uint, so it cannot be negative. 0 is omitted on write, the same as guild_lv.
		/// </summary>
		private uint _applylv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"applylv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
        [System.Xml.Serialization.XmlElement("applylv", Order = 8)]
        public uint applylv
		{
			get { return _applylv; }
			set { _applylv = value; }
		}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// 请求帮派列表请求响应
    /// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"msgGuildList")]
    [System.Serializable, System.Xml.Serialization.XmlType(TypeName = "msgGuildList")]
    public class msgGuildList : pb::IExtensible
	{
		/// <summary>
		/// Has no data members, so it serializes to zero bytes unless extension data is present.
		/// </summary>
		public msgGuildList() {}

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
