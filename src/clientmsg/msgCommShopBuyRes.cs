/*
 * Shares msgCommShopBuy's layout field for field, with shop type in 1 and item index in 2, so
 * equal values give equal bytes; unknown fields are preserved through the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShopBuyRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShopBuyRes")]
  public class msgCommShopBuyRes : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private uint _item_index;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShopBuyRes()
    {
    }
    
    /// <summary>
    /// enumShopType_None is treated as the default and left out of the output.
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
    /// With shop_type at enumShopType_None, item_index 0 and no extension data, the whole message
    /// serialises to zero bytes.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_index", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"item_index", Order=2)]
    public uint item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
