/*
 * Declares data-only message types that protobuf-net writes to and reads from the protobuf wire
 * format, and that XmlSerializer can also handle. Most request types have a partner whose name
 * adds "Res"; the partner shares some fields but sets its own field numbers. Each property stores
 * its value in a private field, and its ProtoMember attribute gives the wire tag. The serializer
 * skips values equal to their declared default. On read, fields that are absent keep their
 * initializer values, and unknown tags go into each type's extension slot. Objects is not sent
 * alone here but as list elements inside msgUserGachaRes.
 */
namespace clientmsg
{
  
  /// <summary>
  /// The contract Name sets the message name that protobuf-net uses for this type, for example when
  /// it generates a schema. The wire format itself carries only the numeric tags set on the
  /// members, so renaming the class does not change the bytes sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserFormationUseRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserFormationUseRes")]
  public class msgUserFormationUseRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net and XmlSerializer both need a public parameterless constructor to build an
    /// instance before they fill it. All field defaults come from the initializers, not from this
    /// constructor.
    /// </summary>
    public msgUserFormationUseRes() {}
    
    /// <summary>
    /// The initializer has to match the DefaultValueAttribute below. protobuf-net does not write a
    /// value equal to that default, and when the tag is missing on read it leaves the field as it
    /// is. If the two disagreed, sending the default would arrive as the initializer value instead.
    /// </summary>
    private EFormationType _type = EFormationType.eFormationType_PVE;
    /// <summary>
    /// Tag 1, encoded as a varint of the enum's numeric value. When type equals eFormationType_PVE,
    /// nothing is written for this tag at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(EFormationType.eFormationType_PVE)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public EFormationType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// A formation_index of 0 matches the default and is left off the wire, so a receiver cannot
    /// tell 0 apart from "not sent". As a varint, 0 to 127 take one byte and 300 takes two (0xAC
    /// 0x02). The largest uint takes five bytes.
    /// </summary>
    private uint _formation_index = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formation_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("formation_index", Order = 2)]
    public uint formation_index
    {
      get { return _formation_index; }
      set { _formation_index = value; }
    }
    /// <summary>
    /// Holds tags that this contract does not declare, kept from a read so that writing the object
    /// again sends them back. It stays null until the serializer needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit IExtensible member. With createIfMissing false it may
    /// return null when no unknown data was seen; with true it creates the slot and stores it in
    /// extensionObject through the ref.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a nested Formation and a RolePower along with an index. Its tag layout differs from
  /// msgUserEquipSetRes: here formation_index is tag 4, and there it is tag 3. A payload from one
  /// is therefore not read correctly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserEquipSet")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserEquipSet")]
  public class msgUserEquipSet : global::ProtoBuf.IExtensible
  {
    public msgUserEquipSet() {}
    
    /// <summary>
    /// A nested message, written as a length-delimited field under tag 1, and only when it is not
    /// null. On read, an absent tag leaves this null, so code that reads formation has to handle
    /// null.
    /// </summary>
    private Formation _formation = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("formation", Order = 1)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    /// <summary>
    /// Also written only when non-null, under tag 2. msgUserEquipSetRes has no such field, so this
    /// value exists only in this type.
    /// </summary>
    private RolePower _role_pve_power = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_pve_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("role_pve_power", Order = 2)]
    public RolePower role_pve_power
    {
      get { return _role_pve_power; }
      set { _role_pve_power = value; }
    }
    /// <summary>
    /// A bool is written as a varint of 0 or 1. False equals the default and is left out, so only
    /// true produces bytes under tag 3.
    /// </summary>
    private bool _b_up = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 3)]
    public bool b_up
    {
      get { return _b_up; }
      set { _b_up = value; }
    }
    /// <summary>
    /// Uses tag 4 because tags 1 to 3 are taken by formation, role_pve_power and b_up. The Res type
    /// has no role_pve_power, which moves this same field to tag 3 there.
    /// </summary>
    private uint _formation_index = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"formation_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("formation_index", Order = 4)]
    public uint formation_index
    {
      get { return _formation_index; }
      set { _formation_index = value; }
    }
    /// <summary>
    /// Each message type keeps its own unknown-field slot. Nothing is shared between instances or
    /// types.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has formation, b_up and formation_index as in msgUserEquipSet, but without role_pve_power, so
  /// the tags here run 1, 2, 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserEquipSetRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserEquipSetRes")]
  public class msgUserEquipSetRes : global::ProtoBuf.IExtensible
  {
    public msgUserEquipSetRes() {}
    
    /// <summary>
    /// When tag 1 is absent on read, this stays null, the same as in msgUserEquipSet.
    /// </summary>
    private Formation _formation = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("formation", Order = 1)]
    public Formation formation
    {
      get { return _formation; }
      set { _formation = value; }
    }
    private bool _b_up = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 2)]
    public bool b_up
    {
      get { return _b_up; }
      set { _b_up = value; }
    }
    /// <summary>
    /// Tag 3 here, where msgUserEquipSet uses tag 4. Any code that copies this field between the
    /// two types must go through the property, not the raw bytes.
    /// </summary>
    private uint _formation_index = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"formation_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("formation_index", Order = 3)]
    public uint formation_index
    {
      get { return _formation_index; }
      set { _formation_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the same kind of data as msgUserEquipSet but with pvp_formation at tag 1 and no
  /// formation_index field. Its second field keeps the name role_pve_power, at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserPVPEquipSet")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserPVPEquipSet")]
  public class msgUserPVPEquipSet : global::ProtoBuf.IExtensible
  {
    public msgUserPVPEquipSet() {}
    
    /// <summary>
    /// A nested Formation written only when non-null. Receivers must expect null when the sender
    /// left it unset.
    /// </summary>
    private Formation _pvp_formation = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pvp_formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("pvp_formation", Order = 1)]
    public Formation pvp_formation
    {
      get { return _pvp_formation; }
      set { _pvp_formation = value; }
    }
    /// <summary>
    /// This field uses the same name and tag as in msgUserEquipSet. It is absent from
    /// msgUserPVPEquipSetRes.
    /// </summary>
    private RolePower _role_pve_power = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_pve_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("role_pve_power", Order = 2)]
    public RolePower role_pve_power
    {
      get { return _role_pve_power; }
      set { _role_pve_power = value; }
    }
    /// <summary>
    /// Only true is sent under tag 3; false is the default and is omitted.
    /// </summary>
    private bool _b_up = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 3)]
    public bool b_up
    {
      get { return _b_up; }
      set { _b_up = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds pvp_formation and b_up under tags 1 and 2, with no RolePower field and no index.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserPVPEquipSetRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserPVPEquipSetRes")]
  public class msgUserPVPEquipSetRes : global::ProtoBuf.IExtensible
  {
    public msgUserPVPEquipSetRes() {}
    
    /// <summary>
    /// Null by default. When tag 1 is missing on read, it stays null.
    /// </summary>
    private Formation _pvp_formation = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pvp_formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElementAttribute("pvp_formation", Order = 1)]
    public Formation pvp_formation
    {
      get { return _pvp_formation; }
      set { _pvp_formation = value; }
    }
    private bool _b_up = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"b_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("b_up", Order = 2)]
    public bool b_up
    {
      get { return _b_up; }
      set { _b_up = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A flat record of four uints, used here as the element type of msgUserGachaRes.obj_info. Each
  /// of the four fields is omitted when it is 0, so an element with all fields 0 is written as an
  /// empty nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Objects")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "Objects")]
  public class Objects : global::ProtoBuf.IExtensible
  {
    public Objects() {}
    
    /// <summary>
    /// A varint under tag 1. A value of 0 is not written, and the reader then keeps 0 from the
    /// initializer.
    /// </summary>
    private uint _obj_type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"obj_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("obj_type", Order = 1)]
    public uint obj_type
    {
      get { return _obj_type; }
      set { _obj_type = value; }
    }
    private uint _obj_id = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"obj_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("obj_id", Order = 2)]
    public uint obj_id
    {
      get { return _obj_id; }
      set { _obj_id = value; }
    }
    /// <summary>
    /// A count carried as an unsigned varint, so negative amounts cannot be expressed. A count of 0
    /// is not written.
    /// </summary>
    private uint _obj_num = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"obj_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("obj_num", Order = 3)]
    public uint obj_num
    {
      get { return _obj_num; }
      set { _obj_num = value; }
    }
    /// <summary>
    /// Tag 4. When it is 0, it is not written, as with the other three fields.
    /// </summary>
    private uint _obj_index = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"obj_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("obj_index", Order = 4)]
    public uint obj_index
    {
      get { return _obj_index; }
      set { _obj_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single enum value. When type is enumGacha_Money, that is the default, so the
  /// serialized message has no bytes at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserGacha")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserGacha")]
  public class msgUserGacha : global::ProtoBuf.IExtensible
  {
    public msgUserGacha() {}
    
    /// <summary>
    /// The initializer and the DefaultValueAttribute name the same member, enumGacha_Money. That is
    /// what lets protobuf-net omit it on write and restore it on read.
    /// </summary>
    private enumGachaType _type = enumGachaType.enumGacha_Money;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(enumGachaType.enumGacha_Money)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public enumGachaType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Echoes the type under tag 1 and adds a repeated list of Objects under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserGachaRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserGachaRes")]
  public class msgUserGachaRes : global::ProtoBuf.IExtensible
  {
    public msgUserGachaRes() {}
    
    private enumGachaType _type = enumGachaType.enumGacha_Money;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(enumGachaType.enumGacha_Money)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public enumGachaType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Starts as an empty list, so a message with no tag 2 entries reads back as an empty list
    /// rather than null. On read, protobuf-net adds the decoded elements to whatever list is
    /// already here.
    /// </summary>
    private global::System.Collections.Generic.List<Objects> _obj_info = new global::System.Collections.Generic.List<Objects>();
    /// <summary>
    /// A repeated field with no IsRequired setting. Each Objects element is written as its own
    /// length-delimited record under tag 2, in list order. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"obj_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElementAttribute("obj_info", Order = 2)]
    public global::System.Collections.Generic.List<Objects> obj_info
    {
      get { return _obj_info; }
      set { _obj_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single-count message. A left_num of 0 is omitted, so an instance holding 0 serializes to
  /// zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgNotifyLeftGachaHero")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgNotifyLeftGachaHero")]
  public class msgNotifyLeftGachaHero : global::ProtoBuf.IExtensible
  {
    public msgNotifyLeftGachaHero() {}
    
    /// <summary>
    /// The receiver sees 0 both when 0 was sent and when the field was missing.
    /// </summary>
    private uint _left_num = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("left_num", Order = 1)]
    public uint left_num
    {
      get { return _left_num; }
      set { _left_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one enumPartsType. enumParts_All is the default, and it is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserStr")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserStr")]
  public class msgUserStr : global::ProtoBuf.IExtensible
  {
    public msgUserStr() {}
    
    /// <summary>
    /// Changing the default here would require changing the DefaultValueAttribute the same way.
    /// Otherwise an omitted field would decode to a different value than the one sent.
    /// </summary>
    private enumPartsType _type = enumPartsType.enumParts_All;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(enumPartsType.enumParts_All)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public enumPartsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Echoes the enumPartsType and adds a result code, an index, a level value and a flag, under
  /// tags 1 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserStrRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserStrRes")]
  public class msgUserStrRes : global::ProtoBuf.IExtensible
  {
    public msgUserStrRes() {}
    
    private enumPartsType _type = enumPartsType.enumParts_All;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(enumPartsType.enumParts_All)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public enumPartsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Common_Success is the default, so a success result is not written and a receiver reads it
    /// back from the initializer. Only other result values appear on the wire under tag 2.
    /// </summary>
    private enumCommonResult _results = enumCommonResult.Common_Success;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"results", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(enumCommonResult.Common_Success)]
    [global::System.Xml.Serialization.XmlElementAttribute("results", Order = 2)]
    public enumCommonResult results
    {
      get { return _results; }
      set { _results = value; }
    }
    /// <summary>
    /// When index is 0, it is omitted under tag 3.
    /// </summary>
    private uint _index = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("index", Order = 3)]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    private uint _curr_lv = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curr_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("curr_lv", Order = 4)]
    public uint curr_lv
    {
      get { return _curr_lv; }
      set { _curr_lv = value; }
    }
    /// <summary>
    /// Only true is written under tag 5.
    /// </summary>
    private bool _master = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 5)]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags follow declaration order, 1 to 6: type, item_index, item_num, master, role_index and
  /// new_name. Every field is optional and falls back to its initializer when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserOperateItem")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserOperateItem")]
  public class msgUserOperateItem : global::ProtoBuf.IExtensible
  {
    public msgUserOperateItem() {}
    
    /// <summary>
    /// ItemUseType_USE is the default, so a request whose type is ItemUseType_USE sends no bytes
    /// for tag 1.
    /// </summary>
    private ItemUseType _type = ItemUseType.ItemUseType_USE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(ItemUseType.ItemUseType_USE)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 1)]
    public ItemUseType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// A uint under tag 2. When it is 0, nothing is sent.
    /// </summary>
    private uint _item_index = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 2)]
    public uint item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }
    private uint _item_num = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_num", Order = 3)]
    public uint item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    private bool _master = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 4)]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _role_index = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 5)]
    public uint role_index
    {
      get { return _role_index; }
      set { _role_index = value; }
    }
    /// <summary>
    /// Starts as string.Empty, which matches the DefaultValueAttribute of "". An empty name is not
    /// written, and a missing tag 6 reads back as "" rather than null. A non-empty string is
    /// written as length-prefixed UTF-8.
    /// </summary>
    private string _new_name = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::System.Xml.Serialization.XmlElementAttribute("new_name", Order = 6)]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The tag numbers here do not follow declaration order: item_index is 1, item_num is 2, type is
  /// 3, item_id is 4, master is 5, role_index is 6 and new_name is 7. They also differ from
  /// msgUserOperateItem, where type is 1 and item_index is 2. Bytes written by one type therefore
  /// do not map field for field onto the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserOperateItemRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserOperateItemRes")]
  public class msgUserOperateItemRes : global::ProtoBuf.IExtensible
  {
    public msgUserOperateItemRes() {}
    
    private ItemUseType _type = ItemUseType.ItemUseType_USE;
    /// <summary>
    /// Tag 3 even though type is declared first. The XmlElement Order of 3 follows the tag number,
    /// not the position in the source.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(ItemUseType.ItemUseType_USE)]
    [global::System.Xml.Serialization.XmlElementAttribute("type", Order = 3)]
    public ItemUseType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private uint _item_index = default(uint);
    /// <summary>
    /// Tag 1 here. In msgUserOperateItem, tag 1 holds type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 1)]
    public uint item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }
    private uint _item_num = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_num", Order = 2)]
    public uint item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    /// <summary>
    /// Tag 4, a field that msgUserOperateItem does not have. Its insertion pushes master,
    /// role_index and new_name one tag higher than in the request.
    /// </summary>
    private uint _item_id = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_id", Order = 4)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private bool _master = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::System.Xml.Serialization.XmlElementAttribute("master", Order = 5)]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _role_index = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"role_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("role_index", Order = 6)]
    public uint role_index
    {
      get { return _role_index; }
      set { _role_index = value; }
    }
    /// <summary>
    /// Tag 7 here, against 6 in the request. As there, an empty string is not written and reads
    /// back as "".
    /// </summary>
    private string _new_name = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::System.Xml.Serialization.XmlElementAttribute("new_name", Order = 7)]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one item_id plus a repeated list of uint indexes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserForging")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserForging")]
  public class msgUserForging : global::ProtoBuf.IExtensible
  {
    public msgUserForging() {}
    
    private uint _item_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_id", Order = 1)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Initialized to an empty list, so when tag 2 is absent the reader gets an empty list, not
    /// null.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _item_index = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Repeated and not packed. Each element is written as its own tag and varint. For example, [5,
    /// 9] becomes 0x10 0x05 0x10 0x09, where 0x10 is tag 2 with the varint wire type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 2)]
    public global::System.Collections.Generic.List<uint> item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same tags and field types as msgUserForging, so the bytes written by one decode field
  /// for field as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgUserForgingRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgUserForgingRes")]
  public class msgUserForgingRes : global::ProtoBuf.IExtensible
  {
    public msgUserForgingRes() {}
    
    private uint _item_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::System.Xml.Serialization.XmlElementAttribute("item_id", Order = 1)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Behaves as in msgUserForging: one tag-2 entry per element, and an empty list is not written.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _item_index = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 2)]
    public global::System.Collections.Generic.List<uint> item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends only a repeated list of uint indexes under tag 1. When the list is empty, the message
  /// has no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgAutoSellingItem")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgAutoSellingItem")]
  public class msgAutoSellingItem : global::ProtoBuf.IExtensible
  {
    public msgAutoSellingItem() {}
    
    /// <summary>
    /// Each element is written as 0x08 followed by its varint. For example, [1, 300] becomes 0x08
    /// 0x01 0x08 0xAC 0x02.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _item_index = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 1)]
    public global::System.Collections.Generic.List<uint> item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns a repeated list of AutoSellingItemData entries under tag 1. Each entry is its own
  /// length-delimited nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgAutoSellingItemRes")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgAutoSellingItemRes")]
  public class msgAutoSellingItemRes : global::ProtoBuf.IExtensible
  {
    public msgAutoSellingItemRes() {}
    
    /// <summary>
    /// Starts empty. When tag 1 is missing on read, it stays an empty list rather than null.
    /// </summary>
    private global::System.Collections.Generic.List<AutoSellingItemData> _autoitem = new global::System.Collections.Generic.List<AutoSellingItemData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"autoitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElementAttribute("autoitem", Order = 1)]
    public global::System.Collections.Generic.List<AutoSellingItemData> autoitem
    {
      get { return _autoitem; }
      set { _autoitem = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  //msgFenJieItem
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgFenJieItem")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "msgFenJieItem")]
  public class msgFenJieItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Its layout matches msgAutoSellingItem: a single unpacked repeated uint list under tag 1.
    /// Their bytes are therefore interchangeable.
    /// </summary>
    public msgFenJieItem() {}
    
    /// <summary>
    /// Each index is written as 0x08 plus a varint. On read, protobuf-net adds entries to this
    /// existing list, so reading into a reused instance also keeps the entries it already held.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _item_index = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElementAttribute("item_index", Order = 1)]
    public global::System.Collections.Generic.List<uint> item_index
    {
      get { return _item_index; }
      set { _item_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
