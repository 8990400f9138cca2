/*
 * Field-less message whose encoding is empty except for unknown fields kept in the extension
 * store.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqChallengeSubtype")]
	public class msgReqChallengeSubtype : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
