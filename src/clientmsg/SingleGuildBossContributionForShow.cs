/*
 * Protobuf row that shows one member's part in a guild boss fight. It has a name, lv, head,
 * headframe and vip, followed by three unsigned amounts: harm, cure and hurt.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleGuildBossContributionForShow")]
	public class SingleGuildBossContributionForShow : IExtensible
	{
		[ProtoMember(1, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(2, Name = "lv", DataFormat = DataFormat.TwosComplement)] public uint lv { get; set; }
		[ProtoMember(3, Name = "head", DataFormat = DataFormat.TwosComplement)] public uint head { get; set; }
		[ProtoMember(4, Name = "headframe", DataFormat = DataFormat.TwosComplement)] public uint headframe { get; set; }
		[ProtoMember(5, Name = "vip", DataFormat = DataFormat.TwosComplement)] public uint vip { get; set; }
		/// <summary>
		/// Tags 6 to 8 carry harm, cure and hurt; tags 1 to 5 hold the identity fields.
		/// </summary>
		[ProtoMember(6, Name = "harm", DataFormat = DataFormat.TwosComplement)] public uint harm { get; set; }
		[ProtoMember(7, Name = "cure", DataFormat = DataFormat.TwosComplement)] public uint cure { get; set; }
		[ProtoMember(8, Name = "hurt", DataFormat = DataFormat.TwosComplement)] public uint hurt { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
