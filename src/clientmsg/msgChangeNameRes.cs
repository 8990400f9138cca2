/*
 * Has no declared fields, so an instance with no kept unknown fields encodes to zero bytes.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgChangeNameRes")]
	public class msgChangeNameRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
