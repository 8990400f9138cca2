/*
 * Wraps one RankRefresh nested message under tag 1. The property starts null and stays null when
 * the field is absent from the input.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRankRefreshRes")]
	public class msgRankRefreshRes : IExtensible
	{
		[ProtoMember(1, Name = "refresh", DataFormat = DataFormat.Default)] public RankRefresh refresh { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
