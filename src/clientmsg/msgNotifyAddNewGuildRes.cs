/*
 * Wraps one GuildRequestData as a nested message under tag 1. Any incoming fields this class does
 * not declare are kept in the extension store and written back out.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyAddNewGuildRes")]
	public class msgNotifyAddNewGuildRes : IExtensible
	{
		[ProtoMember(1, Name = "data", DataFormat = DataFormat.Default)] public GuildRequestData data { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
