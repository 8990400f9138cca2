/*
 * Carries no fields, so the message type alone is the content. Fields it does not know are held in
 * extensionObject and written back out when serialized.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgReqChangeShowWing
namespace clientmsg
{
    //切换显示的翅膀
    [Serializable, XmlType(TypeName="msgReqChangeShowWing"), ProtoContract(Name=@"msgReqChangeShowWing")]
    public partial class msgReqChangeShowWing : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
