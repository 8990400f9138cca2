/*
 * Carries the outcome of one fight: a win flag, a rating, an ectype id, a repeated list of
 * MonsterData, and two nested messages, ChecKWG and ChallengeFightInfo, which stay null when
 * absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgFightEnd")]
	public class msgFightEnd : IExtensible
	{
		[ProtoMember(1, Name = "win", DataFormat = DataFormat.Default)] public bool win { get; set; }
		[ProtoMember(2, Name = "rating", DataFormat = DataFormat.TwosComplement)] public uint rating { get; set; }
		[ProtoMember(3, Name = "ectype_id", DataFormat = DataFormat.TwosComplement)] public uint ectype_id { get; set; }
		/// <summary>
		/// The list is get-only and created up front, so reading appends each MonsterData entry. It
		/// is empty rather than null when none arrive.
		/// </summary>
		[ProtoMember(4, Name = "monster_data", DataFormat = DataFormat.Default)] public List<MonsterData> monster_data { get; } = new List<MonsterData>();
		[ProtoMember(5, Name = "check_wg", DataFormat = DataFormat.Default)] public ChecKWG check_wg { get; set; }
		[ProtoMember(6, Name = "challenge_fight_info", DataFormat = DataFormat.Default)] public ChallengeFightInfo challenge_fight_info { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
