/*
 * Declares the message contracts for guild boss team actions, fight results, awards and guild item
 * auctions, serialized by protobuf-net and by XmlSerializer. Each class is a property bag whose
 * attributes drive both serializers. protobuf-net writes each member under its ProtoMember tag;
 * the receiver builds a fresh instance through the public parameterless constructor, so any field
 * missing from the wire keeps its initializer value. Scalar and enum fields are varint-encoded and
 * skipped when they equal their DefaultValue, while nested messages and list items are written
 * length-prefixed. Every class keeps fields it does not recognise in a lazily created extension
 * object so they survive a round trip.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
namespace clientmsg
{
    /// <summary>
    /// Request carrying a team id and an optional nested userdata message. The protobuf contract
    /// name and the XML type name are the same string, so both formats identify the message the
    /// same way.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqEnterGuildBossTeam")]
    [XmlTypeAttribute(TypeName = "msgReqEnterGuildBossTeam")]
    public class msgReqEnterGuildBossTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this constructor when it deserializes, so the field initializers
        /// below decide what a receiver sees for any field that was not sent.
        /// </summary>
        public msgReqEnterGuildBossTeam() { }

        private uint _team_id;
        /// <summary>
        /// Tag 1 with TwosComplement is a plain varint. For example, team_id 300 is written as key
        /// byte 0x08 (field 1, wire type 0) followed by 0xAC 0x02. A value of 0 matches
        /// DefaultValue and is not written at all, so the receiver cannot tell 0 from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        /// <summary>
        /// Null by default and marked DefaultValue(null), so an unset userdata is left off the wire
        /// and arrives as null. Code reading this property must check for null before using it.
        /// When it is set, it is written as a length-prefixed nested message under tag 2.
        /// </summary>
        private toUserPVPFightData _userdata = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("userdata", Order = 2)]
        public toUserPVPFightData userdata
        {
            get { return _userdata; }
            set { _userdata = value; }
        }
        /// <summary>
        /// Holds fields with tags this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject takes the field by ref so it can create and
        /// store the extension on first use and return the same object afterwards.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to the enter-team request. It carries a result code and a team id, each optional on
    /// the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckEnterGuildBossTeam")]
    [XmlTypeAttribute(TypeName = "msgAckEnterGuildBossTeam")]
    public class msgAckEnterGuildBossTeam : global::ProtoBuf.IExtensible
    {
        public msgAckEnterGuildBossTeam() { }

        /// <summary>
        /// Initializer and DefaultValue both use Result_Succ (0), and they must stay equal. If they
        /// differed, protobuf-net would not write a value equal to DefaultValue, yet the receiver
        /// would start from the initializer and read a different result. As it stands, a reply with
        /// no result field reads as success.
        /// </summary>
        private msgAckEnterGuildBossTeam.Result _result = msgAckEnterGuildBossTeam.Result.Result_Succ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgAckEnterGuildBossTeam.Result.Result_Succ)]
        [XmlElement("result", Order = 1)]
        public msgAckEnterGuildBossTeam.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Uses tag 2 here, whereas the enter request carries team_id under tag 1. Tags are per
        /// message, so the two classes cannot be swapped on the wire even though their fields share
        /// a name.
        /// </summary>
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 2)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Nested enum scoped to this reply. Its numbers are not shared with the other Result enums
        /// in this file: NumLimit is 1 here but 2 in the fight reply, and NotExist is 2 here but 1
        /// in the exit and fight replies. Values must always be compared through this type, not by
        /// raw number.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        [XmlTypeAttribute(TypeName = "Result")]
        public enum Result
        {

            /// <summary>
            /// protobuf-net writes the Value number, not the name. Renaming a member only affects
            /// the XmlEnum text, while renumbering breaks peers that still use the old number.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ", Value = 0)]
            [XmlEnum(Name = @"Result_Succ")]
            Result_Succ = 0,
            /// <summary>
            /// A nonzero result is always written. Result_Fail_NumLimit goes out as key 0x08 then
            /// byte 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NumLimit", Value = 1)]
            [XmlEnum(Name = @"Result_Fail_NumLimit")]
            Result_Fail_NumLimit = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NotExist", Value = 2)]
            [XmlEnum(Name = @"Result_Fail_NotExist")]
            Result_Fail_NotExist = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_AlreayIn", Value = 3)]
            [XmlEnum(Name = @"Result_Fail_AlreayIn")]
            Result_Fail_AlreayIn = 3
        }

    }

    /// <summary>
    /// Exit request with a single varint team id under tag 1. A team id of 0 produces an empty
    /// payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqExitGuildBossTeam")]
    [XmlTypeAttribute(TypeName = "msgReqExitGuildBossTeam")]
    public class msgReqExitGuildBossTeam : global::ProtoBuf.IExtensible
    {
        public msgReqExitGuildBossTeam() { }

        /// <summary>
        /// uint keeps the id non-negative. A value above 127 takes more than one varint byte; the
        /// largest uint fits in five.
        /// </summary>
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to the exit request. It has the same result-then-team_id layout as the enter reply,
    /// but its own two-value Result enum.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckExitGuildBossTeam")]
    [XmlTypeAttribute(TypeName = "msgAckExitGuildBossTeam")]
    public class msgAckExitGuildBossTeam : global::ProtoBuf.IExtensible
    {
        public msgAckExitGuildBossTeam() { }

        /// <summary>
        /// The default is success here as well, so a reply carrying only team_id decodes as
        /// Result_Succ.
        /// </summary>
        private msgAckExitGuildBossTeam.Result _result = msgAckExitGuildBossTeam.Result.Result_Succ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgAckExitGuildBossTeam.Result.Result_Succ)]
        [XmlElement("result", Order = 1)]
        public msgAckExitGuildBossTeam.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 2)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Has only two outcomes. Any new code must get a new number and keep 0 as success, because
        /// 0 is what a missing field decodes to.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        [XmlTypeAttribute(TypeName = "Result")]
        public enum Result
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ", Value = 0)]
            [XmlEnum(Name = @"Result_Succ")]
            Result_Succ = 0,
            /// <summary>
            /// Value 1 in this enum. The enter reply's NotExist is 2, so numbers must not be copied
            /// across Result types.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NotExist", Value = 1)]
            [XmlEnum(Name = @"Result_Fail_NotExist")]
            Result_Fail_NotExist = 1
        }

    }

    /// <summary>
    /// Notification with only a team id. Unlike the request/reply pairs, it has no result code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgNotifyBeKickGuildBossTeam")]
    [XmlTypeAttribute(TypeName = "msgNotifyBeKickGuildBossTeam")]
    public class msgNotifyBeKickGuildBossTeam : global::ProtoBuf.IExtensible
    {
        public msgNotifyBeKickGuildBossTeam() { }

        /// <summary>
        /// As with every uint field here, 0 is not sent and an absent field reads back as 0.
        /// </summary>
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Kick request naming a team under tag 1 and a user under tag 2. Both are optional varints, so
    /// a missing user_id decodes as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqKickGuildBossTeamMember")]
    [XmlTypeAttribute(TypeName = "msgReqKickGuildBossTeamMember")]
    public class msgReqKickGuildBossTeamMember : global::ProtoBuf.IExtensible
    {
        public msgReqKickGuildBossTeamMember() { }

        /// <summary>
        /// Written before user_id because protobuf-net emits members in tag order. The XmlElement
        /// Order values follow the same sequence, so both formats list the fields identically.
        /// </summary>
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        /// <summary>
        /// Tag 2. The matching reply repeats user_id under tag 3, because its result occupies tag
        /// 1.
        /// </summary>
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("user_id", Order = 2)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to the kick request. It echoes both ids after the result, so a receiver can match the
    /// reply to a specific request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckKickGuildBossTeamMember")]
    [XmlTypeAttribute(TypeName = "msgAckKickGuildBossTeamMember")]
    public class msgAckKickGuildBossTeamMember : global::ProtoBuf.IExtensible
    {
        public msgAckKickGuildBossTeamMember() { }

        /// <summary>
        /// Defaults to Result_Succ (0), which is never written. A receiver sees success unless the
        /// sender set a failure code.
        /// </summary>
        private msgAckKickGuildBossTeamMember.Result _result = msgAckKickGuildBossTeamMember.Result.Result_Succ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgAckKickGuildBossTeamMember.Result.Result_Succ)]
        [XmlElement("result", Order = 1)]
        public msgAckKickGuildBossTeamMember.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 2)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        /// <summary>
        /// Tag 3 is the last field. Extra tags from a newer sender end up in the extension object
        /// instead of failing the read.
        /// </summary>
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("user_id", Order = 3)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Has three outcomes. NotMember is 1 and NotExist is 2 here, a different numbering from
        /// the enter and fight replies.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        [XmlTypeAttribute(TypeName = "Result")]
        public enum Result
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ", Value = 0)]
            [XmlEnum(Name = @"Result_Succ")]
            Result_Succ = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NotMember", Value = 1)]
            [XmlEnum(Name = @"Result_Fail_NotMember")]
            Result_Fail_NotMember = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NotExist", Value = 2)]
            [XmlEnum(Name = @"Result_Fail_NotExist")]
            Result_Fail_NotExist = 2
        }

    }

    /// <summary>
    /// Fight request with a team id under tag 1 and no other data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqGuildBossTeamFight")]
    [XmlTypeAttribute(TypeName = "msgReqGuildBossTeamFight")]
    public class msgReqGuildBossTeamFight : global::ProtoBuf.IExtensible
    {
        public msgReqGuildBossTeamFight() { }

        private uint _team_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply to the fight request, carrying a result and a team id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckGuildBossTeamFight")]
    [XmlTypeAttribute(TypeName = "msgAckGuildBossTeamFight")]
    public class msgAckGuildBossTeamFight : global::ProtoBuf.IExtensible
    {
        public msgAckGuildBossTeamFight() { }

        /// <summary>
        /// Result_Succ is 0 and is omitted when written, so an empty result field and an explicit
        /// success decode the same way.
        /// </summary>
        private msgAckGuildBossTeamFight.Result _result = msgAckGuildBossTeamFight.Result.Result_Succ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgAckGuildBossTeamFight.Result.Result_Succ)]
        [XmlElement("result", Order = 1)]
        public msgAckGuildBossTeamFight.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 2)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Nested Result for the fight reply. NotExist is 1 and NumLimit is 2, the reverse of the
        /// enter reply's numbering.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        [XmlTypeAttribute(TypeName = "Result")]
        public enum Result
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ", Value = 0)]
            [XmlEnum(Name = @"Result_Succ")]
            Result_Succ = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NotExist", Value = 1)]
            [XmlEnum(Name = @"Result_Fail_NotExist")]
            Result_Fail_NotExist = 1,
            /// <summary>
            /// If this number were reused by a new member, older peers would still read it as this
            /// member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_NumLimit", Value = 2)]
            [XmlEnum(Name = @"Result_Fail_NumLimit")]
            Result_Fail_NumLimit = 2
        }

    }

    /// <summary>
    /// Report carrying a team id, three lists, a numeric id and an optional nested message. Two of
    /// the lists share the SingleGuildBossFightResult element type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgNotifyServerGuildBossTeamFightSelfResult")]
    [XmlTypeAttribute(TypeName = "msgNotifyServerGuildBossTeamFightSelfResult")]
    public class msgNotifyServerGuildBossTeamFightSelfResult : global::ProtoBuf.IExtensible
    {
        public msgNotifyServerGuildBossTeamFightSelfResult() { }

        /// <summary>
        /// Tag 1 varint, left off the wire when 0.
        /// </summary>
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order = 1)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        /// <summary>
        /// Starts as an empty list, so the property is non-null after construction unless a caller
        /// assigns null. It is a repeated field with no DefaultValue, and protobuf-net writes one
        /// tag-2 entry per element. For example, three results become three length-prefixed tag-2
        /// records, and an empty list writes nothing. Deserializing into an existing instance
        /// appends to, rather than replaces, the list.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildBossFightResult> _user_fight_result = new global::System.Collections.Generic.List<SingleGuildBossFightResult>();
        [global::ProtoBuf.ProtoMember(2, Name = @"user_fight_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("user_fight_result", Order = 2)]
        public global::System.Collections.Generic.List<SingleGuildBossFightResult> user_fight_result
        {
            get { return _user_fight_result; }
            set { _user_fight_result = value; }
        }
        /// <summary>
        /// Repeated tag 3, filled and read the same way as the tag-2 list.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildBossMonsterDropHp> _monster_drop_hp = new global::System.Collections.Generic.List<SingleGuildBossMonsterDropHp>();
        [global::ProtoBuf.ProtoMember(3, Name = @"monster_drop_hp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("monster_drop_hp", Order = 3)]
        public global::System.Collections.Generic.List<SingleGuildBossMonsterDropHp> monster_drop_hp
        {
            get { return _monster_drop_hp; }
            set { _monster_drop_hp = value; }
        }
        /// <summary>
        /// Tag 4 has the same element type as tag 2, yet the two lists travel as separate fields
        /// and are never merged by the serializer.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildBossFightResult> _user_fight_result_for_show = new global::System.Collections.Generic.List<SingleGuildBossFightResult>();
        [global::ProtoBuf.ProtoMember(4, Name = @"user_fight_result_for_show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("user_fight_result_for_show", Order = 4)]
        public global::System.Collections.Generic.List<SingleGuildBossFightResult> user_fight_result_for_show
        {
            get { return _user_fight_result_for_show; }
            set { _user_fight_result_for_show = value; }
        }
        /// <summary>
        /// Plain varint under tag 5, omitted when 0.
        /// </summary>
        private uint _ectype_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("ectype_id", Order = 5)]
        public uint ectype_id
        {
            get { return _ectype_id; }
            set { _ectype_id = value; }
        }
        /// <summary>
        /// Optional nested message under tag 6. It is null unless set, and an unset value is not
        /// written.
        /// </summary>
        private ChecKWG _check_wg = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"check_wg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("check_wg", Order = 6)]
        public ChecKWG check_wg
        {
            get { return _check_wg; }
            set { _check_wg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the tag-1 list of SingleGuildBossFightResult items. The element type matches
    /// the tag-4 list above, but here it sits under tag 1, so the two messages are not wire
    /// compatible.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MstNotifyUserGuildBossTeamFightSelfResultForShow")]
    [XmlTypeAttribute(TypeName = "MstNotifyUserGuildBossTeamFightSelfResultForShow")]
    public class MstNotifyUserGuildBossTeamFightSelfResultForShow : global::ProtoBuf.IExtensible
    {
        public MstNotifyUserGuildBossTeamFightSelfResultForShow() { }

        /// <summary>
        /// Initialized to an empty list, so a message with no entries deserializes to an empty,
        /// non-null list.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildBossFightResult> _user_fight_result_for_show = new global::System.Collections.Generic.List<SingleGuildBossFightResult>();
        [global::ProtoBuf.ProtoMember(1, Name = @"user_fight_result_for_show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("user_fight_result_for_show", Order = 1)]
        public global::System.Collections.Generic.List<SingleGuildBossFightResult> user_fight_result_for_show
        {
            get { return _user_fight_result_for_show; }
            set { _user_fight_result_for_show = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a list of DropItemInfo entries and an optional nested GuildBoss message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgNotifyGuilldBossAward")]
    [XmlTypeAttribute(TypeName = "msgNotifyGuilldBossAward")]
    public class msgNotifyGuilldBossAward : global::ProtoBuf.IExtensible
    {
        public msgNotifyGuilldBossAward() { }

        /// <summary>
        /// Repeated tag 1. Each DropItemInfo is serialized as its own length-prefixed entry, in
        /// list order.
        /// </summary>
        private global::System.Collections.Generic.List<DropItemInfo> _drop_item = new global::System.Collections.Generic.List<DropItemInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"drop_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("drop_item", Order = 1)]
        public global::System.Collections.Generic.List<DropItemInfo> drop_item
        {
            get { return _drop_item; }
            set { _drop_item = value; }
        }
        /// <summary>
        /// Null unless assigned and then not written, so a receiver must handle a missing
        /// guild_boss.
        /// </summary>
        private GuildBoss _guild_boss = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("guild_boss", Order = 2)]
        public GuildBoss guild_boss
        {
            get { return _guild_boss; }
            set { _guild_boss = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Has no fields, so it serializes to zero bytes; only the message type tells the receiver what
    /// is being asked.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqGuildItemList")]
    [XmlTypeAttribute(TypeName = "msgReqGuildItemList")]
    public class msgReqGuildItemList : global::ProtoBuf.IExtensible
    {
        public msgReqGuildItemList() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Reply holding a list of SingleGuildItem entries under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckGuildItemList")]
    [XmlTypeAttribute(TypeName = "msgAckGuildItemList")]
    public class msgAckGuildItemList : global::ProtoBuf.IExtensible
    {
        public msgAckGuildItemList() { }

        /// <summary>
        /// An empty list sends an empty payload, and the receiver gets an empty list rather than
        /// null.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildItem> _guild_item = new global::System.Collections.Generic.List<SingleGuildItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"guild_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("guild_item", Order = 1)]
        public global::System.Collections.Generic.List<SingleGuildItem> guild_item
        {
            get { return _guild_item; }
            set { _guild_item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Auction request carrying an item id, an auction type and a price, all as varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqAuctionGuildItem")]
    [XmlTypeAttribute(TypeName = "msgReqAuctionGuildItem")]
    public class msgReqAuctionGuildItem : global::ProtoBuf.IExtensible
    {
        public msgReqAuctionGuildItem() { }

        /// <summary>
        /// Tag 1. A unique_id of 0 is indistinguishable from one that was not sent.
        /// </summary>
        private uint _unique_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("unique_id", Order = 1)]
        public uint unique_id
        {
            get { return _unique_id; }
            set { _unique_id = value; }
        }
        /// <summary>
        /// Defaults to AuctionType_Normal (0), so a request that omits the type reads as Normal.
        /// Only AuctionType_Showhand causes this field to be written.
        /// </summary>
        private msgReqAuctionGuildItem.AuctionType _auction_type = msgReqAuctionGuildItem.AuctionType.AuctionType_Normal;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"auction_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgReqAuctionGuildItem.AuctionType.AuctionType_Normal)]
        [XmlElement("auction_type", Order = 2)]
        public msgReqAuctionGuildItem.AuctionType auction_type
        {
            get { return _auction_type; }
            set { _auction_type = value; }
        }
        /// <summary>
        /// Unsigned, so it cannot carry a negative amount. A price of 0 is not written and arrives
        /// as 0.
        /// </summary>
        private uint _price;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("price", Order = 3)]
        public uint price
        {
            get { return _price; }
            set { _price = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Two-value enum scoped to this request and encoded as its number.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"AuctionType")]
        [XmlTypeAttribute(TypeName = "AuctionType")]
        public enum AuctionType
        {

            [global::ProtoBuf.ProtoEnum(Name = @"AuctionType_Normal", Value = 0)]
            [XmlEnum(Name = @"AuctionType_Normal")]
            AuctionType_Normal = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"AuctionType_Showhand", Value = 1)]
            [XmlEnum(Name = @"AuctionType_Showhand")]
            AuctionType_Showhand = 1
        }

    }

    /// <summary>
    /// Auction reply holding a result and an optional SingleGuildItem.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckAuctionGuildItem")]
    [XmlTypeAttribute(TypeName = "msgAckAuctionGuildItem")]
    public class msgAckAuctionGuildItem : global::ProtoBuf.IExtensible
    {
        public msgAckAuctionGuildItem() { }

        /// <summary>
        /// The default here is Result_Succ_Wait, not a Result_Succ member. Initializer and
        /// DefaultValue agree, so an omitted result decodes as Result_Succ_Wait.
        /// </summary>
        private msgAckAuctionGuildItem.Result _result = msgAckAuctionGuildItem.Result.Result_Succ_Wait;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(msgAckAuctionGuildItem.Result.Result_Succ_Wait)]
        [XmlElement("result", Order = 1)]
        public msgAckAuctionGuildItem.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null unless set; when present it is a length-prefixed nested message under tag 2.
        /// </summary>
        private SingleGuildItem _item = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("item", Order = 2)]
        public SingleGuildItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Has two success codes (0 and 1) and two failure codes (2 and 3). A check for success
        /// must test both 0 and 1, not just 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        [XmlTypeAttribute(TypeName = "Result")]
        public enum Result
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ_Wait", Value = 0)]
            [XmlEnum(Name = @"Result_Succ_Wait")]
            Result_Succ_Wait = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Succ_Showhand", Value = 1)]
            [XmlEnum(Name = @"Result_Succ_Showhand")]
            Result_Succ_Showhand = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_DkpLimit", Value = 2)]
            [XmlEnum(Name = @"Result_Fail_DkpLimit")]
            Result_Fail_DkpLimit = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Result_Fail_AuctionedOrAbortive", Value = 3)]
            [XmlEnum(Name = @"Result_Fail_AuctionedOrAbortive")]
            Result_Fail_AuctionedOrAbortive = 3
        }

    }

    /// <summary>
    /// Another empty request: no fields are declared, so its encoded body is empty unless extension
    /// data is attached.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqGuildBossContributionList")]
    [XmlTypeAttribute(TypeName = "msgReqGuildBossContributionList")]
    public class msgReqGuildBossContributionList : global::ProtoBuf.IExtensible
    {
        public msgReqGuildBossContributionList() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
