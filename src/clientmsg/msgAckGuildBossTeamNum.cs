/*
 * Wraps one unsigned number under field 1. An omitted num and a num of 0 read back identically as
 * 0.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckGuildBossTeamNum")]
	public class msgAckGuildBossTeamNum : IExtensible
	{
		[ProtoMember(1, Name = "num", DataFormat = DataFormat.TwosComplement)] public uint num { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
