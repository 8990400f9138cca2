/*
 * Wraps one nested CharQuests value as protobuf field 1 and XML element quests; fields this type
 * does not declare are kept in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgTask")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgTask")]
  public class msgTask : ProtoBuf.IExtensible
  {
    private CharQuests _quests;
    private ProtoBuf.IExtension extensionObject;

    public msgTask()
    {
    }
    
    /// <summary>
    /// Left at default(CharQuests), nothing is written for field 1.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"quests", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(CharQuests))]
    [System.Xml.Serialization.XmlElement(@"quests", Order=1)]
    public CharQuests quests
    {
      get { return _quests; }
      set { _quests = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
