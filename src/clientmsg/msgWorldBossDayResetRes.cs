/*
 * Field-less protobuf-net contract, sent or matched by type alone; fields it does not define are
 * kept in the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgWorldBossDayResetRes")]
	public class msgWorldBossDayResetRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
