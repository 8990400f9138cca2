/*
 * Names a shop by its enumShopType in protobuf field 1 and XML element shop_type; unknown fields
 * are held in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShop")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShop")]
  public class msgCommShop : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShop()
    {
    }
    
    /// <summary>
    /// A shop_type equal to enumShopType_None is not written; when field 1 is absent on read, the
    /// field keeps the enum's zero value.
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
