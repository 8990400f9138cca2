/*
 * Carries one content string, length-prefixed under tag 1. A null value is not written, and the
 * class places no limit on its length.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqHorn")]
	public class msgReqHorn : IExtensible
	{
		[ProtoMember(1, Name = "content", DataFormat = DataFormat.Default)] public string content { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
