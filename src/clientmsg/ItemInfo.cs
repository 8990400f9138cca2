/*
 * Defines message contracts that protobuf-net and XmlSerializer both read and write: an item
 * entry, guild join requests seen from the character side and from the guild side, a guild
 * summoning level, nest copies with their monsters, attacker records and rankings, and guild
 * impeachment state. Every class only holds data. Its properties wrap private fields, and
 * attributes bind each property to a protobuf tag number and to an XML element with a matching
 * order. The nesting sets the data path: GuildNestData holds NestEctype entries, each NestEctype
 * holds NestMonster, AtkUserRecord and EctypeRank lists, the ranking types hold a CharInfo, and
 * GuildImpeachForVice wraps a GuildImpeach. Each class implements IExtensible, so fields with tags
 * it does not declare are kept in a per-instance extension object and written back when the object
 * is serialized again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace clientmsg
{
    /// <summary>
    /// Every scalar member is optional with a DefaultValue of zero or null. protobuf-net and
    /// XmlSerializer leave out any value equal to that default, so a reader sees the same zero or
    /// null whether the sender wrote it or skipped it.
    /// </summary>
    [XmlType(TypeName="ItemInfo")]
    [Serializable,ProtoContract(Name=@"ItemInfo")]
    public class ItemInfo : IExtensible
    {
        
        /// <summary>
        /// uint with TwosComplement is a plain varint, so 0 is not written at all and a grid_id of
        /// 300 takes two bytes after its tag.
        /// </summary>
        private uint _grid_id;
        [XmlElement("grid_id", Order=1)]
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name=@"grid_id", DataFormat = DataFormat.TwosComplement)]
        public uint grid_id
        {
            get { return _grid_id; }
            set { _grid_id = value; }
        }
        
        /// <summary>
        /// Kept as a uint rather than a bool, so any nonzero number passes through unchanged; only
        /// 0 is dropped as the default.
        /// </summary>
        private uint _if_use;
        [XmlElement("if_use", Order=2)]
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name=@"if_use", DataFormat = DataFormat.TwosComplement)]
        public uint if_use
        {
            get { return _if_use; }
            set { _if_use = value; }
        }
        
        /// <summary>
        /// In binary form the tag numbers identify fields, not the names or the order of
        /// declarations. Moving these members is harmless, but renumbering tags 3 to 6 breaks
        /// reading data written by the other side.
        /// </summary>
        private uint _item_id;
        [XmlElement("item_id", Order=3)]
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        
        private uint _item_num;
        [XmlElement("item_num", Order=4)]
        [DefaultValue(default(uint))]
        [ProtoMember(4, IsRequired = false, Name=@"item_num", DataFormat = DataFormat.TwosComplement)]
        public uint item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        
        private uint _item_type;
        [XmlElement("item_type", Order=5)]
        [DefaultValue(default(uint))]
        [ProtoMember(5, IsRequired = false, Name=@"item_type", DataFormat = DataFormat.TwosComplement)]
        public uint item_type
        {
            get { return _item_type; }
            set { _item_type = value; }
        }
        
        private uint _packid;
        [XmlElement("packid", Order=6)]
        [DefaultValue(default(uint))]
        [ProtoMember(6, IsRequired = false, Name=@"packid", DataFormat = DataFormat.TwosComplement)]
        public uint packid
        {
            get { return _packid; }
            set { _packid = value; }
        }
        
        /// <summary>
        /// Nested message written as a length-prefixed submessage under tag 7. It stays null when
        /// tag 7 is absent, so callers must check for null before reading its members.
        /// </summary>
        private FMData _fm_parts_info;
        [XmlElement("fm_parts_info", Order=7)]
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"fm_parts_info", DataFormat = DataFormat.Default)]
        public FMData fm_parts_info
        {
            get { return _fm_parts_info; }
            set { _fm_parts_info = value; }
        }
        
        /// <summary>
        /// Signed int under TwosComplement: a negative value such as -1 is sign-extended to 64 bits
        /// and costs ten bytes on the wire, because no ZigZag step is applied.
        /// </summary>
        private int _equiping;
        [XmlElement("equiping", Order=8)]
        [DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name=@"equiping", DataFormat = DataFormat.TwosComplement)]
        public int equiping
        {
            get { return _equiping; }
            set { _equiping = value; }
        }
        
        /// <summary>
        /// Same plain-varint rule as grid_id; a growth_lv of 0 is indistinguishable from one that
        /// was never sent.
        /// </summary>
        private uint _growth_lv;
        [XmlElement("growth_lv", Order=9)]
        [DefaultValue(default(uint))]
        [ProtoMember(9, IsRequired = false, Name=@"growth_lv", DataFormat = DataFormat.TwosComplement)]
        public uint growth_lv
        {
            get { return _growth_lv; }
            set { _growth_lv = value; }
        }
        
        /// <summary>
        /// Encoded like equiping, so negative values also take ten bytes under tag 10.
        /// </summary>
        private int _jjc_equiping;
        [XmlElement("jjc_equiping", Order=10)]
        [DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name=@"jjc_equiping", DataFormat = DataFormat.TwosComplement)]
        public int jjc_equiping
        {
            get { return _jjc_equiping; }
            set { _jjc_equiping = value; }
        }
        
        /// <summary>
        /// The Name and XmlElement strings fix the external name recoinJewelInfo, so renaming the
        /// C# property alone leaves the XML element and schema name unchanged.
        /// </summary>
        private RecoinJewelInfo _recoinJewelInfo;
        [XmlElement("recoinJewelInfo", Order=11)]
        [DefaultValue(null)]
        [ProtoMember(11, IsRequired = false, Name=@"recoinJewelInfo", DataFormat = DataFormat.Default)]
        public RecoinJewelInfo recoinJewelInfo
        {
            get { return _recoinJewelInfo; }
            set { _recoinJewelInfo = value; }
        }
        
        /// <summary>
        /// Nested message under tag 12; null means absent, exactly as for fm_parts_info.
        /// </summary>
        private RelicInfo _relic_info;
        [XmlElement("relic_info", Order=12)]
        [DefaultValue(null)]
        [ProtoMember(12, IsRequired = false, Name=@"relic_info", DataFormat = DataFormat.Default)]
        public RelicInfo relic_info
        {
            get { return _relic_info; }
            set { _relic_info = value; }
        }
        /// <summary>
        /// Starts null and is filled only when protobuf-net asks with createIfMissing true, so a
        /// message with no unknown fields allocates nothing here.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference and
        /// XmlSerializer never sees it. The field is passed by ref so a newly created extension
        /// object is stored back into it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
	/// <summary>
	/// Pairs a request time with a guild name. The attributes appear in a different order than in
	/// ItemInfo, which has no effect because attribute order carries no meaning.
	/// </summary>
	[Serializable,ProtoContract(Name=@"CharRequestGuildData")]
	[XmlType(TypeName="CharRequestGuildData")]
	public class CharRequestGuildData: IExtensible
	{
		/// <summary>
		/// Unsigned 64-bit varint; its unit is not defined in this code, and the value is stored
		/// and returned without conversion.
		/// </summary>
		private ulong _request_time;
		[System.ComponentModel.DefaultValue(default(ulong))]
		[XmlElement("request_time",Order=1)]
		[ProtoMember(1, IsRequired = false, Name=@"request_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public ulong request_time
		{
			get { return _request_time; }
			set { _request_time = value; }
			
		}
		
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""). An empty name is therefore not
		/// written, and a message without tag 2 still reads back as empty rather than null.
		/// </summary>
		private string _guild_name = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[XmlElement("guild_name",Order=2)]
		[ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
			
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}     
	}

    
	/// <summary>
	/// Tag 1 is char_name and tag 2 is request_time, the reverse of CharRequestGuildData. The two
	/// types therefore do not share a wire layout and cannot be read as each other.
	/// </summary>
	[Serializable,ProtoContract(Name=@"GuildRequestData")]
	[XmlType(TypeName="GuildRequestData")]
	public class GuildRequestData: IExtensible
	{
			private string _char_name = string.Empty;
			[ProtoMember(1, IsRequired = false, Name=@"char_name", DataFormat = ProtoBuf.DataFormat.Default)]
			[System.ComponentModel.DefaultValue("")]
			[XmlElement("char_name",Order=1)]
			public string char_name
			{
					get { return _char_name; }
					set { _char_name = value; }
			}
		
			/// <summary>
			/// Uses the same plain-varint encoding as CharRequestGuildData.request_time, but under
			/// tag 2 instead of tag 1.
			/// </summary>
			private ulong _request_time;
			[ProtoMember(2, IsRequired = false, Name=@"request_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			[XmlElement("request_time",Order=2)]
			[System.ComponentModel.DefaultValue(default(ulong))]
			public ulong request_time
			{
					get { return _request_time; }
					set { _request_time = value; }
			}
		
			/// <summary>
			/// Tags 3 to 5 are uint varints with default 0. A reader cannot tell a level, head or
			/// frame value of 0 from an absent field.
			/// </summary>
			private uint _char_lv;
			[System.ComponentModel.DefaultValue(default(uint))]
			[XmlElement("char_lv",Order=3)]
			[ProtoMember(3, IsRequired = false, Name=@"char_lv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public uint char_lv
			{
					get { return _char_lv; }
					set { _char_lv = value; }
			}
		
			private uint _char_head;
			[ProtoMember(4, IsRequired = false, Name=@"char_head", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			[System.ComponentModel.DefaultValue(default(uint))]
			[XmlElement("char_head",Order=4)]
			public uint char_head
			{
					get { return _char_head; }
					set { _char_head = value; }
			}
		
			private uint _headframe;
			[System.ComponentModel.DefaultValue(default(uint))]
			[XmlElement("headframe",Order=5)]
			[ProtoMember(5, IsRequired = false, Name=@"headframe", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public uint headframe
			{
					get { return _headframe; }
					set { _headframe = value; }
			}
			/// <summary>
			/// Holds unknown fields for this class in the same way as ItemInfo.extensionObject.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}     
	}

    
    /// <summary>
    /// Has a single field. An instance whose lv is 0 and that holds no unknown fields encodes as an
    /// empty message and has no child elements in XML.
    /// </summary>
    [XmlType(TypeName="GuildSummoning")]
    [Serializable,ProtoContract(Name=@"GuildSummoning")]
    public class GuildSummoning : IExtensible
    {
        
        private uint _lv;
        [XmlElement("lv", Order=1)]
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
        public uint lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>
    /// One monster slot in a nest copy; all six members are uint varints that default to 0 and are
    /// left off the wire when 0.
    /// </summary>
    [XmlType(TypeName="NestMonster")]
    [Serializable,ProtoContract(Name=@"NestMonster")]
    public class NestMonster : IExtensible
    {
        
        private uint _monster_pos;
        [XmlElement("monster_pos", Order=1)]
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name=@"monster_pos", DataFormat = DataFormat.TwosComplement)]
        public uint monster_pos
        {
            // Plain pass-through accessors like the others; monster_pos is carried under tag 1.
            get { return _monster_pos; }
            set { _monster_pos = value; }
        }
        
        private uint _monster_id;
        [XmlElement("monster_id", Order=2)]
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
        public uint monster_id
        {
            get { return _monster_id; }
            set { _monster_id = value; }
        }
        
        /// <summary>
        /// Because 0 is the default and is omitted, a monster_hp of 0 arrives the same as a missing
        /// value, and the reader sees 0 in both cases.
        /// </summary>
        private uint _monster_hp;
        [XmlElement("monster_hp", Order=3)]
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name=@"monster_hp", DataFormat = DataFormat.TwosComplement)]
        public uint monster_hp
        {
            get { return _monster_hp; }
            set { _monster_hp = value; }
        }
        
        /// <summary>
        /// kill_monster_itemid under tag 4 and kill_monster_itemnum under tag 6 are separate fields
        /// with no link enforced here. Setting one does not touch the other.
        /// </summary>
        private uint _kill_monster_itemid;
        [XmlElement("kill_monster_itemid", Order=4)]
        [DefaultValue(default(uint))]
        [ProtoMember(4, IsRequired = false, Name=@"kill_monster_itemid", DataFormat = DataFormat.TwosComplement)]
        public uint kill_monster_itemid
        {
            get { return _kill_monster_itemid; }
            set { _kill_monster_itemid = value; }
        }
        
        /// <summary>
        /// monster_session is an ordinary uint under tag 5; nothing in this class assigns or checks
        /// it.
        /// </summary>
        private uint _monster_session;
        [XmlElement("monster_session", Order=5)]
        [DefaultValue(default(uint))]
        [ProtoMember(5, IsRequired = false, Name=@"monster_session", DataFormat = DataFormat.TwosComplement)]
        public uint monster_session
        {
            get { return _monster_session; }
            set { _monster_session = value; }
        }
        
        private uint _kill_monster_itemnum;
        [XmlElement("kill_monster_itemnum", Order=6)]
        [DefaultValue(default(uint))]
        [ProtoMember(6, IsRequired = false, Name=@"kill_monster_itemnum", DataFormat = DataFormat.TwosComplement)]
        public uint kill_monster_itemnum
        {
            get { return _kill_monster_itemnum; }
            set { _kill_monster_itemnum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A record of damage for one attacker inside a nest copy; all three fields are uint varints.
    /// </summary>
    [XmlType(TypeName="AtkUserRecord")]
    [Serializable,ProtoContract(Name=@"AtkUserRecord")]
    public class AtkUserRecord : IExtensible
    {
        
        private uint _char_id;
        [XmlElement("char_id", Order=1)]
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = DataFormat.TwosComplement)]
        public uint char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        
        /// <summary>
        /// Declared as uint, so this char_name is carried as a varint number. It is not
        /// interchangeable with the string char_name of GuildRequestData, which is written
        /// length-prefixed.
        /// </summary>
        private uint _char_name;
        [XmlElement("char_name", Order=2)]
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = DataFormat.TwosComplement)]
        public uint char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }
        
        /// <summary>
        /// Limited to the uint range, 0 to 4294967295; the class does no summing or clamping of its
        /// own.
        /// </summary>
        private uint _total_damage;
        [XmlElement("total_damage", Order=3)]
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name=@"total_damage", DataFormat = DataFormat.TwosComplement)]
        public uint total_damage
        {
            get { return _total_damage; }
            set { _total_damage = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// State of one nest copy: its id, its monster list, attacker records, completion flag, current
    /// member, pass time and ranking list.
    /// </summary>
    [XmlType(TypeName="NestEctype")]
    [Serializable,ProtoContract(Name=@"NestEctype")]
    public class NestEctype : IExtensible
    {
        
        private uint _ectype_id;
        [XmlElement("ectype_id", Order=1)]
        [DefaultValue(default(uint))]
        [ProtoMember(1, IsRequired = false, Name=@"ectype_id", DataFormat = DataFormat.TwosComplement)]
        public uint ectype_id
        {
            get { return _ectype_id; }
            set { _ectype_id = value; }
        }
        /// <summary>
        /// Repeated field, so it has no IsRequired or DefaultValue. It starts as an empty list
        /// because protobuf-net appends each decoded element to the existing list. An empty list
        /// writes nothing, so after a round trip an empty list and a list that was never sent look
        /// the same.
        /// </summary>
        private List<NestMonster> _nest_monster = new List<NestMonster>();
        /// <summary>
        /// XmlElement on a list writes each entry as a sibling nest_monster element with no
        /// wrapping container element.
        /// </summary>
        [XmlElement("nest_monster", Order=2)]
        [ProtoMember(2, Name=@"nest_monster", DataFormat = DataFormat.Default)]
        public List<NestMonster> nest_monster
        {
            get { return _nest_monster; }
            set { _nest_monster = value; }
        }
        /// <summary>
        /// Follows the same list rules as nest_monster; each AtkUserRecord is written as its own
        /// tag-3 submessage.
        /// </summary>
        private List<AtkUserRecord> _atk_user_record = new List<AtkUserRecord>();
        [XmlElement("atk_user_record", Order=3)]
        [ProtoMember(3, Name=@"atk_user_record", DataFormat = DataFormat.Default)]
        public List<AtkUserRecord> atk_user_record
        {
            get { return _atk_user_record; }
            set { _atk_user_record = value; }
        }
        
        /// <summary>
        /// bool with DataFormat.Default is a varint of 0 or 1; false equals the default and is not
        /// written.
        /// </summary>
        private bool _complete_kill;
        [XmlElement("complete_kill", Order=4)]
        [ProtoMember(4, IsRequired = false, Name=@"complete_kill", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool complete_kill
        {
            get { return _complete_kill; }
            set { _complete_kill = value; }
        }
        
        /// <summary>
        /// Starts as string.Empty so a missing tag 5 reads back as empty. curr_member_time under
        /// tag 6 is a separate field and is not tied to this one.
        /// </summary>
        private string _curr_member_name = string.Empty;
        [XmlElement("curr_member_name", Order=5)]
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name=@"curr_member_name", DataFormat = DataFormat.Default)]
        public string curr_member_name
        {
            get { return _curr_member_name; }
            set { _curr_member_name = value; }
        }
        
        private ulong _curr_member_time;
        [XmlElement("curr_member_time", Order=6)]
        [DefaultValue(default(ulong))]
        [ProtoMember(6, IsRequired = false, Name=@"curr_member_time", DataFormat = DataFormat.TwosComplement)]
        public ulong curr_member_time
        {
            get { return _curr_member_time; }
            set { _curr_member_time = value; }
        }
        
        /// <summary>
        /// Separate from GuildNestData.pass_time; each holds its own value under its own tag 7 or
        /// tag 3.
        /// </summary>
        private ulong _pass_time;
        [XmlElement("pass_time", Order=7)]
        [DefaultValue(default(ulong))]
        [ProtoMember(7, IsRequired = false, Name=@"pass_time", DataFormat = DataFormat.TwosComplement)]
        public ulong pass_time
        {
            get { return _pass_time; }
            set { _pass_time = value; }
        }
        /// <summary>
        /// A repeated ranking list handled like nest_monster. Entry order is kept as it arrives on
        /// the wire.
        /// </summary>
        private List<EctypeRank> _ectype_rank = new List<EctypeRank>();
        [XmlElement("ectype_rank", Order=8)]
        [ProtoMember(8, Name=@"ectype_rank", DataFormat = DataFormat.Default)]
        public List<EctypeRank> ectype_rank
        {
            get { return _ectype_rank; }
            set { _ectype_rank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
        
	/// <summary>
	/// One ranking row for a nest copy: a nested CharInfo and a damage value.
	/// </summary>
	[Serializable,ProtoContract(Name=@"EctypeRank")]
	[XmlType(TypeName="EctypeRank")]
	public class EctypeRank: IExtensible
	{
		/// <summary>
		/// Tag 1 holds a nested message that is null when absent, so code reading a rank row must
		/// check for null before using it.
		/// </summary>
		private CharInfo _charinfo;
		[ProtoMember(1, IsRequired = false, Name=@"charinfo", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		[XmlElement("charinfo",Order=1)]
		public CharInfo charinfo
		{
			get { return _charinfo; }
			set { _charinfo = value; }
		}
		
		/// <summary>
		/// Varint under tag 2 with default 0, so a row with zero damage writes only its charinfo.
		/// </summary>
		private uint _guild_ectype_damage;
		[System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"guild_ectype_damage", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("guild_ectype_damage",Order=2)]
		public uint guild_ectype_damage
		{
			get { return _guild_ectype_damage; }
			set { _guild_ectype_damage = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);} 
	}
		
	/// <summary>
	/// Has the same wire shape as EctypeRank, a CharInfo at tag 1 and a uint varint at tag 2. Only
	/// the C# and XML names differ, so binary data for one decodes as the other.
	/// </summary>
	[Serializable,ProtoContract(Name=@"ChapterRank")]
	[XmlType(TypeName="ChapterRank")]
	public class ChapterRank: IExtensible
	{
		private CharInfo _charinfo;
		[ProtoMember(1, IsRequired = false, Name=@"charinfo", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("charinfo",Order=1)]
		[System.ComponentModel.DefaultValue(null)]
		public CharInfo charinfo
		{
			get { return _charinfo; }
			set { _charinfo = value; }
		}
		
		/// <summary>
		/// Uses the same encoding as EctypeRank.guild_ectype_damage; a value of 0 is omitted.
		/// </summary>
		private uint _guild_nest_damage;
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"guild_nest_damage", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("guild_nest_damage",Order=2)]
		public uint guild_nest_damage
		{
			get { return _guild_nest_damage; }
			set { _guild_nest_damage = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}     
	}
    
	/// <summary>
	/// Top level of the nest data: a list of nest copies, a chapter id, a pass time and a chapter
	/// ranking list.
	/// </summary>
	[Serializable,ProtoContract(Name=@"GuildNestData")]
	[XmlType(TypeName="GuildNestData")]
	public class GuildNestData: IExtensible
	{
		/// <summary>
		/// Appended to during decoding like the other repeated fields, so a GuildNestData reused
		/// for a second decode keeps the first decode's copies unless the list is cleared first.
		/// </summary>
		private List<NestEctype> _nest_ectype = new List<NestEctype>();
		[ProtoMember(1, Name=@"nest_ectype", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("nest_ectype",Order=1)]
		public List<NestEctype> nest_ectype
		{
			get { return _nest_ectype; }
			set { _nest_ectype = value; }
		}
		
		/// <summary>
		/// chapter_id is a uint varint; 0 is the default and is not written.
		/// </summary>
		private uint _chapter_id;
		[System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"chapter_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("chapter_id",Order=2)]
		public uint chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}
		
		/// <summary>
		/// Unsigned 64-bit varint under tag 3; its unit is not defined here.
		/// </summary>
		private ulong _pass_time;
		[ProtoMember(3, IsRequired = false, Name=@"pass_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlElement("pass_time",Order=3)]
		public ulong pass_time
		{
			get { return _pass_time; }
			set { _pass_time = value; }
		}
		
		/// <summary>
		/// Repeated ChapterRank rows under tag 4; it starts empty and accumulates in the same way
		/// as nest_ectype.
		/// </summary>
		private List<ChapterRank> _chapter_rank = new List<ChapterRank>();
		[ProtoMember(4, Name=@"chapter_rank", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("chapter_rank",Order=4)]
		public List<ChapterRank> chapter_rank
		{
			get { return _chapter_rank; }
			set { _chapter_rank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}     
	}
     

    /// <summary>
    /// Impeachment state: a begin time and an id. Both default to 0 and are then omitted.
    /// </summary>
    [XmlType(TypeName="GuildImpeach")]
    [Serializable,ProtoContract(Name=@"GuildImpeach")]
    public class GuildImpeach : IExtensible
    {
        
        /// <summary>
        /// The Name and XmlElement strings keep the capitalised spelling ImpeachBeginTime, so it
        /// differs from the lower-case style of the other members.
        /// </summary>
        private ulong _ImpeachBeginTime;
        [XmlElement("ImpeachBeginTime", Order=1)]
        [DefaultValue(default(ulong))]
        [ProtoMember(1, IsRequired = false, Name=@"ImpeachBeginTime", DataFormat = DataFormat.TwosComplement)]
        public ulong ImpeachBeginTime
        {
            get { return _ImpeachBeginTime; }
            set { _ImpeachBeginTime = value; }
        }
        
        /// <summary>
        /// ImpeachID is a uint varint under tag 2.
        /// </summary>
        private uint _ImpeachID;
        [XmlElement("ImpeachID", Order=2)]
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name=@"ImpeachID", DataFormat = DataFormat.TwosComplement)]
        public uint ImpeachID
        {
            get { return _ImpeachID; }
            set { _ImpeachID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
	/// <summary>
	/// Wraps a GuildImpeach together with a president time value and a name.
	/// </summary>
	[Serializable,ProtoContract(Name=@"GuildImpeachForVice")]
	[XmlType(TypeName="GuildImpeachForVice")]
	public class GuildImpeachForVice: IExtensible
	{
		/// <summary>
		/// Nested GuildImpeach under tag 1. It is null when absent, so callers must check for null
		/// before reading ImpeachBeginTime or ImpeachID.
		/// </summary>
		private GuildImpeach _impeach_info;
		[ProtoMember(1, IsRequired = false, Name=@"impeach_info", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("impeach_info",Order=1)]
		[System.ComponentModel.DefaultValue(null)]
		public GuildImpeach impeach_info
		{
			get { return _impeach_info; }
			set { _impeach_info = value; }
		}
		
		/// <summary>
		/// The spelling presidentOfflienTime is part of the Name and XmlElement strings. Changing
		/// those strings changes the XML element name and the schema name, while the binary form
		/// depends only on tag 2.
		/// </summary>
		private ulong _presidentOfflienTime;
		[ProtoMember(2, IsRequired = false, Name=@"presidentOfflienTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlElement("presidentOfflienTime",Order=2)]
		public ulong presidentOfflienTime
		{
			get { return _presidentOfflienTime; }
			set { _presidentOfflienTime = value; }
		}
		
		/// <summary>
		/// Starts as string.Empty to match its DefaultValue, so an absent tag 3 reads back as an
		/// empty name.
		/// </summary>
		private string _impeachName = string.Empty;
		[System.ComponentModel.DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name=@"impeachName", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("impeachName",Order=3)]
		public string impeachName
		{
			get { return _impeachName; }
			set { _impeachName = value; }
		}
		/// <summary>
		/// Holds unknown fields for this class in the same way as in the other classes.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}     
	}
  
    
}
