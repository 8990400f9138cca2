/*
 * Protobuf row for one guild ranking entry: guild_id, guild_name, lead_name, num and declare.
 * UI_RankIcon.Init shows guild_name and num for Guild rows. OnClick passes the whole object to its
 * guild callback.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleGuildOrderBriefInfo")]
	public class SingleGuildOrderBriefInfo : IExtensible
	{
		[ProtoMember(1, Name = "guild_id", DataFormat = DataFormat.TwosComplement)] public uint guild_id { get; set; }
		[ProtoMember(2, Name = "guild_name", DataFormat = DataFormat.Default)] public string guild_name { get; set; }
		[ProtoMember(3, Name = "lead_name", DataFormat = DataFormat.Default)] public string lead_name { get; set; }
		[ProtoMember(4, Name = "num", DataFormat = DataFormat.TwosComplement)] public uint num { get; set; }
		[ProtoMember(5, Name = "declare", DataFormat = DataFormat.Default)] public string declare { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
