/*
 * Protobuf login request. It carries the account type, the strings pwd, name, uid and token, a
 * client version, an unsigned serverid, a platform string and a one_key flag. Strings use
 * DataFormat.Default and are sent length-prefixed. Integers and the bool are sent as varints.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "LoginRequest")]
	public class LoginRequest : IExtensible
	{
		/// <summary>
		/// The enum travels as its integer value under tag 1.
		/// </summary>
		[ProtoMember(1, Name = "account_type", DataFormat = DataFormat.TwosComplement)] public enumAccountType account_type { get; set; }
		[ProtoMember(2, Name = "pwd", DataFormat = DataFormat.Default)] public string pwd { get; set; }
		[ProtoMember(3, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(4, Name = "uid", DataFormat = DataFormat.Default)] public string uid { get; set; }
		[ProtoMember(5, Name = "token", DataFormat = DataFormat.Default)] public string token { get; set; }
		[ProtoMember(6, Name = "version", DataFormat = DataFormat.Default)] public string version { get; set; }
		[ProtoMember(7, Name = "serverid", DataFormat = DataFormat.TwosComplement)] public uint serverid { get; set; }
		[ProtoMember(8, Name = "platform", DataFormat = DataFormat.Default)] public string platform { get; set; }
		/// <summary>
		/// A bool is written as a varint of 0 or 1.
		/// </summary>
		[ProtoMember(9, Name = "one_key", DataFormat = DataFormat.Default)] public bool one_key { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
