/*
 * Declares protobuf-net message classes, also marked for XmlSerializer, that carry camp fight,
 * compose, chat horn, jewel and engagement state as plain field bags with no behaviour beyond
 * storage. Nesting ties them together: CampFightChievement lists CampFightPlayChievement,
 * ComposeInfo lists ComposeItem, and EngagementHelpOtherInfo lists EngagementHelpOther. JewelInfo
 * and RecoinJewelInfo each embed a JewelWashInfo that lists SingleAttrVal, and LastWashJewel
 * embeds one SingleAttrVal. Every class keeps an extension store, so fields it does not declare
 * survive a protobuf-net read and re-write. Scalar members are optional varint or bool fields that
 * are left off the wire when they equal their declared default, so a reader sees zero, false or
 * null for anything absent.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

namespace clientmsg
{
    /// <summary>
    /// Camp fight counters for one user. The ProtoMember tag numbers, not the declaration order or
    /// property names, identify each field on the wire, so a tag must not be renumbered or reused
    /// while a peer still reads the old layout. The XmlElement Order values mirror the tags and fix
    /// the element order in XML.
    /// </summary>
    [Serializable, XmlType(TypeName = "UserCampFightInfo"), ProtoContract(Name = @"UserCampFightInfo")]
    public class UserCampFightInfo : IExtensible
    {
        private uint _action;
        private ulong _action_time;
        private bool _b_sence;
        private uint _conquer;
        private uint _buy_action_num;
        private uint _buy_fuhuo_num;
        /// <summary>
        /// Backing store for unknown protobuf fields. It stays null until GetExtensionObject is
        /// called with createIfMissing true, which protobuf-net does when a read meets a tag this
        /// class does not declare.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The empty public parameterless constructor is what XmlSerializer and protobuf-net use to
        /// create an instance before filling it during a read.
        /// </summary>
        public UserCampFightInfo()
        {
        }

        /// <summary>
        /// Explicit interface implementation, so the store is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store in place through the ref
        /// parameter when it is missing and creation is asked for; otherwise it returns what is
        /// there, possibly null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 as an unsigned varint: a value of 300 is written as the key byte 0x08 followed by
        /// 0xAC 0x02. A value of 0 matches the default and is not written at all, so a reader
        /// cannot tell an explicit zero from an absent field.
        /// </summary>
        [XmlElement("action", Order = 1), ProtoMember(1, IsRequired = false, Name = @"action", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint action
        {
            get { return this._action; }
            set { this._action = value; }
        }

        /// <summary>
        /// The ulong holds values beyond the 4294967295 limit of the uint fields, and a varint
        /// covering the full 64-bit range takes up to ten bytes.
        /// </summary>
        [XmlElement("action_time", Order = 2), ProtoMember(2, IsRequired = false, Name = @"action_time", DataFormat = DataFormat.TwosComplement), DefaultValue(((ulong)0))]
        public ulong action_time
        {
            get { return this._action_time; }
            set { this._action_time = value; }
        }

        /// <summary>
        /// A bool is written as a varint 0 or 1 under key 0x18 (tag 3, wire type 0). Since false is
        /// the default, only true ever appears on the wire.
        /// </summary>
        [XmlElement("b_sence", Order = 3), ProtoMember(3, IsRequired = false, Name = @"b_sence", DataFormat = DataFormat.Default), DefaultValue((bool)false)]
        public bool b_sence
        {
            get { return this._b_sence; }
            set { this._b_sence = value; }
        }


        [XmlElement("conquer", Order = 4), ProtoMember(4, IsRequired = false, Name = @"conquer", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint conquer
        {
            get { return this._conquer; }
            set { this._conquer = value; }
        }

        [XmlElement("buy_action_num", Order = 5), ProtoMember(5, IsRequired = false, Name = @"buy_action_num", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint buy_action_num
        {
            get { return this._buy_action_num; }
            set { this._buy_action_num = value; }
        }

        [XmlElement("buy_fuhuo_num", Order = 6), ProtoMember(6, IsRequired = false, Name = @"buy_fuhuo_num", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint buy_fuhuo_num
        {
            get { return this._buy_fuhuo_num; }
            set { this._buy_fuhuo_num = value; }
        }
    }

    /// <summary>
    /// Appears as the element type of CampFightChievement.play_chievement_info, where each instance
    /// is written as a separate length-prefixed entry holding a charid, its conquer, kill and dead
    /// counts and a win_camp value.
    /// </summary>
    [Serializable, XmlType(TypeName = "CampFightPlayChievement"), ProtoContract(Name = @"CampFightPlayChievement")]
    public class CampFightPlayChievement : IExtensible
    {
        private uint _charid;
        private uint _conquer;
        private uint _kill_num;
        private uint _dead_num;
        private enumCampType _win_camp;
        private IExtension extensionObject;
        public CampFightPlayChievement()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("charid", Order = 1), ProtoMember(1, IsRequired = false, Name = @"charid", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint charid
        {
            get { return this._charid; }
            set { this._charid = value; }
        }

        [XmlElement("conquer", Order = 2), ProtoMember(2, IsRequired = false, Name = @"conquer", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint conquer
        {
            get { return this._conquer; }
            set { this._conquer = value; }
        }

        [XmlElement("kill_num", Order = 3), ProtoMember(3, IsRequired = false, Name = @"kill_num", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint kill_num
        {
            get { return this._kill_num; }
            set { this._kill_num = value; }
        }

        [XmlElement("dead_num", Order = 4), ProtoMember(4, IsRequired = false, Name = @"dead_num", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint dead_num
        {
            get { return this._dead_num; }
            set { this._dead_num = value; }
        }


        /// <summary>
        /// The enum goes out as the varint of its underlying number, and it is omitted when the
        /// property equals ENUM_CAMPTYPE_NONE.
        /// </summary>
        [XmlElement("win_camp", Order = 5), ProtoMember(5, IsRequired = false, Name = @"win_camp", DataFormat = DataFormat.TwosComplement), DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE)]
        public enumCampType win_camp
        {
            get { return this._win_camp; }
            set { this._win_camp = value; }
        }
    }

    /// <summary>
    /// Wrapper around a repeated list of per-character camp fight results; with no scalar fields of
    /// its own, the list is its whole payload.
    /// </summary>
    [Serializable, XmlType(TypeName = "CampFightChievement"), ProtoContract(Name = @"CampFightChievement")]
    public class CampFightChievement : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Created at construction, so a fresh instance exposes an empty list rather than null.
        /// protobuf-net adds decoded entries to the list it finds, so reading into an instance that
        /// already has items appends to them instead of replacing them.
        /// </summary>
        private List<CampFightPlayChievement> _play_chievement_info = new List<CampFightPlayChievement>();
        public CampFightChievement()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// A repeated message field: each element is written as its own entry with key 0x0A (tag 1,
        /// wire type 2) and a length prefix. An empty list therefore writes nothing, and a list of
        /// three writes three entries in list order. Assigning a different list replaces the one
        /// created by the field initializer.
        /// </summary>
        [XmlElement("play_chievement_info", Order = 1), ProtoMember(1, Name = @"play_chievement_info", DataFormat = DataFormat.Default)]
        public List<CampFightPlayChievement> play_chievement_info
        {
            get { return this._play_chievement_info; }
            set { this._play_chievement_info = value; }
        }
    }

    /// <summary>
    /// One entry in a compose list, pairing an item id with an energy amount; both are optional
    /// unsigned varints.
    /// </summary>
    [Serializable, XmlType(TypeName = "ComposeItem"), ProtoContract(Name = @"ComposeItem")]
    public class ComposeItem : IExtensible
    {
        private uint _itemid;
        private uint _energy;
        private IExtension extensionObject;
        public ComposeItem()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Zero is the default and is omitted, so an itemid of 0 reads back the same as a missing
        /// one.
        /// </summary>
        [XmlElement("itemid", Order = 1), ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint itemid
        {
            get { return this._itemid; }
            set { this._itemid = value; }
        }

        [XmlElement("energy", Order = 2), ProtoMember(2, IsRequired = false, Name = @"energy", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint energy
        {
            get { return this._energy; }
            set { this._energy = value; }
        }
    }

    /// <summary>
    /// Compose state: a repeated list of ComposeItem under tag 1, followed by level and exp under
    /// tags 2 and 3. The fields are declared in a different order from their tags, which changes
    /// nothing on the wire because the tags alone decide the layout.
    /// </summary>
    [Serializable, XmlType(TypeName = "ComposeInfo"), ProtoContract(Name = @"ComposeInfo")]
    public class ComposeInfo : IExtensible
    {
        private uint _level;
        private uint _exp;
        private IExtension extensionObject;
        private List<ComposeItem> _lstComposeItem = new List<ComposeItem>();
        public ComposeInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Behaves like the other repeated fields here: it starts empty, each element is a
        /// length-prefixed entry under tag 1, and a read adds to whatever the list already holds.
        /// </summary>
        [XmlElement("lstComposeItem", Order = 1), ProtoMember(1, Name = @"lstComposeItem", DataFormat = DataFormat.Default)]
        public List<ComposeItem> lstComposeItem
        {
            get { return this._lstComposeItem; }
            set { this._lstComposeItem = value; }
        }

        /// <summary>
        /// level and exp are independent unsigned counters; nothing in this class relates one to
        /// the other or limits either below 4294967295.
        /// </summary>
        [XmlElement("level", Order = 2), ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        [XmlElement("exp", Order = 3), ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
    }

    /// <summary>
    /// Holds a horn counter and the time of the last horn use. The trailing underscore is part of
    /// the contract, so the XML type name and the protobuf contract name both carry it.
    /// </summary>
    [Serializable, XmlType(TypeName = "ChatInfo_"), ProtoContract(Name = @"ChatInfo_")]
    public class ChatInfo_ : IExtensible
    {
        private uint _hornCount;
        private ulong _lastHornTime;
        private IExtension extensionObject;
        public ChatInfo_()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("hornCount", Order = 1), ProtoMember(1, IsRequired = false, Name = @"hornCount", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint hornCount
        {
            get { return this._hornCount; }
            set { this._hornCount = value; }
        }

        /// <summary>
        /// A 64-bit value with default 0; a reader receives 0 both when no time was ever set and
        /// when the field was left out.
        /// </summary>
        [XmlElement("lastHornTime", Order = 2), ProtoMember(2, IsRequired = false, Name = @"lastHornTime", DataFormat = DataFormat.TwosComplement), DefaultValue(((ulong)0))]
        public ulong lastHornTime
        {
            get { return this._lastHornTime; }
            set { this._lastHornTime = value; }
        }
    }

    /// <summary>
    /// Per-jewel state: id, strength level, equipped flag, an optional nested wash record and two
    /// ids from the last wash. The nested JewelWashInfo is written as a length-prefixed
    /// sub-message, and RecoinJewelInfo uses the same type.
    /// </summary>
    [Serializable, XmlType(TypeName = "JewelInfo"), ProtoContract(Name = @"JewelInfo")]
    public class JewelInfo : IExtensible
    {
        private uint _jewelID;
        private uint _strengthLv;
        private bool _equip;
        /// <summary>
        /// Null until a caller assigns it or a read finds tag 4, so code touching wash.lst_attrval
        /// must check for null first.
        /// </summary>
        private JewelWashInfo _wash;
        private uint _lastWashAttrId;
        private uint _lastWashQueueID;
        private IExtension extensionObject;
        public JewelInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("jewelID", Order = 1), ProtoMember(1, IsRequired = false, Name = @"jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        [XmlElement("strengthLv", Order = 2), ProtoMember(2, IsRequired = false, Name = @"strengthLv", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint strengthLv
        {
            get { return this._strengthLv; }
            set { this._strengthLv = value; }
        }

        [XmlElement("equip", Order = 3), ProtoMember(3, IsRequired = false, Name = @"equip", DataFormat = DataFormat.Default), DefaultValue((bool)false)]
        public bool equip
        {
            get { return this._equip; }
            set { this._equip = value; }
        }

        /// <summary>
        /// Reference-typed default of null. A null wash writes no tag 4 at all, while a non-null
        /// but empty JewelWashInfo still writes the key and a zero length byte, so the two cases
        /// stay distinct after a round trip.
        /// </summary>
        [XmlElement("wash", Order = 4), ProtoMember(4, IsRequired = false, Name = @"wash", DataFormat = DataFormat.Default), DefaultValue((JewelWashInfo)null)]
        public JewelWashInfo wash
        {
            get { return this._wash; }
            set { this._wash = value; }
        }

        /// <summary>
        /// lastWashAttrId and lastWashQueueID sit side by side here, and SingleAttrVal carries the
        /// same pair as attrId and washQueueID. This class does not check that they match any entry
        /// in wash.
        /// </summary>
        [XmlElement("lastWashAttrId", Order = 5), ProtoMember(5, IsRequired = false, Name = @"lastWashAttrId", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastWashAttrId
        {
            get { return this._lastWashAttrId; }
            set { this._lastWashAttrId = value; }
        }

        [XmlElement("lastWashQueueID", Order = 6), ProtoMember(6, IsRequired = false, Name = @"lastWashQueueID", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastWashQueueID
        {
            get { return this._lastWashQueueID; }
            set { this._lastWashQueueID = value; }
        }
    }

    /// <summary>
    /// One attribute value: an attribute id, its value and a wash queue id, all optional unsigned
    /// varints that default to 0.
    /// </summary>
    [Serializable, XmlType(TypeName = "SingleAttrVal"), ProtoContract(Name = @"SingleAttrVal")]
    public class SingleAttrVal : IExtensible
    {
        private uint _attrId;
        private uint _val;
        private uint _washQueueID;
        private IExtension extensionObject;
        public SingleAttrVal()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("attrId", Order = 1), ProtoMember(1, IsRequired = false, Name = @"attrId", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint attrId
        {
            get { return this._attrId; }
            set { this._attrId = value; }
        }

        [XmlElement("val", Order = 2), ProtoMember(2, IsRequired = false, Name = @"val", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint val
        {
            get { return this._val; }
            set { this._val = value; }
        }

        /// <summary>
        /// Varint width depends on the value: values below 128 take one byte after the key, and
        /// values from 128 up to 16383 take two. For example, 200 is written as 0xC8 0x01.
        /// </summary>
        [XmlElement("washQueueID", Order = 3), ProtoMember(3, IsRequired = false, Name = @"washQueueID", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint washQueueID
        {
            get { return this._washQueueID; }
            set { this._washQueueID = value; }
        }
    }

    /// <summary>
    /// Holds an attribute list for a jewel; JewelInfo and RecoinJewelInfo each embed one under
    /// their own wash tag.
    /// </summary>
    [Serializable, XmlType(TypeName = "JewelWashInfo"), ProtoContract(Name = @"JewelWashInfo")]
    public class JewelWashInfo : IExtensible
    {
        private IExtension extensionObject;
        private List<SingleAttrVal> _lst_attrval = new List<SingleAttrVal>();
        public JewelWashInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Repeated SingleAttrVal entries under tag 1. A read fills the list created by the field
        /// initializer, so reusing an instance keeps its old attributes unless the list is cleared
        /// first.
        /// </summary>
        [XmlElement("lst_attrval", Order = 1), ProtoMember(1, Name = @"lst_attrval", DataFormat = DataFormat.Default)]
        public List<SingleAttrVal> lst_attrval
        {
            get { return this._lst_attrval; }
            set { this._lst_attrval = value; }
        }
    }

    /// <summary>
    /// Carries a strength level and an optional wash record, the same two pieces JewelInfo holds,
    /// but under tags 1 and 2 instead of 2 and 4. The two classes are therefore not wire-compatible
    /// with each other even where their property names match.
    /// </summary>
    [Serializable, XmlType(TypeName = "RecoinJewelInfo"), ProtoContract(Name = @"RecoinJewelInfo")]
    public class RecoinJewelInfo : IExtensible
    {
        private uint _strengthLv;
        private JewelWashInfo _wash;
        private IExtension extensionObject;
        public RecoinJewelInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("strengthLv", Order = 1), ProtoMember(1, IsRequired = false, Name = @"strengthLv", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint strengthLv
        {
            get { return this._strengthLv; }
            set { this._strengthLv = value; }
        }

        /// <summary>
        /// As in JewelInfo, a null wash is left off the wire, and a reader leaves the property null
        /// when tag 2 is absent.
        /// </summary>
        [XmlElement("wash", Order = 2), ProtoMember(2, IsRequired = false, Name = @"wash", DataFormat = DataFormat.Default), DefaultValue((JewelWashInfo)null)]
        public JewelWashInfo wash
        {
            get { return this._wash; }
            set { this._wash = value; }
        }
    }

    /// <summary>
    /// Record of a last wash: a master flag, an id, a jewel id and the single attribute value
    /// involved, the last held as a nested sub-message.
    /// </summary>
    [Serializable, XmlType(TypeName = "LastWashJewel"), ProtoContract(Name = @"LastWashJewel")]
    public class LastWashJewel : IExtensible
    {
        private bool _master;
        private uint _id;
        private uint _JewelID;
        private SingleAttrVal _last_attrval;
        private IExtension extensionObject;
        public LastWashJewel()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// false is the default, so only a true master flag is written.
        /// </summary>
        [XmlElement("master", Order = 1), ProtoMember(1, IsRequired = false, Name = @"master", DataFormat = DataFormat.Default), DefaultValue((bool)false)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        [XmlElement("id", Order = 2), ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// The XML element name is "JewelID" with a capital J, unlike "jewelID" in JewelInfo. XML
        /// element names are case-sensitive, so the two do not match by name in XML.
        /// </summary>
        [XmlElement("JewelID", Order = 3), ProtoMember(3, IsRequired = false, Name = @"JewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint JewelID
        {
            get { return this._JewelID; }
            set { this._JewelID = value; }
        }

        /// <summary>
        /// Null when no attribute value is set or received under tag 4, so callers reading its
        /// fields must check for null.
        /// </summary>
        [XmlElement("last_attrval", Order = 4), ProtoMember(4, IsRequired = false, Name = @"last_attrval", DataFormat = DataFormat.Default), DefaultValue((SingleAttrVal)null)]
        public SingleAttrVal last_attrval
        {
            get { return this._last_attrval; }
            set { this._last_attrval = value; }
        }
    }

    /// <summary>
    /// Holds a single optional unsigned varint. An instance whose jewelPower is 0 serializes to no
    /// bytes at all, apart from any extension data.
    /// </summary>
    [Serializable, XmlType(TypeName = "PlayerJewelInfo"), ProtoContract(Name = @"PlayerJewelInfo")]
    public class PlayerJewelInfo : IExtensible
    {
        private uint _jewelPower;
        private IExtension extensionObject;
        public PlayerJewelInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("jewelPower", Order = 1), ProtoMember(1, IsRequired = false, Name = @"jewelPower", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint jewelPower
        {
            get { return this._jewelPower; }
            set { this._jewelPower = value; }
        }
    }

    /// <summary>
    /// Engagement counters and timestamps: nine optional scalar fields under tags 1 to 9, each
    /// omitted when zero.
    /// </summary>
    [Serializable, XmlType(TypeName = "EngagementInfo"), ProtoContract(Name = @"EngagementInfo")]
    public class EngagementInfo : IExtensible
    {
        private uint _lastCount;
        private ulong _lastBeginTime;
        private uint _lastCostAction;
        private uint _lastNeedAction;
        private uint _reqHelpCount;
        private uint _lastChangeTime;
        private uint _lastChangeCount;
        private uint _lastMatchCharid;
        private uint _lastHelperid;
        private IExtension extensionObject;
        public EngagementInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("lastCount", Order = 1), ProtoMember(1, IsRequired = false, Name = @"lastCount", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastCount
        {
            get { return this._lastCount; }
            set { this._lastCount = value; }
        }

        [XmlElement("lastBeginTime", Order = 2), ProtoMember(2, IsRequired = false, Name = @"lastBeginTime", DataFormat = DataFormat.TwosComplement), DefaultValue(((ulong)0))]
        public ulong lastBeginTime
        {
            get { return this._lastBeginTime; }
            set { this._lastBeginTime = value; }
        }

        [XmlElement("lastCostAction", Order = 3), ProtoMember(3, IsRequired = false, Name = @"lastCostAction", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastCostAction
        {
            get { return this._lastCostAction; }
            set { this._lastCostAction = value; }
        }

        [XmlElement("lastNeedAction", Order = 4), ProtoMember(4, IsRequired = false, Name = @"lastNeedAction", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastNeedAction
        {
            get { return this._lastNeedAction; }
            set { this._lastNeedAction = value; }
        }

        [XmlElement("reqHelpCount", Order = 5), ProtoMember(5, IsRequired = false, Name = @"reqHelpCount", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint reqHelpCount
        {
            get { return this._reqHelpCount; }
            set { this._reqHelpCount = value; }
        }

        /// <summary>
        /// lastChangeTime is a uint, so it tops out at 4294967295 and uses at most five varint
        /// bytes, whereas the ulong lastBeginTime can use up to ten.
        /// </summary>
        [XmlElement("lastChangeTime", Order = 6), ProtoMember(6, IsRequired = false, Name = @"lastChangeTime", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastChangeTime
        {
            get { return this._lastChangeTime; }
            set { this._lastChangeTime = value; }
        }

        [XmlElement("lastChangeCount", Order = 7), ProtoMember(7, IsRequired = false, Name = @"lastChangeCount", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastChangeCount
        {
            get { return this._lastChangeCount; }
            set { this._lastChangeCount = value; }
        }

        /// <summary>
        /// lastMatchCharid and lastHelperid use the same uint form as the charid fields of
        /// EngagementHelpOther and CampFightPlayChievement; 0 is their default and is not sent.
        /// </summary>
        [XmlElement("lastMatchCharid", Order = 8), ProtoMember(8, IsRequired = false, Name = @"lastMatchCharid", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastMatchCharid
        {
            get { return this._lastMatchCharid; }
            set { this._lastMatchCharid = value; }
        }

        [XmlElement("lastHelperid", Order = 9), ProtoMember(9, IsRequired = false, Name = @"lastHelperid", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint lastHelperid
        {
            get { return this._lastHelperid; }
            set { this._lastHelperid = value; }
        }
    }

    /// <summary>
    /// One row of help data: a charid and a helpCount, both optional unsigned varints.
    /// </summary>
    [Serializable, XmlType(TypeName = "EngagementHelpOther"), ProtoContract(Name = @"EngagementHelpOther")]
    public class EngagementHelpOther : IExtensible
    {
        private uint _charid;
        private uint _helpCount;
        private IExtension extensionObject;
        public EngagementHelpOther()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [XmlElement("charid", Order = 1), ProtoMember(1, IsRequired = false, Name = @"charid", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint charid
        {
            get { return this._charid; }
            set { this._charid = value; }
        }

        [XmlElement("helpCount", Order = 2), ProtoMember(2, IsRequired = false, Name = @"helpCount", DataFormat = DataFormat.TwosComplement), DefaultValue(((uint)0))]
        public uint helpCount
        {
            get { return this._helpCount; }
            set { this._helpCount = value; }
        }
    }

    /// <summary>
    /// Holds a list of EngagementHelpOther rows plus a refresh time. Nothing here removes duplicate
    /// charid entries, so two rows with the same charid stay two rows through serialization.
    /// </summary>
    [Serializable, XmlType(TypeName = "EngagementHelpOtherInfo"), ProtoContract(Name = @"EngagementHelpOtherInfo")]
    public class EngagementHelpOtherInfo : IExtensible
    {
        private ulong _refreshTime;
        private IExtension extensionObject;
        private List<EngagementHelpOther> _lstHelpOther = new List<EngagementHelpOther>();
        public EngagementHelpOtherInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Repeated entries under tag 1, added on read into the list created at construction;
        /// assigning a new list replaces that one.
        /// </summary>
        [XmlElement("lstHelpOther", Order = 1), ProtoMember(1, Name = @"lstHelpOther", DataFormat = DataFormat.Default)]
        public List<EngagementHelpOther> lstHelpOther
        {
            get { return this._lstHelpOther; }
            set { this._lstHelpOther = value; }
        }

        /// <summary>
        /// A 64-bit varint under tag 2 with default 0. It is written after the list entries because
        /// protobuf-net writes fields in tag order.
        /// </summary>
        [XmlElement("refreshTime", Order = 2), ProtoMember(2, IsRequired = false, Name = @"refreshTime", DataFormat = DataFormat.TwosComplement), DefaultValue(((ulong)0))]
        public ulong refreshTime
        {
            get { return this._refreshTime; }
            set { this._refreshTime = value; }
        }
    }
}
