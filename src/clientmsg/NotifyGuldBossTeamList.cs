/*
 * Carries a list of GuildBossTeam entries as repeated protobuf field 1, also written by
 * XmlSerializer as lst_team elements. Fields it does not recognise are kept in extensionObject and
 * written out again on re-serialization.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

// NotifyGuldBossTeamList
namespace clientmsg
{
    //返回队伍信息
    [Serializable, XmlType(TypeName="NotifyGuldBossTeamList"), ProtoContract(Name=@"NotifyGuldBossTeamList")]
    public partial class NotifyGuldBossTeamList : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Starts empty, so a message with no teams decodes to an empty list rather than null.
        /// </summary>
        private List<GuildBossTeam> _lst_team = new List<GuildBossTeam>();
        [ProtoMember(1, Name=@"lst_team", DataFormat = DataFormat.Default)]
        [XmlElement("lst_team", Order=1)]
        public List<GuildBossTeam> lst_team
        {
            get { return _lst_team; }
            set { _lst_team = value; }
        }
    }

}
