/*
 * Field-less request whose meaning lies only in its type. Fields it does not recognise are
 * retained in extensionObject and emitted on re-serialization.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgReqGuildImpeach
namespace clientmsg
{
    //副军团长弹劾军团长
    [Serializable, XmlType(TypeName="msgReqGuildImpeach"), ProtoContract(Name=@"msgReqGuildImpeach")]
    public partial class msgReqGuildImpeach : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
