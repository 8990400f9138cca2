/*
 * Identifies a shop by enumShopType in protobuf field 1, its only data field; any other field
 * received is kept in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShopbyDiamond")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShopbyDiamond")]
  public class msgCommShopbyDiamond : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShopbyDiamond()
    {
    }
    
    /// <summary>
    /// A value of enumShopType_None is skipped on write; an absent field leaves the enum's zero
    /// value.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(enumShopType.enumShopType_None), System.Xml.Serialization.XmlElement(@"shop_type", Order = 1)]
    public enumShopType shop_type
    {
      get { return _shop_type; }
      set { _shop_type = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
