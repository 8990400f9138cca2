/*
 * Carries event, award, sign-count, last-sign-time and last-sign-vip values as a five-field
 * protobuf-net message.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckEventSign")]
	public class msgAckEventSign : IExtensible
	{
		[ProtoMember(1, Name = "eventID", DataFormat = DataFormat.TwosComplement)] public uint eventID { get; set; }
		[ProtoMember(2, Name = "awardID", DataFormat = DataFormat.TwosComplement)] public uint awardID { get; set; }
		[ProtoMember(3, Name = "signNum", DataFormat = DataFormat.TwosComplement)] public uint signNum { get; set; }
		/// <summary>
		/// This is the lone ulong field, since fields 1 to 3 and 5 are uint. Copying it into any of
		/// those needs an explicit narrowing cast that can lose high bits.
		/// </summary>
		[ProtoMember(4, Name = "lastEventSignTime", DataFormat = DataFormat.TwosComplement)] public ulong lastEventSignTime { get; set; }
		[ProtoMember(5, Name = "lastEventSignVip", DataFormat = DataFormat.TwosComplement)] public uint lastEventSignVip { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
