/*
 * Pairs a shop type in field 1 with an unsigned item index in field 2, both optional varints
 * mirrored as XML elements in the same order; unknown fields ride along in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgCommShopBuy")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgCommShopBuy")]
  public class msgCommShopBuy : ProtoBuf.IExtensible
  {
    private enumShopType _shop_type;
    private uint _item_index;
    private ProtoBuf.IExtension extensionObject;

    public msgCommShopBuy()
    {
    }
    
    /// <summary>
    /// Omitted on write when equal to enumShopType_None.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(enumShopType.enumShopType_None), System.Xml.Serialization.XmlElement(@"shop_type", Order = 1)]
    public enumShopType shop_type
    {
      get { return _shop_type; }
      set { _shop_type = value; }
    }
  
    /// <summary>
    /// Index 0 equals the default and is dropped on write, so a reader cannot tell index 0 from a
    /// missing field; index 3 encodes as key 0x10 then 0x03.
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
