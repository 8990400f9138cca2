/*
 * Protobuf wrapper for a repeated list of SingleGuildOrderBriefInfo rows under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "GuildOrderBriefInfo")]
	public class GuildOrderBriefInfo : IExtensible
	{
		/// <summary>
		/// Get-only and created empty, so deserialization appends rows to this list.
		/// </summary>
		[ProtoMember(1, Name = "order_brief_info", DataFormat = DataFormat.Default)] public List<SingleGuildOrderBriefInfo> order_brief_info { get; } = new List<SingleGuildOrderBriefInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
