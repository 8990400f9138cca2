/*
 * Holds a CharacterOrder rank_type in field 1 and two unsigned values, award_rank and pvp_num, in
 * fields 2 and 3, each an optional varint mirrored as an XML element in tag order; unknown fields
 * are kept in the extension object.
 */
using System;

namespace clientmsg
{
  [Serializable, ProtoBuf.ProtoContract(Name=@"msgNoticeJJCAward")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgNoticeJJCAward")]
  public class msgNoticeJJCAward : ProtoBuf.IExtensible
  {
    private CharacterOrder _rank_type;
    private uint _award_rank;
    private uint _pvp_num;
    private ProtoBuf.IExtension extensionObject;

    public msgNoticeJJCAward()
    {
    }
    
    /// <summary>
    /// Omitted on write when CharacterOrder.None.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(CharacterOrder.None), System.Xml.Serialization.XmlElement(@"rank_type", Order = 1)]
    public CharacterOrder rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }
  
    /// <summary>
    /// award_rank 0 is dropped on write; 12 encodes as key 0x10 then 0x0C.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award_rank", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"award_rank", Order=2)]
    public uint award_rank
    {
      get { return _award_rank; }
      set { _award_rank = value; }
    }
  
    /// <summary>
    /// Field 3 uses key byte 0x18; with all three fields at their defaults, the message body is
    /// empty apart from any extension data.
    /// </summary>
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pvp_num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"pvp_num", Order=3)]
    public uint pvp_num
    {
      get { return _pvp_num; }
      set { _pvp_num = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
