/*
 * Declares no data fields, so it serialises to zero bytes apart from any extension data held from
 * an earlier read.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgWorldChat")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgWorldChat")]
  public class msgWorldChat : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;

    public msgWorldChat()
    {
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
