/*
 * Describes one entry of a tower ranking as a protobuf-net message with XmlSerializer attributes,
 * tagged 1 to 11. It holds name, rank, level, head, sex, tower layer and time, master job, head
 * frame, camp and vip. Its first five fields match BossRank in name and tag. After that the
 * numbering diverges: tag 7 is tower_time here but headframe there, and camp and vip sit at 10 and
 * 11 instead of 8 and 9. Decoding one message as the other would therefore put values in the wrong
 * members. Default-valued members are skipped on write, and unknown tags go to the extension
 * store.
 */
#pragma warning disable CS1591, CS0612, NS0501, NS0502, NS0618
namespace clientmsg
{

    [global::ProtoBuf.ProtoContract(Name = @"TowerRank")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"TowerRank")]
    public class TowerRank : global::ProtoBuf.IExtensible
    {
        public TowerRank() { }

        private string _char_name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("char_name", Order = 1)]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        private uint _rank;
        /// <summary>
        /// rank 0 is the DefaultValue and is dropped on write, so a reader sees 0 both for an
        /// absent rank and for an explicit zero.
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

        private uint _tower_layer;
        /// <summary>
        /// tower_layer is a plain uint varint under key byte 0x30; a layer of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"tower_layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("tower_layer", Order = 6)]
        public uint tower_layer
        {
            get { return _tower_layer; }
            set { _tower_layer = value; }
        }

        private uint _tower_time;
        /// <summary>
        /// tower_time is a uint, so values from 128 take two or more varint bytes, up to five. A 0
        /// is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"tower_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("tower_time", Order = 7)]
        public uint tower_time
        {
            get { return _tower_time; }
            set { _tower_time = value; }
        }

        private uint _master_job;
        /// <summary>
        /// master_job is a bare uint here, not an enum, so any value passes through as is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"master_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("master_job", Order = 8)]
        public uint master_job
        {
            get { return _master_job; }
            set { _master_job = value; }
        }

        private uint _headframe;
        /// <summary>
        /// Tag 9 here holds headframe, while BossRank uses tag 9 for vip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("headframe", Order = 9)]
        public uint headframe
        {
            get { return _headframe; }
            set { _headframe = value; }
        }

        private enumCampType _camp;
        /// <summary>
        /// camp is written as its enum integer under key byte 0x50 (10 &lt;&lt; 3).
        /// ENUM_CAMPTYPE_NONE is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE)]
        [global::System.Xml.Serialization.XmlElement("camp", Order = 10)]
        public enumCampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private uint _vip;
        /// <summary>
        /// vip goes under tag 11, key byte 0x58; 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("vip", Order = 11)]
        public uint vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        /// <summary>
        /// Unknown-tag store, created on demand through GetExtensionObject when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, NS0501, NS0502, NS0618
