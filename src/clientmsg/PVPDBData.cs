/*
 * Protobuf record for one arena entry: order type, charid, name, level, head, headframe, vip, rank
 * and status. UI_RankIcon.Init reads name, rank, lv, head and headframe from it for Arena rows.
 * OnBtnFormation passes charid on. Each uint is cast to int there.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "PVPDBData")]
	public class PVPDBData : IExtensible
	{
		/// <summary>
		/// CharacterOrder travels as its integer value under tag 1.
		/// </summary>
		[ProtoMember(1, Name = "type", DataFormat = DataFormat.TwosComplement)] public CharacterOrder type { get; set; }
		[ProtoMember(2, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		[ProtoMember(3, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(4, Name = "lv", DataFormat = DataFormat.TwosComplement)] public uint lv { get; set; }
		[ProtoMember(5, Name = "head", DataFormat = DataFormat.TwosComplement)] public uint head { get; set; }
		[ProtoMember(6, Name = "headframe", DataFormat = DataFormat.TwosComplement)] public uint headframe { get; set; }
		[ProtoMember(7, Name = "vip", DataFormat = DataFormat.TwosComplement)] public uint vip { get; set; }
		[ProtoMember(8, Name = "rank", DataFormat = DataFormat.TwosComplement)] public uint rank { get; set; }
		/// <summary>
		/// PVPUpOrDown is sent as a varint enum value under tag 9.
		/// </summary>
		[ProtoMember(9, Name = "status", DataFormat = DataFormat.TwosComplement)] public PVPUpOrDown status { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
