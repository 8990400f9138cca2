/*
 * Protobuf row for one user's guild boss fight result: user_id, harm, cure, hurt and dkp. Each is
 * an unsigned varint under tags 1 to 5.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleGuildBossFightResult")]
	public class SingleGuildBossFightResult : IExtensible
	{
		[ProtoMember(1, Name = "user_id", DataFormat = DataFormat.TwosComplement)] public uint user_id { get; set; }
		[ProtoMember(2, Name = "harm", DataFormat = DataFormat.TwosComplement)] public uint harm { get; set; }
		[ProtoMember(3, Name = "cure", DataFormat = DataFormat.TwosComplement)] public uint cure { get; set; }
		[ProtoMember(4, Name = "hurt", DataFormat = DataFormat.TwosComplement)] public uint hurt { get; set; }
		[ProtoMember(5, Name = "dkp", DataFormat = DataFormat.TwosComplement)] public uint dkp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
