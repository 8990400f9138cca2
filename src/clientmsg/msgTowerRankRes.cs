using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Pairs an unsigned self_rank at tag 1 with repeated TowerRank entries at tag 2. The list is
	/// getter-only and created up front, and entries keep their wire order.
	/// </summary>
	[ProtoContract(Name = "msgTowerRankRes")]
	public class msgTowerRankRes : IExtensible
	{
		[ProtoMember(1, Name = "self_rank", DataFormat = DataFormat.TwosComplement)] public uint self_rank { get; set; }
		[ProtoMember(2, Name = "tower_rank", DataFormat = DataFormat.Default)] public List<TowerRank> tower_rank { get; } = new List<TowerRank>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
