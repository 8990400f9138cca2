/*
 * Wraps one unsigned index under field 1 as a varint. Fields this class does not declare are held
 * by the extension object and written back.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckGetNewActivityAward")]
	public class msgAckGetNewActivityAward : IExtensible
	{
		[ProtoMember(1, Name = "index", DataFormat = DataFormat.TwosComplement)] public uint index { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
