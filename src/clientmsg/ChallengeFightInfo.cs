/*
 * Protobuf message for a challenge fight: an unsigned challenge_value, the DropItemInfo entries in
 * lst_use_item, and a nested ChallengeStarList.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeFightInfo")]
	public class ChallengeFightInfo : IExtensible
	{
		[ProtoMember(1, Name = "challenge_value", DataFormat = DataFormat.TwosComplement)] public uint challenge_value { get; set; }
		/// <summary>
		/// This list has a setter and starts empty, unlike the get-only lists in the sibling
		/// messages, so a caller may replace it whole.
		/// </summary>
		[ProtoMember(2, Name = "lst_use_item", DataFormat = DataFormat.Default)] public List<DropItemInfo> lst_use_item { get; set; } = new List<DropItemInfo>();
		[ProtoMember(3, Name = "starlist", DataFormat = DataFormat.Default)] public ChallengeStarList starlist { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
