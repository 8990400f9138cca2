/*
 * Carries one buff entry as a buff_id and a num, serialized by protobuf-net under tags 1 and 2 and
 * by XmlSerializer under elements of the same names.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="BuffData"), XmlType(TypeName="BuffData")]
    public class BuffData : IExtensible
    {
        private uint _buff_id;
        private uint _num;
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the declared default, so with IsRequired false a zero id is left out of the
        /// protobuf output and reads back as zero.
        /// </summary>
        [DefaultValue((long) 0), XmlElement("buff_id", Order=1), ProtoMember(1, IsRequired=false, Name="buff_id", DataFormat=DataFormat.TwosComplement)]
        public uint buff_id
        {
            get
            {
                return this._buff_id;
            }
            set
            {
                this._buff_id = value;
            }
        }

        /// <summary>
        /// Lets protobuf-net keep unrecognised fields here between a read and a write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement), XmlElement("num", Order=2), DefaultValue((long) 0)]
        public uint num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }
    }
}
