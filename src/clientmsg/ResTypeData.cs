/*
 * Pairs a ResourceType with an unsigned amount as a protobuf-net message, also mapped for
 * XmlSerializer. The enum travels as its numeric value in a varint.
 */
using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTypeData")]
	[XmlType(TypeName="ResTypeData")]
	public class ResTypeData : global::ProtoBuf.IExtensible
	{
		public ResTypeData() {}
		
		private ResourceType _res_type;
		/// <summary>
		/// A value equal to ResourceType_NONE matches the declared default and is not written. The
		/// backing field starts as the enum's zero value. XmlSerializer writes the member name
		/// rather than the number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(ResourceType.ResourceType_NONE)]
		[XmlElement("res_type", Order = 1)]
    public ResourceType res_type
    {
      get { return _res_type; }
      set { _res_type = value; }
    }
		private uint _num;
		/// <summary>
		/// A num of 0 is omitted and reads back as 0, so a zero amount and a missing one look the
		/// same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("num", Order = 2)]
    public uint num
    {
      get { return _num; }
      set { _num = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
