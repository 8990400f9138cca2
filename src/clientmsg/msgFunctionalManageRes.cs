/*
 * Carries four independent bool flags, ad, code, contact and share, under fields 1 to 4. Each is a
 * varint 0 or 1, and any flag the sender omits reads back as false.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgFunctionalManageRes")]
	public class msgFunctionalManageRes : IExtensible
	{
		[ProtoMember(1, Name = "ad", DataFormat = DataFormat.Default)] public bool ad { get; set; }
		[ProtoMember(2, Name = "code", DataFormat = DataFormat.Default)] public bool code { get; set; }
		[ProtoMember(3, Name = "contact", DataFormat = DataFormat.Default)] public bool contact { get; set; }
		[ProtoMember(4, Name = "share", DataFormat = DataFormat.Default)] public bool share { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
