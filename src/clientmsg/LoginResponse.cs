/*
 * Protobuf reply to login that carries a session string, a gateip string and an unsigned gateport.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "LoginResponse")]
	public class LoginResponse : IExtensible
	{
		/// <summary>
		/// Declared before the members, but the order of declarations doesn't change the wire
		/// layout; the tags 1 to 3 do.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[ProtoMember(1, Name = "session", DataFormat = DataFormat.Default)] public string session { get; set; }
		[ProtoMember(2, Name = "gateip", DataFormat = DataFormat.Default)] public string gateip { get; set; }
		[ProtoMember(3, Name = "gateport", DataFormat = DataFormat.TwosComplement)] public uint gateport { get; set; }
	}
}
