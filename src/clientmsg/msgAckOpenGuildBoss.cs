/*
 * Reply carrying one uint chapter_id as protobuf field 1 and XML element chapter_id. It is laid
 * out the same way as the single field of msgReqOpenGuildBoss. Unknown fields received are kept in
 * extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckOpenGuildBoss
namespace clientmsg
{
    //打开团队战界面，同时检测是否重置
    [Serializable, XmlType(TypeName="msgAckOpenGuildBoss"), ProtoContract(Name=@"msgAckOpenGuildBoss")]
    public partial class msgAckOpenGuildBoss : IExtensible
    {
        private uint _chapter_id = default(uint);
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// 0 is the default, so a chapter_id of 0 is not serialized and an absent field reads back
        /// as 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlElement("chapter_id", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = DataFormat.TwosComplement)]
        public uint chapter_id
        {
            get { return _chapter_id; }
            set { _chapter_id = value; }
        }
    }

}
