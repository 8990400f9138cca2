/*
 * Defines two protobuf-net messages. SingleGuildItem is an item record with an id, a drop time, a
 * unique id and an optional nested SingleAuction. SingleAuction holds a user id, a dpk value and a
 * begin time. SingleGuildItem is the outer message: its auction field embeds a SingleAuction as a
 * length-prefixed sub-message under tag 4. Both types share the same protobuf-net and
 * XmlSerializer layout, with varint scalars omitted when they are zero.
 */
using System;

namespace clientmsg
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SingleGuildItem")]
    [global::System.Xml.Serialization.XmlType(TypeName="SingleGuildItem")]
    public class SingleGuildItem : global::ProtoBuf.IExtensible
    {
        public SingleGuildItem() {}
        
        private uint _item_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("item_id", Order = 1)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// Written as a 64-bit varint. A drop_time of 0 looks on the wire the same as one never
        /// set.
        /// </summary>
        private ulong _drop_time = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"drop_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("drop_time", Order = 2)]
        public ulong drop_time
        {
            get { return _drop_time; }
            set { _drop_time = value; }
        }
        /// <summary>
        /// Only the field number is fixed here. This class does not check that unique_id differs
        /// between items.
        /// </summary>
        private uint _unique_id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unique_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("unique_id", Order = 3)]
        public uint unique_id
        {
            get { return _unique_id; }
            set { _unique_id = value; }
        }
        /// <summary>
        /// Null when the item has no auction. A null reference is not written, and reading a
        /// message without tag 4 leaves this null. Because SingleAuction is a class, setting one
        /// instance on two items shares it between them.
        /// </summary>
        private clientmsg.SingleAuction _auction = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"auction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("auction", Order = 4)]
        public clientmsg.SingleAuction auction
        {
            get { return _auction; }
            set { _auction = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"SingleAuction")]
    [global::System.Xml.Serialization.XmlType(TypeName="SingleAuction")]
    [global::System.Serializable]
    public class SingleAuction : global::ProtoBuf.IExtensible
    {
        public SingleAuction() {}
        
        private uint _user_id = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("user_id", Order = 1)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// A plain uint varint under tag 2, with a default of 0.
        /// </summary>
        private uint _dpk = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dpk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlElement("dpk", Order = 2)]
        public uint dpk
        {
            get { return _dpk; }
            set { _dpk = value; }
        }
        /// <summary>
        /// 64-bit like drop_time, taking up to ten bytes as a varint. A value of 0 is not written.
        /// </summary>
        private ulong _begin_time = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlElement("begin_time", Order = 3)]
        public ulong begin_time
        {
            get { return _begin_time; }
            set { _begin_time = value; }
        }
        /// <summary>
        /// Holds fields with undeclared tags, so an item's nested auction can be rewritten without
        /// losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
