/*
 * Carries an event id, an award id and two online-time values in a protobuf-net message. All four
 * are varints keyed by field numbers 1 to 4.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckEventGetOnlineTimeAward")]
	public class msgAckEventGetOnlineTimeAward : IExtensible
	{
		[ProtoMember(1, Name = "eventID", DataFormat = DataFormat.TwosComplement)] public uint eventID { get; set; }
		[ProtoMember(2, Name = "awardID", DataFormat = DataFormat.TwosComplement)] public uint awardID { get; set; }
		/// <summary>
		/// sinceOnlineTime is ulong but totalOnlineTime is uint. Mixing them in arithmetic widens
		/// the uint to ulong.
		/// </summary>
		[ProtoMember(3, Name = "sinceOnlineTime", DataFormat = DataFormat.TwosComplement)] public ulong sinceOnlineTime { get; set; }
		[ProtoMember(4, Name = "totalOnlineTime", DataFormat = DataFormat.TwosComplement)] public uint totalOnlineTime { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
