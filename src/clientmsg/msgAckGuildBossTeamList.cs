using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgAckGuildBossTeamList
namespace clientmsg
{
    //返回队伍信息
    [Serializable, XmlType(TypeName="msgAckGuildBossTeamList"), ProtoContract(Name=@"msgAckGuildBossTeamList")]
    public partial class msgAckGuildBossTeamList : IExtensible
    {
        /// <summary>
        /// Empty reply; team entries arrive in NotifyGuldBossTeamList.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
