/*
 * Pairs a tower layer number with a nested toUserPVPFightData message. The nested message is
 * written length-delimited under field 2 and is null until assigned or read.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "TowerUserData")]
	public class TowerUserData : IExtensible
	{
		[ProtoMember(1, Name = "tower_layer", DataFormat = DataFormat.TwosComplement)] public uint tower_layer { get; set; }
		[ProtoMember(2, Name = "user_data", DataFormat = DataFormat.Default)] public toUserPVPFightData user_data { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
