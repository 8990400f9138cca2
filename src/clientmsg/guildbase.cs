/*
 * Summarizes a guild as a protobuf-net message with XmlSerializer attributes: level, name, member
 * count, description, a limit flag and an apply level, tagged 1 to 6. Level and member count are
 * auto-properties while the rest use backing fields. Serialization treats both forms alike because
 * the attributes sit on the public properties. Zero, false and empty values are not written.
 */
#pragma warning disable CS1591, CS0612, NS0501, NS0502, NS0618
namespace clientmsg
{

    [global::ProtoBuf.ProtoContract(Name = @"GuildBase")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"GuildBase")]
    public class GuildBase : global::ProtoBuf.IExtensible
    {
        public GuildBase() { }
        /// <summary>
        /// Auto-property starting at 0, which equals its DefaultValue. A fresh GuildBase therefore
        /// writes no tag 1, and a level of 0 cannot be told apart from an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("guild_lv", Order = 1)]
        public uint guild_lv { get; set; }

        private string _guild_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("guild_name", Order = 2)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guild_member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("guild_member_num", Order = 3)]
        public uint guild_member_num { get; set; }

        private string _describe = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("describe", Order = 4)]
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }

        private bool _limit;
        /// <summary>
        /// bool with DataFormat.Default is sent as varint 0 or 1. Only true is written, as tag byte
        /// 0x28 then 0x01, since false matches the DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"limit", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
        [global::System.Xml.Serialization.XmlElement("limit", Order = 5)]
        public bool limit
        {
            get { return _limit; }
            set { _limit = value; }
        }

        private uint _applylv;
        /// <summary>
        /// Carried as a plain uint like guild_lv; 0 is omitted on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"applylv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("applylv", Order = 6)]
        public uint applylv
        {
            get { return _applylv; }
            set { _applylv = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, NS0501, NS0502, NS0618
