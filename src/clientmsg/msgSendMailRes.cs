using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Declares no fields, so the message body encodes as empty.
	/// </summary>
	[ProtoContract(Name = "msgSendMailRes")]
	public class msgSendMailRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
