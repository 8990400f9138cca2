/*
 * Protobuf message that wraps one nested NormalMonthCard under tag 1; it is null when absent from
 * the input.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "MonthCardInfo")]
	public class MonthCardInfo : IExtensible
	{
		[ProtoMember(1, Name = "normalMonthCard", DataFormat = DataFormat.Default)] public NormalMonthCard normalMonthCard { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
