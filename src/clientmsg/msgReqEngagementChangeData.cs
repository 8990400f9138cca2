/*
 * Has no declared fields, so its body is empty. The only state it holds is the extension store for
 * unrecognised fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqEngagementChangeData")]
	public class msgReqEngagementChangeData : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
