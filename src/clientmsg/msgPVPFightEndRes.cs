/*
 * Holds seven optional fields at tags 1 to 7: a CharacterOrder rank_type, an atk_win flag, a
 * def_name string and four unsigned values old_rank, new_rank, max_rank_reward and max_rank. Every
 * field has a DefaultValue, so fields left at their defaults are omitted and the output carries
 * only what differs from a fresh instance; unknown fields go to the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgPVPFightEndRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgPVPFightEndRes")]
  public class msgPVPFightEndRes : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    private bool _atk_win;
    /// <summary>
    /// Initialised to the empty string so the getter returns "" rather than null on a fresh
    /// instance, matching DefaultValue("").
    /// </summary>
    private string _def_name = "";
    private uint _old_rank;
    private uint _new_rank;
    private uint _max_rank_reward;
    private uint _max_rank;
    private ProtoBuf.IExtension extensionObject;

    public msgPVPFightEndRes()
    {
    }
    
    /// <summary>
    /// Not written when CharacterOrder.None.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type", Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
  
    /// <summary>
    /// A bool is a varint of 0 or 1; only true is written, as key 0x10 then 0x01.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atk_win", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    [System.Xml.Serialization.XmlElement(@"atk_win", Order=2)]
    public bool atk_win
    {
      get { return _atk_win; }
      set { _atk_win = value; }
    }
  
    /// <summary>
    /// Strings use wire type 2, so key 0x1A, then a length varint and the UTF-8 bytes; "" is
    /// skipped on write.
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"def_name", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlElement(@"def_name", Order=3)]
    public string def_name
    {
      get { return _def_name; }
      set { _def_name = value; }
    }
  
    /// <summary>
    /// old_rank and new_rank are independent varints; the message itself does not compare them or
    /// derive one from the other.
    /// </summary>
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"old_rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"old_rank", Order=4)]
    public uint old_rank
    {
      get { return _old_rank; }
      set { _old_rank = value; }
    }
  
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"new_rank", Order=5)]
    public uint new_rank
    {
      get { return _new_rank; }
      set { _new_rank = value; }
    }
  
    /// <summary>
    /// Field 6 uses key 0x30 and field 7 key 0x38; each is skipped when 0.
    /// </summary>
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_rank_reward", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"max_rank_reward", Order=6)]
    public uint max_rank_reward
    {
      get { return _max_rank_reward; }
      set { _max_rank_reward = value; }
    }
  
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"max_rank", Order=7)]
    public uint max_rank
    {
      get { return _max_rank; }
      set { _max_rank = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
