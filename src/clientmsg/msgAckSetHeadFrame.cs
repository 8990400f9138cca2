/*
 * Reply with one uint head_frame as protobuf field 1, using the same number, name and encoding as
 * msgReqSetHeadFrame. Unknown fields received are retained in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckSetHeadFrame
namespace clientmsg
{
    //设置玩家头像信息
    [Serializable, XmlType(TypeName="msgAckSetHeadFrame"), ProtoContract(Name=@"msgAckSetHeadFrame")]
    public partial class msgAckSetHeadFrame : IExtensible
    {
        private uint _head_frame = default(uint);
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A head_frame of 0 equals the default, so it is omitted when writing and an absent field
        /// decodes as 0.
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
