/*
 * Request with one uint head_frame as protobuf field 1 and XML element head_frame, varint-encoded.
 * Fields it does not recognise are held in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgReqSetHeadFrame
namespace clientmsg
{
    //设置玩家头像信息
    [Serializable, XmlType(TypeName="msgReqSetHeadFrame"), ProtoContract(Name=@"msgReqSetHeadFrame")]
    public partial class msgReqSetHeadFrame : IExtensible
    {
        private uint _head_frame = default(uint);
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// 0 is the default, so a head_frame of 0 is omitted when sending and an absent field reads
        /// back as 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlElement("head_frame", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"head_frame", DataFormat = DataFormat.TwosComplement)]
        public uint head_frame
        {
            get { return _head_frame; }
            set { _head_frame = value; }
        }
    }

}
