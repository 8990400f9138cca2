/*
 * Notification carrying a list of uint head frame values as repeated protobuf field 1, each entry
 * varint-encoded. Unknown fields are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

// msgNotifyNewHeadFrame
namespace clientmsg
{
    //获取新的头像信息
    [Serializable, XmlType(TypeName="msgNotifyNewHeadFrame"), ProtoContract(Name=@"msgNotifyNewHeadFrame")]
    public partial class msgNotifyNewHeadFrame : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Starts empty, so a notification with no values gives an empty list, not null. Entries
        /// keep their wire order and duplicates are kept as sent.
        /// </summary>
        private List<uint> _new_head_frame = new List<uint>();
        [ProtoMember(1, Name=@"new_head_frame", DataFormat = DataFormat.TwosComplement)]
        [XmlElement("new_head_frame", Order=1)]
        public List<uint> new_head_frame
        {
            get { return _new_head_frame; }
            set { _new_head_frame = value; }
        }
    }

}
