/*
 * Team-creation request carrying a team_name string as field 1 and a nested toUserPVPFightData
 * message as field 2. Both are optional: an empty name and a null userdata are not written. On
 * reading, absent fields come back as an empty string and null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgReqCreateGuildBossTeam
namespace clientmsg
{
    //创建队伍
    [Serializable, XmlType(TypeName="msgReqCreateGuildBossTeam"), ProtoContract(Name=@"msgReqCreateGuildBossTeam")]
    public partial class msgReqCreateGuildBossTeam : IExtensible
    {
        /// <summary>
        /// Stays null unless the sender sets it, so a receiver has to handle its absence.
        /// </summary>
        private toUserPVPFightData _userdata = null;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Comes before userdata in both the protobuf numbering and the XML element order.
        /// </summary>
        private string _team_name = string.Empty;
        [ProtoMember(1, IsRequired = false, Name=@"team_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlElement("team_name", Order=1)]
        public string team_name
        {
            get { return _team_name; }
            set { _team_name = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"userdata", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("userdata", Order=2)]
        public toUserPVPFightData userdata
        {
            get { return _userdata; }
            set { _userdata = value; }
        }
    }

}
