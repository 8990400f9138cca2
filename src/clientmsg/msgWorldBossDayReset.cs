/*
 * Field-less protobuf-net contract whose type alone carries the meaning; any unknown fields
 * received are kept as extensions.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgWorldBossDayReset")]
	public class msgWorldBossDayReset : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
