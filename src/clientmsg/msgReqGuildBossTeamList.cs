/*
 * Has no fields, so sending it is the entire request. Unknown fields received are kept in
 * extensionObject and written again if it is re-serialized.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgReqGuildBossTeamList
namespace clientmsg
{
    //请求队伍信息
    [Serializable, XmlType(TypeName="msgReqGuildBossTeamList"), ProtoContract(Name=@"msgReqGuildBossTeamList")]
    public partial class msgReqGuildBossTeamList : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
