/*
 * Carries a CharacterOrder rank_type as protobuf field 1 and XML element rank_type, with
 * unrecognised fields retained in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgGetJJCAward")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgGetJJCAward")]
  public class msgGetJJCAward : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    private ProtoBuf.IExtension extensionObject;

    public msgGetJJCAward()
    {
    }
    
    /// <summary>
    /// CharacterOrder.None is the declared default, so that value is not written; a missing field
    /// leaves the enum's zero value.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type", Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
