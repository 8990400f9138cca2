/*
 * Reply with an index, curr_hp, a 64-bit boss_time, the b_open flag and the s_buff string, under
 * tags 1 to 5.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRequestWorldBossRes")]
	public class msgRequestWorldBossRes : IExtensible
	{
		[ProtoMember(1, Name = "index", DataFormat = DataFormat.TwosComplement)] public uint index { get; set; }
		/// <summary>
		/// curr_hp is a uint, so it cannot hold a negative value.
		/// </summary>
		[ProtoMember(2, Name = "curr_hp", DataFormat = DataFormat.TwosComplement)] public uint curr_hp { get; set; }
		[ProtoMember(3, Name = "boss_time", DataFormat = DataFormat.TwosComplement)] public ulong boss_time { get; set; }
		[ProtoMember(4, Name = "b_open", DataFormat = DataFormat.Default)] public bool b_open { get; set; }
		/// <summary>
		/// A null s_buff is not written, and it decodes back as null.
		/// </summary>
		[ProtoMember(5, Name = "s_buff", DataFormat = DataFormat.Default)] public string s_buff { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
