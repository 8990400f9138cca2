/*
 * Carries a title, a toname and a body, three length-prefixed strings under tags 1 to 3. Null
 * strings are omitted, and the class sets no length limits.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgSendMail")]
	public class msgSendMail : IExtensible
	{
		[ProtoMember(1, Name = "title", DataFormat = DataFormat.Default)] public string title { get; set; }
		[ProtoMember(2, Name = "toname", DataFormat = DataFormat.Default)] public string toname { get; set; }
		[ProtoMember(3, Name = "body", DataFormat = DataFormat.Default)] public string body { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
