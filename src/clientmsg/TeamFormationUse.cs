/*
 * Holds two unsigned indexes, pve_formation_index and pvp_formation_index, as protobuf fields 1
 * and 2 with matching XML order. Fields this class does not know are kept in the extension object.
 */
namespace clientmsg {
  using System;
  using ProtoBuf;
  
  [Serializable, ProtoContract(Name="TeamFormationUse")]
  [System.Xml.Serialization.XmlType(TypeName="TeamFormationUse")]
  public class TeamFormationUse : IExtensible {
    
    
    public TeamFormationUse() {
    }
    
    /// <summary>
    /// Both indexes default to 0 and are left out of the message when they are 0, so a reader gets
    /// 0 whether or not the sender set the value.
    /// </summary>
    private uint _pve_formation_index;
    [ProtoMember(1, IsRequired = false, Name="pve_formation_index", DataFormat=DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("pve_formation_index", Order=1)]
    public uint pve_formation_index {
      get {
        return _pve_formation_index;
      }
      set {
        _pve_formation_index = value;
      }
    }
    
    private uint _pvp_formation_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="pvp_formation_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("pvp_formation_index", Order=2)]
    public uint pvp_formation_index {
      get {
        return _pvp_formation_index;
      }
      set {
        _pvp_formation_index = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The field is passed by ref, so the shared helper can create and store the extension object
    /// on first use when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
