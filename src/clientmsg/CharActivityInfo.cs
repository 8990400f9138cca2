/*
 * Carries a character's activity state for protobuf-net and XmlSerializer: a list of
 * ActivitySingle entries plus four boolean flags. Each property is tied to a fixed protobuf field
 * number from 1 to 5 and to the same XML element order, so these numbers must stay the same for
 * both sides to read each other's data. Fields this class does not know are kept in the extension
 * object, so a message that is read and written back keeps them.
 */
namespace clientmsg {
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  
  [Serializable, ProtoContract(Name="CharActivityInfo")]
  [System.Xml.Serialization.XmlType(TypeName="CharActivityInfo")]
  public class CharActivityInfo : IExtensible {
    
    
    public CharActivityInfo() {
    }
    
    /// <summary>
    /// The list starts empty, so callers can add entries without a null check. As repeated field 1,
    /// each ActivitySingle is written as its own entry, and an empty list writes nothing.
    /// </summary>
    private System.Collections.Generic.List<ActivitySingle> _all_activity = new System.Collections.Generic.List<ActivitySingle>();
    [ProtoMember(1, Name="all_activity", DataFormat=DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("all_activity", Order=1)]
    public System.Collections.Generic.List<ActivitySingle> all_activity {
      get {
        return _all_activity;
      }
      set {
        _all_activity = value;
      }
    }
    
    private bool _is_award_lunch;
    /// <summary>
    /// IsRequired is false and the default is false, so protobuf-net leaves the flag out when it is
    /// false. A reader then sees false whether the flag was sent as false or was absent. The same
    /// holds for the other three flags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="is_award_lunch", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute(false)]
    [System.Xml.Serialization.XmlElement("is_award_lunch", Order=2)]
    public bool is_award_lunch {
      get {
        return _is_award_lunch;
      }
      set {
        _is_award_lunch = value;
      }
    }
    
    private bool _is_award_dinner;
    [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="is_award_dinner", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute(false)]
    [System.Xml.Serialization.XmlElement("is_award_dinner", Order=3)]
    public bool is_award_dinner {
      get {
        return _is_award_dinner;
      }
      set {
        _is_award_dinner = value;
      }
    }
    
    private bool _is_reach_firstrecharge;
    [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="is_reach_firstrecharge", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute(false)]
    [System.Xml.Serialization.XmlElement("is_reach_firstrecharge", Order=4)]
    public bool is_reach_firstrecharge {
      get {
        return _is_reach_firstrecharge;
      }
      set {
        _is_reach_firstrecharge = value;
      }
    }
    
    private bool _is_award_firstrecharge;
    [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="is_award_firstrecharge", DataFormat=global::ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValueAttribute(false)]
    [System.Xml.Serialization.XmlElement("is_award_firstrecharge", Order=5)]
    public bool is_award_firstrecharge {
      get {
        return _is_award_firstrecharge;
      }
      set {
        _is_award_firstrecharge = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
