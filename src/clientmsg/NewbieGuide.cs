/*
 * Holds one key and string value pair under protobuf tags 1 and 2 and XML elements key and value.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(TypeName="NewbieGuide"), Serializable, ProtoContract(Name="NewbieGuide")]
    public class NewbieGuide : IExtensible
    {
        private uint _key;
        /// <summary>
        /// Starting as empty matches DefaultValue(""), so an unset value is neither null nor
        /// written.
        /// </summary>
        private string _value = string.Empty;
        private IExtension extensionObject;

        [DefaultValue((long) 0), XmlElement("key", Order=1), ProtoMember(1, IsRequired=false, Name="key", DataFormat=DataFormat.TwosComplement)]
        public uint key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Unknown fields land here on read and are written back on the next write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The property is named value, so in the setter this._value is assigned from the implicit
        /// setter parameter, not from the property itself.
        /// </summary>
        [XmlElement("value", Order=2), DefaultValue(""), ProtoMember(2, IsRequired=false, Name="value", DataFormat=DataFormat.Default)]
        public string value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
