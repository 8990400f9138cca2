/*
 * Same wire shape as msgCompleteTask: a single unsigned task_id in field 1, plus an extension
 * object that holds any fields this type does not declare.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCompleteTaskRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCompleteTaskRes")]
  public class msgCompleteTaskRes : ProtoBuf.IExtensible
  {
    private uint _task_id;
    private ProtoBuf.IExtension extensionObject;

    public msgCompleteTaskRes()
    {
    }
    
    /// <summary>
    /// Skipped on write when 0; values up to 127 take one varint byte after key 0x08.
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
