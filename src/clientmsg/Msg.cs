/*
 * Defines four message contracts that carry character and PvP fight data in Protocol Buffers form
 * through protobuf-net, and also as XML through XmlSerializer. Each class is a set of private
 * fields behind plain get/set properties. The ProtoMember tag on each property fixes that field's
 * identity on the wire, not its place in the class. The XmlElement Order repeats the same number,
 * so both formats list fields in one order. toUserPVPFightData nests a CharInfo along with lists
 * of other message types, while PVPFightData and CharAttributeInfo hold only scalars and lists.
 * Every class keeps an extension object so that fields it does not declare survive a
 * read-and-write pass. No setter checks or relates its value.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Flat record of one character: thirty-eight scalar fields with tags 1 through 38 (0x26), each
    /// a uint, ulong, enum or string, and no nested messages. The properties are declared in no tag
    /// order, but protobuf-net sorts members by tag when it writes. Reordering the declarations
    /// therefore changes neither the bytes nor the XML order. toUserPVPFightData carries one of
    /// these in its charinfo member.
    /// </summary>
    [Serializable, XmlType(TypeName="CharInfo"), ProtoContract(Name="CharInfo")]
    public class CharInfo : IExtensible
    {
        /// <summary>
        /// Each uint field starts at zero, which matches the zero DefaultValue on its property. A
        /// value the sender left out therefore reads back as 0, and a new object looks the same as
        /// one decoded from an empty message.
        /// </summary>
        private uint _charid;
        /// <summary>
        /// Starts as the empty string to match DefaultValue("") on name. An object built in code
        /// and one decoded from a message without tag 3 both hold "" rather than null.
        /// </summary>
        private string _name = string.Empty;
        private ulong _user_account;
        private uint _head;
        private uint _sex;
        /// <summary>
        /// Initialised to the same enum member that DefaultValue names on chartype. Keeping the two
        /// in step means that an omitted tag 6 and a newly constructed object agree.
        /// </summary>
        private enumCharType _chartype = enumCharType.enumChar_Person;
        private uint _job;
        private uint _level;
        private uint _star;
        private uint _role_exp;
        private uint _max_storage_num;
        private uint _diamond;
        private uint _money;
        private uint _diamondgachanum;
        private uint _diamondgacha10num;
        private uint _moneygachanum;
        private uint _moneygacha10num;
        private uint _vip;
        private uint _pay;
        private uint _guild_id;
        private uint _guild_lv;
        private ulong _online_time;
        private uint _tower_layer;
        private uint _tower_time;
        private enumCampType _camp;
        private uint _world_boss_damage;
        private uint _action;
        private uint _mpvepower;
        private uint _orderpower;
        private uint _orderstar;
        private ulong _addstartime;
        private uint _headframe;
        private ulong _offline_time;
        private ulong _shutup_time;
        private uint _serverid;
        private uint _paydiamond;
        private uint _vipexp;
        /// <summary>
        /// Same empty-string start as _name, paired with DefaultValue("") on logqudao at tag 38.
        /// </summary>
        private string _logqudao = string.Empty;
        /// <summary>
        /// Holds protobuf-net's store of fields read from the wire whose tags this class does not
        /// declare. It stays null until GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible member called by protobuf-net. With createIfMissing true,
        /// Extensible.GetExtensionObject allocates the store into extensionObject through the ref
        /// argument. With false, it returns whatever is already there, possibly null. Unknown
        /// fields kept there are written back out on the next serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A uint with DataFormat.TwosComplement is written as a plain varint under wire type 0.
        /// For tag 10 the key is 10 &lt;&lt; 3 = 80, a single byte, and a role_exp of 300 follows
        /// as 0xAC 0x02. A value of 0 equals the DefaultValue and is not written at all.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="role_exp", DataFormat=DataFormat.TwosComplement), XmlElement("role_exp", Order=10), DefaultValue((long) 0L)]
        public uint role_exp
        {
            get
            {
                return this._role_exp;
            }
            set
            {
                this._role_exp = value;
            }
        }

        /// <summary>
        /// Tag 0x24 is 36, and its key 36 &lt;&lt; 3 = 288 is written as the two varint bytes 0xA0
        /// 0x02.
        /// </summary>
        [XmlElement("paydiamond", Order=0x24), ProtoMember(0x24, IsRequired=false, Name="paydiamond", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint paydiamond
        {
            get
            {
                return this._paydiamond;
            }
            set
            {
                this._paydiamond = value;
            }
        }

        /// <summary>
        /// Tag 15 is the last one whose key fits in one byte: 15 &lt;&lt; 3 = 120, below 128. Tags
        /// from 16 upward, starting with moneygachanum, need a two-byte key.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(15, IsRequired=false, Name="diamondgacha10num", DataFormat=DataFormat.TwosComplement), XmlElement("diamondgacha10num", Order=15)]
        public uint diamondgacha10num
        {
            get
            {
                return this._diamondgacha10num;
            }
            set
            {
                this._diamondgacha10num = value;
            }
        }

        /// <summary>
        /// DataFormat.Default on a string means a length-delimited UTF-8 field, wire type 2. The
        /// key is (3 &lt;&lt; 3) | 2 = 26, so "Ann" becomes 0x1A 0x03 followed by its three bytes.
        /// The empty string matches DefaultValue and is skipped.
        /// </summary>
        [DefaultValue(""), XmlElement("name", Order=3), ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Tag 0x26, which is 38, is the highest tag in CharInfo. A new field needs a tag this
        /// class does not already use. Reusing a tag would make older and newer readers decode each
        /// other's values into the wrong property.
        /// </summary>
        [ProtoMember(0x26, IsRequired=false, Name="logqudao", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("logqudao", Order=0x26)]
        public string logqudao
        {
            get
            {
                return this._logqudao;
            }
            set
            {
                this._logqudao = value;
            }
        }

        /// <summary>
        /// Hex tags such as 0x12 are ordinary numbers, 18 here. Changing the ProtoMember number
        /// breaks decoding against peers that still use 18, whereas the XmlElement Order only
        /// affects the order of XML elements.
        /// </summary>
        [ProtoMember(0x12, IsRequired=false, Name="vip", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("vip", Order=0x12)]
        public uint vip
        {
            get
            {
                return this._vip;
            }
            set
            {
                this._vip = value;
            }
        }

        [XmlElement("guild_id", Order=0x14), ProtoMember(0x14, IsRequired=false, Name="guild_id", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint guild_id
        {
            get
            {
                return this._guild_id;
            }
            set
            {
                this._guild_id = value;
            }
        }

        /// <summary>
        /// ulong fields use the same varint encoding as uint but can take up to ten bytes. A value
        /// of 2^32 needs five bytes, because each byte carries seven bits of the value.
        /// </summary>
        [XmlElement("addstartime", Order=0x1f), DefaultValue((float) 0f), ProtoMember(0x1f, IsRequired=false, Name="addstartime", DataFormat=DataFormat.TwosComplement)]
        public ulong addstartime
        {
            get
            {
                return this._addstartime;
            }
            set
            {
                this._addstartime = value;
            }
        }

        [ProtoMember(0x13, IsRequired=false, Name="pay", DataFormat=DataFormat.TwosComplement), XmlElement("pay", Order=0x13), DefaultValue((long) 0L)]
        public uint pay
        {
            get
            {
                return this._pay;
            }
            set
            {
                this._pay = value;
            }
        }

        [ProtoMember(0x25, IsRequired=false, Name="vipexp", DataFormat=DataFormat.TwosComplement), XmlElement("vipexp", Order=0x25), DefaultValue((long) 0L)]
        public uint vipexp
        {
            get
            {
                return this._vipexp;
            }
            set
            {
                this._vipexp = value;
            }
        }

        [ProtoMember(0x1e, IsRequired=false, Name="orderstar", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("orderstar", Order=0x1e)]
        public uint orderstar
        {
            get
            {
                return this._orderstar;
            }
            set
            {
                this._orderstar = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(12, IsRequired=false, Name="diamond", DataFormat=DataFormat.TwosComplement), XmlElement("diamond", Order=12)]
        public uint diamond
        {
            get
            {
                return this._diamond;
            }
            set
            {
                this._diamond = value;
            }
        }

        [XmlElement("shutup_time", Order=0x22), ProtoMember(0x22, IsRequired=false, Name="shutup_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f)]
        public ulong shutup_time
        {
            get
            {
                return this._shutup_time;
            }
            set
            {
                this._shutup_time = value;
            }
        }

        /// <summary>
        /// Tag 0x10 is 16, the first tag in this class whose key, 16 &lt;&lt; 3 = 128, no longer
        /// fits in one varint byte; it is written as 0x80 0x01.
        /// </summary>
        [DefaultValue((long) 0L), XmlElement("moneygachanum", Order=0x10), ProtoMember(0x10, IsRequired=false, Name="moneygachanum", DataFormat=DataFormat.TwosComplement)]
        public uint moneygachanum
        {
            get
            {
                return this._moneygachanum;
            }
            set
            {
                this._moneygachanum = value;
            }
        }

        [ProtoMember(0x11, IsRequired=false, Name="moneygacha10num", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("moneygacha10num", Order=0x11)]
        public uint moneygacha10num
        {
            get
            {
                return this._moneygacha10num;
            }
            set
            {
                this._moneygacha10num = value;
            }
        }

        [XmlElement("sex", Order=5), ProtoMember(5, IsRequired=false, Name="sex", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }

        [XmlElement("mpvepower", Order=0x1c), ProtoMember(0x1c, IsRequired=false, Name="mpvepower", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint mpvepower
        {
            get
            {
                return this._mpvepower;
            }
            set
            {
                this._mpvepower = value;
            }
        }

        [ProtoMember(0x1d, IsRequired=false, Name="orderpower", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("orderpower", Order=0x1d)]
        public uint orderpower
        {
            get
            {
                return this._orderpower;
            }
            set
            {
                this._orderpower = value;
            }
        }

        [XmlElement("online_time", Order=0x16), ProtoMember(0x16, IsRequired=false, Name="online_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f)]
        public ulong online_time
        {
            get
            {
                return this._online_time;
            }
            set
            {
                this._online_time = value;
            }
        }

        [XmlElement("offline_time", Order=0x21), ProtoMember(0x21, IsRequired=false, Name="offline_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f)]
        public ulong offline_time
        {
            get
            {
                return this._offline_time;
            }
            set
            {
                this._offline_time = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="max_storage_num", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("max_storage_num", Order=11)]
        public uint max_storage_num
        {
            get
            {
                return this._max_storage_num;
            }
            set
            {
                this._max_storage_num = value;
            }
        }

        [XmlElement("tower_time", Order=0x18), DefaultValue((long) 0L), ProtoMember(0x18, IsRequired=false, Name="tower_time", DataFormat=DataFormat.TwosComplement)]
        public uint tower_time
        {
            get
            {
                return this._tower_time;
            }
            set
            {
                this._tower_time = value;
            }
        }

        [ProtoMember(0x23, IsRequired=false, Name="serverid", DataFormat=DataFormat.TwosComplement), XmlElement("serverid", Order=0x23), DefaultValue((long) 0L)]
        public uint serverid
        {
            get
            {
                return this._serverid;
            }
            set
            {
                this._serverid = value;
            }
        }

        /// <summary>
        /// Tag 1 comes first in both wire order and XML order. Its key is the single byte 0x08. A
        /// charid of 0 is omitted, so a receiver cannot tell a zero id from an absent one.
        /// </summary>
        [DefaultValue((long) 0L), XmlElement("charid", Order=1), ProtoMember(1, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement)]
        public uint charid
        {
            get
            {
                return this._charid;
            }
            set
            {
                this._charid = value;
            }
        }

        [DefaultValue((long) 0L), XmlElement("diamondgachanum", Order=14), ProtoMember(14, IsRequired=false, Name="diamondgachanum", DataFormat=DataFormat.TwosComplement)]
        public uint diamondgachanum
        {
            get
            {
                return this._diamondgachanum;
            }
            set
            {
                this._diamondgachanum = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("level", Order=8)]
        public uint level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="user_account", DataFormat=DataFormat.TwosComplement), XmlElement("user_account", Order=2), DefaultValue((float) 0f)]
        public ulong user_account
        {
            get
            {
                return this._user_account;
            }
            set
            {
                this._user_account = value;
            }
        }

        [ProtoMember(0x15, IsRequired=false, Name="guild_lv", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("guild_lv", Order=0x15)]
        public uint guild_lv
        {
            get
            {
                return this._guild_lv;
            }
            set
            {
                this._guild_lv = value;
            }
        }

        [XmlElement("head", Order=4), ProtoMember(4, IsRequired=false, Name="head", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint head
        {
            get
            {
                return this._head;
            }
            set
            {
                this._head = value;
            }
        }

        /// <summary>
        /// protobuf-net writes the enum's numeric value as a varint under tag 6, whose key is 0x30.
        /// A value equal to DefaultValue is left out, and a reader that finds no tag 6 keeps the
        /// initial value set on _chartype.
        /// </summary>
        [DefaultValue(enumCharType.enumChar_Person), XmlElement("chartype", Order=6), ProtoMember(6, IsRequired=false, Name="chartype", DataFormat=DataFormat.TwosComplement)]
        public enumCharType chartype
        {
            get
            {
                return this._chartype;
            }
            set
            {
                this._chartype = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(7, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement), XmlElement("job", Order=7)]
        public uint job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [XmlElement("money", Order=13), DefaultValue((long) 0L), ProtoMember(13, IsRequired=false, Name="money", DataFormat=DataFormat.TwosComplement)]
        public uint money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }

        /// <summary>
        /// _camp has no initialiser, so a new object holds the enum's zero value. protobuf-net
        /// skips writing camp only when the value equals the ENUM_CAMPTYPE_NONE named in
        /// DefaultValue.
        /// </summary>
        [DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE), XmlElement("camp", Order=0x19), ProtoMember(0x19, IsRequired=false, Name="camp", DataFormat=DataFormat.TwosComplement)]
        public enumCampType camp
        {
            get
            {
                return this._camp;
            }
            set
            {
                this._camp = value;
            }
        }

        [DefaultValue((long) 0L), XmlElement("tower_layer", Order=0x17), ProtoMember(0x17, IsRequired=false, Name="tower_layer", DataFormat=DataFormat.TwosComplement)]
        public uint tower_layer
        {
            get
            {
                return this._tower_layer;
            }
            set
            {
                this._tower_layer = value;
            }
        }

        [DefaultValue((long) 0L), XmlElement("headframe", Order=0x20), ProtoMember(0x20, IsRequired=false, Name="headframe", DataFormat=DataFormat.TwosComplement)]
        public uint headframe
        {
            get
            {
                return this._headframe;
            }
            set
            {
                this._headframe = value;
            }
        }

        [XmlElement("world_boss_damage", Order=0x1a), DefaultValue((long) 0L), ProtoMember(0x1a, IsRequired=false, Name="world_boss_damage", DataFormat=DataFormat.TwosComplement)]
        public uint world_boss_damage
        {
            get
            {
                return this._world_boss_damage;
            }
            set
            {
                this._world_boss_damage = value;
            }
        }

        [DefaultValue((long) 0L), ProtoMember(0x1b, IsRequired=false, Name="action", DataFormat=DataFormat.TwosComplement), XmlElement("action", Order=0x1b)]
        public uint action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }

        [XmlElement("star", Order=9), DefaultValue((long) 0L), ProtoMember(9, IsRequired=false, Name="star", DataFormat=DataFormat.TwosComplement)]
        public uint star
        {
            get
            {
                return this._star;
            }
            set
            {
                this._star = value;
            }
        }
    }

    /// <summary>
    /// Bundle describing one character for a PvP fight. It holds a rank type, five single nested
    /// messages (pro_info, pvp_ranking, charinfo, formation_use, wing_info) and ten repeated lists
    /// of cards, items, skills, parts, formations, declarations and pets. Nested messages start
    /// null and are omitted while null. Lists start empty and write nothing until they are filled.
    /// </summary>
    [Serializable, XmlType(TypeName="toUserPVPFightData"), ProtoContract(Name="toUserPVPFightData")]
    public class toUserPVPFightData : IExtensible
    {
        /// <summary>
        /// _rank_type has no initialiser, so it starts at the enum's zero value. rank_type is
        /// skipped on the wire only when it equals CharacterOrder.None.
        /// </summary>
        private CharacterOrder _rank_type;
        /// <summary>
        /// The five message-typed fields start null, and DefaultValue((string) null) on their
        /// properties marks null as absent. A reader that finds no tag for one of them leaves it
        /// null, so code that uses them checks for null first.
        /// </summary>
        private CharProInfo _pro_info;
        private PVPRanking _pvp_ranking;
        private CharInfo _charinfo;
        private TeamFormationUse _formation_use;
        private Wing _wing_info;
        private IExtension extensionObject;
        /// <summary>
        /// Each list is created with the object, so callers can Add to it without a null check.
        /// protobuf-net appends decoded elements to the list that is already present. Merging a
        /// message into an existing object therefore adds to its lists instead of replacing them.
        /// </summary>
        private List<CommonSkillInfo> _commonskill = new List<CommonSkillInfo>();
        private List<PartsEquip> _equip = new List<PartsEquip>();
        private List<Parts> _str_parts_info = new List<Parts>();
        private List<CharCardInfo> _card_info = new List<CharCardInfo>();
        private List<ItemInfo> _item_info = new List<ItemInfo>();
        private List<CommonSkillInfo> _usecommonskill = new List<CommonSkillInfo>();
        private List<TeamFormation> _all_team_formation = new List<TeamFormation>();
        private List<CharDeclaration> _char_declaration = new List<CharDeclaration>();
        private List<CharProInfo> _all_pro_info = new List<CharProInfo>();
        private List<SinglePetData> _all_up_pet = new List<SinglePetData>();

        /// <summary>
        /// Same extension hook as in CharInfo, backed by this class's own extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Repeated field: each element is written as its own length-delimited entry under tag 3,
        /// with key (3 &lt;&lt; 3) | 2 = 26, in list order. Three skills produce three tag-3
        /// entries, and an empty list produces none.
        /// </summary>
        [ProtoMember(3, Name="commonskill", DataFormat=DataFormat.Default), XmlElement("commonskill", Order=3)]
        public List<CommonSkillInfo> commonskill
        {
            get
            {
                return this._commonskill;
            }
            set
            {
                // The setter stores the given reference as is, so the object and the caller share
                // that list afterwards. Later changes made through either reference show up in the
                // next serialization.
                this._commonskill = value;
            }
        }

        [ProtoMember(12, Name="all_team_formation", DataFormat=DataFormat.Default), XmlElement("all_team_formation", Order=12)]
        public List<TeamFormation> all_team_formation
        {
            get
            {
                return this._all_team_formation;
            }
            set
            {
                this._all_team_formation = value;
            }
        }

        /// <summary>
        /// A nested message is written as a length-delimited block. First comes the key (14
        /// &lt;&lt; 3) | 2 = 114, then the byte length of the encoded Wing, then its fields.
        /// Nothing is written while wing_info is null.
        /// </summary>
        [XmlElement("wing_info", Order=14), ProtoMember(14, IsRequired=false, Name="wing_info", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public Wing wing_info
        {
            get
            {
                return this._wing_info;
            }
            set
            {
                this._wing_info = value;
            }
        }

        [DefaultValue((string) null), ProtoMember(8, IsRequired=false, Name="pvp_ranking", DataFormat=DataFormat.Default), XmlElement("pvp_ranking", Order=8)]
        public PVPRanking pvp_ranking
        {
            get
            {
                return this._pvp_ranking;
            }
            set
            {
                this._pvp_ranking = value;
            }
        }

        [DefaultValue(CharacterOrder.None), ProtoMember(1, IsRequired=false, Name="rank_type", DataFormat=DataFormat.TwosComplement), XmlElement("rank_type", Order=1)]
        public CharacterOrder rank_type
        {
            get
            {
                return this._rank_type;
            }
            set
            {
                this._rank_type = value;
            }
        }

        [ProtoMember(4, Name="equip", DataFormat=DataFormat.Default), XmlElement("equip", Order=4)]
        public List<PartsEquip> equip
        {
            get
            {
                return this._equip;
            }
            set
            {
                this._equip = value;
            }
        }

        /// <summary>
        /// Holds the same element type as commonskill but under tag 10. The two lists are encoded
        /// independently, and nothing in this class links an entry in one to an entry in the other.
        /// </summary>
        [ProtoMember(10, Name="usecommonskill", DataFormat=DataFormat.Default), XmlElement("usecommonskill", Order=10)]
        public List<CommonSkillInfo> usecommonskill
        {
            get
            {
                return this._usecommonskill;
            }
            set
            {
                this._usecommonskill = value;
            }
        }

        /// <summary>
        /// Embeds a full CharInfo under tag 9 as a length-delimited block with key 74. Inside that
        /// block its fields follow CharInfo's own rules, including the skipping of zero and empty
        /// values.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(9, IsRequired=false, Name="charinfo", DataFormat=DataFormat.Default), XmlElement("charinfo", Order=9)]
        public CharInfo charinfo
        {
            get
            {
                return this._charinfo;
            }
            set
            {
                this._charinfo = value;
            }
        }

        [XmlElement("formation_use", Order=11), DefaultValue((string) null), ProtoMember(11, IsRequired=false, Name="formation_use", DataFormat=DataFormat.Default)]
        public TeamFormationUse formation_use
        {
            get
            {
                return this._formation_use;
            }
            set
            {
                this._formation_use = value;
            }
        }

        [XmlElement("str_parts_info", Order=5), ProtoMember(5, Name="str_parts_info", DataFormat=DataFormat.Default)]
        public List<Parts> str_parts_info
        {
            get
            {
                return this._str_parts_info;
            }
            set
            {
                this._str_parts_info = value;
            }
        }

        /// <summary>
        /// Tag 16 is written in decimal in ProtoMember and as 0x10 in the XmlElement Order; both
        /// are the same number.
        /// </summary>
        [ProtoMember(16, Name="all_pro_info", DataFormat=DataFormat.Default), XmlElement("all_pro_info", Order=0x10)]
        public List<CharProInfo> all_pro_info
        {
            get
            {
                return this._all_pro_info;
            }
            set
            {
                this._all_pro_info = value;
            }
        }

        [ProtoMember(15, Name="char_declaration", DataFormat=DataFormat.Default), XmlElement("char_declaration", Order=15)]
        public List<CharDeclaration> char_declaration
        {
            get
            {
                return this._char_declaration;
            }
            set
            {
                this._char_declaration = value;
            }
        }

        [ProtoMember(6, Name="card_info", DataFormat=DataFormat.Default), XmlElement("card_info", Order=6)]
        public List<CharCardInfo> card_info
        {
            get
            {
                return this._card_info;
            }
            set
            {
                this._card_info = value;
            }
        }

        [XmlElement("item_info", Order=7), ProtoMember(7, Name="item_info", DataFormat=DataFormat.Default)]
        public List<ItemInfo> item_info
        {
            get
            {
                return this._item_info;
            }
            set
            {
                this._item_info = value;
            }
        }

        /// <summary>
        /// 0x11 is 17, the highest tag in this class. It comes after all_pro_info (16) in both wire
        /// order and XML order.
        /// </summary>
        [XmlElement("all_up_pet", Order=0x11), ProtoMember(0x11, Name="all_up_pet", DataFormat=DataFormat.Default)]
        public List<SinglePetData> all_up_pet
        {
            get
            {
                return this._all_up_pet;
            }
            set
            {
                this._all_up_pet = value;
            }
        }

        /// <summary>
        /// pro_info at tag 2 is a single CharProInfo, separate from the all_pro_info list at tag
        /// 16. Setting one does not touch the other.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="pro_info", DataFormat=DataFormat.Default), DefaultValue((string) null), XmlElement("pro_info", Order=2)]
        public CharProInfo pro_info
        {
            get
            {
                return this._pro_info;
            }
            set
            {
                this._pro_info = value;
            }
        }
    }

    /// <summary>
    /// Fight payload made of a rank type plus three repeated lists of cards, items and formations,
    /// using tags 1 to 4. The only scalar that can be left off the wire is rank_type, when it
    /// equals CharacterOrder.None. Empty lists contribute no bytes.
    /// </summary>
    [Serializable, XmlType(TypeName="PVPFightData"), ProtoContract(Name="PVPFightData")]
    public class PVPFightData : IExtensible
    {
        private CharacterOrder _rank_type;
        private IExtension extensionObject;
        private List<CharCardInfo> _fight_card_info = new List<CharCardInfo>();
        private List<ItemInfo> _fight_item_info = new List<ItemInfo>();
        /// <summary>
        /// The lists start empty rather than null, so a decoded message with no formation entries
        /// still gives callers a list they can iterate.
        /// </summary>
        private List<Formation> _pvp_formation = new List<Formation>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(3, Name="fight_item_info", DataFormat=DataFormat.Default), XmlElement("fight_item_info", Order=3)]
        public List<ItemInfo> fight_item_info
        {
            get
            {
                return this._fight_item_info;
            }
            set
            {
                this._fight_item_info = value;
            }
        }

        [XmlElement("pvp_formation", Order=4), ProtoMember(4, Name="pvp_formation", DataFormat=DataFormat.Default)]
        public List<Formation> pvp_formation
        {
            get
            {
                return this._pvp_formation;
            }
            set
            {
                this._pvp_formation = value;
            }
        }

        [DefaultValue(CharacterOrder.None), XmlElement("rank_type", Order=1), ProtoMember(1, IsRequired=false, Name="rank_type", DataFormat=DataFormat.TwosComplement)]
        public CharacterOrder rank_type
        {
            get
            {
                return this._rank_type;
            }
            set
            {
                this._rank_type = value;
            }
        }

        /// <summary>
        /// fight_card_info is declared last but uses tag 2, so it is written second, after
        /// rank_type. The order of declaration has no effect on the output.
        /// </summary>
        [XmlElement("fight_card_info", Order=2), ProtoMember(2, Name="fight_card_info", DataFormat=DataFormat.Default)]
        public List<CharCardInfo> fight_card_info
        {
            get
            {
                return this._fight_card_info;
            }
            set
            {
                this._fight_card_info = value;
            }
        }
    }

    /// <summary>
    /// Six uint attribute values under tags 1 to 6, each written as a varint and left out when
    /// zero. A message holding only strength = 5 encodes as the two bytes 0x08 0x05. Decoding it
    /// gives zero for the other five fields.
    /// </summary>
    [Serializable, XmlType(TypeName="CharAttributeInfo"), ProtoContract(Name="CharAttributeInfo")]
    public class CharAttributeInfo : IExtensible
    {
        /// <summary>
        /// All six fields start at zero, the same value as each property's DefaultValue, so an
        /// unset attribute and an omitted one cannot be told apart.
        /// </summary>
        private uint _strength;
        private uint _intellect;
        private uint _stamina;
        private uint _agility;
        private uint _spirit;
        private uint _level;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue((long) 0L), XmlElement("strength", Order=1), ProtoMember(1, IsRequired=false, Name="strength", DataFormat=DataFormat.TwosComplement)]
        public uint strength
        {
            get
            {
                return this._strength;
            }
            set
            {
                this._strength = value;
            }
        }

        [XmlElement("intellect", Order=2), DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="intellect", DataFormat=DataFormat.TwosComplement)]
        public uint intellect
        {
            get
            {
                return this._intellect;
            }
            set
            {
                this._intellect = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="stamina", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("stamina", Order=3)]
        public uint stamina
        {
            get
            {
                return this._stamina;
            }
            set
            {
                this._stamina = value;
            }
        }

        [XmlElement("agility", Order=4), ProtoMember(4, IsRequired=false, Name="agility", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public uint agility
        {
            get
            {
                return this._agility;
            }
            set
            {
                this._agility = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="spirit", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L), XmlElement("spirit", Order=5)]
        public uint spirit
        {
            get
            {
                return this._spirit;
            }
            set
            {
                this._spirit = value;
            }
        }

        /// <summary>
        /// This level is its own field, tag 6 of CharAttributeInfo. On the wire it is unrelated to
        /// CharInfo.level at tag 8, because tags only apply within their own class.
        /// </summary>
        [DefaultValue((long) 0L), XmlElement("level", Order=6), ProtoMember(6, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public uint level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }
    }
}
