/*
 * Has no declared fields, so it serializes to no bytes unless it holds unknown fields kept from an
 * earlier read.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckSendHttps")]
	public class msgAckSendHttps : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
