/*
 * Carries one name string, length-prefixed under tag 1. A null name is not written, so the
 * receiver sees the field as absent and keeps null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyRefuseFriend")]
	public class msgNotifyRefuseFriend : IExtensible
	{
		[ProtoMember(1, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
