/*
 * Pushes one unsigned dkp count as a varint under tag 1, alongside the extension store that keeps
 * undeclared fields.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyCurDkp")]
	public class msgNotifyCurDkp : IExtensible
	{
		[ProtoMember(1, Name = "dkp", DataFormat = DataFormat.TwosComplement)] public uint dkp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
