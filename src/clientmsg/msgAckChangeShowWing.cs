/*
 * Has no fields of its own, so only the message type carries meaning. Any fields received are kept
 * in extensionObject and emitted again when it is serialized.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgAckChangeShowWing
namespace clientmsg
{
    //切换显示的翅膀
    [Serializable, XmlType(TypeName="msgAckChangeShowWing"), ProtoContract(Name=@"msgAckChangeShowWing")]
    public partial class msgAckChangeShowWing : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
