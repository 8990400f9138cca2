#pragma warning disable CS1591, CS0612, NS0501, NS0502, NS0618
namespace clientmsg
{

    /// <summary>
    /// ProtoContract Name and XmlType TypeName both fix the external message name, so renaming the
    /// C# class leaves the serialized schema name unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BossRank")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"BossRank")]
    public class BossRank : global::ProtoBuf.IExtensible
    {
        public BossRank() { }

        private string _char_name = string.Empty;
        /// <summary>
        /// Written as tag 1, wire type 2 (length-delimited UTF-8), so the name "Abc" encodes as
        /// 0x0A 0x03 0x41 0x62 0x63. The field starts as string.Empty and its DefaultValue is "",
        /// so an empty name is left out of the message and reads back as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("char_name", Order = 1)]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        private uint _rank;
        /// <summary>
        /// TwosComplement writes the uint as a plain varint. Rank 300 becomes tag byte 0x10
        /// followed by 0xAC 0x02. Rank 0 matches the DefaultValue and is not written, so an absent
        /// field and a zero rank read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("rank", Order = 2)]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private uint _char_lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("char_lv", Order = 3)]
        public uint char_lv
        {
            get { return _char_lv; }
            set { _char_lv = value; }
        }

        private uint _char_head;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"char_head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("char_head", Order = 4)]
        public uint char_head
        {
            get { return _char_head; }
            set { _char_head = value; }
        }

        private uint _sex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("sex", Order = 5)]
        public uint sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        private uint _world_boss_damage;
        /// <summary>
        /// Held as uint, so damage ranges from 0 to 4294967295. Values of 128 and up take more than
        /// one varint byte, and the top of the range needs five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"world_boss_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("world_boss_damage", Order = 6)]
        public uint world_boss_damage
        {
            get { return _world_boss_damage; }
            set { _world_boss_damage = value; }
        }

        private uint _headframe;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("headframe", Order = 7)]
        public uint headframe
        {
            get { return _headframe; }
            set { _headframe = value; }
        }

        private enumCampType _camp;
        /// <summary>
        /// The enum is sent as its underlying integer in varint form. A camp equal to
        /// ENUM_CAMPTYPE_NONE is skipped on write, and a message without tag 8 leaves the field at
        /// the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE)]
        [global::System.Xml.Serialization.XmlElement("camp", Order = 8)]
        public enumCampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private uint _vip;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("vip", Order = 9)]
        public uint vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        /// <summary>
        /// Holds fields whose tag numbers this class does not declare, which protobuf-net keeps
        /// during deserialization so they can be written back out. It stays null until something
        /// asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation. Extensible.GetExtensionObject creates the store
        /// through the ref field when createIfMissing is true; otherwise it hands back the field as
        /// it stands, which is null if nothing unknown has been read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, NS0501, NS0502, NS0618
