/*
 * Holds an enumChatType at tag 1, written as its integer, plus receiver_name and content strings
 * at tags 2 and 3, each length-prefixed and omitted when null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgSendToMessage")]
	public class msgSendToMessage : IExtensible
	{
		[ProtoMember(1, Name = "chat_type", DataFormat = DataFormat.TwosComplement)] public enumChatType chat_type { get; set; }
		[ProtoMember(2, Name = "receiver_name", DataFormat = DataFormat.Default)] public string receiver_name { get; set; }
		[ProtoMember(3, Name = "content", DataFormat = DataFormat.Default)] public string content { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
