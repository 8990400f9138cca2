/*
 * Reply holding one uint index as protobuf field 1 and XML element index. It uses the same number,
 * name and encoding as the field in msgReqChapterStarAward. Unknown fields go to extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckChapterStarAward
namespace clientmsg
{
    //	请求领取章节星级奖励
    [Serializable, XmlType(TypeName="msgAckChapterStarAward"), ProtoContract(Name=@"msgAckChapterStarAward")]
    public partial class msgAckChapterStarAward : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        private uint _index = default(uint);
        /// <summary>
        /// An index of 0 equals the default, so it is not written and an absent field reads back as
        /// 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlElement("index", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index; }
            set { _index = value; }
        }
    }

}
