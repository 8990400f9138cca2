/*
 * Returns mail ids as repeated unsigned varints under tag 1. They are collected into a getter-only
 * list that is created with the object and cannot be reassigned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReadMailRes")]
	public class msgReadMailRes : IExtensible
	{
		[ProtoMember(1, Name = "mail_id", DataFormat = DataFormat.TwosComplement)] public List<uint> mail_id { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
