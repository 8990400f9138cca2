/*
 * Carries two repeated lists of QuestsListData and a 64-bit refresh_time in CharQuests, and two
 * unsigned values in FighterSweep. Both are protobuf-net messages that XmlSerializer can also
 * handle. Neither type checks or links its values; it only moves them between the wire and memory.
 */
using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CharQuests")]
	[XmlType(TypeName="CharQuests")]
	public class CharQuests : global::ProtoBuf.IExtensible
	{
		public CharQuests() {}
		
		/// <summary>
		/// The list starts empty, so a message with no field-1 entries still yields a non-null
		/// list. protobuf-net adds each decoded entry to the list already held, and the setter
		/// accepts any list, including null.
		/// </summary>
		private global::System.Collections.Generic.List<QuestsListData> _only_quests = new global::System.Collections.Generic.List<QuestsListData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"only_quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("only_quests", Order = 1)]
    public global::System.Collections.Generic.List<QuestsListData> only_quests
    {
      get { return _only_quests; }
      set { _only_quests = value; }
    }
		private global::System.Collections.Generic.List<QuestsListData> _repeat_quests = new global::System.Collections.Generic.List<QuestsListData>();
		/// <summary>
		/// Field 2 is kept apart from field 1 on the wire. Each QuestsListData is written as its
		/// own length-prefixed entry with tag byte 0x12, in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"repeat_quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("repeat_quests", Order = 2)]
    public global::System.Collections.Generic.List<QuestsListData> repeat_quests
    {
      get { return _repeat_quests; }
      set { _repeat_quests = value; }
    }
		private ulong _refresh_time;
		/// <summary>
		/// This is a 64-bit varint, so large values take up to ten bytes. A value of 0 is left out
		/// because it equals the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		[XmlElement("refresh_time", Order = 3)]
    public ulong refresh_time
    {
      get { return _refresh_time; }
      set { _refresh_time = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds two unsigned values. A 0 in either one is not written and reads back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FighterSweep")]
	[XmlType(TypeName="FighterSweep")]
	public class FighterSweep : global::ProtoBuf.IExtensible
	{
		public FighterSweep() {}
		
		private uint _ectype_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ectype_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("ectype_id", Order = 1)]
    public uint ectype_id
    {
      get { return _ectype_id; }
      set { _ectype_id = value; }
    }
		private uint _sweep_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sweep_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		[XmlElement("sweep_count", Order = 2)]
    public uint sweep_count
    {
      get { return _sweep_count; }
      set { _sweep_count = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
