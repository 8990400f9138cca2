/*
 * Holds ids as repeated unsigned entries under tag 1. The getter-only list starts empty, so
 * deserializing appends into it, and an empty list writes nothing.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyDelEvent")]
	public class msgNotifyDelEvent : IExtensible
	{
		[ProtoMember(1, Name = "id", DataFormat = DataFormat.TwosComplement)] public List<uint> id { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
