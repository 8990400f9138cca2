/*
 * Protobuf wrapper for one repeated unsigned field, lst_star, under tag 1. The list has no setter,
 * so deserialization fills it in place.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeStarList")]
	public class ChallengeStarList : IExtensible
	{
		[ProtoMember(1, Name = "lst_star", DataFormat = DataFormat.TwosComplement)] public List<uint> lst_star { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
