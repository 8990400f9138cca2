/*
 * Wraps one nested NewActivityInfo message under field 1, written length-delimited.
 * newActivityInfo stays null when the sender does not include it.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckNewActivityInfo")]
	public class msgAckNewActivityInfo : IExtensible
	{
		[ProtoMember(1, Name = "newActivityInfo", DataFormat = DataFormat.Default)] public NewActivityInfo newActivityInfo { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
