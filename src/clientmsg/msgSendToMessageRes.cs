using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Field-less message whose only state is the extension store for unrecognised fields.
	/// </summary>
	[ProtoContract(Name = "msgSendToMessageRes")]
	public class msgSendToMessageRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
