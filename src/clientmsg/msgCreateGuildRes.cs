/*
 * Has no declared fields, so it encodes to nothing unless unknown fields were kept from an earlier
 * read.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgCreateGuildRes")]
	public class msgCreateGuildRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
