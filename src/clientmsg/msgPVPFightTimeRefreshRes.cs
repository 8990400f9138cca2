/*
 * Carries a CharacterOrder rank_type in field 1 and a 64-bit unsigned can_fight_time in field 2,
 * both optional varints mirrored as XML elements; unknown fields are retained in the extension
 * object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgPVPFightTimeRefreshRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgPVPFightTimeRefreshRes")]
  public class msgPVPFightTimeRefreshRes : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    private ulong _can_fight_time;
    private ProtoBuf.IExtension extensionObject;

    public msgPVPFightTimeRefreshRes()
    {
    }
    
    /// <summary>
    /// Omitted on write when CharacterOrder.None.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type",Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
  
    /// <summary>
    /// As a varint, a ulong takes 1 to 10 bytes depending on its magnitude; 0 is the default and is
    /// not written, so an absent field reads back as 0.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"can_fight_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    [System.Xml.Serialization.XmlElement(@"can_fight_time", Order=2)]
    public ulong can_fight_time
    {
      get { return _can_fight_time; }
      set { _can_fight_time = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
