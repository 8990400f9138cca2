/*
 * Holds one unsigned pet_index as protobuf field 1; its backing field is named pet_indexField and
 * its XML attributes use fully qualified global:: names, neither of which changes the wire format.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgGetHuntReward")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="msgGetHuntReward")]
  public class msgGetHuntReward : ProtoBuf.IExtensible
  {
    private uint pet_indexField;
    private ProtoBuf.IExtension extensionObject;
    
    public msgGetHuntReward()
    {
    }
    
    /// <summary>
    /// pet_index 0 is the default and is omitted on write.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_index", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("pet_index", Order=1)]
    public uint pet_index
    {
      get { return pet_indexField; }
      set { pet_indexField = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
