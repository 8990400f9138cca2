/*
 * Reply to a code-award claim. Protobuf fields 1 to 4, mirrored as XML elements in the same order,
 * carry a result enum, the code string, an award group index and a DropItemInfo list. Optional
 * scalars equal to their defaults are not written, and drop is a repeated field. Unknown incoming
 * fields are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// msgAckCodeAward
namespace clientmsg
{
    //祝福码领取奖励
    [Serializable, XmlType(TypeName="msgAckCodeAward"), ProtoContract(Name=@"msgAckCodeAward")]
    public partial class msgAckCodeAward : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        // 领取结果
        private ECodeAwardResult _result = ECodeAwardResult.eResult_Error_Invalid;
        /// <summary>
        /// With eResult_Error_Invalid as the declared default, a reply whose result field is absent
        /// decodes to eResult_Error_Invalid. A result holding that value is not written.
        /// </summary>
        [DefaultValue(ECodeAwardResult.eResult_Error_Invalid)]
        [XmlElement("result", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public ECodeAwardResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        // 领取的祝福码
        private string _code = string.Empty;
        /// <summary>
        /// An empty code is omitted from the wire and reads back as an empty string rather than
        /// null.
        /// </summary>
        [DefaultValue("")]
        [XmlElement("code", Order=2)]
        [ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = DataFormat.Default)]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        // 奖励组索引
        private uint _award_index = default(uint);
        [DefaultValue(default(uint))]
        [XmlElement("award_index", Order=3)]
        [ProtoMember(3, IsRequired = false, Name=@"award_index", DataFormat = DataFormat.TwosComplement)]
        public uint award_index
        {
            get { return _award_index; }
            set { _award_index = value; }
        }

        // 掉落物品
        private List<DropItemInfo> _drop = new List<DropItemInfo>();
        /// <summary>
        /// Starts empty, so a reply with no drops gives an empty list, not null.
        /// </summary>
        [XmlElement("drop", Order=4)]
        [ProtoMember(4, Name=@"drop", DataFormat = DataFormat.Default)]
        public List<DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }
    }

}
