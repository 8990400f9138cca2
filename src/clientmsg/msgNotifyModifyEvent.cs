/*
 * Has the same shape as msgNotifyEvent under a different contract name: a repeated Event list
 * under tag 1. The list is getter-only, so callers add to it rather than replace it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgNotifyModifyEvent")]
	public class msgNotifyModifyEvent : IExtensible
	{
		[ProtoMember(1, Name = "event", DataFormat = DataFormat.Default)] public List<Event> @event { get; } = new List<Event>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
