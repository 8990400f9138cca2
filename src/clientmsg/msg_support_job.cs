/*
 * Defines two request and reply pairs: one for unlocking a job, keyed by job_proindex, and one for
 * unlocking a skill, keyed by job_type. In each pair the reply carries the request's single uint
 * at the same tag 1 and in the same varint format. Request and reply are therefore byte-for-byte
 * alike for equal values, and only the target type decides which one a payload becomes. Every
 * class is a protobuf-net contract with an XmlSerializer mapping, and every class keeps unknown
 * fields in its extension object.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUnlockJob")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgUnlockJob")]
    public class msgUnlockJob : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Written at tag 1 as a plain varint. Because 0 is the DefaultValue, a request for index 0
        /// serializes to an empty payload and cannot be told apart from a request with the field
        /// missing.
        /// </summary>
        private uint _job_proindex;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"job_proindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "job_proindex")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint job_proindex
        {
            get { return _job_proindex; }
            set { _job_proindex = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUnlockJobRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgUnlockJobRes")]
    public class msgUnlockJobRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A reader that finds no tag 1 leaves this at 0, which is the field's starting value.
        /// </summary>
        private uint _job_proindex;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"job_proindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "job_proindex")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint job_proindex
        {
            get { return _job_proindex; }
            set { _job_proindex = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUnlockSkill")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgUnlockSkill")]
    public class msgUnlockSkill : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A varint at tag 1. The zero default is omitted when written, so a receiver sees 0 both
        /// for an explicit zero and for an absent field.
        /// </summary>
        private uint _job_type;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"job_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "job_type")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint job_type
        {
            get { return _job_type; }
            set { _job_type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUnlockSkillRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgUnlockSkillRes")]
    public class msgUnlockSkillRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Same layout as msgUnlockSkill.job_type: tag 1 with TwosComplement.
        /// </summary>
        private uint _job_type;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"job_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "job_type")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint job_type
        {
            get { return _job_type; }
            set { _job_type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
