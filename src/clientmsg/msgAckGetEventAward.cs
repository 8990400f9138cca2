/*
 * Carries an event id, an award id and a chosen item id under fields 1 to 3, all unsigned varints.
 * Any of them reads back as 0 when the sender omits it.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckGetEventAward")]
	public class msgAckGetEventAward : IExtensible
	{
		[ProtoMember(1, Name = "eventID", DataFormat = DataFormat.TwosComplement)] public uint eventID { get; set; }
		[ProtoMember(2, Name = "awardID", DataFormat = DataFormat.TwosComplement)] public uint awardID { get; set; }
		[ProtoMember(3, Name = "chooseItemID", DataFormat = DataFormat.TwosComplement)] public uint chooseItemID { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
