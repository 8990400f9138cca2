/*
 * Declares no fields; writing it yields an empty message unless unknown fields were kept.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgGetMailList")]
	public class msgGetMailList : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
