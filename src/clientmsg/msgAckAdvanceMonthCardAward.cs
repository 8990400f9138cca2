/*
 * Reply carrying one unsigned 64-bit awardtime as protobuf field 1, varint-encoded, with an XML
 * element of the same name. Fields the receiver does not recognise are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckAdvanceMonthCardAward
namespace clientmsg
{
    [Serializable, XmlType(TypeName="msgAckAdvanceMonthCardAward"), ProtoContract(Name=@"msgAckAdvanceMonthCardAward")]
    public partial class msgAckAdvanceMonthCardAward : IExtensible
    {
        private ulong _awardtime = default(ulong);
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Because the declared default is 0, protobuf-net leaves awardtime off the wire when it is
        /// 0, and a message without the field decodes to 0.
        /// </summary>
        [DefaultValue(default(ulong))]
        [XmlElement("awardtime", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"awardtime", DataFormat = DataFormat.TwosComplement)]
        public ulong awardtime
        {
            get { return _awardtime; }
            set { _awardtime = value; }
        }
    }

}
