/*
 * Defines protobuf-net message contracts for composing items, for msgAckHorn, and for the jewel
 * equip, unequip, strengthen and wash requests with their acknowledgements. Each class can also be
 * mapped by XmlSerializer through matching XmlType and XmlElement names. Every class only holds
 * data: the ProtoMember tags fix the wire layout, and the XmlElement Order values repeat the same
 * numbers so both formats list fields in one order. Optional scalar and enum fields carry a
 * DefaultValue, so protobuf-net leaves a field off the wire while it holds that value, and a
 * reader that does not see the field keeps the initializer's value. Each class implements
 * IExtensible with its own lazily created store, which keeps fields arriving under tags the class
 * does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
    /// <summary>
    /// Declares no fields, so serializing it yields an empty payload unless extension data was
    /// captured; only its type tells it apart from other empty messages.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqComposeInfo"), XmlType(TypeName="msgReqComposeInfo")]
    public class msgReqComposeInfo : IExtensible
    {
        /// <summary>
        /// Stays null until Extensible.GetExtensionObject is asked to create it or the serializer
        /// meets an unknown tag while reading.
        /// </summary>
        IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference; with
        /// createIfMissing false it returns the existing store, or null, without allocating.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Its single nested message is omitted from the wire while null, so a reader finds
    /// compose_info null whenever the sender left it unset.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckComposeInfo"), XmlType(TypeName="msgAckComposeInfo")]
    public class msgAckComposeInfo : IExtensible
    {
        private ComposeInfo _compose_info = null;
        /// <summary>
        /// DefaultValue((string)null) marks null as the default for this reference type; the
        /// ComposeInfo is written as a length-delimited sub-message under tag 1 only when it is
        /// non-null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="compose_info", DataFormat = DataFormat.Default), DefaultValue((string)null)]
        [XmlElement("compose_info", Order=1)]
        public ComposeInfo compose_info
        {
            get { return this._compose_info; }
            set { this._compose_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name="msgReqCompose"), XmlType(TypeName="msgReqCompose")]
    public class msgReqCompose : IExtensible
    {

        private uint _itemid = default(uint);
        /// <summary>
        /// TwosComplement writes the uint as a plain varint: 100 takes one byte and 300 takes two.
        /// With DefaultValue 0, an itemid of 0 is not written at all.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="itemid", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("itemid", Order=1)]
        public uint itemid
        {
            get { return this._itemid; }
            set { this._itemid = value; }
        }

        /// <summary>
        /// Starts as an empty list so callers can Add without a null check; an empty list writes
        /// nothing, and on reading protobuf-net appends decoded values to the list already present.
        /// </summary>
        private List<uint> _lstgrid = new List<uint>();
        /// <summary>
        /// No IsPacked option is set, so each element goes out as its own tag-2 varint; for the
        /// values 5, 6 and 7 that is three key-value pairs rather than one packed block.
        /// </summary>
        [ProtoMember(2, Name="lstgrid", DataFormat = DataFormat.TwosComplement)]
        [XmlElement("lstgrid", Order=2)]
        public List<uint> lstgrid
        {
            get
            {
                return this._lstgrid;
            }
            set
            {
                this._lstgrid = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Any of the four fields may be absent: the nested messages then decode as null and level and
    /// exp decode as 0.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckCompose"), XmlType(TypeName="msgAckCompose")]
    public class msgAckCompose : IExtensible
    {

        private ComposeItem _compose_item = null;
        [ProtoMember(1, IsRequired = false, Name="compose_item", DataFormat = DataFormat.Default), DefaultValue((string)null)]
        [XmlElement("compose_item", Order=1)]
        public ComposeItem compose_item
        {
            get { return this._compose_item; }
            set { this._compose_item = value; }
        }

        /// <summary>
        /// Zero is the DefaultValue, so a level of 0 and a level that was never sent look the same
        /// to the reader.
        /// </summary>
        private uint _level = default(uint);
        [ProtoMember(2, IsRequired = false, Name="level", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("level", Order=2)]
        public uint level
        {
            get { return this._level; }
            set { this._level = value; }
        }

        /// <summary>
        /// Same omission rule as level: exp 0 is not written under tag 3.
        /// </summary>
        private uint _exp = default(uint);
        [ProtoMember(3, IsRequired = false, Name="exp", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("exp", Order=3)]
        public uint exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }

        /// <summary>
        /// Nested message under tag 4; it is null when not sent, so readers need a null check
        /// before using it.
        /// </summary>
        private ProduceInfo _cur_produce_info = null;
        [ProtoMember(4, IsRequired = false, Name="cur_produce_info", DataFormat = DataFormat.Default), DefaultValue((string)null)]
        [XmlElement("cur_produce_info", Order=4)]
        public ProduceInfo cur_produce_info
        {
            get { return this._cur_produce_info; }
            set { this._cur_produce_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The result field is dropped from the wire when it is R_Succ, so any reply lacking tag 1
    /// decodes as success; chat_info is optional under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckHorn"), XmlType(TypeName="msgAckHorn")]
    public class msgAckHorn : IExtensible
    {
        #region 枚举
        /// <summary>
        /// Nested enum serialized as its integer Value, with ProtoEnum and XmlEnum names equal to
        /// the member names; values run 0 to 3, and R_Succ at 0 is the only one not prefixed
        /// R_Fail.
        /// </summary>
        [ProtoContract(Name="Result"), XmlType(TypeName="Result")]
        public enum Result
        {

            [ProtoEnum(Name="R_Succ", Value=0), XmlEnum("R_Succ")]
            R_Succ = 0,
            [ProtoEnum(Name="R_Fail_CDLimit", Value=1), XmlEnum("R_Fail_CDLimit")]
            R_Fail_CDLimit = 1,
            [ProtoEnum(Name="R_Fail_DiamondLimit", Value=2), XmlEnum("R_Fail_DiamondLimit")]
            R_Fail_DiamondLimit = 2,
            [ProtoEnum(Name="R_Fail_VipLimit", Value=3), XmlEnum("R_Fail_VipLimit")]
            R_Fail_VipLimit = 3,
        }
        #endregion
        /// <summary>
        /// The initializer equals the DefaultValue below. If they differed, a value equal to the
        /// DefaultValue would be omitted and then decode as the initializer instead.
        /// </summary>
        private msgAckHorn.Result _result = msgAckHorn.Result.R_Succ;
        [ProtoMember(1, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement), DefaultValue(msgAckHorn.Result.R_Succ)]
        [XmlElement("result", Order=1)]
        public msgAckHorn.Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Nested ChatInfo_ message written under tag 2 only when non-null.
        /// </summary>
        private ChatInfo_ _chat_info = null;
        [ProtoMember(2, IsRequired = false, Name="chat_info", DataFormat = DataFormat.Default), DefaultValue((string)null)]
        [XmlElement("chat_info", Order=2)]
        public ChatInfo_ chat_info
        {
            get { return this._chat_info; }
            set { this._chat_info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// master, id and jewelID use tags 1 to 3 with the same types and defaults as in the
    /// acknowledgement and in the unequip and strengthen messages. Bytes written by one of these
    /// classes therefore decode into another with those fields intact.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqEquipJewel"), XmlType(TypeName="msgReqEquipJewel")]
    public class msgReqEquipJewel : IExtensible
    {
        /// <summary>
        /// A bool with DataFormat.Default is written as varint 0 or 1; false matches the
        /// DefaultValue, so only true appears on the wire.
        /// </summary>
        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        /// <summary>
        /// id and jewelID both default to 0 and are omitted at 0, so a receiver cannot tell an
        /// explicit 0 from a missing value.
        /// </summary>
        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        /// <summary>
        /// Per-instance store for unknown tags, shared by nothing else.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Echoes the three request fields with identical tags and defaults; there is no result field
    /// in this class.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckEquipJewel"), XmlType(TypeName="msgAckEquipJewel")]
    public class msgAckEquipJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same three-field layout as msgReqEquipJewel under its own contract name. The binary payload
    /// does not contain that name; only the message type in use distinguishes the two.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqUnEquipJewel"), XmlType(TypeName="msgReqUnEquipJewel")]
    public class msgReqUnEquipJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Mirrors msgReqUnEquipJewel field for field, so the reply decodes with the request's values
    /// wherever the sender copies them across.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckUnEquipJewel"), XmlType(TypeName="msgAckUnEquipJewel")]
    public class msgAckUnEquipJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses the shared three-field layout and adds the onekey flag at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqStrJewel"), XmlType(TypeName="msgReqStrJewel")]
    public class msgReqStrJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        /// <summary>
        /// Sent only when true. A class that declares only tags 1 to 3, such as msgReqEquipJewel,
        /// would keep tag 4 in its extension store when reading these bytes.
        /// </summary>
        private bool _onekey = false;
        [ProtoMember(4, IsRequired = false, Name="onekey", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("onekey", Order=4)]
        public bool onekey
        {
            get { return this._onekey; }
            set { this._onekey = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeats the request's four fields under tags 1 to 4 and adds curStrengthLv at tag 5.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckStrJewel"), XmlType(TypeName="msgAckStrJewel")]
    public class msgAckStrJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private uint _jewelID = default(uint);
        [ProtoMember(3, IsRequired = false, Name="jewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("jewelID", Order=3)]
        public uint jewelID
        {
            get { return this._jewelID; }
            set { this._jewelID = value; }
        }

        private bool _onekey = false;
        [ProtoMember(4, IsRequired = false, Name="onekey", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("onekey", Order=4)]
        public bool onekey
        {
            get { return this._onekey; }
            set { this._onekey = value; }
        }

        /// <summary>
        /// A value of 0 is omitted, so the reader sees 0 both for level 0 and for an unsent field;
        /// a value of 5 is written as the key byte 0x28, which is tag 5 shifted left by 3 with wire
        /// type 0, followed by 0x05.
        /// </summary>
        private uint _curStrengthLv = default(uint);
        [ProtoMember(5, IsRequired = false, Name="curStrengthLv", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("curStrengthLv", Order=5)]
        public uint curStrengthLv
        {
            get { return this._curStrengthLv; }
            set { this._curStrengthLv = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// master and id sit at tags 1 and 2 as in the other jewel requests, but tag 3 holds an enum
    /// and the jewel id moves to tag 4. Decoding these bytes into an equip or strengthen class
    /// would put the type's number into jewelID.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqWashJewel"), XmlType(TypeName="msgReqWashJewel")]
    public class msgReqWashJewel : IExtensible
    {

        private bool _master = false;
        [ProtoMember(1, IsRequired = false, Name="master", DataFormat = DataFormat.Default), DefaultValue(false)]
        [XmlElement("master", Order=1)]
        public bool master
        {
            get { return this._master; }
            set { this._master = value; }
        }

        private uint _id = default(uint);
        [ProtoMember(2, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("id", Order=2)]
        public uint id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Wash_Gold is both the initializer and the DefaultValue, so that choice is never written
        /// and is what a reader gets when tag 3 is missing.
        /// </summary>
        private WashJewelType _type = WashJewelType.Wash_Gold;
        [ProtoMember(3, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement), DefaultValue(WashJewelType.Wash_Gold)]
        [XmlElement("type", Order=3)]
        public WashJewelType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Named JewelID with a capital J, unlike jewelID elsewhere; protobuf binary ignores the
        /// name, but XML output uses this exact spelling.
        /// </summary>
        private uint _JewelID = default(uint);
        [ProtoMember(4, IsRequired = false, Name="JewelID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("JewelID", Order=4)]
        public uint JewelID
        {
            get { return this._JewelID; }
            set { this._JewelID = value; }
        }

        /// <summary>
        /// Lazily created store for unknown tags, as in every class here.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
