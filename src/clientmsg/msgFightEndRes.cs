/*
 * Carries a win flag, a rating and two repeated lists, drop entries and PetSkillTrigger entries.
 * Each element is written as its own field entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgFightEndRes")]
	public class msgFightEndRes : IExtensible
	{
		[ProtoMember(1, Name = "win", DataFormat = DataFormat.Default)] public bool win { get; set; }
		[ProtoMember(2, Name = "rating", DataFormat = DataFormat.TwosComplement)] public uint rating { get; set; }
		/// <summary>
		/// Unlike triggerInfo, drop has a setter, so callers can replace the whole list. Assigning
		/// null leaves nothing to write for field 3.
		/// </summary>
		[ProtoMember(3, Name = "drop", DataFormat = DataFormat.Default)] public List<DropItemInfo> drop { get; set; } = new List<DropItemInfo>();
		[ProtoMember(4, Name = "triggerInfo", DataFormat = DataFormat.Default)] public List<PetSkillTrigger> triggerInfo { get; } = new List<PetSkillTrigger>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
