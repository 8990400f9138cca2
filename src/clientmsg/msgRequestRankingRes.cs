/*
 * Reply holding repeated PVPDBData entries at tag 1 and the two unsigned counts praiseNum and
 * trampleNum at tags 2 and 3. The list is getter-only and never null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgRequestRankingRes")]
	public class msgRequestRankingRes : IExtensible
	{
		/// <summary>
		/// Each PVPDBData entry is a separate length-delimited tag-1 field. Decoding appends
		/// entries to this list in the order they arrive.
		/// </summary>
		[ProtoMember(1, Name = "data", DataFormat = DataFormat.Default)] public List<PVPDBData> data { get; } = new List<PVPDBData>();
		[ProtoMember(2, Name = "praiseNum", DataFormat = DataFormat.TwosComplement)] public uint praiseNum { get; set; }
		[ProtoMember(3, Name = "trampleNum", DataFormat = DataFormat.TwosComplement)] public uint trampleNum { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
