/*
 * Carries a strid number and a nested RelicInfo message. When their fields are absent, relicInfo
 * is null and strid falls back to 0.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckStrRelic")]
	public class msgAckStrRelic : IExtensible
	{
		[ProtoMember(1, Name = "strid", DataFormat = DataFormat.TwosComplement)] public uint strid { get; set; }
		[ProtoMember(2, Name = "relicInfo", DataFormat = DataFormat.Default)] public RelicInfo relicInfo { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
