/*
 * Protobuf wrapper for one repeated unsigned field, lstInfo, under tag 1. The list is created
 * empty and is filled in place because it has no setter.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChapterStarAwardInfo")]
	public class ChapterStarAwardInfo : IExtensible
	{
		[ProtoMember(1, Name = "lstInfo", DataFormat = DataFormat.TwosComplement)] public List<uint> lstInfo { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
