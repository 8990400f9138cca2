/*
 * Request carrying the code string as length-prefixed protobuf field 1 and XML element code.
 * Unrecognised fields go to extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgReqCodeAward
namespace clientmsg
{
    //祝福码领取奖励
    [Serializable, XmlType(TypeName="msgReqCodeAward"), ProtoContract(Name=@"msgReqCodeAward")]
    public partial class msgReqCodeAward : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        // 祝福码
        private string _code = string.Empty;
        /// <summary>
        /// An empty string is the default, so an empty code is left off the wire and the receiver
        /// reads it back as an empty string, not null.
        /// </summary>
        [DefaultValue("")]
        [XmlElement("code", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
    }
}
