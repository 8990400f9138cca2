/*
 * Defines a protobuf-net and XML contract that bundles a numeric type, a repeated list of
 * OneActivityInfo entries and a checkValue. The attributes fix the wire tags and the XML element
 * order at 1, 2 and 3. Renaming a property therefore leaves the encoding alone, but changing one
 * of those numbers does not.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [ProtoContract(Name="ActivitySingle"), XmlType(TypeName="ActivitySingle"), Serializable]
    public class ActivitySingle : IExtensible
    {
        /// <summary>
        /// Starts as an empty list, so callers can add entries at once and a message with no
        /// entries still reads back as empty rather than null.
        /// </summary>
        private List<OneActivityInfo> _all_one = new List<OneActivityInfo>();
        private uint _type;
        private uint _checkValue;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0), XmlElement("type", Order=1)]
        public uint type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, Name="all_one", DataFormat=DataFormat.Default), XmlElement("all_one", Order=2)]
        public List<OneActivityInfo> all_one
        {
            get
            {
                return this._all_one;
            }
            set
            {
                this._all_one = value;
            }
        }

        [XmlElement("checkValue", Order=3), DefaultValue((long) 0), ProtoMember(3, IsRequired=false, Name="checkValue", DataFormat=DataFormat.TwosComplement)]
        public uint checkValue
        {
            get
            {
                return this._checkValue;
            }
            set
            {
                this._checkValue = value;
            }
        }

        /// <summary>
        /// Keeps fields with unknown tags that were seen on read, so they are written back out
        /// unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
