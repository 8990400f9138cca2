/*
 * Declares two small power messages for protobuf-net and XmlSerializer. RolePower carries a role
 * index, a master flag, a power value, a level and a job for one role. TeamPower pairs a
 * CharacterOrder type with a power value. The two classes share no state and neither refers to the
 * other. Each keeps its own extension store for unknown tags and skips members equal to their
 * DefaultValue when writing.
 */
#pragma warning disable CS1591, CS0612, NS0501, NS0502, NS0618
namespace clientmsg
{

    [global::ProtoBuf.ProtoContract(Name = @"RolePower")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"RolePower")]
    public class RolePower : global::ProtoBuf.IExtensible
    {
        public RolePower() { }
        /// <summary>
        /// role_index 0 is the default and is not written, so index 0 and a missing index read back
        /// identically.
        /// </summary>
        private uint _role_index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("role_index", Order = 1)]
        public uint role_index
        {
            get { return _role_index; }
            set { _role_index = value; }
        }

        private bool _master;
        /// <summary>
        /// Master flag as a varint bool under tag 2 (key byte 0x10); only true goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"master", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
        [global::System.Xml.Serialization.XmlElement("master", Order = 2)]
        public bool master
        {
            get { return _master; }
            set { _master = value; }
        }

        private uint _power;
        /// <summary>
        /// Power as an unsigned varint from 0 to 4294967295. For example, 1000 encodes as 0xE8 0x07
        /// after key byte 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("power", Order = 3)]
        public uint power
        {
            get { return _power; }
            set { _power = value; }
        }

        private uint _role_lv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"role_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("role_lv", Order = 4)]
        public uint role_lv
        {
            get { return _role_lv; }
            set { _role_lv = value; }
        }

        private uint _role_job;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"role_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("role_job", Order = 5)]
        public uint role_job
        {
            get { return _role_job; }
            set { _role_job = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// TeamPower numbers its own fields, using tags 1 and 2 for type and power. Its power field
    /// therefore has key byte 0x10 rather than RolePower's 0x18.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"TeamPower")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"TeamPower")]
    public class TeamPower : global::ProtoBuf.IExtensible
    {
        public TeamPower() { }
        private CharacterOrder _type;
        /// <summary>
        /// CharacterOrder is written as its integer value, and CharacterOrder.None is the omitted
        /// default. Decoding without tag 1 leaves the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(CharacterOrder.None)]
        [global::System.Xml.Serialization.XmlElement("type", Order = 1)]
        public CharacterOrder type
        {
            get { return _type; }
            set { _type = value; }
        }

        private uint _power;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("power", Order = 2)]
        public uint power
        {
            get { return _power; }
            set { _power = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns this message's own unknown-tag store, creating it through the ref field only
        /// when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, NS0501, NS0502, NS0618
