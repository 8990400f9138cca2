/*
 * Like msgWorldChat, it has no declared fields, so its type alone distinguishes it, and any
 * received fields survive only in the extension object.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgWorldChatRes")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgWorldChatRes")]
  public class msgWorldChatRes : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;

    public msgWorldChatRes()
    {
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
