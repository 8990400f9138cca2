/*
 * Ranking reply: field 1 gives the EOrderType, and fields 2 and 3 are repeated lists of player and
 * guild brief entries. Both lists start empty and either may stay empty on the wire. Nothing in
 * this class links the order type to which list is filled. Unknown fields are preserved in
 * extensionObject.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

// msgAckOrderInfo
namespace clientmsg
{
    //	返回排行榜信息
    [Serializable, XmlType(TypeName="msgAckOrderInfo"), ProtoContract(Name=@"msgAckOrderInfo")]
    public partial class msgAckOrderInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// eOrderType_Power is the default, so a reply of that type omits field 1 and an absent
        /// field reads back as eOrderType_Power.
        /// </summary>
        private EOrderType _eOrderType = EOrderType.eOrderType_Power;
        [DefaultValue(EOrderType.eOrderType_Power)]
        [XmlElement("eOrderType", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"eOrderType", DataFormat = DataFormat.TwosComplement)]
        public EOrderType eOrderType
        {
            get { return _eOrderType; }
            set { _eOrderType = value; }
        }

        /// <summary>
        /// An empty list writes nothing and reads back as an empty list, not null; guild_show
        /// behaves the same way as field 3.
        /// </summary>
        private List<PlayerOrderBriefInfoForShow> _player_show = new List<PlayerOrderBriefInfoForShow>();
        [XmlElement("player_show", Order=2)]
        [ProtoMember(2, Name=@"player_show", DataFormat = DataFormat.Default)]
        public List<PlayerOrderBriefInfoForShow> player_show
        {
            get { return _player_show; }
            set { _player_show = value; }
        }

        private List<GuildOrderBriefInfoForShow> _guild_show = new List<GuildOrderBriefInfoForShow>();
        [XmlElement("guild_show", Order=3)]
        [ProtoMember(3, Name=@"guild_show", DataFormat = DataFormat.Default)]
        public List<GuildOrderBriefInfoForShow> guild_show
        {
            get { return _guild_show; }
            set { _guild_show = value; }
        }
    }

}
