/*
 * Wraps one ectype id under field 1 as an unsigned varint. msgFightRequestRes uses the same
 * layout, so both encode the same bytes for one id.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgFightRequest")]
	public class msgFightRequest : IExtensible
	{
		[ProtoMember(1, Name = "ectype_id", DataFormat = DataFormat.TwosComplement)] public uint ectype_id { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
