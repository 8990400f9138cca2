/*
 * Declares data carriers that protobuf-net serializes for client messages and that XmlSerializer
 * can also write, covering arena ranking, shop stock, guild state, fight records and tower
 * progress. Each class pairs a private backing field with a public property whose ProtoMember tag
 * fixes its position on the wire and whose XmlElement Order repeats that tag. Nesting links the
 * types: PVPRanking holds PVPData entries, PVPData and PVPFightRecord hold RolePower lists,
 * CharGuildData holds CharGuildPet entries, and TowerReward and CharTowerData hold lists of other
 * message types. Every property is a plain get/set pair with no checks, so any consistency between
 * fields rests on the code that fills them.
 */
namespace clientmsg
{
	/// <summary>
	/// protobuf-net matches fields by the tag numbers below, not by these names, so a tag must
	/// never be reused or renumbered once payloads exist. Adding a field means taking an unused tag
	/// and giving its XmlElement the same Order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PVPData")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PVPData")]
	public class PVPData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both protobuf-net and XmlSerializer create the object through a public parameterless
		/// constructor before filling members. Field initializers run first, so every list property
		/// starts empty rather than null.
		/// </summary>
		public PVPData() {}
		
		/// <summary>
		/// When tag 1 is missing from the input, this field keeps its initial value, because
		/// IsRequired = false lets the reader skip absent fields without raising an error.
		/// </summary>
		private global::clientmsg.CharacterOrder _rank_type;
		/// <summary>
		/// TwosComplement writes the enum as a plain varint. DefaultValue tells protobuf-net to
		/// omit the field when it equals CharacterOrder.None, so a reader cannot tell an explicit
		/// None from a missing field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.CharacterOrder.None)]
		[global::System.Xml.Serialization.XmlElement("rank_type", Order = 1)]
		public global::clientmsg.CharacterOrder rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

