/*
 * Protobuf message for pet state: two repeated lists, SinglePetData and SingleUpPet, two unsigned
 * 64-bit times and an unsigned seek_remain count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "PetInfo")]
	public class PetInfo : IExtensible
	{
		/// <summary>
		/// Both lists are get-only and start empty, so deserialization adds to them in place.
		/// </summary>
		[ProtoMember(1, Name = "all_petdata", DataFormat = DataFormat.Default)] public List<SinglePetData> all_petdata { get; } = new List<SinglePetData>();
		[ProtoMember(2, Name = "all_up_pet", DataFormat = DataFormat.Default)] public List<SingleUpPet> all_up_pet { get; } = new List<SingleUpPet>();
		/// <summary>
		/// Sent as varints under tags 3 and 4; ulong holds values that a uint could not.
		/// </summary>
		[ProtoMember(3, Name = "last_attenuation_time", DataFormat = DataFormat.TwosComplement)] public ulong last_attenuation_time { get; set; }
		[ProtoMember(4, Name = "last_seek_time", DataFormat = DataFormat.TwosComplement)] public ulong last_seek_time { get; set; }
		[ProtoMember(5, Name = "seek_remain", DataFormat = DataFormat.TwosComplement)] public uint seek_remain { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
