/*
 * Field-less message whose only state is the extension store, so its body serializes as empty.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqGuildBossTeamNum")]
	public class msgReqGuildBossTeamNum : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
