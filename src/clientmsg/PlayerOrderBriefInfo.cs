/*
 * Protobuf wrapper for a repeated list of SinglePlayerOrderBriefInfo rows under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "PlayerOrderBriefInfo")]
	public class PlayerOrderBriefInfo : IExtensible
	{
		/// <summary>
		/// Get-only and created empty, so deserialization adds rows to this list.
		/// </summary>
		[ProtoMember(1, Name = "order_brief_info", DataFormat = DataFormat.Default)] public List<SinglePlayerOrderBriefInfo> order_brief_info { get; } = new List<SinglePlayerOrderBriefInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
