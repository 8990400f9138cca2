/*
 * Protobuf contract without declared fields; anything received is kept only in the extension
 * object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "RoleEquipInfo")]
	public class RoleEquipInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
