/*
 * Declares no fields, so an instance serializes to zero bytes apart from any extension fields it
 * holds.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqChallengeSelfRank")]
	public class msgReqChallengeSelfRank : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
