/*
 * Returns an extension object; the flag asks for one to be created when missing.
 */
namespace ProtoBuf
{
	public interface IExtensible
	{
		IExtension GetExtensionObject(bool createIfMissing);
	}
}
