/*
 * Protobuf-net contract with a single bool field, crazy, at tag 1, plus the extension object that
 * keeps unknown fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgWorldBossFight")]
	public class msgWorldBossFight : IExtensible
	{
		[ProtoMember(1, Name = "crazy", DataFormat = DataFormat.Default)] public bool crazy { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
