/*
 * Groups Formation entries under a formation_index for protobuf-net and XmlSerializer, as fields 1
 * and 2. Fields this class does not know are kept in the extension object.
 */
namespace clientmsg {
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [Serializable, ProtoContract(Name="TeamFormation")]
  [System.Xml.Serialization.XmlType(TypeName="TeamFormation")]
  public class TeamFormation : IExtensible {
    
    
    public TeamFormation() {
    }
    
    /// <summary>
    /// Zero is the default and is not written, so a reader cannot tell index 0 apart from an index
    /// that was never set.
    /// </summary>
    private uint _formation_index;
    [ProtoMember(1, IsRequired = false, Name="formation_index", DataFormat=DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(((uint)(0)))]
    [System.Xml.Serialization.XmlElement("formation_index", Order=1)]
    public uint formation_index {
      get {
        return _formation_index;
      }
      set {
        _formation_index = value;
      }
    }
    
    /// <summary>
    /// The list starts empty, so entries can be added directly. Each Formation is written as its
    /// own length-delimited field 2 entry, and the order of the list is kept on the wire.
    /// </summary>
    private System.Collections.Generic.List<Formation> _formation = new System.Collections.Generic.List<Formation>();
    [ProtoMember(2, IsRequired = false, Name="formation", DataFormat = DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("formation", Order=2)]
    public System.Collections.Generic.List<Formation> formation {
      get {
        return _formation;
      }
      set {
        _formation = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
