/*
 * Wraps a single level value under field 1 as an unsigned varint. The extension object keeps any
 * extra fields received with it.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckSetGuildApplyLv")]
	public class msgAckSetGuildApplyLv : IExtensible
	{
		[ProtoMember(1, Name = "lv", DataFormat = DataFormat.TwosComplement)] public uint lv { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
