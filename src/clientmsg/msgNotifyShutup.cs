/*
 * Holds shutup_time as a 64-bit unsigned varint under tag 1, plus the extension store for fields
 * the class does not define.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyShutup")]
	public class msgNotifyShutup : IExtensible
	{
		[ProtoMember(1, Name = "shutup_time", DataFormat = DataFormat.TwosComplement)] public ulong shutup_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
