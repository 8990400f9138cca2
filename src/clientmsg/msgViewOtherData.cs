/*
 * Protobuf-net contract of three fields: a CharacterOrder enum at tag 1, a name string at tag 2
 * and a uint charid at tag 3, with the numbers written as plain varints. Unknown fields are kept
 * in the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgViewOtherData")]
	public class msgViewOtherData : IExtensible
	{
		[ProtoMember(1, Name = "rank_type", DataFormat = DataFormat.TwosComplement)] public CharacterOrder rank_type { get; set; }
		[ProtoMember(2, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(3, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
