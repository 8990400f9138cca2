/*
 * Protobuf contract that declares no fields; any fields that arrive are kept only in its extension
 * object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeUserData")]
	public class ChallengeUserData : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
