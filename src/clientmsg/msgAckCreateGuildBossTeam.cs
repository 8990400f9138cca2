/*
 * Reply to a team-creation request: field 1 is the nested Result code and field 2 the team_id,
 * both varint-encoded. Result_Succ is 0 and is the default, so a successful reply omits field 1. A
 * receiver reading an empty message sees success with team_id 0. The three failure codes are the
 * only non-zero values defined.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

// msgAckCreateGuildBossTeam
namespace clientmsg
{
    //创建队伍
    [Serializable, XmlType(TypeName="msgAckCreateGuildBossTeam"), ProtoContract(Name=@"msgAckCreateGuildBossTeam")]
    public partial class msgAckCreateGuildBossTeam : IExtensible
    {
        /// <summary>
        /// Backing field for team_id, left at 0 until set.
        /// </summary>
        private uint _team_id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Defaults to Result_Succ, so a new instance reports success until a failure code is
        /// assigned.
        /// </summary>
        private msgAckCreateGuildBossTeam.Result _result = msgAckCreateGuildBossTeam.Result.Result_Succ;
        [XmlElement("result", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(msgAckCreateGuildBossTeam.Result.Result_Succ)]
        public msgAckCreateGuildBossTeam.Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoMember(2, IsRequired = false, Name=@"team_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlElement("team_id", Order=2)]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }

        /// <summary>
        /// Wire values run from 0 to 3, and the ProtoEnum and XmlEnum names equal the member names.
        /// The numbers must match what the peer sends, because only the number travels in protobuf.
        /// </summary>
        [XmlType(TypeName="Result")]
        [ProtoContract(Name=@"Result")]
        public enum Result
        {
            [ProtoEnum(Name = @"Result_Succ", Value = 0)]
            [XmlEnum("Result_Succ")]
            Result_Succ = 0,
            [ProtoEnum(Name = @"Result_Fail_NumLimit", Value = 1)]
            [XmlEnum("Result_Fail_NumLimit")]
            Result_Fail_NumLimit = 1,
            [ProtoEnum(Name = @"Result_Fail_TimeLimit", Value = 2)]
            [XmlEnum("Result_Fail_TimeLimit")]
            Result_Fail_TimeLimit = 2,
            [ProtoEnum(Name = @"Result_Fail_AlreayIn", Value = 3)]
            [XmlEnum("Result_Fail_AlreayIn")]
            Result_Fail_AlreayIn = 3,
        }
    }

}
