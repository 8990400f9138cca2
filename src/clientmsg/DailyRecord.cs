/*
 * Groups lists of MonsterData and CheckPointRecord entries, six unsigned values and one flag in a
 * single protobuf-net message, also mapped for XmlSerializer. The lists start empty and the
 * scalars start at 0 or false, and those are exactly the values left off the wire. A freshly built
 * record therefore encodes to zero bytes. RecordData holds one of these as daily_record.
 */
using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyRecord")]
	[XmlType(TypeName="DailyRecord")]
	public class DailyRecord : global::ProtoBuf.IExtensible
	{
		public DailyRecord() {}
		
		private global::System.Collections.Generic.List<MonsterData> _monster_data = new global::System.Collections.Generic.List<MonsterData>();
		/// <summary>
		/// This list is field 1 here but field 2 in HistoryRecord. The same element types sit under
		/// different numbers in the two records, so copying between them must go by property, not
		/// by field number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"monster_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("monster_data", Order = 1)]
    public global::System.Collections.Generic.List<MonsterData> monster_data
    {
      get { return _monster_data; }
      set { _monster_data = value; }
    }
		private global::System.Collections.Generic.List<CheckPointRecord> _checkpoint = new global::System.Collections.Generic.List<CheckPointRecord>();
		/// <summary>
		/// Entries keep their list order and are not deduplicated. Two CheckPointRecord entries
		/// with the same checkpoint_id both survive a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"checkpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("checkpoint", Order = 2)]
    public global::System.Collections.Generic.List<CheckPointRecord> checkpoint
    {
      get { return _checkpoint; }
      set { _checkpoint = value; }
    }
		private uint _str_num;
		/// <summary>
		/// str_num is field 3 here but field 5 in HistoryRecord, although the name is the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"str_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("str_num", Order = 3)]
    public uint str_num
    {
      get { return _str_num; }
      set { _str_num = value; }
    }
		private uint _fm_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fm_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("fm_num", Order = 4)]
    public uint fm_num
    {
      get { return _fm_num; }
      set { _fm_num = value; }
    }
		private uint _one_jjc_num;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"one_jjc_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("one_jjc_num", Order = 5)]
    public uint one_jjc_num
    {
      get { return _one_jjc_num; }
      set { _one_jjc_num = value; }
    }
		private uint _five_jjc_num;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"five_jjc_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("five_jjc_num", Order = 6)]
    public uint five_jjc_num
    {
      get { return _five_jjc_num; }
      set { _five_jjc_num = value; }
    }
		private uint _gacha_num;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gacha_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("gacha_num", Order = 7)]
    public uint gacha_num
    {
      get { return _gacha_num; }
      set { _gacha_num = value; }
    }
		private uint _pet_seek_num;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pet_seek_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("pet_seek_num", Order = 8)]
    public uint pet_seek_num
    {
      get { return _pet_seek_num; }
      set { _pet_seek_num = value; }
    }
		private bool _world_chat;
		/// <summary>
		/// A bool is encoded as a varint 0 or 1. false is the default and is omitted, so only true
		/// appears on the wire, as 48 01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"world_chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		[XmlElement("world_chat", Order = 9)]
    public bool world_chat
    {
      get { return _world_chat; }
      set { _world_chat = value; }
    }
		private uint _camp_move_num;
		/// <summary>
		/// Field 10 still fits a one-byte tag, 0x50, so camp_move_num 3 encodes as 50 03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"camp_move_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("camp_move_num", Order = 10)]
    public uint camp_move_num
    {
      get { return _camp_move_num; }
      set { _camp_move_num = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
