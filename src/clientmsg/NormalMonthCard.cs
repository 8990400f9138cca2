/*
 * Protobuf message with two unsigned 64-bit fields, last_get_award_time and end_day, sent as
 * varints under tags 1 and 2.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "NormalMonthCard")]
	public class NormalMonthCard : IExtensible
	{
		[ProtoMember(1, Name = "last_get_award_time", DataFormat = DataFormat.TwosComplement)] public ulong last_get_award_time { get; set; }
		[ProtoMember(2, Name = "end_day", DataFormat = DataFormat.TwosComplement)] public ulong end_day { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
