/*
 * Holds one RelicInfo under field 1, the same layout as msgAckCompoundRelic, so both encode
 * identical bytes for the same relic.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckEquipRelic")]
	public class msgAckEquipRelic : IExtensible
	{
		[ProtoMember(1, Name = "relicInfo", DataFormat = DataFormat.Default)] public RelicInfo relicInfo { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
