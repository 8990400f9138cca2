/*
 * Defines two protobuf-net messages that XmlSerializer can also write. GuildBoss ties an ectype_id
 * to a list of SingleGuildBossMonsterInfo entries and two lists of chapter ids. GuildBossTeam ties
 * a leader and team id to a list of toUserPVPFightData entries, a creation time and a name.
 * Neither type checks its contents; every id and record is kept as sent. Scalars equal to their
 * default are omitted, so a zero id and an unset field look the same on the wire.
 */
using System;
using System.Collections.Generic;

namespace clientmsg
{
    [global::ProtoBuf.ProtoContract(Name=@"GuildBoss")]
    [global::System.Xml.Serialization.XmlType(TypeName="GuildBoss")]
    [global::System.Serializable]
    public class GuildBoss : global::ProtoBuf.IExtensible
    {
        public GuildBoss() {}
        
        private uint _ectype_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("ectype_id", Order = 1)]
        public uint ectype_id
        {
            get { return _ectype_id; }
            set { _ectype_id = value; }
        }
        /// <summary>
        /// Starts empty and stays non-null unless the setter is given null. Each nested
        /// SingleGuildBossMonsterInfo read from the wire is added here.
        /// </summary>
        private global::System.Collections.Generic.List<SingleGuildBossMonsterInfo> _lst_monster_info = new global::System.Collections.Generic.List<SingleGuildBossMonsterInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"lst_monster_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("lst_monster_info", Order = 2)]
        public global::System.Collections.Generic.List<SingleGuildBossMonsterInfo> lst_monster_info
        {
            get { return _lst_monster_info; }
            set { _lst_monster_info = value; }
        }
        
        /// <summary>
        /// Not marked packed, so each id is written as its own tagged varint. For example, three
        /// ids under 128 take six bytes: one tag byte and one value byte each.
        /// </summary>
        private global::System.Collections.Generic.List<uint> _kill_chapter_id = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name=@"kill_chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement("kill_chapter_id", Order = 3)]
        public global::System.Collections.Generic.List<uint> kill_chapter_id
        {
            get { return _kill_chapter_id; }
            set { _kill_chapter_id = value; }
        }
        
        /// <summary>
        /// Same encoding as kill_chapter_id, under tag 4. The two lists are independent, and this
        /// class does not keep them the same length or order.
        /// </summary>
        private global::System.Collections.Generic.List<uint> _chapter_id_record = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(4, Name=@"chapter_id_record", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement("chapter_id_record", Order = 4)]
        public global::System.Collections.Generic.List<uint> chapter_id_record
        {
            get { return _chapter_id_record; }
            set { _chapter_id_record = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"GuildBossTeam")]
    [global::System.Xml.Serialization.XmlType(TypeName="GuildBossTeam")]
    [global::System.Serializable]
    public class GuildBossTeam : global::ProtoBuf.IExtensible
    {
        public GuildBossTeam() {}
        
        private uint _leader_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("leader_id", Order = 1)]
        public uint leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }
        /// <summary>
        /// Each toUserPVPFightData is written as a length-prefixed nested message under tag 2.
        /// Entries read from the wire are appended to this list, which starts empty.
        /// </summary>
        private global::System.Collections.Generic.List<clientmsg.toUserPVPFightData> _userdata = new global::System.Collections.Generic.List<clientmsg.toUserPVPFightData>();
        [global::ProtoBuf.ProtoMember(2, Name=@"userdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("userdata", Order = 2)]
        public global::System.Collections.Generic.List<clientmsg.toUserPVPFightData> userdata
        {
            get { return _userdata; }
            set { _userdata = value; }
        }
        
        /// <summary>
        /// A 64-bit varint: any value up to 2^64-1 fits, taking up to ten bytes. A value of 0 is
        /// the default and is not written.
        /// </summary>
        private ulong _createTime = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("createTime", Order = 3)]
        public ulong createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// Starts as an empty string equal to DefaultValue, so a team without a name writes nothing
        /// for tag 4.
        /// </summary>
        private string _team_name = System.String.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"team_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlElement("team_name", Order = 4)]
        public string team_name
        {
            get { return _team_name; }
            set { _team_name = value; }
        }
        /// <summary>
        /// Tag 5 is separate from leader_id. A team with team_id 0 is written without tag 5 and
        /// cannot be told apart from one whose id was never set.
        /// </summary>
        private uint _team_id = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("team_id", Order = 5)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
