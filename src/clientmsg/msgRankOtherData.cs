/*
 * Single-field message that writes a CharacterOrder value as its integer under tag 1, with the
 * usual extension store for undeclared fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRankOtherData")]
	public class msgRankOtherData : IExtensible
	{
		[ProtoMember(1, Name = "rank_type", DataFormat = DataFormat.TwosComplement)] public CharacterOrder rank_type { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
