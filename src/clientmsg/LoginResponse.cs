using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "LoginResponse")]
	public class LoginResponse : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
