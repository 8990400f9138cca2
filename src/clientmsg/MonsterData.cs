/*
 * Pairs a monster_id with a count for protobuf-net and XmlSerializer. Instances appear as list
 * elements in both DailyRecord and HistoryRecord. Entries that share an id are not merged.
 */
using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterData")]
	[XmlType(TypeName="MonsterData")]
	public class MonsterData : global::ProtoBuf.IExtensible
	{
		public MonsterData() {}
		
		private uint _monster_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("monster_id", Order = 1)]
    public uint monster_id
    {
      get { return _monster_id; }
      set { _monster_id = value; }
    }
		private uint _monster_num;
		/// <summary>
		/// A monster_num of 0 is not written, so an entry holding only an id encodes as 08 followed
		/// by the id's varint. A missing count reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monster_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("monster_num", Order = 2)]
    public uint monster_num
    {
      get { return _monster_num; }
      set { _monster_num = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
