/*
 * Notification wrapping one nested GuildImpeachForVice message as protobuf field 1 and XML element
 * impeach_for_vice. Fields it does not recognise are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgNotifyGuildImpeach
namespace clientmsg
{
    //通知弹劾的结果
    [Serializable, XmlType(TypeName="msgNotifyGuildImpeach"), ProtoContract(Name=@"msgNotifyGuildImpeach")]
    public partial class msgNotifyGuildImpeach : IExtensible
    {
        private GuildImpeachForVice _impeach_for_vice = null;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Null by default. When field 1 is absent the property stays null, so handlers need a null
        /// check before reading it.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("impeach_for_vice", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"impeach_for_vice", DataFormat = DataFormat.Default)]
        public GuildImpeachForVice impeach_for_vice
        {
            get { return _impeach_for_vice; }
            set { _impeach_for_vice = value; }
        }
    }

}
