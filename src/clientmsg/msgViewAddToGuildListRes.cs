/*
 * Protobuf-net contract with a repeated GuildRequestData field at tag 1. The list is getter-only
 * and starts empty, so deserializing appends to it rather than replacing it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgViewAddToGuildListRes")]
	public class msgViewAddToGuildListRes : IExtensible
	{
		[ProtoMember(1, Name = "data", DataFormat = DataFormat.Default)] public List<GuildRequestData> data { get; } = new List<GuildRequestData>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
