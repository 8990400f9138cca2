/*
 * Holds a declaration as a DeclarationType and a text string. protobuf-net writes them as fields 1
 * and 2, and XmlSerializer uses the same order; fields this class does not know are kept in the
 * extension object.
 */
namespace clientmsg {
  using System;
  using ProtoBuf;
  
  [Serializable, ProtoContract(Name="CharDeclaration")]
  [System.Xml.Serialization.XmlType(TypeName="CharDeclaration")]
  public class CharDeclaration : IExtensible {
    
    
    public CharDeclaration() {
    }
    
    private DeclarationType _type;
    /// <summary>
    /// TwosComplement writes the enum as a varint. When the value equals DeclarationType_NONE, it
    /// is left out of the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValueAttribute(DeclarationType.DeclarationType_NONE)]
    [System.Xml.Serialization.XmlElement("type", Order=1)]
    public DeclarationType type {
      get {
        return _type;
      }
      set {
        _type = value;
      }
    }
    
    /// <summary>
    /// The text starts as an empty string rather than null, to match the "" default, so an empty
    /// text is not written.
    /// </summary>
    private string _text = string.Empty;
    [System.ComponentModel.DefaultValueAttribute("")]
    [ProtoMember(2, IsRequired = false, Name="text", DataFormat=DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("text", Order=2)]
    public string text {
      get {
        return _text;
      }
      set {
        _text = value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
