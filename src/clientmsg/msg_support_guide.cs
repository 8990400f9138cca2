/*
 * Defines a request that sets the newbie guide state by holding a NewbieGuide object and an
 * enumNewbieGuideTag, and a reply that carries a NewbieGuide object. Both are protobuf-net
 * contracts mapped for XmlSerializer, and both keep unknown wire fields in their extension
 * objects.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgSetNewbieGuide")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgSetNewbieGuide")]
    public class msgSetNewbieGuide : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A nested NewbieGuide at tag 1 that defaults to null. When it is null it is not written,
        /// and a reader that finds no tag 1 leaves it null.
        /// </summary>
        private NewbieGuide _newbie_guide = null;
        /// <summary>
        /// Sent at tag 2 as the enum's integer value in a varint. A value equal to
        /// enumNewbieGuideTag_NONE matches the DefaultValue and is left off the wire.
        /// </summary>
        private enumNewbieGuideTag _tag;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"newbie_guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "newbie_guide")]
        [global::System.ComponentModel.DefaultValue(null)]
        public NewbieGuide newbie_guide
        {
            get { return _newbie_guide; }
            set { _newbie_guide = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "tag")]
        [global::System.ComponentModel.DefaultValue(enumNewbieGuideTag.enumNewbieGuideTag_NONE)]
        public enumNewbieGuideTag tag
        {
            get { return _tag; }
            set {
                _tag = value;
            }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgSetNewbieGuideRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgSetNewbieGuideRes")]
    public class msgSetNewbieGuideRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Uses the same tag 1 layout as the request's newbie_guide, so the same NewbieGuide bytes
        /// decode into either message.
        /// </summary>
        private NewbieGuide _newbie_guide = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"newbie_guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "newbie_guide")]
        [global::System.ComponentModel.DefaultValue(null)]
        public NewbieGuide newbie_guide
        {
            get { return _newbie_guide; }
            set { _newbie_guide = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
