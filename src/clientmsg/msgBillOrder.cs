/*
 * Carries a channel, a character id, an order and a product id. Three are length-delimited UTF-8
 * strings, and char_id is a varint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgBillOrder")]
	public class msgBillOrder : IExtensible
	{
		[ProtoMember(1, Name = "channel", DataFormat = DataFormat.Default)] public string channel { get; set; }
		[ProtoMember(2, Name = "char_id", DataFormat = DataFormat.TwosComplement)] public uint char_id { get; set; }
		[ProtoMember(3, Name = "order", DataFormat = DataFormat.Default)] public string order { get; set; }
		[ProtoMember(4, Name = "productid", DataFormat = DataFormat.Default)] public string productid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
