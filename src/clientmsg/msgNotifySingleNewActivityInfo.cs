/*
 * Wraps one SingleNewActivity as a length-delimited nested message under tag 1. If it is left null
 * the field is omitted, and the decoded property stays null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifySingleNewActivityInfo")]
	public class msgNotifySingleNewActivityInfo : IExtensible
	{
		[ProtoMember(1, Name = "single", DataFormat = DataFormat.Default)] public SingleNewActivity single { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
