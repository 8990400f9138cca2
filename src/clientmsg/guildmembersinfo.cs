/*
 * Describes one guild member for protobuf-net and XmlSerializer, tagged 1 to 13. It holds name,
 * level, head, sex, guild position, login and offline times, online flag, hire count, master
 * power, head frame, dkp and an s_pet string. Every tag from 1 to 13 fits a one-byte field key: 13
 * with wire type 2 gives (13 << 3) | 2 = 106, below 128. As in the other messages here, values
 * equal to their DefaultValue are skipped when writing, and unknown tags are kept in the extension
 * store.
 */
namespace clientmsg
{
    /// <summary>
    /// 成员信息
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"GuildMembersInfo")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"GuildMembersInfo")]
    public class GuildMembersInfo : global::ProtoBuf.IExtensible
    {
        public GuildMembersInfo() { }

        private string _char_name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("char_name", Order = 1)]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        /// <summary>
        /// char_lv, char_head and sex are auto-properties starting at 0, matching their
        /// DefaultValue, so a zero in any of them produces no bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("char_lv", Order = 2)]
        public uint char_lv { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("char_head", Order = 3)]
        public uint char_head { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("sex", Order = 4)]
        public uint sex { get; set; }

        private enumGuildPosition _position;
        /// <summary>
        /// Position is written as the enum's integer value, and enumGuildPosition_None is the
        /// omitted default. Members decoded without tag 5 keep the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(enumGuildPosition.enumGuildPosition_None)]
        [global::System.Xml.Serialization.XmlElement("position", Order = 5)]
        public enumGuildPosition position
        {
            get { return _position; }
            set { _position = value; }
        }

        private ulong _login_time;
        /// <summary>
        /// login_time and offline_time (tag 11) are ulong varints, each written only when nonzero.
        /// Values of 2^63 and above need the full ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("login_time", Order = 6)]
        public ulong login_time
        {
            get { return _login_time; }
            set { _login_time = value; }
        }

        private bool _online;
        /// <summary>
        /// Sent as tag 7, bytes 0x38 0x01, when true. False is omitted, so an absent field reads as
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
        [global::System.Xml.Serialization.XmlElement("online", Order = 7)]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }

        private uint _hire_num;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"hire_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("hire_num", Order = 8)]
        public uint hire_num
        {
            get { return _hire_num; }
            set { _hire_num = value; }
        }

        private uint _master_power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"master_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("master_power", Order = 9)]
        public uint master_power
        {
            get { return _master_power; }
            set { _master_power = value; }
        }

        private uint _headframe;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("headframe", Order = 10)]
        public uint headframe
        {
            get { return _headframe; }
            set { _headframe = value; }
        }

        private ulong _offline_time;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("offline_time", Order = 11)]
        public ulong offline_time
        {
            get { return _offline_time; }
            set { _offline_time = value; }
        }

        private uint _dkp;
        /// <summary>
        /// uint counter. A value of 0 removes tag 12 from the message rather than sending an
        /// explicit zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"dkp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("dkp", Order = 12)]
        public uint dkp
        {
            get { return _dkp; }
            set { _dkp = value; }
        }

        private string _s_pet = string.Empty;
        /// <summary>
        /// Carried as length-delimited UTF-8 under tag 13 and omitted when empty; this class does
        /// no parsing of its content.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"s_pet", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("s_pet", Order = 13)]
        public string s_pet
        {
            get { return _s_pet; }
            set { _s_pet = value; }
        }
        /// <summary>
        /// Keeps unrecognized tags across a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
