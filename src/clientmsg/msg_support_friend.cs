/*
 * Defines the friend messages: a delete request carrying a names string, and a field-less
 * recommendation request answered by a list of UserFriendListInfo entries. It also defines an
 * online-state notice with a name, a flag and a character id, and a play request and reply keyed
 * by a friend character id, where the reply also carries a toUserPVPFightData object. Each class
 * is a protobuf-net contract with an XmlSerializer mapping, whose numbered tags define the wire
 * layout. Each class keeps unknown fields in its extension object.
 */
namespace clientmsg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestDelFriend")]
    [global::System.Xml.Serialization.XmlType(TypeName = "RequestDelFriend")]
    public class RequestDelFriend : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A single length-prefixed UTF-8 string at tag 1, not a repeated field. The empty string
        /// is omitted when written, and it is also what a reader gets when tag 1 is absent.
        /// </summary>
        private string _names = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"names", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "names")]
        [global::System.ComponentModel.DefaultValue("")]
        public string names
        {
            get { return _names; }
            set { _names = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Has no members, so the request carries no payload beyond any unknown fields it preserves.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendRecommended")]
    [global::System.Xml.Serialization.XmlType(TypeName = "FriendRecommended")]
    public class FriendRecommended : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendRecommendedRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "FriendRecommendedRes")]
    public class FriendRecommendedRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Each entry is written as its own length-prefixed sub-message under tag 1. The
        /// initializer creates the list, so a reply with no entries reads back as an empty list.
        /// Deserializing into an existing instance adds to its entries rather than replacing them.
        /// </summary>
        private global::System.Collections.Generic.List<UserFriendListInfo> _friend_list =
            new global::System.Collections.Generic.List<UserFriendListInfo>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"friend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "friend_list")]
        public global::System.Collections.Generic.List<UserFriendListInfo> friend_list
        {
            get { return _friend_list; }
            // Replaces the list reference. The serializer reads through the getter, so whatever
            // list is set here is the one that gets written.
            set {
                _friend_list = value;
            }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NotifyOnlineState")]
    [global::System.Xml.Serialization.XmlType(TypeName = "NotifyOnlineState")]
    public class NotifyOnlineState : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The three fields take tags 1 to 3, and any field holding its default (empty string,
        /// false or 0) is left off the wire. For example, a notice with online false and the other
        /// two fields set carries only tags 1 and 3.
        /// </summary>
        private string _name = string.Empty;
        private bool _online;
        private uint _charid;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "name")]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "online")]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 3, ElementName = "charid")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgRequestFriendPlay")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgRequestFriendPlay")]
    public class msgRequestFriendPlay : global::ProtoBuf.IExtensible {
        /// <summary>
        /// fd_char_id is a varint at tag 1. Its default is 0, and a 0 is not written.
        /// </summary>
        private uint _fd_char_id;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fd_char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "fd_char_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint fd_char_id
        {
            get { return _fd_char_id; }
            set { _fd_char_id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgRequestFriendPlayRes")]
    [global::System.Xml.Serialization.XmlType(TypeName = "msgRequestFriendPlayRes")]
    public class msgRequestFriendPlayRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Shares tag 1 and its format with msgRequestFriendPlay, so the reply's fd_char_id is
        /// encoded the same way as the request's.
        /// </summary>
        private uint _fd_char_id;
        /// <summary>
        /// A nested message written length-prefixed at tag 2, with null as the default. A reply
        /// with no data omits the tag and reads back with data still null, so code reading data
        /// must handle null.
        /// </summary>
        private toUserPVPFightData _data = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fd_char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "fd_char_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint fd_char_id
        {
            get { return _fd_char_id; }
            set { _fd_char_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "data")]
        [global::System.ComponentModel.DefaultValue(null)]
        public toUserPVPFightData data
        {
            get { return _data; }
            set { _data = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
