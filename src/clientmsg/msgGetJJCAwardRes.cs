/*
 * Pairs a CharacterOrder rank_type in field 1 with a repeated list of DropItemInfo entries in
 * field 2; unknown fields are kept in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgGetJJCAwardRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgGetJJCAwardRes")]
  public class msgGetJJCAwardRes : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    /// <summary>
    /// Initialised to an empty list so the getter returns a usable list on a fresh instance and
    /// received items can be added to it.
    /// </summary>
    private System.Collections.Generic.List<DropItemInfo> _jjc_item = new System.Collections.Generic.List<DropItemInfo>();
    private ProtoBuf.IExtension extensionObject;

    public msgGetJJCAwardRes()
    {
    }
    
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type", Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
    /// <summary>
    /// Not packed: each DropItemInfo is written as its own field 2 entry in list order, and an
    /// empty list writes nothing for field 2.
    /// </summary>
    [ProtoBuf.ProtoMember(2, Name=@"jjc_item", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement(@"jjc_item", Order=2)]
    public System.Collections.Generic.List<DropItemInfo> jjc_item
    {
      get { return _jjc_item; }
      set { _jjc_item = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
