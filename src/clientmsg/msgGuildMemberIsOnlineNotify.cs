/*
 * Carries a member name and an online flag. An omitted isOnline reads back as false, the same as
 * an explicit false, and an omitted name reads back as null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgGuildMemberIsOnlineNotify")]
	public class msgGuildMemberIsOnlineNotify : IExtensible
	{
		[ProtoMember(1, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(2, Name = "isOnline", DataFormat = DataFormat.Default)] public bool isOnline { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
