/*
 * Request with one raceIndex, an unsigned varint under tag 1. The class makes no range check and
 * accepts any uint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqBetRace")]
	public class msgReqBetRace : IExtensible
	{
		[ProtoMember(1, Name = "raceIndex", DataFormat = DataFormat.TwosComplement)] public uint raceIndex { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
