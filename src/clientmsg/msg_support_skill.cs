/*
 * Defines the skill messages: an update that pairs an old skill id with a CommonSkillInfo object,
 * and a set request and reply that each carry three slot values. All are protobuf-net contracts
 * with XmlSerializer mappings whose ProtoMember tags fix the wire layout, and each keeps unknown
 * fields in its extension object. msgSetSkill and msgSetSkillRes use identical tags 1 to 3 and
 * identical formats, so the bytes of one decode as the other with the same slots.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgUpdateCommonSkill")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgUpdateCommonSkill")]
    public class msgUpdateCommonSkill : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A varint at tag 1. The default is 0, and a 0 is omitted.
        /// </summary>
        private uint _old_skill_id;
        /// <summary>
        /// A nested CommonSkillInfo written length-prefixed at tag 2. It is null until set, a null
        /// value is not written, and a message read without tag 2 leaves it null.
        /// </summary>
        private CommonSkillInfo _commonskill = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"old_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "old_skill_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint old_skill_id
        {
            get { return _old_skill_id; }
            set { _old_skill_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"commonskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "commonskill")]
        [global::System.ComponentModel.DefaultValue(null)]
        public CommonSkillInfo commonskill
        {
            get { return _commonskill; }
            set { _commonskill = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgSetSkill")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgSetSkill")]
    public class msgSetSkill : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The three slots map to tags 1, 2 and 3 in that order, and each is omitted when 0. For
        /// example, slot_one 5, slot_two 0 and slot_three 7 writes only tags 1 and 3, and a reader
        /// rebuilds slot_two as 0 from the field's starting value.
        /// </summary>
        private uint _slot_one;
        private uint _slot_two;
        private uint _slot_three;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Reordering these tags would change which slot a peer reads each value into, even if the
        /// property names stayed the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"slot_one", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "slot_one")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_one
        {
            get { return _slot_one; }
            set { _slot_one = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"slot_two", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "slot_two")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_two
        {
            get { return _slot_two; }
            set { _slot_two = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"slot_three", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 3, ElementName = "slot_three")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_three
        {
            get { return _slot_three; }
            set { _slot_three = value; }
        }
        /// <summary>
        /// With createIfMissing false, this returns null when no unknown fields were ever stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgSetSkillRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgSetSkillRes")]
    public class msgSetSkillRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Uses the same three tags as msgSetSkill. A reply built from the request's values
        /// round-trips them unchanged, with zero slots omitted on the wire.
        /// </summary>
        private uint _slot_one;
        private uint _slot_two;
        private uint _slot_three;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"slot_one", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "slot_one")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_one
        {
            get { return _slot_one; }
            set { _slot_one = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"slot_two", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "slot_two")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_two
        {
            get { return _slot_two; }
            set { _slot_two = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"slot_three", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 3, ElementName = "slot_three")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint slot_three
        {
            get { return _slot_three; }
            set { _slot_three = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
