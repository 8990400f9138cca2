/*
 * Notification wrapping one nested GuildBoss message as protobuf field 1 and XML element
 * guild_boss. Fields it does not recognise are kept in extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgNotifyGuildBossInfo
namespace clientmsg
{
    //通知队伍信息
    [Serializable, XmlType(TypeName="msgNotifyGuildBossInfo"), ProtoContract(Name=@"msgNotifyGuildBossInfo")]
    public partial class msgNotifyGuildBossInfo : IExtensible
    {
        private GuildBoss _guild_boss = null;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// The default is null, so a null guild_boss writes nothing. A message without field 1
        /// leaves the property null, so readers must check for null before using it.
        /// </summary>
        [XmlElement("guild_boss", Order=1)]
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"guild_boss", DataFormat = DataFormat.Default)]
        public GuildBoss guild_boss
        {
            get { return _guild_boss; }
            set { _guild_boss = value; }
        }
    }

}
