/*
 * Carries ban_time_remain as an unsigned varint under tag 1. The value is stored exactly as
 * received, with no checks or unit conversion in this class.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyBan")]
	public class msgNotifyBan : IExtensible
	{
		[ProtoMember(1, Name = "ban_time_remain", DataFormat = DataFormat.TwosComplement)] public uint ban_time_remain { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
