/*
 * Protobuf-net contract with one string field, str, at tag 1; fields the contract does not define
 * are kept in the extension object when read.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgUserGmCmd")]
	public class msgUserGmCmd : IExtensible
	{
		[ProtoMember(1, Name = "str", DataFormat = DataFormat.Default)] public string str { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
