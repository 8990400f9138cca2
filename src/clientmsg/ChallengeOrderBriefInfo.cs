/*
 * Protobuf wrapper for a repeated list of SingleChallengeOrderBriefInfo rows under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeOrderBriefInfo")]
	public class ChallengeOrderBriefInfo : IExtensible
	{
		/// <summary>
		/// Get-only and created empty, so deserialization adds entries to this list instead of
		/// assigning a new one.
		/// </summary>
		[ProtoMember(1, Name = "order_brief_info", DataFormat = DataFormat.Default)] public List<SingleChallengeOrderBriefInfo> order_brief_info { get; } = new List<SingleChallengeOrderBriefInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
