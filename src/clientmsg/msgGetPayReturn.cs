/*
 * Pairs a character id, a varint under field 1, with a platform account string under field 2. A
 * null account is left out when the message is written.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgGetPayReturn")]
	public class msgGetPayReturn : IExtensible
	{
		[ProtoMember(1, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		[ProtoMember(2, Name = "platform_account", DataFormat = DataFormat.Default)] public string platform_account { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
