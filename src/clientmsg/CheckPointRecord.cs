/*
 * Records a checkpoint id, six more unsigned values and an optional nested ChallengeStarList, for
 * protobuf-net and XmlSerializer. The scalars use field numbers 1 to 7 and are skipped on the wire
 * when 0; the nested list is skipped when null. DailyRecord and HistoryRecord both use this type
 * as a list element.
 */
using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheckPointRecord")]
	[XmlType(TypeName="CheckPointRecord")]
	public class CheckPointRecord : global::ProtoBuf.IExtensible
	{
		public CheckPointRecord() {}
		
		private uint _checkpoint_id;
		/// <summary>
		/// Tags for fields 1 to 15 fit in one byte, so checkpoint_id 42 encodes as 08 2A. The wire
		/// carries only the number, not the Name text. Renumbering a ProtoMember breaks exchange
		/// with peers that keep the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkpoint_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("checkpoint_id", Order = 1)]
    public uint checkpoint_id
    {
      get { return _checkpoint_id; }
      set { _checkpoint_id = value; }
    }
		private uint _checkpoint_star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"checkpoint_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("checkpoint_star", Order = 2)]
    public uint checkpoint_star
    {
      get { return _checkpoint_star; }
      set { _checkpoint_star = value; }
    }
		private uint _checkpoint_count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"checkpoint_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("checkpoint_count", Order = 3)]
    public uint checkpoint_count
    {
      get { return _checkpoint_count; }
      set { _checkpoint_count = value; }
    }
		private uint _reset_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reset_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("reset_num", Order = 4)]
    public uint reset_num
    {
      get { return _reset_num; }
      set { _reset_num = value; }
    }
		private uint _rules1_num;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rules1_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("rules1_num", Order = 5)]
    public uint rules1_num
    {
      get { return _rules1_num; }
      set { _rules1_num = value; }
    }
		private uint _rules2_num;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rules2_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("rules2_num", Order = 6)]
    public uint rules2_num
    {
      get { return _rules2_num; }
      set { _rules2_num = value; }
    }
		private uint _challenge_value;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"challenge_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("challenge_value", Order = 7)]
    public uint challenge_value
    {
      get { return _challenge_value; }
      set { _challenge_value = value; }
    }
		private ChallengeStarList _starlist;
		/// <summary>
		/// A nested message, written as tag byte 0x42 followed by a length and the
		/// ChallengeStarList bytes. It is null after construction and after decoding a message
		/// without field 8, so readers must check for null before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"starlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[XmlElement("starlist", Order = 8)]
    public ChallengeStarList starlist
    {
      get { return _starlist; }
      set { _starlist = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields stored here belong to this instance and are written again when it is
		/// serialized.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
