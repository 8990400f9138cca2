/*
 * Holds an id, an itemid and a master flag under tags 1 to 3. It reuses the same names as
 * msgReqStrRelic but numbers its own tags.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqUnEquipRelic")]
	public class msgReqUnEquipRelic : IExtensible
	{
		[ProtoMember(1, Name = "id", DataFormat = DataFormat.TwosComplement)] public uint id { get; set; }
		[ProtoMember(2, Name = "itemid", DataFormat = DataFormat.TwosComplement)] public uint itemid { get; set; }
		[ProtoMember(3, Name = "master", DataFormat = DataFormat.Default)] public bool master { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
