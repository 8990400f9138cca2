/*
 * Describes one activity entry as an id and an is_award flag, the element type of
 * ActivitySingle.all_one, serialized under tags 1 and 2.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(TypeName="OneActivityInfo"), Serializable, ProtoContract(Name="OneActivityInfo")]
    public class OneActivityInfo : IExtensible
    {
        private uint _id;
        private bool _is_award;
        private IExtension extensionObject;

        /// <summary>
        /// Stores fields with tags not listed here, so they survive a decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// An id of zero is the default and is omitted on write.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=1)]
        public uint id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// Only a true is_award costs bytes, since false is the declared default.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="is_award", DataFormat=DataFormat.Default), XmlElement("is_award", Order=2), DefaultValue(false)]
        public bool is_award
        {
            get
            {
                return this._is_award;
            }
            set
            {
                this._is_award = value;
            }
        }
    }
}
