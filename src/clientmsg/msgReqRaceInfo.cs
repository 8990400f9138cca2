/*
 * Carries one yesterday flag under tag 1, encoded as a 0 or 1 varint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqRaceInfo")]
	public class msgReqRaceInfo : IExtensible
	{
		[ProtoMember(1, Name = "yesterday", DataFormat = DataFormat.Default)] public bool yesterday { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
