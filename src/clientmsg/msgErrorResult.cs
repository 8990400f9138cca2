/*
 * Carries one enumErrorResult value under field 1, written as a varint of the enum's integer
 * value. An absent field leaves it at 0.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgErrorResult")]
	public class msgErrorResult : IExtensible
	{
		[ProtoMember(1, Name = "results", DataFormat = DataFormat.TwosComplement)] public enumErrorResult results { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
