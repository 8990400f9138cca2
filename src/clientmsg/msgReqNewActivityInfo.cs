/*
 * Declares no fields, so its encoding is empty apart from any unknown fields it keeps.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqNewActivityInfo")]
	public class msgReqNewActivityInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
