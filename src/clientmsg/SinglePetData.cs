/*
 * Carries one pet's numeric state as a protobuf-net message. Every member is a varint keyed by
 * field numbers 1 to 7, so renumbering a member breaks exchange with the other side.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SinglePetData")]
	public class SinglePetData : IExtensible
	{
		[ProtoMember(1, Name = "pet_index", DataFormat = DataFormat.TwosComplement)] public uint pet_index { get; set; }
		[ProtoMember(2, Name = "table_id", DataFormat = DataFormat.TwosComplement)] public uint table_id { get; set; }
		[ProtoMember(3, Name = "love", DataFormat = DataFormat.TwosComplement)] public uint love { get; set; }
		[ProtoMember(4, Name = "hungry", DataFormat = DataFormat.TwosComplement)] public uint hungry { get; set; }
		[ProtoMember(5, Name = "level", DataFormat = DataFormat.TwosComplement)] public uint level { get; set; }
		[ProtoMember(6, Name = "exp", DataFormat = DataFormat.TwosComplement)] public uint exp { get; set; }
		/// <summary>
		/// This is the only 64-bit member. It still uses varint encoding, so even ulong.MaxValue
		/// takes at most ten bytes.
		/// </summary>
		[ProtoMember(7, Name = "last_touch_time", DataFormat = DataFormat.TwosComplement)] public ulong last_touch_time { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this to store fields it does not recognise while reading, so they are
		/// written back out on reserialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
