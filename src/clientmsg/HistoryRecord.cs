/*
 * Holds five lists and eighteen unsigned values, under protobuf-net field numbers 1 to 23 with
 * matching XmlSerializer element orders. The lists are CheckPointRecord, MonsterData and
 * CardStarData entries plus two repeated uint lists. Several values share names with DailyRecord
 * but not field numbers; for example, gacha_num is field 7 there and field 9 here. Nothing in the
 * type updates, totals or cross-checks these values; they are stored and sent exactly as set.
 */
using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryRecord")]
	[XmlType(TypeName="HistoryRecord")]
	public class HistoryRecord : global::ProtoBuf.IExtensible
	{
		public HistoryRecord() {}
		
		private global::System.Collections.Generic.List<CheckPointRecord> _checkpoint = new global::System.Collections.Generic.List<CheckPointRecord>();
		/// <summary>
		/// Checkpoint entries are field 1 here, ahead of monster_data, which is the reverse of
		/// DailyRecord. XmlSerializer also writes them first because of Order = 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"checkpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("checkpoint", Order = 1)]
    public global::System.Collections.Generic.List<CheckPointRecord> checkpoint
    {
      get { return _checkpoint; }
      set { _checkpoint = value; }
    }
		private global::System.Collections.Generic.List<MonsterData> _monster_data = new global::System.Collections.Generic.List<MonsterData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"monster_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("monster_data", Order = 2)]
    public global::System.Collections.Generic.List<MonsterData> monster_data
    {
      get { return _monster_data; }
      set { _monster_data = value; }
    }
		private uint _gold;
		/// <summary>
		/// gold is a uint, so it holds 0 to 4,294,967,295. A 0 is dropped from the output and reads
		/// back as 0. A value of 300 takes two varint bytes, AC 02, after tag 0x18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("gold", Order = 3)]
    public uint gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
		private global::System.Collections.Generic.List<CardStarData> _master_stard = new global::System.Collections.Generic.List<CardStarData>();
		/// <summary>
		/// Each CardStarData entry is nested under tag 0x22 with its own length. An entry whose
		/// card_num and card_star are both 0 encodes as 22 00 and still decodes as one element.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"master_stard", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("master_stard", Order = 4)]
    public global::System.Collections.Generic.List<CardStarData> master_stard
    {
      get { return _master_stard; }
      set { _master_stard = value; }
    }
		private uint _str_num;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"str_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("str_num", Order = 5)]
    public uint str_num
    {
      get { return _str_num; }
      set { _str_num = value; }
    }
		private uint _fm_num;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fm_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("fm_num", Order = 6)]
    public uint fm_num
    {
      get { return _fm_num; }
      set { _fm_num = value; }
    }
		private uint _one_jjc_num;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"one_jjc_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("one_jjc_num", Order = 7)]
    public uint one_jjc_num
    {
      get { return _one_jjc_num; }
      set { _one_jjc_num = value; }
    }
		private uint _five_jjc_num;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"five_jjc_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("five_jjc_num", Order = 8)]
    public uint five_jjc_num
    {
      get { return _five_jjc_num; }
      set { _five_jjc_num = value; }
    }
		private uint _gacha_num;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gacha_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("gacha_num", Order = 9)]
    public uint gacha_num
    {
      get { return _gacha_num; }
      set { _gacha_num = value; }
    }
		private uint _biggest_checkpoint_id;
		/// <summary>
		/// This is only a stored number. Nothing here compares it with the checkpoint list, so it
		/// matches the largest checkpoint_id there only if callers keep the two in step.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"biggest_checkpoint_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("biggest_checkpoint_id", Order = 10)]
    public uint biggest_checkpoint_id
    {
      get { return _biggest_checkpoint_id; }
      set { _biggest_checkpoint_id = value; }
    }
		private global::System.Collections.Generic.List<uint> _item_id = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// A repeated uint written unpacked, because IsPacked is not set: each element gets its own
		/// 0x58 tag, so [7, 9] encodes as 58 07 58 09. Order and duplicates are kept.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("item_id", Order = 11)]
    public global::System.Collections.Generic.List<uint> item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
		private global::System.Collections.Generic.List<uint> _card_proindex = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// Uses the same unpacked layout as item_id, under tag 0x60. Nothing ties the positions in
		/// this list to the positions in item_id.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, Name=@"card_proindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("card_proindex", Order = 12)]
    public global::System.Collections.Generic.List<uint> card_proindex
    {
      get { return _card_proindex; }
      set { _card_proindex = value; }
    }
		private uint _forge_equip_num;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"forge_equip_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("forge_equip_num", Order = 13)]
    public uint forge_equip_num
    {
      get { return _forge_equip_num; }
      set { _forge_equip_num = value; }
    }
		private uint _seek_count;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"seek_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("seek_count", Order = 14)]
    public uint seek_count
    {
      get { return _seek_count; }
      set { _seek_count = value; }
    }
		private uint _bet_pet_1st_count;
		/// <summary>
		/// Field 15 is the last number whose tag fits in one byte (0x78).
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"bet_pet_1st_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("bet_pet_1st_count", Order = 15)]
    public uint bet_pet_1st_count
    {
      get { return _bet_pet_1st_count; }
      set { _bet_pet_1st_count = value; }
    }
		private uint _done_task_count;
		/// <summary>
		/// From field 16 on, the tag needs two bytes: 16 &lt;&lt; 3 = 128 becomes the varint 80 01.
		/// So done_task_count 1 takes three bytes, 80 01 01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"done_task_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("done_task_count", Order = 16)]
    public uint done_task_count
    {
      get { return _done_task_count; }
      set { _done_task_count = value; }
    }
		private uint _done_day_task_count;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"done_day_task_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("done_day_task_count", Order = 17)]
    public uint done_day_task_count
    {
      get { return _done_day_task_count; }
      set { _done_day_task_count = value; }
    }
		private uint _total_gold_num;
		/// <summary>
		/// The setter stores any uint with no range check. Unchecked uint addition that runs past
		/// 4,294,967,295 wraps to a small number before it gets here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"total_gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("total_gold_num", Order = 18)]
    public uint total_gold_num
    {
      get { return _total_gold_num; }
      set { _total_gold_num = value; }
    }
		private uint _total_crystal_num;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"total_crystal_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("total_crystal_num", Order = 19)]
    public uint total_crystal_num
    {
      get { return _total_crystal_num; }
      set { _total_crystal_num = value; }
    }
		private uint _compose_num;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"compose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("compose_num", Order = 20)]
    public uint compose_num
    {
      get { return _compose_num; }
      set { _compose_num = value; }
    }
		private uint _camp_fight_win;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"camp_fight_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("camp_fight_win", Order = 21)]
    public uint camp_fight_win
    {
      get { return _camp_fight_win; }
      set { _camp_fight_win = value; }
    }
		private uint _camp_kill_one_max;
		/// <summary>
		/// The setter overwrites the value even with a smaller number, so keeping a running maximum
		/// is up to the caller.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"camp_kill_one_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("camp_kill_one_max", Order = 22)]
    public uint camp_kill_one_max
    {
      get { return _camp_kill_one_max; }
      set { _camp_kill_one_max = value; }
    }
		private uint _camp_kill_total_max;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"camp_kill_total_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("camp_kill_total_max", Order = 23)]
    public uint camp_kill_total_max
    {
      get { return _camp_kill_total_max; }
      set { _camp_kill_total_max = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields decoded into this instance are kept here and emitted again on the next
		/// serialization.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
