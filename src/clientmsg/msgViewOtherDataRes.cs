/*
 * Protobuf-net contract wrapping one toUserPVPFightData message at tag 1, which stays null when
 * the field is absent; unknown fields go to the extension object.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgViewOtherDataRes")]
	public class msgViewOtherDataRes : IExtensible
	{
		[ProtoMember(1, Name = "user_data", DataFormat = DataFormat.Default)] public toUserPVPFightData user_data { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
