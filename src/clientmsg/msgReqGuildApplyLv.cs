/*
 * Holds a 64-bit guildID as an unsigned varint under tag 1, so ids beyond the 32-bit range are
 * carried intact.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqGuildApplyLv")]
	public class msgReqGuildApplyLv : IExtensible
	{
		[ProtoMember(1, Name = "guildID", DataFormat = DataFormat.TwosComplement)] public ulong guildID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
