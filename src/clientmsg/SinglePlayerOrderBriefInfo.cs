/*
 * Bundles a character id, a value, a name and several display numbers into a seven-field
 * protobuf-net message.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SinglePlayerOrderBriefInfo")]
	public class SinglePlayerOrderBriefInfo : IExtensible
	{
		[ProtoMember(1, Name = "char_id", DataFormat = DataFormat.TwosComplement)] public uint char_id { get; set; }
		[ProtoMember(2, Name = "value", DataFormat = DataFormat.TwosComplement)] public uint value { get; set; }
		/// <summary>
		/// This is the only length-delimited member. A null name is skipped when writing, and an
		/// absent one reads back as null rather than an empty string.
		/// </summary>
		[ProtoMember(3, Name = "char_name", DataFormat = DataFormat.Default)] public string char_name { get; set; }
		[ProtoMember(4, Name = "level", DataFormat = DataFormat.TwosComplement)] public uint level { get; set; }
		[ProtoMember(5, Name = "head", DataFormat = DataFormat.TwosComplement)] public uint head { get; set; }
		[ProtoMember(6, Name = "head_frame", DataFormat = DataFormat.TwosComplement)] public uint head_frame { get; set; }
		[ProtoMember(7, Name = "vip", DataFormat = DataFormat.TwosComplement)] public uint vip { get; set; }
		private IExtension extensionObject;
		/// <summary>
		/// The extension object starts null and is created only when protobuf-net asks with
		/// createIfMissing set, to hold fields this class does not declare.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
