/*
 * Wraps one DailyRecord and one HistoryRecord as nested messages under fields 1 and 2, for
 * protobuf-net or XmlSerializer. Both start null and stay null when a decoded message lacks them;
 * a null one is simply omitted.
 */
using pb = global::ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecordData")]
	[XmlType(TypeName="RecordData")]
	public class RecordData : global::ProtoBuf.IExtensible
	{
		public RecordData() {}
		
		private DailyRecord _daily_record;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"daily_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[XmlElement("daily_record", Order = 1)]
    public DailyRecord daily_record
    {
      get { return _daily_record; }
      set { _daily_record = value; }
    }
		private HistoryRecord _history_record;
		/// <summary>
		/// A HistoryRecord with every value at its default still encodes as 12 00. That decodes to
		/// a non-null, empty HistoryRecord, unlike a null property, which writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"history_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[XmlElement("history_record", Order = 2)]
    public HistoryRecord history_record
    {
      get { return _history_record; }
      set { _history_record = value; }
    }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
