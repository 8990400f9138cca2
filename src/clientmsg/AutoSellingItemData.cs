/*
 * Protobuf message that pairs an unsigned item_id with an unsigned item_num, sent as varints under
 * tags 1 and 2.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "AutoSellingItemData")]
	public class AutoSellingItemData : IExtensible
	{
		[ProtoMember(1, Name = "item_id", DataFormat = DataFormat.TwosComplement)] public uint item_id { get; set; }
		[ProtoMember(2, Name = "item_num", DataFormat = DataFormat.TwosComplement)] public uint item_num { get; set; }
		/// <summary>
		/// Keeps fields that this contract doesn't declare, so they are written back out again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
