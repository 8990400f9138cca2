/*
 * Carries two repeated fields: subtype numbers and ChallengeRecommendFormation messages. Each
 * element is written as its own entry under its field number.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckChallengeSubtype")]
	public class msgAckChallengeSubtype : IExtensible
	{
		/// <summary>
		/// Both lists are get-only, so protobuf-net fills the existing instances while reading. The
		/// initializers must stay, or there would be no list to add to.
		/// </summary>
		[ProtoMember(1, Name = "subtype", DataFormat = DataFormat.TwosComplement)] public List<uint> subtype { get; } = new List<uint>();
		[ProtoMember(2, Name = "reconmendFormation", DataFormat = DataFormat.Default)] public List<ChallengeRecommendFormation> reconmendFormation { get; } = new List<ChallengeRecommendFormation>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
