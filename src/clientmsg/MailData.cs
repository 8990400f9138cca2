/*
 * Carries one mail as a protobuf-net message with XmlSerializer attributes. It holds text,
 * attached DropItemInfo and ResTypeData lists, an id, a type, isdelete and isread values stored as
 * uint, a sender name and a 64-bit time. Scalars left at their default are not written. The two
 * lists are repeated fields that decoding fills by appending. Unknown tags are kept in the
 * extension store for re-sending.
 */
using System.Collections.Generic;

namespace clientmsg
{
    [global::ProtoBuf.ProtoContract(Name = @"MailData")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"MailData")]
    public class MailData : global::ProtoBuf.IExtensible
    {
        public MailData() { }

        private string _str_content = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"str_content", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("str_content", Order = 1)]
        public string str_content
        {
            get { return _str_content; }
            set { _str_content = value; }
        }

        /// <summary>
        /// Tag 2 repeated field with no DefaultValue. Each element goes out as its own
        /// length-delimited tag-2 record in list order, and decoding appends each record to the
        /// existing list.
        /// </summary>
        private global::System.Collections.Generic.List<DropItemInfo> _drop = new global::System.Collections.Generic.List<DropItemInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("drop", Order = 2)]
        public global::System.Collections.Generic.List<clientmsg.DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }

        private uint _mail_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("mail_id", Order = 3)]
        public uint mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }

        private enumMailType _type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(enumMailType.ENUM_MAILTYPE_NONE)]
        [global::System.Xml.Serialization.XmlElement("type", Order = 4)]
        public enumMailType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// isdelete and isread are uint rather than bool, so any value is carried. A 0 matches the
        /// DefaultValue and is omitted, while a 1 costs two bytes: tag 0x28 (0x30 for isread) then
        /// 0x01.
        /// </summary>
        private uint _isdelete;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isdelete", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("isdelete", Order = 5)]
        public uint isdelete
        {
            get { return _isdelete; }
            set { _isdelete = value; }
        }

        private uint _isread;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isread", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("isread", Order = 6)]
        public uint isread
        {
            get { return _isread; }
            set { _isread = value; }
        }

        /// <summary>
        /// Tag 7 list of ResTypeData, encoded like drop: one tag-7 record per element, and nothing
        /// written when the list is empty.
        /// </summary>
        private global::System.Collections.Generic.List<ResTypeData> _resources = new global::System.Collections.Generic.List<ResTypeData>();
        [global::ProtoBuf.ProtoMember(7, Name = @"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("resources", Order = 7)]
        public global::System.Collections.Generic.List<clientmsg.ResTypeData> resources
        {
            get { return _resources; }
            set { _resources = value; }
        }

        private string _send_mail_name = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"send_mail_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("send_mail_name", Order = 8)]
        public string send_mail_name
        {
            get { return _send_mail_name; }
            set { _send_mail_name = value; }
        }

        /// <summary>
        /// 64-bit value written as a varint, so large values take up to ten bytes. A 0 is omitted,
        /// and a mail without tag 9 reads back 0.
        /// </summary>
        private ulong _mail_time;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"mail_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("mail_time", Order = 9)]
        public ulong mail_time
        {
            get { return _mail_time; }
            set { _mail_time = value; }
        }
        /// <summary>
        /// Stores tags unknown to this class so they survive a decode and re-encode round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
