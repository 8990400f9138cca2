/*
 * Carries one star_time as a 64-bit unsigned varint under tag 1, plus the extension store that
 * preserves undeclared fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgSecretShopNotyfy")]
	public class msgSecretShopNotyfy : IExtensible
	{
		[ProtoMember(1, Name = "star_time", DataFormat = DataFormat.TwosComplement)] public ulong star_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
