/*
 * Wraps a single nested RecordData value as protobuf field 1 and XML element quest_data, with
 * unknown fields held in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgRefreshTaskData")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgRefreshTaskData")]
  public class msgRefreshTaskData : ProtoBuf.IExtensible
  {
    private RecordData _quest_data;
    private ProtoBuf.IExtension extensionObject;

    public msgRefreshTaskData()
    {
    }
    
    /// <summary>
    /// A quest_data equal to default(RecordData), as on a fresh instance, is not written, so the
    /// payload is then empty apart from extension data.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quest_data", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(RecordData))]
    [System.Xml.Serialization.XmlElement(@"quest_data", Order=1)]
    public RecordData quest_data
    {
      get { return _quest_data; }
      set { _quest_data = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
