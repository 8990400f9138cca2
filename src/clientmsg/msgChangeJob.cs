/*
 * Wraps one unsigned id as protobuf field 1 and XML element id; fields this type does not declare
 * are kept in the extension object and written back when it is serialised again.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgChangeJob")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgChangeJob")]
  public class msgChangeJob : ProtoBuf.IExtensible
  {
    private uint _id;
    private ProtoBuf.IExtension extensionObject;

    public msgChangeJob()
    {
    }
    
    /// <summary>
    /// An id of 0 matches the default and is not written; an id of 5 encodes as key byte 0x08 then
    /// varint 0x05.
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
