/*
 * Sends a list of unsigned indexes at tag 1 as a protobuf-net message, with an XmlSerializer
 * mapping of the same shape.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqDecomposeHero")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgReqDecomposeHero")]
    public class msgReqDecomposeHero : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The initializer creates the list, so a message with no tag-1 entries reads back as an
        /// empty list. The member is not marked packed, so each element is written as its own
        /// tagged varint.
        /// </summary>
        private global::System.Collections.Generic.List<uint> _roleindex =
            new global::System.Collections.Generic.List<uint>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"roleindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "roleindex")]
        public global::System.Collections.Generic.List<uint> roleindex
        {
            get { return _roleindex; }
            set { _roleindex = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
