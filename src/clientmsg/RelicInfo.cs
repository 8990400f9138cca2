/*
 * Protobuf message that carries an unsigned itemid, an unsigned relicindex and a repeated list of
 * unsigned lststrindex values.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "RelicInfo")]
	public class RelicInfo : IExtensible
	{
		[ProtoMember(1, Name = "itemid", DataFormat = DataFormat.TwosComplement)] public uint itemid { get; set; }
		[ProtoMember(2, Name = "relicindex", DataFormat = DataFormat.TwosComplement)] public uint relicindex { get; set; }
		/// <summary>
		/// Get-only, so the incoming values are appended to the list created here.
		/// </summary>
		[ProtoMember(3, Name = "lststrindex", DataFormat = DataFormat.TwosComplement)] public List<uint> lststrindex { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
