/*
 * Describes one friend-list entry as a protobuf-net message. It holds numeric identity and display
 * fields, a name string, an online flag and a 64-bit request time.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "UserFriendListInfo")]
	public class UserFriendListInfo : IExtensible
	{
		[ProtoMember(1, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		[ProtoMember(2, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(3, Name = "lv", DataFormat = DataFormat.TwosComplement)] public uint lv { get; set; }
		[ProtoMember(4, Name = "vip", DataFormat = DataFormat.TwosComplement)] public uint vip { get; set; }
		[ProtoMember(5, Name = "head", DataFormat = DataFormat.TwosComplement)] public uint head { get; set; }
		[ProtoMember(6, Name = "headframe", DataFormat = DataFormat.TwosComplement)] public uint headframe { get; set; }
		/// <summary>
		/// A bool is written as a varint 0 or 1 under field 7, so false and an absent field read
		/// back the same.
		/// </summary>
		[ProtoMember(7, Name = "online", DataFormat = DataFormat.Default)] public bool online { get; set; }
		/// <summary>
		/// request_time is ulong while the other numbers are uint, so copying it into a uint needs
		/// an explicit cast that can drop high bits.
		/// </summary>
		[ProtoMember(8, Name = "request_time", DataFormat = DataFormat.TwosComplement)] public ulong request_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
