/*
 * Protobuf contract that declares no fields; any fields received are kept only in the extension
 * object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "JJCOnlineNotice")]
	public class JJCOnlineNotice : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
