/*
 * Has no declared fields, so an instance encodes to an empty body plus any stored extension
 * fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqFunctionalManage")]
	public class msgReqFunctionalManage : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
