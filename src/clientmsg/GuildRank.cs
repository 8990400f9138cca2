/*
 * Protobuf row for a guild ranking: rank, char_name, char_lv, char_head, guild_nest_damage and
 * vip. Every field except the name is unsigned and sent as a varint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "GuildRank")]
	public class GuildRank : IExtensible
	{
		/// <summary>
		/// Tags 1 to 6, not the property names, identify the fields on the wire, so renumbering
		/// them would break reading data from the other side.
		/// </summary>
		[ProtoMember(1, Name = "rank", DataFormat = DataFormat.TwosComplement)] public uint rank { get; set; }
		[ProtoMember(2, Name = "char_name", DataFormat = DataFormat.Default)] public string char_name { get; set; }
		[ProtoMember(3, Name = "char_lv", DataFormat = DataFormat.TwosComplement)] public uint char_lv { get; set; }
		[ProtoMember(4, Name = "char_head", DataFormat = DataFormat.TwosComplement)] public uint char_head { get; set; }
		[ProtoMember(5, Name = "guild_nest_damage", DataFormat = DataFormat.TwosComplement)] public uint guild_nest_damage { get; set; }
		[ProtoMember(6, Name = "vip", DataFormat = DataFormat.TwosComplement)] public uint vip { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
