/*
 * Request with no fields of its own, so only the message type carries meaning. Any unrecognised
 * fields received are stored in extensionObject and re-emitted on serialization.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

// msgReqAdvanceMonthCardAward
namespace clientmsg
{
    [Serializable, XmlType(TypeName="msgReqAdvanceMonthCardAward"), ProtoContract(Name=@"msgReqAdvanceMonthCardAward")]
    public partial class msgReqAdvanceMonthCardAward : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

}
