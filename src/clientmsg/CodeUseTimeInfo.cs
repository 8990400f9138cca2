/*
 * Protobuf contract without declared fields; any incoming fields live only in the extension
 * object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "CodeUseTimeInfo")]
	public class CodeUseTimeInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
