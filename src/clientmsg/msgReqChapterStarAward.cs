/*
 * Request carrying one uint index as protobuf field 1 and XML element index, varint-encoded.
 * Unknown fields are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgReqChapterStarAward
namespace clientmsg
{
    //	请求领取章节星级奖励
    [Serializable, XmlType(TypeName="msgReqChapterStarAward"), ProtoContract(Name=@"msgReqChapterStarAward")]
    public partial class msgReqChapterStarAward : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        //	星级奖励表格索引
        private uint _index = default(uint);
        /// <summary>
        /// An index of 0 is the default, so it is not sent and an absent field decodes as 0. A
        /// table index of 0 therefore looks the same on the wire as an unset one.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("index", Order=1)]
        public uint index
        {
            get { return _index; }
            set { _index = value; }
        }
    }

}
