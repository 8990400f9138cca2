/*
 * Describes one formation entry: a role index, a master flag, a team position, a list of
 * PartsEquip, a power value and an up_time. Each is tied to a fixed protobuf field number from 1
 * to 6 and to the matching XML order. TeamFormation holds a list of these, so a change to a number
 * or type here also changes that nested wire format. Fields this class does not know survive a
 * read and rewrite through the extension object.
 */
namespace clientmsg {
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [Serializable, ProtoContract(Name="Formation")]
  [System.Xml.Serialization.XmlType(TypeName="Formation")]
  public class Formation : IExtensible {
    
    
    public Formation() {
    }
    
    /// <summary>
    /// TwosComplement on an unsigned field encodes it as a plain varint. At its default of 0 the
    /// field is left out, so 0 and absent read back the same.
    /// </summary>
    private uint _role_index;
    [ProtoMember(1, IsRequired = false, Name="role_index", DataFormat=DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("role_index", Order=1)]
    public uint role_index {
      get {
        return _role_index;
      }
      set {
        _role_index = value;
      }
    }
    
    private bool _b_master;
    [ProtoMember(2, IsRequired = false, Name="b_master", DataFormat=DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute(false)]
    [System.Xml.Serialization.XmlElement("b_master", Order=2)]
    public bool b_master {
      get {
        return _b_master;
      }
      set {
        _b_master = value;
      }
    }
    
    private uint _team_pos;
    [ProtoMember(3, IsRequired = false, Name="team_pos", DataFormat=DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("team_pos", Order=3)]
    public uint team_pos {
      get {
        return _team_pos;
      }
      set {
        _team_pos = value;
      }
    }
    
    /// <summary>
    /// The list is not null after construction, and protobuf-net adds decoded entries to it. Each
    /// PartsEquip is written as a separate field 4 entry.
    /// </summary>
    private System.Collections.Generic.List<PartsEquip> _equip_index = new System.Collections.Generic.List<PartsEquip>();
    [ProtoMember(4, IsRequired = false, Name="equip_index", DataFormat = DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("equip_index", Order=4)]
    public System.Collections.Generic.List<PartsEquip> equip_index {
      get {
        return _equip_index;
      }
      set {
        _equip_index = value;
      }
    }
    
    private uint _power;
    [ProtoMember(5, IsRequired = false, Name="power", DataFormat=DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("power", Order=5)]
    public uint power {
      get {
        return _power;
      }
      set {
        _power = value;
      }
    }
    
    /// <summary>
    /// This unsigned 64-bit value is also varint-encoded. A value of zero takes no bytes, and any
    /// value up to ulong.MaxValue round-trips.
    /// </summary>
    private ulong _up_time;
    [System.ComponentModel.DefaultValueAttribute(((ulong)(0)))]
    [ProtoMember(6, IsRequired = false, Name="up_time", DataFormat=DataFormat.TwosComplement)]
    [System.Xml.Serialization.XmlElement("up_time", Order=6)]
    public ulong up_time {
      get {
        return _up_time;
      }
      set {
        _up_time = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
