/*
 * Wraps one guild name string under field 1. A null name is skipped when writing and reads back as
 * null, not an empty string.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAddToGuild")]
	public class msgAddToGuild : IExtensible
	{
		[ProtoMember(1, Name = "guild_name", DataFormat = DataFormat.Default)] public string guild_name { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
