using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SinglePlayerOrderBriefInfo")]
	public class SinglePlayerOrderBriefInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
