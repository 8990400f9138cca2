/*
 * Mirrors msgCommShopbyDiamond with one enumShopType in field 1, so both produce identical bytes
 * for the same shop_type; unknown fields go to the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShopbyDiamondRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShopbyDiamondRes")]
  public class msgCommShopbyDiamondRes : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShopbyDiamondRes()
    {
    }
    
    /// <summary>
    /// With the default enumShopType_None and no extension data, the message serialises to nothing.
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
