/*
 * Has no fields, so it serialises to zero bytes unless extension data picked up on an earlier read
 * is written back; only its type carries information.
 */
namespace clientmsg
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"msgClearDayDataNotify")]
  [System.Xml.Serialization.XmlType(TypeName=@"msgClearDayDataNotify")]
  public class msgClearDayDataNotify : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;

    public msgClearDayDataNotify()
    {
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
