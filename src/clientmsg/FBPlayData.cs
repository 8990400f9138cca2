/*
 * Pairs a char_id with a play_num, the element type of CommonData.fb_data, under protobuf-net tags
 * 1 and 2 and matching XML element order.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [ProtoContract(Name="FBPlayData"), XmlType(TypeName="FBPlayData"), Serializable]
    public class FBPlayData : IExtensible
    {
        private uint _char_id;
        private uint _play_num;
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the default, so a zero char_id is dropped on write and restored as zero on read.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="char_id", DataFormat=DataFormat.TwosComplement), XmlElement("char_id", Order=1), DefaultValue((long) 0)]
        public uint char_id
        {
            get
            {
                return this._char_id;
            }
            set
            {
                this._char_id = value;
            }
        }

        /// <summary>
        /// Keeps fields with unknown tags, so decoding and then encoding an entry preserves them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Like char_id, a zero play_num is not written.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(2, IsRequired=false, Name="play_num", DataFormat=DataFormat.TwosComplement), XmlElement("play_num", Order=2)]
        public uint play_num
        {
            get
            {
                return this._play_num;
            }
            set
            {
                this._play_num = value;
            }
        }
    }
}
