using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Declares no fields, so it encodes to an empty body plus any extension fields it holds.
	/// </summary>
	[ProtoContract(Name = "msgSetDeclarationRes")]
	public class msgSetDeclarationRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
