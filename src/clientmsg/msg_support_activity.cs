/*
 * Defines the activity messages: a notification with a type and a check value, a request and
 * acknowledgement pair for an activity award by id, and two pairs of requests and acknowledgements
 * that carry no fields at all. Every class is a protobuf-net contract with an XmlSerializer
 * mapping. Every class also keeps unknown wire fields in its ProtoBuf.IExtensible extension
 * object, so those fields survive being read and written again.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgNotifyActivityCheckValue")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgNotifyActivityCheckValue")]
    public class msgNotifyActivityCheckValue : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Both uints use DataFormat.TwosComplement, which writes them as plain varints. Because
        /// DefaultValue is 0, a zero is left off the wire, so a reader cannot tell a zero that was
        /// sent from a field that was never set.
        /// </summary>
        private uint _type;
        private uint _checkValue;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "type")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"checkValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "checkValue")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint checkValue
        {
            get { return _checkValue; }
            set { _checkValue = value; }
        }
        /// <summary>
        /// Passes the field by ref so protobuf-net can allocate the store on first use when
        /// createIfMissing is true, and reuse the same store afterwards.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqActivityAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgReqActivityAward")]
    public class msgReqActivityAward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A zero id is not written, so msgReqActivityAward with id 0 serializes to zero bytes
        /// unless extension data is present.
        /// </summary>
        private uint _id;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckActivityAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgAckActivityAward")]
    public class msgAckActivityAward : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Uses the same tag and format as the request's id, so both messages produce identical
        /// bytes for the same value. Only the type the receiver deserializes into tells them apart.
        /// </summary>
        private uint _id;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Has no members, so an instance serializes to nothing beyond the unknown fields held in its
    /// extension object. An empty payload is a complete, valid message of this type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqActionAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgReqActionAward")]
    public class msgReqActionAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Like msgReqActionAward, this is an empty contract. Any fields it receives are kept in
    /// extensionObject rather than dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckActionAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgAckActionAward")]
    public class msgAckActionAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A request with no fields. Deserializing any payload into it gives an instance whose only
    /// state is the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqFirstRechargeAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgReqFirstRechargeAward")]
    public class msgReqFirstRechargeAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckFirstRechargeAward")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgAckFirstRechargeAward")]
    public class msgAckFirstRechargeAward : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
