/*
 * Sends one unsigned lv under tag 1. The class sets no bounds on it.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqSetGuildApplyLv")]
	public class msgReqSetGuildApplyLv : IExtensible
	{
		[ProtoMember(1, Name = "lv", DataFormat = DataFormat.TwosComplement)] public uint lv { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
