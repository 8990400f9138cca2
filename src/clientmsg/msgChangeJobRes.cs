/*
 * Has the same wire layout as msgChangeJob, one unsigned id in protobuf field 1, so the same id
 * gives identical bytes in either type; unknown fields survive through the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgChangeJobRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgChangeJobRes")]
  public class msgChangeJobRes : ProtoBuf.IExtensible
  {
    private uint _id;
    private ProtoBuf.IExtension extensionObject;

    public msgChangeJobRes()
    {
    }
    
    /// <summary>
    /// Left at 0, the field is skipped on write and reads back as 0.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"id", Order=1)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
