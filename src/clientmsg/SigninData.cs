/*
 * Records a sign-in as a 64-bit signin_time and a day counter, tags 1 and 2 in both protobuf and
 * XML.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(TypeName="SigninData"), Serializable, ProtoContract(Name="SigninData")]
    public class SigninData : IExtensible
    {
        /// <summary>
        /// Unsigned 64-bit value. TwosComplement here means a plain varint, not ZigZag.
        /// </summary>
        private ulong _signin_time;
        private uint _day;
        private IExtension extensionObject;

        [XmlElement("signin_time", Order=1), DefaultValue((float) 0f), ProtoMember(1, IsRequired=false, Name="signin_time", DataFormat=DataFormat.TwosComplement)]
        public ulong signin_time
        {
            get
            {
                return this._signin_time;
            }
            set
            {
                this._signin_time = value;
            }
        }

        /// <summary>
        /// Holds unknown fields through a read and a write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A zero day is the default and is omitted from the encoded message.
        /// </summary>
        [XmlElement("day", Order=2), DefaultValue((long) 0), ProtoMember(2, IsRequired=false, Name="day", DataFormat=DataFormat.TwosComplement)]
        public uint day
        {
            get
            {
                return this._day;
            }
            set
            {
                this._day = value;
            }
        }
    }
}
