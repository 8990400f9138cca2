/*
 * Holds two unsigned values, card_num and card_star, as a message that protobuf-net and
 * XmlSerializer can both read and write. Each property passes straight through to its backing
 * field, and the extension object keeps any fields the class does not declare.
 */
using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardStarData")]
	[XmlType(TypeName="CardStarData")]
	public class CardStarData : global::ProtoBuf.IExtensible
	{
		public CardStarData() {}
		
		private uint _card_num;
		/// <summary>
		/// Field 1 is written as a varint after tag byte 0x08, so card_num = 5 encodes as 08 05. A
		/// value of 0 equals the declared default and is not written, so a reader cannot tell zero
		/// from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("card_num", Order = 1)]
    public uint card_num
    {
      get { return _card_num; }
      set { _card_num = value; }
    }
		private uint _card_star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("card_star", Order = 2)]
    public uint card_star
    {
      get { return _card_star; }
      set { _card_star = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface member, so it stays off the public surface. protobuf-net
		/// calls it to keep undeclared fields; the store is created only when createIfMissing is
		/// true, and those fields are written out again on re-encode.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
