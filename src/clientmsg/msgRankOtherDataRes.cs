/*
 * Holds a revenge flag at tag 1 and repeated toUserPVPFightData entries at tag 2. The list is
 * getter-only and created up front, so it is never null, and decoded entries append in wire order.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRankOtherDataRes")]
	public class msgRankOtherDataRes : IExtensible
	{
		[ProtoMember(1, Name = "revenge", DataFormat = DataFormat.Default)] public bool revenge { get; set; }
		[ProtoMember(2, Name = "data", DataFormat = DataFormat.Default)] public List<toUserPVPFightData> data { get; } = new List<toUserPVPFightData>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
