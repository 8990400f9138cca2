/*
 * Defines a request and acknowledgement pair that each carry one robotNo uint, written at tag 1 as
 * a plain varint, as protobuf-net contracts mapped for XmlSerializer. The two share the same wire
 * layout, so an encoded request decodes as an acknowledgement with the same robotNo.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgReqInitTableRobot")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgReqInitTableRobot")]
    public class msgReqInitTableRobot : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A value of 0 matches the DefaultValue and is not written, so robotNo 0 gives an empty
        /// payload. A reader that finds no tag 1 gets 0 from the field's starting value.
        /// </summary>
        private uint _robotNo;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"robotNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "robotNo")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint robotNo
        {
            get { return _robotNo; }
            set { _robotNo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgAckInitTableRobot")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgAckInitTableRobot")]
    public class msgAckInitTableRobot : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Uses the same tag and format as msgReqInitTableRobot.robotNo.
        /// </summary>
        private uint _robotNo;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"robotNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "robotNo")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint robotNo
        {
            get { return _robotNo; }
            set { _robotNo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
