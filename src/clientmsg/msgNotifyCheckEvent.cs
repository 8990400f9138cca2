/*
 * Groups a CheckType selector with the flag bset and two unsigned counters, keyed by tags 1 to 4.
 * The tag numbers, not the property names, identify each field on the wire.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyCheckEvent")]
	public class msgNotifyCheckEvent : IExtensible
	{
		/// <summary>
		/// Written as the enum's integer value in varint form, so the numeric values of CheckType
		/// must stay stable for both ends to agree.
		/// </summary>
		[ProtoMember(1, Name = "checkType", DataFormat = DataFormat.TwosComplement)] public CheckType checkType { get; set; }
		[ProtoMember(2, Name = "bset", DataFormat = DataFormat.Default)] public bool bset { get; set; }
		[ProtoMember(3, Name = "value", DataFormat = DataFormat.TwosComplement)] public uint value { get; set; }
		[ProtoMember(4, Name = "cursec", DataFormat = DataFormat.TwosComplement)] public ulong cursec { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
