/*
 * Notification holding a DropItemInfo list as repeated field 1, the same item type used by drop in
 * msgAckCodeAward. Unknown fields are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

// msgNotifyOpenBox
namespace clientmsg
{
    //开宝箱
    [Serializable, XmlType(TypeName="msgNotifyOpenBox"), ProtoContract(Name=@"msgNotifyOpenBox")]
    public partial class msgNotifyOpenBox : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Starts empty, so a notice with no items decodes to an empty list rather than null.
        /// </summary>
        private List<DropItemInfo> _drop = new List<DropItemInfo>();
        [XmlElement("drop", Order=1)]
        [ProtoMember(1, Name=@"drop", DataFormat = DataFormat.Default)]
        public List<DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }
    }

}
