/*
 * Describes one chat line: its chat type, the content, sender and receiver details, and a 64-bit
 * send_time, under tags 1 to 9. The strings are length-prefixed and the numbers are unsigned
 * varints. Tags 3 to 5 hold the sender's name, head and headframe, and tags 6 to 8 hold the
 * receiver's matching set.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgSendChatToUser")]
	public class msgSendChatToUser : IExtensible
	{
		/// <summary>
		/// The enumChatType value is written as its underlying integer, so the numeric values of
		/// the enum must match on both ends.
		/// </summary>
		[ProtoMember(1, Name = "chat_type", DataFormat = DataFormat.TwosComplement)] public enumChatType chat_type { get; set; }
		[ProtoMember(2, Name = "content", DataFormat = DataFormat.Default)] public string content { get; set; }
		[ProtoMember(3, Name = "sender_name", DataFormat = DataFormat.Default)] public string sender_name { get; set; }
		[ProtoMember(4, Name = "sender_head", DataFormat = DataFormat.TwosComplement)] public uint sender_head { get; set; }
		[ProtoMember(5, Name = "sender_headframe", DataFormat = DataFormat.TwosComplement)] public uint sender_headframe { get; set; }
		/// <summary>
		/// The receiver fields repeat the sender fields' types at tags 6 to 8. Adding a field means
		/// choosing a tag of 10 or higher to avoid a clash.
		/// </summary>
		[ProtoMember(6, Name = "recver_name", DataFormat = DataFormat.Default)] public string recver_name { get; set; }
		[ProtoMember(7, Name = "recver_head", DataFormat = DataFormat.TwosComplement)] public uint recver_head { get; set; }
		[ProtoMember(8, Name = "recver_headframe", DataFormat = DataFormat.TwosComplement)] public uint recver_headframe { get; set; }
		[ProtoMember(9, Name = "send_time", DataFormat = DataFormat.TwosComplement)] public ulong send_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
