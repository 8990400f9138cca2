/*
 * Request naming the wanted ranking type as an EOrderType in protobuf field 1 and XML element
 * eOrderType. Unknown fields are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgReqOrderInfo
namespace clientmsg
{
    //	请求排行榜信息
    [Serializable, XmlType(TypeName="msgReqOrderInfo"), ProtoContract(Name=@"msgReqOrderInfo")]
    public partial class msgReqOrderInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// eOrderType_Power is the default, so a request for that type sends no field 1, and a
        /// receiver reading an empty request gets eOrderType_Power.
        /// </summary>
        private EOrderType _eOrderType = EOrderType.eOrderType_Power;
        [ProtoMember(1, IsRequired = false, Name=@"eOrderType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(EOrderType.eOrderType_Power)]
        [XmlElement("eOrderType", Order=1)]
        public EOrderType eOrderType
        {
            get { return _eOrderType; }
            set { _eOrderType = value; }
        }
    }

}
