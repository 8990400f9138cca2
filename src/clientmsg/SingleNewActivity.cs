/*
 * Protobuf entry for one activity: an unsigned type, an unsigned 64-bit needStartTime, an unsigned
 * needCheck1 and a repeated list of NewActivityReach entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SingleNewActivity")]
	public class SingleNewActivity : IExtensible
	{
		[ProtoMember(1, Name = "type", DataFormat = DataFormat.TwosComplement)] public uint type { get; set; }
		[ProtoMember(2, Name = "needStartTime", DataFormat = DataFormat.TwosComplement)] public ulong needStartTime { get; set; }
		[ProtoMember(3, Name = "needCheck1", DataFormat = DataFormat.TwosComplement)] public uint needCheck1 { get; set; }
		/// <summary>
		/// Get-only and created empty, so deserialization appends the entries here.
		/// </summary>
		[ProtoMember(4, Name = "lstreach", DataFormat = DataFormat.Default)] public List<NewActivityReach> lstreach { get; } = new List<NewActivityReach>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