		private uint _ranking;
		/// <summary>
		/// Written as a varint after the key byte 0x10, which is tag 2 shifted left three bits plus
		/// wire type 0. For example, ranking 300 goes out as 0x10 0xAC 0x02. Ranking 0 equals the
		/// declared default and is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("ranking", Order = 2)]
		public uint ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}

		private uint _pvp_num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pvp_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("pvp_num", Order = 3)]
		public uint pvp_num
		{
			get { return _pvp_num; }
			set { _pvp_num = value; }
		}

		/// <summary>
		/// This is a repeated field. Each RolePower is written as its own length-delimited record
		/// under tag 4, and an empty list writes nothing, so empty and absent read back the same.
		/// The setter stores any reference, null included, without a check.
		/// </summary>
		private global::System.Collections.Generic.List<clientmsg.RolePower> _role_power = new global::System.Collections.Generic.List<clientmsg.RolePower>();
		[global::ProtoBuf.ProtoMember(4, Name="role_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("role_power", Order = 4)]
		public global::System.Collections.Generic.List<clientmsg.RolePower> role_power
		{
			get { return _role_power; }
			set { _role_power = value; }
		}
		

		/// <summary>
		/// This nested message starts null. With DefaultValue(null), nothing is written while it is
		/// null, and a reader that finds no tag 5 leaves it null, so consumers must check before
		/// using it. When present, it is written under key byte 0x2A, that is (5 &lt;&lt; 3) | 2,
		/// followed by its length and bytes.
		/// </summary>
		private clientmsg.JJCOnlineNotice _jjcaward;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="jjcaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[global::System.Xml.Serialization.XmlElement("jjcaward", Order = 5)]
		public clientmsg.JJCOnlineNotice jjcaward
		{
			get { return _jjcaward; }
			set { _jjcaward = value; }
		}

		/// <summary>
		/// This is a 64-bit unsigned varint. A value up to 127 takes one byte after the key, and
		/// the largest ulong takes ten. The class fixes no unit or epoch for it.
		/// </summary>
		private ulong _can_fight_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="can_fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("can_fight_time", Order = 6)]
		public ulong can_fight_time
		{
			get { return _can_fight_time; }
			set { _can_fight_time = value; }
		}

		/// <summary>
		/// Stored separately from ranking. Nothing here relates max_ranking to ranking, so any
		/// relation between them is kept only by the code that sets both.
		/// </summary>
		private uint _max_ranking;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="max_ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("max_ranking", Order = 7)]
		public uint max_ranking
		{
			get { return _max_ranking; }
			set { _max_ranking = value; }
		}

		private clientmsg.PVPUpOrDown _status;
		/// <summary>
		/// Encoded the same way as rank_type. enumPVPUpOrDown_None is the value left off the wire,
		/// so a reader sees that value whenever tag 8 is missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(clientmsg.PVPUpOrDown.enumPVPUpOrDown_None)]
		[global::System.Xml.Serialization.XmlElement("status", Order = 8)]
		public clientmsg.PVPUpOrDown status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// Holds any input fields whose tags this class does not declare, so they can be written
		/// back out unchanged on the next serialize. It stays null until something asks for it with
		/// createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so it can only be reached through an
		/// IExtensible reference. Extensible.GetExtensionObject creates the store on request when
		/// createIfMissing is true. Otherwise it returns the current value, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Uses the same tag 1 and tag 2 layout as the first two members of PVPData and
	/// LoginRankRefresh. Bytes written from any of the three therefore decode into the others'
	/// rank_type and ranking. Tags 3 to 8 from a PVPData payload land in this object's extension
	/// store instead of being lost.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ViewData")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ViewData")]
	public class ViewData : global::ProtoBuf.IExtensible
	{
		public ViewData() {}
		
		private global::clientmsg.CharacterOrder _rank_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.CharacterOrder.None)]
		[global::System.Xml.Serialization.XmlElement("rank_type", Order = 1)]
		public global::clientmsg.CharacterOrder rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

		private uint _ranking;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("ranking", Order = 2)]
		public uint ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an honor value with a list of PVPData records. The class sets no limit on the list
	/// length and does not stop two entries from carrying the same rank_type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PVPRanking")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PVPRanking")]
	public class PVPRanking : global::ProtoBuf.IExtensible
	{
		public PVPRanking() {}
		
		private uint _honor;
		/// <summary>
		/// honor 0 is dropped on write, the same as every uint member with a default(uint)
		/// attribute in this namespace.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("honor", Order = 1)]
		public uint honor
		{
			get { return _honor; }
			set { _honor = value; }
		}

		/// <summary>
		/// Deserializing into an existing instance appends to this list rather than replacing it. A
		/// reused PVPRanking keeps its old entries unless the list is cleared or replaced first.
		/// </summary>
		private global::System.Collections.Generic.List<clientmsg.PVPData> _pvpdata = new global::System.Collections.Generic.List<clientmsg.PVPData>();
		[global::ProtoBuf.ProtoMember(2, Name="pvpdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("pvpdata", Order = 2)]
		public global::System.Collections.Generic.List<clientmsg.PVPData> pvpdata
		{
			get { return _pvpdata; }
			set { _pvpdata = value; }
		}
		

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same two fields under the same tags as ViewData, so the encoded bytes of one are a
	/// valid encoding of the other. Only the type the receiving code picks tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LoginRankRefresh")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="LoginRankRefresh")]
	public class LoginRankRefresh : global::ProtoBuf.IExtensible
	{
		public LoginRankRefresh() {}
		
		private global::clientmsg.CharacterOrder _rank_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.CharacterOrder.None)]
		[global::System.Xml.Serialization.XmlElement("rank_type", Order = 1)]
		public global::clientmsg.CharacterOrder rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

		private uint _ranking;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("ranking", Order = 2)]
		public uint ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShopItemInfo")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ShopItemInfo")]
	public class ShopItemInfo : global::ProtoBuf.IExtensible
	{
		public ShopItemInfo() {}
		
		/// <summary>
		/// With shop_type at its None default and the other members empty or zero, a ShopItemInfo
		/// serializes to zero bytes.
		/// </summary>
		private global::clientmsg.enumShopType _shop_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="shop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.enumShopType.enumShopType_None)]
		[global::System.Xml.Serialization.XmlElement("shop_type", Order = 1)]
		public global::clientmsg.enumShopType shop_type
		{
			get { return _shop_type; }
			set { _shop_type = value; }
		}

		/// <summary>
		/// Repeated fields keep their order on the wire. Entries come back in the order they were
		/// added, so callers that rely on position keep that across a round trip.
		/// </summary>
		private global::System.Collections.Generic.List<clientmsg.ShopItemData> _item_info = new global::System.Collections.Generic.List<clientmsg.ShopItemData>();
		[global::ProtoBuf.ProtoMember(2, Name="item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("item_info", Order = 2)]
		public global::System.Collections.Generic.List<clientmsg.ShopItemData> item_info
		{
			get { return _item_info; }
			set { _item_info = value; }
		}
		

		private ulong _refresh_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("refresh_time", Order = 3)]
		public ulong refresh_time
		{
			get { return _refresh_time; }
			set { _refresh_time = value; }
		}

		/// <summary>
		/// refresh_time and refresh_num are independent. A zero in either one is omitted from the
		/// output, so a reader cannot tell an explicit zero from a value that was never set.
		/// </summary>
		private uint _refresh_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="refresh_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("refresh_num", Order = 4)]
		public uint refresh_num
		{
			get { return _refresh_num; }
			set { _refresh_num = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CharGuildPet")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="CharGuildPet")]
	public class CharGuildPet : global::ProtoBuf.IExtensible
	{
		public CharGuildPet() {}
		
		private uint _pet_index;
		/// <summary>
		/// Index 0 is the default and is not written, so a pet at index 0 and a pet with no index
		/// read back alike. No range is checked here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("pet_index", Order = 1)]
		public uint pet_index
		{
			get { return _pet_index; }
			set { _pet_index = value; }
		}

		private long _hunt_reward_time;
		/// <summary>
		/// Unlike the ulong times elsewhere in this namespace, this and up_time are signed. With
		/// TwosComplement, a negative value is written as a full ten-byte varint rather than the
		/// shorter ZigZag form. Non-negative values cost the same bytes as an unsigned varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="hunt_reward_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::System.Xml.Serialization.XmlElement("hunt_reward_time", Order = 2)]
		public long hunt_reward_time
		{
			get { return _hunt_reward_time; }
			set { _hunt_reward_time = value; }
		}

		private long _up_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="up_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::System.Xml.Serialization.XmlElement("up_time", Order = 3)]
		public long up_time
		{
			get { return _up_time; }
			set { _up_time = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CharGuildData")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="CharGuildData")]
	public class CharGuildData : global::ProtoBuf.IExtensible
	{
		public CharGuildData() {}
		
		private ulong _guild_sign_time;
		/// <summary>
		/// This and the other time fields of CharGuildData are unsigned 64-bit varints with default
		/// 0. The class fixes neither their unit nor how they relate to each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guild_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("guild_sign_time", Order = 1)]
		public ulong guild_sign_time
		{
			get { return _guild_sign_time; }
			set { _guild_sign_time = value; }
		}

		private uint _contribution;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("contribution", Order = 2)]
		public uint contribution
		{
			get { return _contribution; }
			set { _contribution = value; }
		}

		/// <summary>
		/// Each CharGuildPet is nested as its own length-delimited record under tag 3. Unknown
		/// fields inside a pet go to that pet's extension store, not to this object's.
		/// </summary>
		private global::System.Collections.Generic.List<clientmsg.CharGuildPet> _pet = new global::System.Collections.Generic.List<clientmsg.CharGuildPet>();
		[global::ProtoBuf.ProtoMember(3, Name="pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("pet", Order = 3)]
		public global::System.Collections.Generic.List<clientmsg.CharGuildPet> pet
		{
			get { return _pet; }
			set { _pet = value; }
		}
		

		private uint _guild_nest_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="guild_nest_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("guild_nest_num", Order = 4)]
		public uint guild_nest_num
		{
			get { return _guild_nest_num; }
			set { _guild_nest_num = value; }
		}

		private ulong _exit_guild_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="exit_guild_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("exit_guild_time", Order = 5)]
		public ulong exit_guild_time
		{
			get { return _exit_guild_time; }
			set { _exit_guild_time = value; }
		}

		private ulong _boss_last_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="boss_last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("boss_last_time", Order = 6)]
		public ulong boss_last_time
		{
			get { return _boss_last_time; }
			set { _boss_last_time = value; }
		}

		private uint _boss_battle;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="boss_battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("boss_battle", Order = 7)]
		public uint boss_battle
		{
			get { return _boss_battle; }
			set { _boss_battle = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Records one fight in two mirrored groups: the atk_ fields use tags 1 to 6 plus 14, 16 and
	/// 18, and the def_ fields use tags 7 to 11 plus 15, 17 and 19. fight_time and rank_type sit at
	/// tags 12 and 13.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PVPFightRecord")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PVPFightRecord")]
	public class PVPFightRecord : global::ProtoBuf.IExtensible
	{
		public PVPFightRecord() {}
		
		/// <summary>
		/// Strings start as "" rather than null, and DefaultValue("") makes protobuf-net skip an
		/// empty name on write. A record freshly read without tag 1 therefore holds "" here rather
		/// than null.
		/// </summary>
		private string _atk_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="atk_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("atk_name", Order = 1)]
		public string atk_name
		{
			get { return _atk_name; }
			set { _atk_name = value; }
		}

		private uint _atk_lv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="atk_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("atk_lv", Order = 2)]
		public uint atk_lv
		{
			get { return _atk_lv; }
			set { _atk_lv = value; }
		}

		private uint _atk_head;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="atk_head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("atk_head", Order = 3)]
		public uint atk_head
		{
			get { return _atk_head; }
			set { _atk_head = value; }
		}

		private global::System.Collections.Generic.List<clientmsg.RolePower> _atk_power = new global::System.Collections.Generic.List<clientmsg.RolePower>();
		[global::ProtoBuf.ProtoMember(4, Name="atk_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("atk_power", Order = 4)]
		public global::System.Collections.Generic.List<clientmsg.RolePower> atk_power
		{
			get { return _atk_power; }
			set { _atk_power = value; }
		}
		

		private bool _atk_win;
		/// <summary>
		/// bool is written as a varint 0 or 1. false equals the default and is not written, so a
		/// record read without tag 5 reports atk_win as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="atk_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("atk_win", Order = 5)]
		public bool atk_win
		{
			get { return _atk_win; }
			set { _atk_win = value; }
		}

		private uint _atk_ranking;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="atk_ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("atk_ranking", Order = 6)]
		public uint atk_ranking
		{
			get { return _atk_ranking; }
			set { _atk_ranking = value; }
		}

		private string _def_name = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="def_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("def_name", Order = 7)]
		public string def_name
		{
			get { return _def_name; }
			set { _def_name = value; }
		}

		private uint _def_lv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="def_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("def_lv", Order = 8)]
		public uint def_lv
		{
			get { return _def_lv; }
			set { _def_lv = value; }
		}

		private global::System.Collections.Generic.List<clientmsg.RolePower> _def_power = new global::System.Collections.Generic.List<clientmsg.RolePower>();
		/// <summary>
		/// The def_ group puts power at tag 9 before head at tag 10, while the atk_ group puts head
		/// at tag 3 before power at tag 4. Matching the two groups by offset from their first tag
		/// gives the wrong field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name="def_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("def_power", Order = 9)]
		public global::System.Collections.Generic.List<clientmsg.RolePower> def_power
		{
			get { return _def_power; }
			set { _def_power = value; }
		}
		

		private uint _def_head;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="def_head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("def_head", Order = 10)]
		public uint def_head
		{
			get { return _def_head; }
			set { _def_head = value; }
		}

		private uint _def_ranking;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="def_ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("def_ranking", Order = 11)]
		public uint def_ranking
		{
			get { return _def_ranking; }
			set { _def_ranking = value; }
		}

		private ulong _fight_time;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("fight_time", Order = 12)]
		public ulong fight_time
		{
			get { return _fight_time; }
			set { _fight_time = value; }
		}

		private global::clientmsg.CharacterOrder _rank_type;
		/// <summary>
		/// rank_type is tag 13 here but tag 1 in PVPData, ViewData and LoginRankRefresh. Tags are
		/// scoped to each message, so these do not clash.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.CharacterOrder.None)]
		[global::System.Xml.Serialization.XmlElement("rank_type", Order = 13)]
		public global::clientmsg.CharacterOrder rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

		private uint _atk_headframe;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="atk_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("atk_headframe", Order = 14)]
		public uint atk_headframe
		{
			get { return _atk_headframe; }
			set { _atk_headframe = value; }
		}

		private uint _def_headframe;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="def_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("def_headframe", Order = 15)]
		public uint def_headframe
		{
			get { return _def_headframe; }
			set { _def_headframe = value; }
		}

		private global::clientmsg.enumCampType _atk_camp;
		/// <summary>
		/// Tag 16 is the first in this class whose key takes two bytes: (16 &lt;&lt; 3) | 0 is 128,
		/// which is written as the varint 0x80 0x01. Tag 15 gives 120 and fits in one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="atk_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.enumCampType.ENUM_CAMPTYPE_NONE)]
		[global::System.Xml.Serialization.XmlElement("atk_camp", Order = 16)]
		public global::clientmsg.enumCampType atk_camp
		{
			get { return _atk_camp; }
			set { _atk_camp = value; }
		}

		private global::clientmsg.enumCampType _def_camp;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="def_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(global::clientmsg.enumCampType.ENUM_CAMPTYPE_NONE)]
		[global::System.Xml.Serialization.XmlElement("def_camp", Order = 17)]
		public global::clientmsg.enumCampType def_camp
		{
			get { return _def_camp; }
			set { _def_camp = value; }
		}

		private uint _atk_charid;
		/// <summary>
		/// A character id of 0 equals the default and is not written, so id 0 and a missing id read
		/// back the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="atk_charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("atk_charid", Order = 18)]
		public uint atk_charid
		{
			get { return _atk_charid; }
			set { _atk_charid = value; }
		}

		private uint _def_charid;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="def_charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("def_charid", Order = 19)]
		public uint def_charid
		{
			get { return _def_charid; }
			set { _def_charid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TowerReward")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="TowerReward")]
	public class TowerReward : global::ProtoBuf.IExtensible
	{
		public TowerReward() {}
		
		private global::System.Collections.Generic.List<clientmsg.DropItemInfo> _drop = new global::System.Collections.Generic.List<clientmsg.DropItemInfo>();
		/// <summary>
		/// Both lists carry DropItemInfo entries but under separate tags 1 and 2, so the entries
		/// stay in their own lists after decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("drop", Order = 1)]
		public global::System.Collections.Generic.List<clientmsg.DropItemInfo> drop
		{
			get { return _drop; }
			set { _drop = value; }
		}
		

		private global::System.Collections.Generic.List<clientmsg.DropItemInfo> _frist_kill_drop = new global::System.Collections.Generic.List<clientmsg.DropItemInfo>();
		/// <summary>
		/// Both attributes name the member explicitly, so renaming the C# property changes neither
		/// the XML element name nor the protobuf layout.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="frist_kill_drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("frist_kill_drop", Order = 2)]
		public global::System.Collections.Generic.List<clientmsg.DropItemInfo> frist_kill_drop
		{
			get { return _frist_kill_drop; }
			set { _frist_kill_drop = value; }
		}
		

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CharTowerData")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="CharTowerData")]
	public class CharTowerData : global::ProtoBuf.IExtensible
	{
		public CharTowerData() {}
		
		private uint _refresh_num;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="refresh_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("refresh_num", Order = 1)]
		public uint refresh_num
		{
			get { return _refresh_num; }
			set { _refresh_num = value; }
		}

		private uint _curr_layer;
		/// <summary>
		/// curr_layer and get_reward_layer are separate uint values. Nothing here keeps them in any
		/// order relative to each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="curr_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("curr_layer", Order = 2)]
		public uint curr_layer
		{
			get { return _curr_layer; }
			set { _curr_layer = value; }
		}

		private uint _get_reward_layer;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="get_reward_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("get_reward_layer", Order = 3)]
		public uint get_reward_layer
		{
			get { return _get_reward_layer; }
			set { _get_reward_layer = value; }
		}

		private ulong _sweep_strat_time;
		/// <summary>
		/// The name sweep_strat_time is used as given in both attributes. Zero is the default and
		/// is omitted on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="sweep_strat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlElement("sweep_strat_time", Order = 4)]
		public ulong sweep_strat_time
		{
			get { return _sweep_strat_time; }
			set { _sweep_strat_time = value; }
		}

		private global::System.Collections.Generic.List<clientmsg.TowerUserData> _tower_user_data = new global::System.Collections.Generic.List<clientmsg.TowerUserData>();
		/// <summary>
		/// Nested TowerUserData records are appended on deserialize, like the other lists. Reading
		/// twice into the same CharTowerData doubles the entries unless the list is reset in
		/// between.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="tower_user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("tower_user_data", Order = 5)]
		public global::System.Collections.Generic.List<clientmsg.TowerUserData> tower_user_data
		{
			get { return _tower_user_data; }
			set { _tower_user_data = value; }
		}
		

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
