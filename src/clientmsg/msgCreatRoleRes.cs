/*
 * Declares no fields; only unknown fields kept from a read give it any encoded content.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgCreatRoleRes")]
	public class msgCreatRoleRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
