/*
 * Wraps one item id under field 1 as an unsigned varint. Unlike msgAckEquipRelic and
 * msgAckCompoundRelic, it carries no RelicInfo.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckUnEquipRelic")]
	public class msgAckUnEquipRelic : IExtensible
	{
		[ProtoMember(1, Name = "itemid", DataFormat = DataFormat.TwosComplement)] public uint itemid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
