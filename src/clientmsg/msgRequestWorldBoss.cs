/*
 * Has no fields, so it serializes to an empty body plus any extension data it holds.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRequestWorldBoss")]
	public class msgRequestWorldBoss : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
