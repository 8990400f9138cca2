/*
 * Holds one gridid, an id and a master flag at tags 1 to 3. Unlike msgReqCompoundRelic, gridid
 * here is a single uint rather than a list.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqEquipRelic")]
	public class msgReqEquipRelic : IExtensible
	{
		[ProtoMember(1, Name = "gridid", DataFormat = DataFormat.TwosComplement)] public uint gridid { get; set; }
		[ProtoMember(2, Name = "id", DataFormat = DataFormat.TwosComplement)] public uint id { get; set; }
		[ProtoMember(3, Name = "master", DataFormat = DataFormat.Default)] public bool master { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
