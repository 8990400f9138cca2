/*
 * Defines two protobuf-net messages that describe guild boss monsters by wave, position and id.
 * SingleGuildBossMonsterInfo adds current, maximum and last hit points, and
 * SingleGuildBossMonsterDropHp adds a single drop_hp amount. GuildBoss holds a list of the first
 * type. Tags 1 to 3 mean the same field in both classes. A SingleGuildBossMonsterInfo read as a
 * SingleGuildBossMonsterDropHp therefore keeps wave, position and id, but puts current_hp into
 * drop_hp.
 */
using System;

namespace clientmsg
{
    [global::ProtoBuf.ProtoContract(Name=@"SingleGuildBossMonsterInfo")]
    [global::System.Xml.Serialization.XmlType(TypeName="SingleGuildBossMonsterInfo")]
    [global::System.Serializable]
    public class SingleGuildBossMonsterInfo : global::ProtoBuf.IExtensible
    {
        public SingleGuildBossMonsterInfo() {}
        
        /// <summary>
        /// Tags 1 to 3 here match tags 1 to 3 of SingleGuildBossMonsterDropHp field for field, so
        /// changing one class's numbering breaks that correspondence.
        /// </summary>
        private uint _wave = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("wave", Order = 1)]
        public uint wave
        {
            get { return _wave; }
            set { _wave = value; }
        }
        private uint _position = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("position", Order = 2)]
        public uint position
        {
            get { return _position; }
            set { _position = value; }
        }
        private uint _id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("id", Order = 3)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// current_hp, max_hp and last_hp are independent uints. This class does not keep
        /// current_hp at or below max_hp, and it accepts any value from 0 to 4294967295.
        /// </summary>
        private uint _current_hp = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("current_hp", Order = 4)]
        public uint current_hp
        {
            get { return _current_hp; }
            set { _current_hp = value; }
        }
        /// <summary>
        /// Varint-encoded like the other counts. A max_hp of 1000000 takes three bytes, while 0
        /// takes none because it equals the default and is skipped.
        /// </summary>
        private uint _max_hp = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("max_hp", Order = 5)]
        public uint max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }
        /// <summary>
        /// Stored as sent; no method here derives last_hp from current_hp or max_hp.
        /// </summary>
        private uint _last_hp = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"last_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("last_hp", Order = 6)]
        public uint last_hp
        {
            get { return _last_hp; }
            set { _last_hp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries only an hp amount for one monster, keyed by the same wave, position and id tags as
    /// SingleGuildBossMonsterInfo.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SingleGuildBossMonsterDropHp")]
    [global::System.Xml.Serialization.XmlType(TypeName="SingleGuildBossMonsterDropHp")]
    [global::System.Serializable]
    public class SingleGuildBossMonsterDropHp : global::ProtoBuf.IExtensible
    {
        public SingleGuildBossMonsterDropHp() {}
        
        private uint _wave = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("wave", Order = 1)]
        public uint wave
        {
            get { return _wave; }
            set { _wave = value; }
        }
        private uint _position = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("position", Order = 2)]
        public uint position
        {
            get { return _position; }
            set { _position = value; }
        }
        private uint _id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("id", Order = 3)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Unlike the other fields this has no initializer. default(uint) is 0 either way, so it
        /// still matches DefaultValue, and a zero drop is not written.
        /// </summary>
        private uint _drop_hp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"drop_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("drop_hp", Order = 4)]
        public uint drop_hp
        {
            get { return _drop_hp; }
            set { _drop_hp = value; }
        }
        /// <summary>
        /// Stores fields with undeclared tags, including tags 5 and 6 when a
        /// SingleGuildBossMonsterInfo is read as this type.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
