/*
 * Defines protocol buffer message contracts for protobuf-net; the same attributes also let
 * XmlSerializer write each object as XML. Each class is a plain data holder: a private backing
 * field per value, a public property carrying its wire field number in ProtoMember and its element
 * order in XmlElement, and an extension store for unrecognised fields. Several messages come as a
 * request and a reply whose name ends in Res, with matching field numbers where both carry the
 * same value. Scalar members are optional and declare a default, so protobuf-net leaves a member
 * off the wire while it holds that default. List members start empty, so a message built in code
 * or decoded from bytes has a list ready to iterate or fill.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using clientmsg;
namespace clientmsg
{
    /// <summary>
    /// Carries two repeated message fields: ItemInfo entries as field 1 and PetSkillTrigger entries
    /// as field 2. Protobuf writes each list element as its own tagged, length-prefixed entry. An
    /// empty list writes nothing, so a message with both lists empty encodes to zero bytes.
    /// </summary>
    [XmlType(TypeName = "msgFenJieItemRes"), Serializable]
    [ProtoContract(Name = @"msgFenJieItemRes")]
    public class msgFenJieItemRes : IExtensible
    {
        /// <summary>
        /// Starting with an empty list rather than null lets callers call Add or iterate straight
        /// away. Because protobuf-net runs the field initializer when it constructs the object,
        /// this also holds for a decoded message.
        /// </summary>
        private List<ItemInfo> _item_list = new List<ItemInfo>();
        [XmlElement("item_list", Order = 1)]
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"item_list")]
        public List<ItemInfo> item_list
        {
            // The getter returns the stored list itself, not a copy, so adding to the returned
            // list changes this message directly.
            get { return _item_list; }
            // The setter keeps the caller's list reference, so later changes the caller makes to
            // that list appear in this message. Assigning null replaces the empty list the
            // initializer provided.
            set { _item_list = value; }
        }

        private List<PetSkillTrigger> _triggerInfo = new List<PetSkillTrigger>();
        /// <summary>
        /// Field number 2 identifies this list on the wire, and XmlElement Order 2 only places it
        /// among XML elements. Changing either one leaves the other format unchanged.
        /// </summary>
        [ProtoMember(2, DataFormat = DataFormat.Default, Name = @"triggerInfo")]
        [XmlElement("triggerInfo", Order = 2)]
        public List<PetSkillTrigger> triggerInfo
        {
            get { return _triggerInfo; }
            set { _triggerInfo = value; }
        }

        /// <summary>
        /// Holds wire fields whose numbers match no ProtoMember in this class. protobuf-net keeps
        /// them here and writes them back when the object is serialized again, so data from a newer
        /// message layout survives a round trip.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this explicit interface member. Extensible.GetExtensionObject
        /// allocates the store on first use only when createIfMissing is true; otherwise it returns
        /// the current field value, which may still be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }




    /// <summary>
    /// Holds only the ItemInfo list, at the same field number 1 as the message above. Bytes written
    /// by that message therefore decode here with the same item list, and its field 2 lands in this
    /// object's extension store instead of being lost.
    /// </summary>
    [XmlType(TypeName = "msgRefreshItem"), Serializable]
    [ProtoContract(Name = @"msgRefreshItem")]
    public class msgRefreshItem : IExtensible
    {
        /// <summary>
        /// Empty at construction, so a refresh that lists no items still decodes to a usable, empty
        /// list.
        /// </summary>
        private List<ItemInfo> _item_list = new List<ItemInfo>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"item_list")]
        [XmlElement("item_list", Order = 1)]
        public List<ItemInfo> item_list
        {
            get { return _item_list; }
            set { _item_list = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }






    /// <summary>
    /// Request built from three optional scalars. Each declares its type's zero as default, so
    /// protobuf-net omits a value that equals it. For example, count 0 with b_diamond false sends
    /// only ectype_id, and the receiver reads the missing fields as 0 and false from the backing
    /// fields' initial values.
    /// </summary>
    [XmlType(TypeName = "msgFighterSweep"), Serializable]
    [ProtoContract(Name = @"msgFighterSweep")]
    public class msgFighterSweep : IExtensible
    {
        private uint _ectype_id;
        /// <summary>
        /// With TwosComplement on an unsigned type, the value is written as a plain varint with no
        /// zig-zag step. An ectype_id of 5 takes one value byte, while 300 takes two because
        /// varints carry seven bits per byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("ectype_id", Order = 1)]
        public uint ectype_id
        {
            get { return _ectype_id; }
            set { _ectype_id = value; }
        }

        private uint _count;
        /// <summary>
        /// Encoded the same way as ectype_id. Since uint cannot go negative, a count is always a
        /// non-negative varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        // 扫荡次数
        [global::System.Xml.Serialization.XmlElementAttribute("count", Order = 2)]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }

        private bool _b_diamond;
        /// <summary>
        /// A bool goes on the wire as varint 0 or 1. Because false is the default, only true is
        /// ever written, as one value byte after the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"b_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        // 扫荡不足，钻石完成
        [global::System.Xml.Serialization.XmlElementAttribute("b_diamond", Order = 3)]
        public bool b_diamond
        {
            get { return _b_diamond; }
            set { _b_diamond = value; }
        }

        /// <summary>
        /// Same unknown-field store as in every message here; it is created lazily and stays null
        /// until protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Reply keyed by the same ectype_id at field 1, followed by a repeated list of
    /// DropItemInfoByCount at field 2. A receiver can match a reply to its request through
    /// ectype_id, since the field number and encoding are identical in both.
    /// </summary>
    [XmlType(TypeName = "msgFighterSweepRes"), Serializable]
    [ProtoContract(Name = @"msgFighterSweepRes")]
    public class msgFighterSweepRes : IExtensible
    {
        private uint _ectype_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("ectype_id", Order = 1)]
        public uint ectype_id
        {
            get { return _ectype_id; }
            set { _ectype_id = value; }
        }

        /// <summary>
        /// No IsRequired or DefaultValue applies to a list; presence is simply the number of
        /// entries written. A reply with no drops decodes with this list still empty, not null.
        /// </summary>
        private List<DropItemInfoByCount> _bycount_drop = new List<DropItemInfoByCount>();
        [global::ProtoBuf.ProtoMember(2, Name = @"bycount_drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("bycount_drop", Order = 2)]
        public List<DropItemInfoByCount> bycount_drop
        {
            get { return _bycount_drop; }
            set { _bycount_drop = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// Names two positions, each by an unsigned index and a master flag: the source in fields 1 and
    /// 2, the target in fields 3 and 4. Default values are not written. For example, a source of
    /// index 0 that is not master contributes no bytes, yet it still decodes to 0 and false.
    /// </summary>
    [XmlType(TypeName = "msgEquipReplace"), Serializable]
    [ProtoContract(Name = @"msgEquipReplace")]
    public class msgEquipReplace : IExtensible
    {
        private uint _scr_index;
        /// <summary>
        /// The source index is written as a plain varint; 0 is the default and is never written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"scr_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("scr_index", Order = 1)]
        public uint scr_index
        {
            get { return _scr_index; }
            set { _scr_index = value; }
        }

        private bool _scr_master;
        /// <summary>
        /// Paired with scr_index; together the two fields form the source position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"scr_master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("scr_master", Order = 2)]
        public bool scr_master
        {
            get { return _scr_master; }
            set { _scr_master = value; }
        }

        private uint _target_index;
        /// <summary>
        /// Third field, encoded exactly like scr_index. Keeping source and target in separate field
        /// numbers lets either be omitted independently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"target_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("target_index", Order = 3)]
        public uint target_index
        {
            get { return _target_index; }
            set { _target_index = value; }
        }

        private bool _target_master;
        /// <summary>
        /// Target counterpart of scr_master; false is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"target_master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("target_master", Order = 4)]
        public bool target_master
        {
            get { return _target_master; }
            set { _target_master = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with the same four fields, types, numbers and defaults as msgEquipReplace. Its bytes
    /// have the same layout as the request's, so values can be copied across field by field.
    /// </summary>
    [XmlType(TypeName = "msgEquipReplaceRes"), Serializable]
    [ProtoContract(Name = @"msgEquipReplaceRes")]
    public class msgEquipReplaceRes : IExtensible
    {
        private uint _scr_index;
        /// <summary>
        /// Same encoding as the request's field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"scr_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("scr_index", Order = 1)]
        public uint scr_index
        {
            get { return _scr_index; }
            set { _scr_index = value; }
        }

        private bool _scr_master;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"scr_master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("scr_master", Order = 2)]
        public bool scr_master
        {
            get { return _scr_master; }
            set { _scr_master = value; }
        }

        private uint _target_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"target_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("target_index", Order = 3)]
        public uint target_index
        {
            get { return _target_index; }
            set { _target_index = value; }
        }

        private bool _target_master;
        /// <summary>
        /// Like every bool here, only true reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"target_master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("target_master", Order = 4)]
        public bool target_master
        {
            get { return _target_master; }
            set { _target_master = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    /// <summary>
    /// A single repeated RoleEquipInfo field. A refresh with no entries and no extension data
    /// serializes to an empty message body.
    /// </summary>
    [XmlType(TypeName = "msgRefreshRoleEquip"), Serializable]
    [ProtoContract(Name = @"msgRefreshRoleEquip")]
    public class msgRefreshRoleEquip : IExtensible
    {
        /// <summary>
        /// Starts empty; decoded entries are added to this list in the order they appear on the
        /// wire.
        /// </summary>
        private List<RoleEquipInfo> _roleequipinfo = new List<RoleEquipInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"roleequipinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("roleequipinfo", Order = 1)]
        public List<RoleEquipInfo> roleequipinfo
        {
            get { return _roleequipinfo; }
            set { _roleequipinfo = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Five unsigned counters at fields 1 to 5, all plain varints with default 0. A zero counter is
    /// never written, so a receiver cannot tell zero from not included and gets 0 either way. For
    /// example, diamond 0 and money 1200 send only field 2, and 1200 needs two varint bytes.
    /// </summary>
    [XmlType(TypeName = "msgRefreshResource"), Serializable]
    [ProtoContract(Name = @"msgRefreshResource")]
    public class msgRefreshResource : IExtensible
    {
        private uint _diamond;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("diamond", Order = 1)]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private uint _money;
        /// <summary>
        /// Field 2; its value is independent of the other counters, and any mix of them may be
        /// absent on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("money", Order = 2)]
        public uint money
        {
            get { return _money; }
            set { _money = value; }
        }

        private uint _honor;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("honor", Order = 3)]
        public uint honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        private uint _guild;
        /// <summary>
        /// Field 4, same unsigned varint encoding and zero default as the other counters.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("guild", Order = 4)]
        public uint guild
        {
            get { return _guild; }
            set { _guild = value; }
        }

        private uint _conquer;
        /// <summary>
        /// Last counter, at field 5. A new counter would need a new, unused field number, because
        /// reusing 1 to 5 would change how existing bytes decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"conquer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("conquer", Order = 5)]
        public uint conquer
        {
            get { return _conquer; }
            set { _conquer = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with a master flag, a role index and a repeated PartsEquip list. When master is
    /// false and role_index is 0, both are omitted, so only the wear entries are sent.
    /// </summary>
    [XmlType(TypeName = "msgEquipAllWear"), Serializable]
    [ProtoContract(Name = @"msgEquipAllWear")]
    public class msgEquipAllWear : IExtensible
    {
        private bool _master;
        /// <summary>
        /// Field 1; only true is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 1)]
        public bool master
        {
            get { return _master; }
            set { _master = value; }
        }

        private uint _role_index;
        /// <summary>
        /// Field 2; an index of 0 is the default and is left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 2)]
        public uint role_index
        {
            get { return _role_index; }
            set { _role_index = value; }
        }

        /// <summary>
        /// Each PartsEquip is its own length-prefixed entry under field 3. An empty list adds
        /// nothing to the message.
        /// </summary>
        private List<PartsEquip> _wear = new List<PartsEquip>();
        [global::ProtoBuf.ProtoMember(3, Name = @"wear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("wear", Order = 3)]
        public List<PartsEquip> wear
        {
            get { return _wear; }
            set { _wear = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with the same three fields and field numbers as msgEquipAllWear, so both messages
    /// encode the same values to the same bytes.
    /// </summary>
    [XmlType(TypeName = "msgEquipAllWearRes"), Serializable]
    [ProtoContract(Name = @"msgEquipAllWearRes")]
    public class msgEquipAllWearRes : IExtensible
    {
        private bool _master;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 1)]
        public bool master
        {
            get { return _master; }
            set { _master = value; }
        }

        private uint _role_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 2)]
        public uint role_index
        {
            get { return _role_index; }
            set { _role_index = value; }
        }

        private List<PartsEquip> _wear = new List<PartsEquip>();
        /// <summary>
        /// Starts empty; a reply carrying no entries decodes with an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"wear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("wear", Order = 3)]
        public List<PartsEquip> wear
        {
            get { return _wear; }
            set { _wear = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }



    /// <summary>
    /// Holds only master and role_index, at the same field numbers 1 and 2 as msgEquipAllWear, so
    /// the two share their scalar layout. The first has no third field.
    /// </summary>
    [XmlType(TypeName = "msgEquipAllTakeoff"), Serializable]
    [ProtoContract(Name = @"msgEquipAllTakeoff")]
    public class msgEquipAllTakeoff : IExtensible
    {
        private bool _master;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 1)]
        public bool master
        {
            get { return _master; }
            set { _master = value; }
        }

        private uint _role_index;
        /// <summary>
        /// Default 0 is omitted, so a request for index 0 on a non-master target encodes to an
        /// empty message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 2)]
        public uint role_index
        {
            get { return _role_index; }
            set { _role_index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with the same two fields and numbers as msgEquipAllTakeoff.
    /// </summary>
    [XmlType(TypeName = "msgEquipAllTakeoffRes"), Serializable]
    [ProtoContract(Name = @"msgEquipAllTakeoffRes")]
    public class msgEquipAllTakeoffRes : IExtensible
    {
        private bool _master;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 1)]
        public bool master
        {
            get { return _master; }
            set { _master = value; }
        }

        private uint _role_index;
        /// <summary>
        /// Same varint encoding and zero default as the request's field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 2)]
        public uint role_index
        {
            get { return _role_index; }
            set { _role_index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with an enum at field 1, two repeated lists at fields 2 and 3, and a bool at field
    /// 4. The enum is written as its underlying integer in varint form, and a value equal to
    /// CharacterOrder.None is not written.
    /// </summary>
    [XmlType(TypeName = "msgSetJJCTeam"), Serializable]
    [ProtoContract(Name = @"msgSetJJCTeam")]
    public class msgSetJJCTeam : IExtensible
    {
        private global::clientmsg.CharacterOrder _rank_type;
        /// <summary>
        /// TwosComplement on an enum means the integer value is written directly. Renumbering
        /// CharacterOrder members would change what existing bytes decode to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(global::clientmsg.CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElementAttribute("rank_type", Order = 1)]
        public global::clientmsg.CharacterOrder rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }

        private List<Formation> _pvp_formation = new List<Formation>();
        /// <summary>
        /// Repeated Formation entries, each length-prefixed under field 2. The list starts empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"pvp_formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("pvp_formation", Order = 2)]
        public List<Formation> pvp_formation
        {
            get { return _pvp_formation; }
            set { _pvp_formation = value; }
        }

        private List<RolePower> _role_power = new List<RolePower>();
        /// <summary>
        /// Field 3 carries RolePower entries. msgSetJJCTeamRes has no such field and uses number 3
        /// for b_up instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"role_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("role_power", Order = 3)]
        public List<RolePower> role_power
        {
            get { return _role_power; }
            set { _role_power = value; }
        }

        private bool _b_up;
        /// <summary>
        /// Field 4 here but field 3 in the reply. The request and reply layouts differ from field 3
        /// onward, so one cannot be decoded as the other beyond fields 1 and 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 4)]
        public bool b_up
        {
            get { return _b_up; }
            set { _b_up = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply with rank_type and pvp_formation at the same numbers as the request, then b_up at
    /// field 3. A field-by-field copy from msgSetJJCTeam must map by name, not by number, for the
    /// bool.
    /// </summary>
    [XmlType(TypeName = "msgSetJJCTeamRes"), Serializable]
    [ProtoContract(Name = @"msgSetJJCTeamRes")]
    public class msgSetJJCTeamRes : IExtensible
    {
        private global::clientmsg.CharacterOrder _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(global::clientmsg.CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElementAttribute("rank_type", Order = 1)]
        public global::clientmsg.CharacterOrder rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }

        private List<Formation> _pvp_formation = new List<Formation>();
        [global::ProtoBuf.ProtoMember(2, Name = @"pvp_formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("pvp_formation", Order = 2)]
        public List<Formation> pvp_formation
        {
            get { return _pvp_formation; }
            set { _pvp_formation = value; }
        }

        private bool _b_up;
        /// <summary>
        /// Field 3 in this reply. Bytes from the request's field 3 are length-prefixed RolePower
        /// entries, which do not match this bool's varint encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 3)]
        public bool b_up
        {
            get { return _b_up; }
            set { _b_up = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A single unsigned varint at field 1. A check value of 0 is the default and produces an empty
    /// message body.
    /// </summary>
    [XmlType(TypeName = "msgFigthCheck"), Serializable]
    [ProtoContract(Name = @"msgFigthCheck")]
    public class msgFigthCheck : IExtensible
    {
        private uint _check;
        /// <summary>
        /// Range is that of uint, 0 to 4294967295. Values up to 127 fit in one varint byte, and the
        /// largest take five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"check", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::System.Xml.Serialization.XmlElementAttribute("check", Order = 1)]
        public uint check
        {
            get { return _check; }
            set { _check = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request holding only a rank_type. When it equals CharacterOrder.None the message carries no
    /// fields at all.
    /// </summary>
    [XmlType(TypeName = "msgPVPFightRequest"), Serializable]
    [ProtoContract(Name = @"msgPVPFightRequest")]
    public class msgPVPFightRequest : IExtensible
    {
        private global::clientmsg.CharacterOrder _rank_type;
        /// <summary>
        /// Same field number, encoding and declared default as rank_type in the other messages
        /// here, so the value can be copied straight across.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(global::clientmsg.CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElementAttribute("rank_type", Order = 1)]
        public global::clientmsg.CharacterOrder rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply echoing rank_type at field 1 and adding a 64-bit unsigned can_fight_time at field 2.
    /// </summary>
    [XmlType(TypeName = "msgPVPFightRequestRes"), Serializable]
    [ProtoContract(Name = @"msgPVPFightRequestRes")]
    public class msgPVPFightRequestRes : IExtensible
    {
        private global::clientmsg.CharacterOrder _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(global::clientmsg.CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElementAttribute("rank_type", Order = 1)]
        public global::clientmsg.CharacterOrder rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }

        private ulong _can_fight_time;
        /// <summary>
        /// A ulong is written as a plain varint, which for large values can take up to ten bytes,
        /// against at most five for the uint fields here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"can_fight_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        [global::System.Xml.Serialization.XmlElementAttribute("can_fight_time", Order = 2)]
        public ulong can_fight_time
        {
            get { return _can_fight_time; }
            set { _can_fight_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only rank_type at field 1, the same layout as msgPVPFightRequest, so bytes written
    /// by either class decode to the same rank_type in the other.
    /// </summary>
    [XmlType(TypeName = "msgPVPFightTimeRefresh"), Serializable]
    [ProtoContract(Name = @"msgPVPFightTimeRefresh")]
    public class msgPVPFightTimeRefresh : IExtensible
    {
        private global::clientmsg.CharacterOrder _rank_type;
        /// <summary>
        /// Same enum encoding as in the request; a value equal to CharacterOrder.None is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(global::clientmsg.CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElementAttribute("rank_type", Order = 1)]
        public global::clientmsg.CharacterOrder rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Same lazy unknown-field store as the other messages; it is null until protobuf-net
        /// requests it with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
