/*
 * Declares plain data classes that protobuf-net and XmlSerializer map to and from bytes or XML.
 * Every class keeps private backing fields behind public properties whose attributes fix each
 * field's wire tag, encoding, XML element name and order. Each class also keeps an extension slot
 * so that fields it does not declare survive decoding. The classes hold no logic and do not call
 * each other. They link only where one class uses another as a field type, such as a list of
 * DropItemInfo or the nested AddForShow.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;
namespace clientmsg
{
    [Serializable, ProtoContract(Name = @"msgAckDecomposeHero")]
    [XmlType(TypeName = "msgAckDecomposeHero")]
    public partial class msgAckDecomposeHero : IExtensible
    {
        /// <summary>
        /// The list is created along with the object, so a freshly built or freshly decoded message
        /// hands out an empty list rather than null. protobuf-net decodes repeated fields by adding
        /// items to the list the getter returns.
        /// </summary>
        private System.Collections.Generic.List<uint> _roleindex = new System.Collections.Generic.List<uint>();

        private System.Collections.Generic.List<DropItemInfo> _drop = new System.Collections.Generic.List<DropItemInfo>();

        /// <summary>
        /// This is protobuf-net's store for fields whose tags this class does not declare. It stays
        /// null until the serializer asks for it with createIfMissing set to true, and every class
        /// here repeats this pattern.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Tag 1 is the wire identity, so renaming the property leaves the bytes unchanged, but
        /// renumbering the tag breaks peers. For uint, TwosComplement is a plain varint: 5 takes
        /// one byte and 300 takes two (0xAC 0x02). IsPacked is not set, so each element goes out as
        /// its own tagged field.
        /// </summary>
        [XmlElement("roleindex", Order=1)]
        [global::ProtoBuf.ProtoMember(1, Name=@"roleindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<uint> roleindex
        {
            get { return _roleindex; }
            set { _roleindex = value; }
        }

        /// <summary>
        /// DataFormat.Default on a class type writes each DropItemInfo as its own length-prefixed
        /// sub-message under tag 2. An empty list writes nothing at all.
        /// </summary>
        [XmlElement("drop", Order=2)]
        [global::ProtoBuf.ProtoMember(2, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IExtensible reference, as protobuf-net does. Extensible.GetExtensionObject creates the
        /// store on demand and writes it back through the ref argument. With createIfMissing false
        /// it can return null when no unknown data was seen.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqOneKeyFM")]
    [XmlType(TypeName = "msgReqOneKeyFM")]
    public partial class msgReqOneKeyFM : IExtensible
    {
        /// <summary>
        /// All three fields start at zero or false, which matches the DefaultValue attributes
        /// below. That match is what lets an unsent field and a zero field end up the same after
        /// decoding.
        /// </summary>
        private uint _formationIndex;

        private uint _roleIndex;

        private bool _bMaster;

        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net does not write a member whose value equals its DefaultValue. A
        /// formationIndex of 0 is therefore never on the wire, and the reader simply keeps its own
        /// 0, so a receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        [DefaultValue((uint)0), XmlElement("formationIndex", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"formationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint formationIndex
        {
            get { return _formationIndex; }
            set { _formationIndex = value; }
        }

        [DefaultValue((uint)0), XmlElement("roleIndex", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint roleIndex
        {
            get { return _roleIndex; }
            set { _roleIndex = value; }
        }

        /// <summary>
        /// A bool uses Default format as a one-byte varint, 0 or 1. false matches
        /// DefaultValue(false), so only true is ever written.
        /// </summary>
        [DefaultValue(false), XmlElement("bMaster", Order = 3)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bMaster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bMaster
        {
            get { return _bMaster; }
            set { _bMaster = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckOneKeyFM")]
    [XmlType(TypeName = "msgAckOneKeyFM")]
    public partial class msgAckOneKeyFM : IExtensible
    {
        /// <summary>
        /// The tags, types and formats are the same as in msgReqOneKeyFM, so the same bytes decode
        /// into either class. Keep both in step if either one changes.
        /// </summary>
        private uint _formationIndex;

        private uint _roleIndex;

        private bool _bMaster;

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("formationIndex", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"formationIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint formationIndex
        {
            get { return _formationIndex; }
            set { _formationIndex = value; }
        }

        [DefaultValue((uint)0), XmlElement("roleIndex", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint roleIndex
        {
            get { return _roleIndex; }
            set { _roleIndex = value; }
        }

        [DefaultValue(false), XmlElement("bMaster", Order = 3)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bMaster", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bMaster
        {
            get { return _bMaster; }
            set { _bMaster = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqUpDownGuildPet")]
    [XmlType(TypeName = "msgReqUpDownGuildPet")]
    public partial class msgReqUpDownGuildPet : IExtensible
    {
        /// <summary>
        /// Both indices are optional varints under tags 1 and 2, and either is left out of the
        /// output when it is 0.
        /// </summary>
        private uint _down_pet_index;

        private uint _up_pet_index;

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("down_pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"down_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint down_pet_index
        {
            get { return _down_pet_index; }
            set { _down_pet_index = value; }
        }

        [DefaultValue((uint)0), XmlElement("up_pet_index", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"up_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint up_pet_index
        {
            get { return _up_pet_index; }
            set { _up_pet_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckUpDownGuildPet")]
    [XmlType(TypeName = "msgAckUpDownGuildPet")]
    public partial class msgAckUpDownGuildPet : IExtensible
    {
        /// <summary>
        /// Tag 1 matches the request class, but tag 2 here is a repeated CharGuildPet sub-message
        /// rather than a uint. The two classes are therefore not interchangeable on the wire.
        /// </summary>
        private uint _down_pet_index;

        /// <summary>
        /// As with the other lists, this starts empty and decoding adds to it. The setter replaces
        /// the instance outright, so a list assigned by a caller is the one the serializer will
        /// fill or read.
        /// </summary>
        private System.Collections.Generic.List<CharGuildPet> _up_pet = new System.Collections.Generic.List<CharGuildPet>();

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("down_pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"down_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint down_pet_index
        {
            get { return _down_pet_index; }
            set { _down_pet_index = value; }
        }

        [XmlElement("up_pet", Order=2)]
        [global::ProtoBuf.ProtoMember(2, Name=@"up_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<CharGuildPet> up_pet
        {
            get { return _up_pet; }
            set { _up_pet = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqUpDownPet")]
    [XmlType(TypeName = "msgReqUpDownPet")]
    public partial class msgReqUpDownPet : IExtensible
    {
        /// <summary>
        /// The layout is the same as msgReqUpDownGuildPet: two optional varint indices under tags 1
        /// and 2, with zero omitted.
        /// </summary>
        private uint _down_pet_index;

        private uint _up_pet_index;

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("down_pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"down_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint down_pet_index
        {
            get { return _down_pet_index; }
            set { _down_pet_index = value; }
        }

        [DefaultValue((uint)0), XmlElement("up_pet_index", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"up_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint up_pet_index
        {
            get { return _up_pet_index; }
            set { _up_pet_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckUpDownPet")]
    [XmlType(TypeName = "msgAckUpDownPet")]
    public partial class msgAckUpDownPet : IExtensible
    {
        private uint _down_pet_index;

        /// <summary>
        /// This list holds SingleUpPet items where the guild variant holds CharGuildPet items. Each
        /// is a separate sub-message under tag 2.
        /// </summary>
        private System.Collections.Generic.List<SingleUpPet> _up_pet = new System.Collections.Generic.List<SingleUpPet>();

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("down_pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"down_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint down_pet_index
        {
            get { return _down_pet_index; }
            set { _down_pet_index = value; }
        }

        [XmlElement("up_pet", Order=2)]
        [global::ProtoBuf.ProtoMember(2, Name=@"up_pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<SingleUpPet> up_pet
        {
            get { return _up_pet; }
            set { _up_pet = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqFeedPet")]
    [XmlType(TypeName = "msgReqFeedPet")]
    public partial class msgReqFeedPet : IExtensible
    {
        /// <summary>
        /// The explicit default(uint) gives the same value as the implicit zero on the next field.
        /// The two are initialised the same way in effect.
        /// </summary>
        private uint _pet_index = default(uint);
        private uint _food_pos;

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pet_index
        {
            get { return _pet_index; }
            set { _pet_index = value; }
        }

        [DefaultValue((uint)0), XmlElement("food_pos", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"food_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint food_pos
        {
            get { return _food_pos; }
            set { _food_pos = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckFeedPet")]
    [XmlType(TypeName = "msgAckFeedPet")]
    public partial class msgAckFeedPet : IExtensible
    {
        private uint _pet_index = default(uint);
        private uint _food_id;
        /// <summary>
        /// For int, TwosComplement writes negative numbers as a full 10-byte varint: -1 becomes ten
        /// bytes, while 5 stays one byte. Switching to ZigZag would change the bytes, so both ends
        /// must agree before changing it.
        /// </summary>
        private int _add_hungry;
        private int _add_love;
        private int _table_add_exp;
		
        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pet_index
        {
            get { return _pet_index; }
            set { _pet_index = value; }
        }

        [DefaultValue((uint)0), XmlElement("food_id", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"food_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint food_id
        {
            get { return _food_id; }
            set { _food_id = value; }
        }

        /// <summary>
        /// A value of 0 is not sent. A negative value is sent and keeps its sign after decoding as
        /// an int.
        /// </summary>
        [DefaultValue((int)0), XmlElement("add_hungry", Order = 3)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"add_hungry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_hungry
        {
            get { return _add_hungry; }
            set { _add_hungry = value; }
        }

        /// <summary>
        /// This member has the same rules as add_hungry: tag 4, signed varint, and 0 omitted.
        /// </summary>
        [DefaultValue((int)0), XmlElement("add_love", Order = 4)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add_love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_love
        {
            get { return _add_love; }
            set { _add_love = value; }
        }

        /// <summary>
        /// Tag 5 closes the message. New members need unused tag numbers so that older readers can
        /// skip them into their extension store.
        /// </summary>
        [DefaultValue((int)0), XmlElement("table_add_exp", Order = 5)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"table_add_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int table_add_exp
        {
            get { return _table_add_exp; }
            set { _table_add_exp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
	
    [Serializable, ProtoContract(Name = @"msgReqTouchPet")]
    [XmlType(TypeName = "msgReqTouchPet")]
    public partial class msgReqTouchPet : IExtensible
    {
        private uint _pet_index = default(uint);

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pet_index
        {
            get { return _pet_index; }
            set { _pet_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckTouchPet")]
    [XmlType(TypeName = "msgAckTouchPet")]
    public partial class msgAckTouchPet : IExtensible
    {
        /// <summary>
        /// The backing field has two underscores and the property has one. The proto name and XML
        /// element are "_pet_index", not "pet_index" as in the other pet messages, so XML output
        /// differs from them while the binary form uses only tag 1.
        /// </summary>
        private uint __pet_index = default(uint);
        /// <summary>
        /// A signed 64-bit varint: 0 is omitted and negative values take ten bytes. The unit of the
        /// value is not set anywhere in this class.
        /// </summary>
        private long _last_touch_time = default(long);
        private int _add_hungry;
        private int _add_love;
        private int _table_add_exp;
		
        private IExtension extensionObject;

        /// <summary>
        /// The field is declared after extensionObject, but wire order follows the tag numbers and
        /// XML order follows the Order values, not declaration order.
        /// </summary>
        private System.Collections.Generic.List<PetSkillTrigger> _triggerInfo = new System.Collections.Generic.List<PetSkillTrigger>();

        [DefaultValue((uint)0), XmlElement("_pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint _pet_index
        {
            get { return __pet_index; }
            set { __pet_index = value; }
        }

        [DefaultValue((long)0), XmlElement("last_touch_time", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"last_touch_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long last_touch_time
        {
            get { return _last_touch_time; }
            set { _last_touch_time = value; }
        }

        [DefaultValue((int)0), XmlElement("add_hungry", Order = 3)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"add_hungry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_hungry
        {
            get { return _add_hungry; }
            set { _add_hungry = value; }
        }

        [DefaultValue((int)0), XmlElement("add_love", Order = 4)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add_love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_love
        {
            get { return _add_love; }
            set { _add_love = value; }
        }

        [DefaultValue((int)0), XmlElement("table_add_exp", Order = 5)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"table_add_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int table_add_exp
        {
            get { return _table_add_exp; }
            set { _table_add_exp = value; }
        }

        /// <summary>
        /// Tag 6 holds repeated PetSkillTrigger sub-messages, in the same position as triggerInfo
        /// in msgAckSeekPet.
        /// </summary>
        [XmlElement("triggerInfo", Order=6)]
        [global::ProtoBuf.ProtoMember(6, Name=@"triggerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<PetSkillTrigger> triggerInfo
        {
            get { return _triggerInfo; }
            set { _triggerInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqSeekPet")]
    [XmlType(TypeName = "msgReqSeekPet")]
    public partial class msgReqSeekPet : IExtensible
    {
        private uint _pet_index = default(uint);

        private IExtension extensionObject;

        [DefaultValue((uint)0), XmlElement("pet_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pet_index
        {
            get { return _pet_index; }
            set { _pet_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckSeekPet")]
    [XmlType(TypeName = "msgAckSeekPet")]
    public partial class msgAckSeekPet : IExtensible
    {
        /// <summary>
        /// seek_index, seek_remain and last_seek_time are scalar varints under tags 1 to 3. Each is
        /// omitted when it is zero.
        /// </summary>
        private uint _seek_index;

        private uint _seek_remain;

        private long _last_seek_time;

        private System.Collections.Generic.List<DropItemInfo> _drop = new System.Collections.Generic.List<DropItemInfo>();

        private IExtension extensionObject;

        /// <summary>
        /// The element type is the nested class msgAckSeekPet.AddForShow, declared inside this
        /// class further down.
        /// </summary>
        private System.Collections.Generic.List<AddForShow> _add_for_show = new System.Collections.Generic.List<AddForShow>();

        private System.Collections.Generic.List<PetSkillTrigger> _triggerInfo = new System.Collections.Generic.List<PetSkillTrigger>();

        [DefaultValue((uint)0), XmlElement("seek_index", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"seek_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seek_index
        {
            get { return _seek_index; }
            set { _seek_index = value; }
        }

        [DefaultValue((uint)0), XmlElement("seek_remain", Order = 2)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seek_remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint seek_remain
        {
            get { return _seek_remain; }
            set { _seek_remain = value; }
        }

        [DefaultValue((long)0), XmlElement("last_seek_time", Order = 3)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"last_seek_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long last_seek_time
        {
            get { return _last_seek_time; }
            set { _last_seek_time = value; }
        }

        /// <summary>
        /// Each DropItemInfo is written as its own length-prefixed sub-message under tag 4, in list
        /// order, and an empty list produces no bytes.
        /// </summary>
        [XmlElement("drop", Order=4)]
        [global::ProtoBuf.ProtoMember(4, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }

        /// <summary>
        /// Tag 5 is repeated, so several AddForShow entries can arrive in one message, one per
        /// sub-message on the wire.
        /// </summary>
        [XmlElement("add_for_show", Order=5)]
        [global::ProtoBuf.ProtoMember(5, Name=@"add_for_show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<AddForShow> add_for_show
        {
            get { return _add_for_show; }
            set { _add_for_show = value; }
        }

        [XmlElement("triggerInfo", Order=6)]
        [global::ProtoBuf.ProtoMember(6, Name=@"triggerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<PetSkillTrigger> triggerInfo
        {
            get { return _triggerInfo; }
            set { _triggerInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [Serializable, ProtoContract(Name = @"AddForShow")]
        [XmlType(TypeName = "AddForShow")]
        public partial class AddForShow : IExtensible
        {
            /// <summary>
            /// Because it is nested, code outside must name this type msgAckSeekPet.AddForShow. Its
            /// tags 1 to 5 belong to its own message and do not clash with the outer class's tags.
            /// </summary>
            private uint _pet_index = default(uint);
            private int _add_hungry;
            private int _add_love;
            private int _table_add_exp;
            /// <summary>
            /// add_gold appears only in this nested class, not in msgAckFeedPet or msgAckTouchPet,
            /// which otherwise carry the same counters.
            /// </summary>
            private int _add_gold;
            private IExtension extensionObject;

            [DefaultValue((uint)0), XmlElement("pet_index", Order = 1)]
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint pet_index
            {
                get { return _pet_index; }
                set { _pet_index = value; }
            }

            [DefaultValue((int)0), XmlElement("add_hungry", Order = 2)]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"add_hungry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int add_hungry
            {
                get { return _add_hungry; }
                set { _add_hungry = value; }
            }

            [DefaultValue((int)0), XmlElement("add_love", Order = 3)]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"add_love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int add_love
            {
                get { return _add_love; }
                set { _add_love = value; }
            }

            [DefaultValue((int)0), XmlElement("table_add_exp", Order = 4)]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"table_add_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int table_add_exp
            {
                get { return _table_add_exp; }
                set { _table_add_exp = value; }
            }

            /// <summary>
            /// Tag 5 is a signed varint with 0 omitted, like the other counters above it.
            /// </summary>
            [DefaultValue((int)0), XmlElement("add_gold", Order = 5)]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"add_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int add_gold
            {
                get { return _add_gold; }
                set { _add_gold = value; }
            }

            /// <summary>
            /// The nested class has its own extension store, separate from the outer message's, so
            /// unknown fields inside each entry stay with that entry.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

    }

    [Serializable, ProtoContract(Name = @"msgNotifyUpdatePet")]
    [XmlType(TypeName = "msgNotifyUpdatePet")]
    public partial class msgNotifyUpdatePet : IExtensible
    {
        /// <summary>
        /// The reference starts as null. DefaultValue(null) together with protobuf-net's null
        /// handling means nothing is written when it is unset, so a reader gets null when tag 1 is
        /// absent.
        /// </summary>
        private SinglePetData _pet_data;

        private IExtension extensionObject;

        /// <summary>
        /// When pet_data is set, it is written as one length-prefixed SinglePetData sub-message
        /// under tag 1.
        /// </summary>
        [DefaultValue(null), XmlElement("pet_data", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pet_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SinglePetData pet_data
        {
            get { return _pet_data; }
            set { _pet_data = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgNotifyTriggerSkillPet")]
    [XmlType(TypeName = "msgNotifyTriggerSkillPet")]
    public partial class msgNotifyTriggerSkillPet : IExtensible
    {
        /// <summary>
        /// Repeated uint values under tag 1, unpacked, each as its own varint. The list is never
        /// null after construction unless a caller assigns null.
        /// </summary>
        private System.Collections.Generic.List<uint> _lst_pet_index = new System.Collections.Generic.List<uint>();

        private IExtension extensionObject;

        [XmlElement("lst_pet_index", Order=1)]
        [global::ProtoBuf.ProtoMember(1, Name=@"lst_pet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<uint> lst_pet_index
        {
            get { return _lst_pet_index; }
            set { _lst_pet_index = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgReqNormalMonthCardAward")]
    [XmlType(TypeName = "msgReqNormalMonthCardAward")]
    public partial class msgReqNormalMonthCardAward : IExtensible
    {
        /// <summary>
        /// The class has no declared members, so an instance encodes to zero bytes unless its
        /// extension store holds unknown fields from an earlier decode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"msgAckNormalMonthCardAward")]
    [XmlType(TypeName = "msgAckNormalMonthCardAward")]
    public partial class msgAckNormalMonthCardAward : IExtensible
    {
        /// <summary>
        /// An unsigned 64-bit value sent as a plain varint, taking up to ten bytes for large
        /// values, and omitted when it is 0.
        /// </summary>
        private ulong _awardtime;
        private IExtension extensionObject;

        /// <summary>
        /// Only tag 1 is used. Adding fields later needs new tag numbers so that older readers
        /// route them to their extension store.
        /// </summary>
        [DefaultValue((ulong)0), XmlElement("awardtime", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"awardtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong awardtime
        {
            get { return _awardtime; }
            set { _awardtime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
