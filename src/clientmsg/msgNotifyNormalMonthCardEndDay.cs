/*
 * Sends end_day as a 64-bit unsigned varint under tag 1. Because the property is a ulong, values
 * wider than 32 bits pass through without narrowing.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyNormalMonthCardEndDay")]
	public class msgNotifyNormalMonthCardEndDay : IExtensible
	{
		[ProtoMember(1, Name = "end_day", DataFormat = DataFormat.TwosComplement)] public ulong end_day { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
