/*
 * Reply to an impeach request, carrying one nested EResult code as protobuf field 1. Unlike
 * msgAckCreateGuildBossTeam.Result, EResult numbers from 1. ER_Succ is 1 and is the default, so a
 * success reply omits the field and an absent field reads as ER_Succ. Failure codes run from 2 to
 * 6.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckGuildImpeach
namespace clientmsg
{
    //副军团长弹劾军团长(返回)
    [Serializable, XmlType(TypeName="msgAckGuildImpeach"), ProtoContract(Name=@"msgAckGuildImpeach")]
    public partial class msgAckGuildImpeach : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A fresh instance reports ER_Succ until a failure value is set.
        /// </summary>
        private msgAckGuildImpeach.EResult _result = msgAckGuildImpeach.EResult.ER_Succ;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(msgAckGuildImpeach.EResult.ER_Succ)]
        [XmlElement("result", Order=1)]
        public msgAckGuildImpeach.EResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// No member has the value 0, so default(EResult) matches no named value. The field
        /// initializer above sets ER_Succ explicitly instead of relying on the zero default.
        /// </summary>
        [XmlType(TypeName="EResult")]
        [ProtoContract(Name=@"EResult")]
        public enum EResult
        {
            [ProtoEnum(Name = @"ER_Succ", Value = 1)]
            [XmlEnum("ER_Succ")]
            ER_Succ = 1,
            [ProtoEnum(Name = @"ER_Fail_NoGuild", Value = 2)]
            [XmlEnum("ER_Fail_NoGuild")]
            ER_Fail_NoGuild = 2,
            [ProtoEnum(Name = @"ER_Fail_NotVice", Value = 3)]
            [XmlEnum("ER_Fail_NotVice")]
            ER_Fail_NotVice = 3,
            [ProtoEnum(Name = @"ER_Fail_AlreadyImpeach", Value = 4)]
            [XmlEnum("ER_Fail_AlreadyImpeach")]
            ER_Fail_AlreadyImpeach = 4,
            [ProtoEnum(Name = @"ER_Fail_TimeLimit", Value = 5)]
            [XmlEnum("ER_Fail_TimeLimit")]
            ER_Fail_TimeLimit = 5,
            [ProtoEnum(Name = @"ER_Fail_PresidentOnline", Value = 6)]
            [XmlEnum("ER_Fail_PresidentOnline")]
            ER_Fail_PresidentOnline = 6,
        }
    }

}
