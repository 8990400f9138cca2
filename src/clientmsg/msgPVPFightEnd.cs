/*
 * Bundles four optional fields at protobuf tags 1 to 4, a CharacterOrder rank_type, a nested
 * PVPFightRecord, an unsigned check and a nested ChecKWG value, with XML elements in the same
 * order; unknown fields are preserved in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgPVPFightEnd")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgPVPFightEnd")]
  public class msgPVPFightEnd : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    private PVPFightRecord _pvp_fight_record;
    private uint _check;
    private ChecKWG _check_wg;
    private ProtoBuf.IExtension extensionObject;

    public msgPVPFightEnd()
    {
    }
    
    /// <summary>
    /// CharacterOrder.None is the default and is not written.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type", Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
  
    /// <summary>
    /// A pvp_fight_record equal to default(PVPFightRecord), which a fresh instance holds, is left
    /// out of the output.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pvp_fight_record", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(PVPFightRecord))]
    [System.Xml.Serialization.XmlElement(@"pvp_fight_record", Order=2)]
    public PVPFightRecord pvp_fight_record
    {
      get { return _pvp_fight_record; }
      set { _pvp_fight_record = value; }
    }
  
    /// <summary>
    /// check is a plain varint; 0 is skipped on write, so a reader sees 0 whether it was sent or
    /// not.
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"check", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"check", Order=3)]
    public uint check
    {
      get { return _check; }
      set { _check = value; }
    }
  
    /// <summary>
    /// Tag 4 follows the same default rule as field 2: left at default(ChecKWG), nothing is written
    /// for it.
    /// </summary>
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"check_wg", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(ChecKWG))]
    [System.Xml.Serialization.XmlElement(@"check_wg", Order=4)]
    public ChecKWG check_wg
    {
      get { return _check_wg; }
      set { _check_wg = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
