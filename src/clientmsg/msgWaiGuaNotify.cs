/*
 * Protobuf-net contract with no fields, so its type alone is the message; any received fields
 * become extensions.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgWaiGuaNotify")]
	public class msgWaiGuaNotify : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
