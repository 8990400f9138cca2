/*
 * Pairs an item index with a new name. The name is a UTF-8 string under field 2 and is omitted
 * from the output while null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgChangeName")]
	public class msgChangeName : IExtensible
	{
		[ProtoMember(1, Name = "item_index", DataFormat = DataFormat.TwosComplement)] public uint item_index { get; set; }
		[ProtoMember(2, Name = "new_name", DataFormat = DataFormat.Default)] public string new_name { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
