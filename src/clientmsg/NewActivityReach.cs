/*
 * Protobuf entry that pairs an unsigned index with a getAward flag. The bool is sent as a varint
 * of 0 or 1 under tag 2.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "NewActivityReach")]
	public class NewActivityReach : IExtensible
	{
		[ProtoMember(1, Name = "index", DataFormat = DataFormat.TwosComplement)] public uint index { get; set; }
		[ProtoMember(2, Name = "getAward", DataFormat = DataFormat.Default)] public bool getAward { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
