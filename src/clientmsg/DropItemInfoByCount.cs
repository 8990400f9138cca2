#pragma warning disable CS1591, CS0612, NS0501, NS0502, NS0618
namespace clientmsg
{
    [global::ProtoBuf.ProtoContract(Name = @"DropItemInfoByCount")]
    [global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName = @"DropItemInfoByCount")]
    public class DropItemInfoByCount : global::ProtoBuf.IExtensible
    {
        public DropItemInfoByCount() { }

        /// <summary>
        /// Starts as an empty list so protobuf-net can add each decoded tag-1 item to it. An empty
        /// list writes nothing, and a message without tag 1 reads back as an empty list.
        /// </summary>
        private global::System.Collections.Generic.List<DropItemInfo> _drop = new global::System.Collections.Generic.List<DropItemInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("drop", Order = 1)]
        public global::System.Collections.Generic.List<clientmsg.DropItemInfo> drop
        {
            get { return _drop; }
            set { _drop = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, NS0501, NS0502, NS0618
