/*
 * Protobuf wrapper for one repeated unsigned field, head_frame, under tag 1. Because it has no
 * setter, deserialization adds to the list created here.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "HeadFrameInfo")]
	public class HeadFrameInfo : IExtensible
	{
		[ProtoMember(1, Name = "head_frame", DataFormat = DataFormat.TwosComplement)] public List<uint> head_frame { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
