/*
 * Pairs an unsigned refresh_type in field 1 with a nested PVPFightRecord in field 2; the message
 * does not interpret refresh_type itself, and unknown fields are kept in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgRefreshPVPFightRecord")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgRefreshPVPFightRecord")]
  public class msgRefreshPVPFightRecord : ProtoBuf.IExtensible
  {
    private uint _refresh_type;
    private PVPFightRecord _pvp_record;
    private ProtoBuf.IExtension extensionObject;
    
    public msgRefreshPVPFightRecord()
    {
    }
    
    /// <summary>
    /// refresh_type 0 is the default and is not written, so 0 cannot be told apart from an absent
    /// field.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlElement(@"refresh_type", Order=1)]
    public uint refresh_type
    {
      get { return _refresh_type; }
      set { _refresh_type = value; }
    }
  
    /// <summary>
    /// Left at default(PVPFightRecord), field 2 is skipped on write.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pvp_record", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(PVPFightRecord))]
    [System.Xml.Serialization.XmlElement(@"pvp_record", Order=2)]
    public PVPFightRecord pvp_record
    {
      get { return _pvp_record; }
      set { _pvp_record = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
