/*
 * Carries a 64-bit guild id plus apply and guild level values. guildID is ulong while the two
 * levels are uint, and all three use varint encoding.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckGuildApplyLv")]
	public class msgAckGuildApplyLv : IExtensible
	{
		[ProtoMember(1, Name = "guildID", DataFormat = DataFormat.TwosComplement)] public ulong guildID { get; set; }
		[ProtoMember(2, Name = "applyLv", DataFormat = DataFormat.TwosComplement)] public uint applyLv { get; set; }
		[ProtoMember(3, Name = "guildLv", DataFormat = DataFormat.TwosComplement)] public uint guildLv { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
