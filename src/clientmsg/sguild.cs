/*
 * Defines protobuf-net message contracts for guild lists, guild descriptions, guild nest
 * encounters, guild member lists, guild and ectype rankings, and tower layers. Each class is also
 * marked for XmlSerializer and for binary serialization. Most types come in pairs: a message and a
 * Res-suffixed counterpart, and the pairs share fields such as ectype_id, chapter_id or
 * curr_layer. Every class holds only private backing fields behind plain properties, plus an
 * IExtensible hook. The wire layout therefore depends only on the ProtoMember tags and data
 * formats, not on declaration order or on any logic in the classes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	/// <summary>
	/// Carries a repeated guild_base field under tag 1. Each GuildBase is written as its own
	/// length-delimited entry with key byte 0x0A (field 1, wire type 2), and an empty list writes
	/// nothing at all.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildListRes")]
	[ProtoContract(Name = @"msgGuildListRes")]
	public class msgGuildListRes : IExtensible
	{
		public msgGuildListRes() {}

		/// <summary>
		/// Holds fields whose tags this class does not declare. protobuf-net fills it on read
		/// through GetExtensionObject, so unknown data can be written out again rather than
		/// dropped.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// The initializer matters: protobuf-net adds decoded items to the existing list by
		/// default, so a freshly constructed instance ends up with exactly the received elements
		/// and never a null list.
		/// </summary>
		private List<GuildBase> _guild_base = new List<GuildBase>();
		[ProtoMember(1, Name = @"guild_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("guild_base", Order=1)]
		public List<GuildBase> guild_base
		{
			get { return _guild_base; }
			set { _guild_base = value; }
		}
		/// <summary>
		/// Hands protobuf-net the extension store. Extensible.GetExtensionObject creates it lazily
		/// only when createIfMissing is true, so a message with no unknown fields keeps
		/// extensionObject null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// A single optional string. Because the backing field starts as string.Empty and DefaultValue
	/// is "", an empty describe is not written, and a missing field reads back as empty rather than
	/// null.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildDescribe")]
	[ProtoContract(Name = @"msgGuildDescribe")]
	public class msgGuildDescribe : IExtensible
	{
		public msgGuildDescribe() {}

		private IExtension extensionObject;
		private string _describe = string.Empty;
		/// <summary>
		/// Tag 1 with a length prefix: "ab" is written as 0x0A 0x02 followed by the two UTF-8
		/// bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		[System.Xml.Serialization.XmlElement("describe", Order=1)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Has the same tag 1 describe string as msgGuildDescribe, so equal values encode to identical
	/// bytes; the two classes differ only by their protobuf and XML type names.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildDescribeRes")]
	[ProtoContract(Name = @"msgGuildDescribeRes")]
	public class msgGuildDescribeRes : IExtensible
	{
		public msgGuildDescribeRes() {}

		private IExtension extensionObject;
		private string _describe = string.Empty;
		[ProtoMember(1, IsRequired = false, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		[System.Xml.Serialization.XmlElement("describe", Order=1)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Declares no fields, so an instance serializes to an empty payload unless extension data was
	/// captured. The message type itself is all it conveys.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestInfo")]
	[ProtoContract(Name = @"msgGuildNestInfo")]
	public class msgGuildNestInfo : IExtensible
	{
		public msgGuildNestInfo() {}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Two repeated lists of the same element type. They are distinct fields on the wire, so an
	/// item is told apart only by whether it arrives under tag 1 or tag 2; renumbering either tag
	/// breaks compatibility with already encoded data.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestInfoRes")]
	[ProtoContract(Name = @"msgGuildNestInfoRes")]
	public class msgGuildNestInfoRes : IExtensible
	{
		public msgGuildNestInfoRes() {}

		private IExtension extensionObject;
		private List<GuildNestData> _guild_nest = new List<GuildNestData>();
		[ProtoMember(1, Name = @"guild_nest", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("guild_nest", Order=1)]
		public List<GuildNestData> guild_nest
		{
			get { return _guild_nest; }
			set { _guild_nest = value; }
		}
		/// <summary>
		/// Decoding appends into this initialized list, just as for guild_nest above, so the two
		/// lists fill independently.
		/// </summary>
		private List<GuildNestData> _guild_nest_record = new List<GuildNestData>();
		[ProtoMember(2, Name = @"guild_nest_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("guild_nest_record", Order=2)]
		public List<GuildNestData> guild_nest_record
		{
			get { return _guild_nest_record; }
			set { _guild_nest_record = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// ectype_id is a uint sent as a plain varint, since TwosComplement means no zigzag. For
	/// example, 300 is written as key 0x08 followed by 0xAC 0x02. A value of 0 equals the default
	/// and is omitted, so a reader cannot tell 0 from a missing field.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgViewGuildNestInfo")]
	[ProtoContract(Name = @"msgViewGuildNestInfo")]
	public class msgViewGuildNestInfo : IExtensible
	{
		public msgViewGuildNestInfo() {}

		private uint _ectype_id;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// nest_ectype is an optional sub-message that starts null. If tag 1 is absent the property
	/// stays null, so readers must check it before use.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgViewGuildNestInfoRes")]
	[ProtoContract(Name = @"msgViewGuildNestInfoRes")]
	public class msgViewGuildNestInfoRes : IExtensible
	{
		public msgViewGuildNestInfoRes() {}

		private NestEctype _nest_ectype = null;
		[ProtoMember(1, IsRequired = false, Name = @"nest_ectype", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[System.Xml.Serialization.XmlElement("nest_ectype", Order=1)]
		public NestEctype nest_ectype
		{
			get { return _nest_ectype; }
			set { _nest_ectype = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Pairs an ectype id with a list of uint ids.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestFight")]
	[ProtoContract(Name = @"msgGuildNestFight")]
	public class msgGuildNestFight : IExtensible
	{
		public msgGuildNestFight() {}

		private uint _ectype_id;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		/// <summary>
		/// hire_member_id is not marked packed, so each element gets its own key. Ids 7 and 9, for
		/// example, become 0x10 0x07 0x10 0x09, and a duplicate id is written twice and read back
		/// twice.
		/// </summary>
		private List<uint> _hire_member_id = new List<uint>();
		[ProtoMember(2, Name = @"hire_member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.Xml.Serialization.XmlElement("hire_member_id", Order=2)]
		public List<uint> hire_member_id
		{
			get { return _hire_member_id; }
			set { _hire_member_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Repeats the ectype_id and hire_member_id of msgGuildNestFight, but the list sits under tag 4
	/// instead of tag 2. Equal names therefore do not mean equal bytes between the two classes.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestFightRes")]
	[ProtoContract(Name = @"msgGuildNestFightRes")]
	public class msgGuildNestFightRes : IExtensible
	{
		public msgGuildNestFightRes() {}

		private uint _ectype_id;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		/// <summary>
		/// A length-delimited sub-message with key byte 0x12 (field 2, wire type 2), followed by
		/// its byte length and the NestEctype body. A null value leaves the field out.
		/// </summary>
		private NestEctype _nest_ectype = null;
		[ProtoMember(2, IsRequired = false, Name = @"nest_ectype", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[System.Xml.Serialization.XmlElement("nest_ectype", Order=2)]
		public NestEctype nest_ectype
		{
			get { return _nest_ectype; }
			set { _nest_ectype = value; }
		}
		/// <summary>
		/// false equals the declared default and is not written, so a missing tag 3 and an explicit
		/// false decode the same way.
		/// </summary>
		private bool _can_fight = default(bool);
		[ProtoMember(3, IsRequired = false, Name = @"can_fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[System.Xml.Serialization.XmlElement("can_fight", Order=3)]
		public bool can_fight
		{
			get { return _can_fight; }
			set { _can_fight = value; }
		}
		/// <summary>
		/// Unpacked like the request's list, but keyed as field 4, so each element starts with byte
		/// 0x20.
		/// </summary>
		private List<uint> _hire_member_id = new List<uint>();
		[ProtoMember(4, Name = @"hire_member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.Xml.Serialization.XmlElement("hire_member_id", Order=4)]
		public List<uint> hire_member_id
		{
			get { return _hire_member_id; }
			set { _hire_member_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Holds an ectype id, a repeated nest_monster list, two optional nested objects and a uint
	/// damage. Both nested objects start null and stay null when their tags are missing.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestFightEnd")]
	[ProtoContract(Name = @"msgGuildNestFightEnd")]
	public class msgGuildNestFightEnd : IExtensible
	{
		public msgGuildNestFightEnd() {}

		private uint _ectype_id;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		/// <summary>
		/// Each NestMonster is a separate tag 2 entry, and decoded items are added to this
		/// initialized list.
		/// </summary>
		private List<NestMonster> _nest_monster = new List<NestMonster>();
		[ProtoMember(2, Name = @"nest_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("nest_monster", Order=2)]
		public List<NestMonster> nest_monster
		{
			get { return _nest_monster; }
			set { _nest_monster = value; }
		}
		/// <summary>
		/// Optional record at tag 3. It is written only when non-null.
		/// </summary>
		private AtkUserRecord _atk_user_record = null;
		[ProtoMember(3, IsRequired = false, Name = @"atk_user_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[System.Xml.Serialization.XmlElement("atk_user_record", Order=3)]
		public AtkUserRecord atk_user_record
		{
			get { return _atk_user_record; }
			set { _atk_user_record = value; }
		}
		/// <summary>
		/// A uint, so damage tops out at 4294967295. A value of 0 is the default and is omitted,
		/// which makes 0 indistinguishable from an unset damage.
		/// </summary>
		private uint _damage = default(uint);
		[ProtoMember(4, IsRequired = false, Name = @"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("damage", Order=4)]
		public uint damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		/// <summary>
		/// Optional nested block under tag 5 with key byte 0x2A. A null value sends nothing.
		/// </summary>
		private ChecKWG _check_wg = null;
		[ProtoMember(5, IsRequired = false, Name = @"check_wg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[System.Xml.Serialization.XmlElement("check_wg", Order=5)]
		public ChecKWG check_wg
		{
			get { return _check_wg; }
			set { _check_wg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Shares ectype_id at tag 1 and damage at tag 4 with msgGuildNestFightEnd. Here, however, tag
	/// 2 is a bool and tag 3 a repeated list, so bytes encoded for one of these two classes must
	/// not be decoded as the other.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildNestFightEndRes")]
	[ProtoContract(Name = @"msgGuildNestFightEndRes")]
	public class msgGuildNestFightEndRes : IExtensible
	{
		public msgGuildNestFightEndRes() {}

		private uint _ectype_id;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		/// <summary>
		/// Omitted when false. A missing tag 2 reads as false.
		/// </summary>
		private bool _complete_kill = default(bool);
		[ProtoMember(2, IsRequired = false, Name = @"complete_kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[System.Xml.Serialization.XmlElement("complete_kill", Order=2)]
		public bool complete_kill
		{
			get { return _complete_kill; }
			set { _complete_kill = value; }
		}
		/// <summary>
		/// A repeated drop list under tag 3. An empty list writes no bytes, and decoding adds each
		/// entry to the initialized list in arrival order.
		/// </summary>
		private List<DropItemInfo> _drop = new List<DropItemInfo>();
		[ProtoMember(3, Name = @"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("drop", Order=3)]
		public List<DropItemInfo> drop
		{
			get { return _drop; }
			set { _drop = value; }
		}
		private uint _damage = default(uint);
		[ProtoMember(4, IsRequired = false, Name = @"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("damage", Order=4)]
		public uint damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}



	/// <summary>
	/// Declares no fields, so it encodes to zero bytes apart from any captured extension data.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildMembersList")]
	[ProtoContract(Name = @"msgGuildMembersList")]
	public class msgGuildMembersList : IExtensible
	{
		public msgGuildMembersList() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Holds one repeated field of toUserPVPFightData entries under tag 1.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildMembersListRes")]
	[ProtoContract(Name = @"msgGuildMembersListRes")]
	public class msgGuildMembersListRes : IExtensible
	{
		public msgGuildMembersListRes() {}

		private IExtension extensionObject;
		/// <summary>
		/// Starts as an empty list. A message with no members therefore decodes to a Count of 0,
		/// never to null.
		/// </summary>
		private List<toUserPVPFightData> _user_info_list = new List<toUserPVPFightData>();
		[ProtoMember(1, Name = @"user_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("user_info_list", Order=1)]
		public List<toUserPVPFightData> user_info_list
		{
			get { return _user_info_list; }
			set { _user_info_list = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Carries only chapter_id. Chapter 0 is the default and is not written, so it produces an
	/// empty payload.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildRank")]
	[ProtoContract(Name = @"msgGuildRank")]
	public class msgGuildRank : IExtensible
	{
		public msgGuildRank() {}

		private uint _chapter_id;
		[ProtoMember(1, IsRequired = false, Name = @"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("chapter_id", Order=1)]
		public uint chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Lays out self_rank at tag 1, the guild_rank list at tag 2 and chapter_id at tag 3. Tag 3
	/// uses the same field name and value type as msgGuildRank's tag 1 but a different number, so
	/// the two are encoded differently.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildRankRes")]
	[ProtoContract(Name = @"msgGuildRankRes")]
	public class msgGuildRankRes : IExtensible
	{
		public msgGuildRankRes() {}

		/// <summary>
		/// A self_rank of 0 is omitted like any default, so a zero rank and a missing rank look the
		/// same to a reader.
		/// </summary>
		private uint _self_rank;
		[ProtoMember(1, IsRequired = false, Name = @"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("self_rank", Order=1)]
		public uint self_rank
		{
			get { return _self_rank; }
			set { _self_rank = value; }
		}
		/// <summary>
		/// Each GuildRank is a separate length-delimited tag 2 entry with key byte 0x12, kept in
		/// the order it was added.
		/// </summary>
		private List<GuildRank> _guild_rank = new List<GuildRank>();
		[ProtoMember(2, Name = @"guild_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("guild_rank", Order=2)]
		public List<GuildRank> guild_rank
		{
			get { return _guild_rank; }
			set { _guild_rank = value; }
		}

		/// <summary>
		/// Written with key byte 0x18 (field 3, varint). A value of 5, for example, is sent as 0x18
		/// 0x05.
		/// </summary>
		private uint _chapter_id = default(uint);
		[ProtoMember(3, IsRequired = false, Name = @"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("chapter_id", Order=3)]
		public uint chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Carries only ectype_id under tag 1, encoded exactly like msgViewGuildNestInfo.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildEctypeRank")]
	[ProtoContract(Name = @"msgGuildEctypeRank")]
	public class msgGuildEctypeRank : IExtensible
	{
		public msgGuildEctypeRank() {}

		private uint _ectype_id;
		[ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=1)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Uses the same tag layout as msgGuildRankRes, except that tag 3 is ectype_id instead of
	/// chapter_id. Both are uint varints with a GuildRank list at tag 2, so equal values produce
	/// identical bytes and only the property name tells them apart.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgGuildEctypeRankRes")]
	[ProtoContract(Name = @"msgGuildEctypeRankRes")]
	public class msgGuildEctypeRankRes : IExtensible
	{
		public msgGuildEctypeRankRes() {}

		private uint _self_rank = default(uint);
		[ProtoMember(1, IsRequired = false, Name = @"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("self_rank", Order=1)]
		public uint self_rank
		{
			get { return _self_rank; }
			set { _self_rank = value; }
		}
		private List<GuildRank> _guild_rank = new List<GuildRank>();
		[ProtoMember(2, Name = @"guild_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.Xml.Serialization.XmlElement("guild_rank", Order=2)]
		public List<GuildRank> guild_rank
		{
			get { return _guild_rank; }
			set { _guild_rank = value; }
		}
		private uint _ectype_id = default(uint);
		[ProtoMember(3, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("ectype_id", Order=3)]
		public uint ectype_id
		{
			get { return _ectype_id; }
			set { _ectype_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}



	/// <summary>
	/// Declares no fields. An instance encodes to an empty payload.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerInfo")]
	[ProtoContract(Name = @"msgTowerInfo")]
	public class msgTowerInfo : IExtensible
	{
		public msgTowerInfo() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Wraps one optional CharTowerData at tag 1.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerInfoRes")]
	[ProtoContract(Name = @"msgTowerInfoRes")]
	public class msgTowerInfoRes : IExtensible
	{
		public msgTowerInfoRes() {}

		/// <summary>
		/// Starts null and stays null when tag 1 is absent, so callers must check it before reading
		/// tower data.
		/// </summary>
		private CharTowerData _char_tower_data = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_tower_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[System.Xml.Serialization.XmlElement("char_tower_data", Order=1)]
		public CharTowerData char_tower_data
		{
			get { return _char_tower_data; }
			set { _char_tower_data = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Declares no fields, so only the message type is conveyed.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerSweepFight")]
	[ProtoContract(Name = @"msgTowerSweepFight")]
	public class msgTowerSweepFight : IExtensible
	{
		public msgTowerSweepFight() {}
 		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Carries one unsigned 64-bit field.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerSweepFightRes")]
	[ProtoContract(Name = @"msgTowerSweepFightRes")]
	public class msgTowerSweepFightRes : IExtensible
	{
		public msgTowerSweepFightRes () {}
		/// <summary>
		/// Encoded as an unsigned varint, which takes up to ten bytes for the largest values. It
		/// starts at 0 on construction and keeps that value when tag 1 is missing.
		/// </summary>
		private ulong _sweep_start_time = (ulong)0;
		[ProtoMember(1, IsRequired = false, Name=@"sweep_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(0f)]
		[System.Xml.Serialization.XmlElement("sweep_start_time", Order=1)]
		public ulong sweep_start_time
		{
			get { return _sweep_start_time; }
			set { _sweep_start_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Carries one layer number under tag 1.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerFight")]
	[ProtoContract(Name = @"msgTowerFight")]
	public class msgTowerFight : IExtensible
	{
		public msgTowerFight () {}
		
		/// <summary>
		/// Layer 5, for example, encodes as 0x08 0x05. Layer 0 equals the default and is omitted,
		/// giving an empty payload.
		/// </summary>
		private uint _curr_layer;
		[ProtoMember(1, IsRequired = false, Name = @"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("curr_layer", Order=1)]
		public uint curr_layer
		{
			get { return _curr_layer; }
			set { _curr_layer = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same single-field layout as msgTowerFight, so an equal curr_layer produces identical
	/// bytes.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerFightRes")]
	[ProtoContract(Name = @"msgTowerFightRes")]
	public class msgTowerFightRes : IExtensible
	{
		public msgTowerFightRes () {}
		
		private uint _curr_layer;
		[ProtoMember(1, IsRequired = false, Name = @"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("curr_layer", Order=1)]
		public uint curr_layer
		{
			get { return _curr_layer; }
			set { _curr_layer = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Adds a bool win at tag 2 to the layer number.
	/// </summary>
	[Serializable , XmlTypeAttribute(TypeName="msgTowerFightEnd")]
	[ProtoContract(Name = @"msgTowerFightEnd")]
	public class msgTowerFightEnd : IExtensible
	{
		public msgTowerFightEnd() {}

		private uint _curr_layer;
		[ProtoMember(1, IsRequired = false, Name = @"curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[System.Xml.Serialization.XmlElement("curr_layer", Order=1)]
		public uint curr_layer
		{
			get { return _curr_layer; }
			set { _curr_layer = value; }
		}
		/// <summary>
		/// false is the default and is not written. Layer 5 with win false encodes as just 0x08
		/// 0x05, while win true adds 0x10 0x01.
		/// </summary>
		private bool _win = default(bool);
		[ProtoMember(2, IsRequired = false, Name = @"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[System.Xml.Serialization.XmlElement("win", Order=2)]
		public bool win
		{
			get { return _win; }
			set { _win = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
