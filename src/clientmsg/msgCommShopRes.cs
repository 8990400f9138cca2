/*
 * Carries a shop type in field 1 alongside a nested ShopItemInfo value in field 2, each mirrored
 * as an XML element in tag order; unknown fields are kept in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShopRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShopRes")]
  public class msgCommShopRes : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private ShopItemInfo _item_info;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShopRes()
    {
    }
    
    /// <summary>
    /// Not written when equal to enumShopType_None.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(enumShopType.enumShopType_None)]
    [System.Xml.Serialization.XmlElement(@"shop_type", Order=1)]
    public enumShopType shop_type
    {
      get { return _shop_type; }
      set { _shop_type = value; }
    }
  
    /// <summary>
    /// _item_info starts at its default; the DefaultValue is default(ShopItemInfo), so an item_info
    /// equal to that is skipped on write, and a message without field 2 leaves that same default in
    /// place.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_info", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(ShopItemInfo))]
    [System.Xml.Serialization.XmlElement(@"item_info", Order=2)]
    public ShopItemInfo item_info
    {
      get { return _item_info; }
      set { _item_info = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
