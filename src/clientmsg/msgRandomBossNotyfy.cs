/*
 * Pairs a 32-bit ectype_id at tag 1 with a 64-bit star_time at tag 2. Both are plain unsigned
 * varints, and the class applies no range check to either.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRandomBossNotyfy")]
	public class msgRandomBossNotyfy : IExtensible
	{
		[ProtoMember(1, Name = "ectype_id", DataFormat = DataFormat.TwosComplement)] public uint ectype_id { get; set; }
		[ProtoMember(2, Name = "star_time", DataFormat = DataFormat.TwosComplement)] public ulong star_time { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
