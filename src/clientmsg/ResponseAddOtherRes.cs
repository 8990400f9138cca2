/*
 * Carries a reply with an accept flag, a name, a character id and a success flag as a protobuf-net
 * contract, and maps the same shape for XmlSerializer. Each property only reads and writes its
 * private backing field. The serializer matches fields on the wire by the numbered ProtoMember
 * tags, not by the property names, so tags 1 to 4 must stay in step with the peer.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResponseAddOtherRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "ResponseAddOtherRes")]
    public class ResponseAddOtherRes : global::ProtoBuf.IExtensible {
        private bool _accept;
        /// <summary>
        /// Starts as the empty string to match DefaultValue(""). An empty name is left off the
        /// wire, and a message without tag 2 reads back as empty, not null.
        /// </summary>
        private string _name = string.Empty;
        private uint _charid;
        private bool _sucess;
        /// <summary>
        /// Holds fields with unknown tags read from the wire, so they are written back out when the
        /// object is serialized again. GetExtensionObject creates it on first use.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"accept", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "accept")]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool accept
        {
            get { return _accept; }
            set { _accept = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "name")]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 3, ElementName = "charid")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint charid
        {
            get { return _charid; }
            set { _charid = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sucess", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 4, ElementName = "sucess")]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool sucess
        {
            get { return _sucess; }
            set { _sucess = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
