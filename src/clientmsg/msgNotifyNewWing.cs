/*
 * Notification wrapping one nested Wing message as protobuf field 1 and XML element wing. Any
 * unrecognised fields go to extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgNotifyNewWing
namespace clientmsg
{
    //获得新翅膀的通知
    [Serializable, XmlType(TypeName="msgNotifyNewWing"), ProtoContract(Name=@"msgNotifyNewWing")]
    public partial class msgNotifyNewWing : IExtensible
    {
        private Wing _wing = null;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A null wing is not written, and a message lacking field 1 leaves wing null, so callers
        /// must check it before use.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("wing", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"wing", DataFormat = DataFormat.Default)]
        public Wing wing
        {
            get { return _wing; }
            set { _wing = value; }
        }
    }

}
