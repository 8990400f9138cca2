/*
 * Carries one unsigned task_id as protobuf field 1 and XML element task_id, keeping unrecognised
 * fields in the extension object for round-tripping.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCompleteTask")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCompleteTask")]
  public class msgCompleteTask : ProtoBuf.IExtensible
  {
    private uint _task_id;
    private ProtoBuf.IExtension extensionObject;

    public msgCompleteTask()
    {
    }
    
    /// <summary>
    /// task_id 0 matches the default and is not sent, so 0 and an absent id look alike to a reader;
    /// 300 encodes as key 0x08 then 0xAC 0x02.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"task_id", Order=1)]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
