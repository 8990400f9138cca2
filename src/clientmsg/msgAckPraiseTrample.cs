/*
 * Carries a character id, a praise flag and a 64-bit lasttime. Because praise reads false whether
 * sent false or left out, the flag alone cannot show that nothing was sent.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckPraiseTrample")]
	public class msgAckPraiseTrample : IExtensible
	{
		[ProtoMember(1, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		[ProtoMember(2, Name = "praise", DataFormat = DataFormat.Default)] public bool praise { get; set; }
		[ProtoMember(3, Name = "lasttime", DataFormat = DataFormat.TwosComplement)] public ulong lasttime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
