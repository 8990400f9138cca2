/*
 * Stores one guide step as an enumNewbieGuideTag plus a b_get flag, used as the elements of
 * CommonData.guide. Tags 1 and 2 fix the wire layout.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="NewGuide"), XmlType(TypeName="NewGuide")]
    public class NewGuide : IExtensible
    {
        private enumNewbieGuideTag _tag;
        private bool _b_get;
        private IExtension extensionObject;

        /// <summary>
        /// The enum is written as its integer value. A value equal to enumNewbieGuideTag_NONE, the
        /// declared default, is not written and reads back as that member.
        /// </summary>
        [DefaultValue(enumNewbieGuideTag.enumNewbieGuideTag_NONE), ProtoMember(1, IsRequired=false, Name="tag", DataFormat=DataFormat.TwosComplement), XmlElement("tag", Order=1)]
        public enumNewbieGuideTag tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }

        /// <summary>
        /// Retains unknown fields between a read and a write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(2, IsRequired=false, Name="b_get", DataFormat=DataFormat.Default), XmlElement("b_get", Order=2), DefaultValue(false)]
        public bool b_get
        {
            get
            {
                return this._b_get;
            }
            set
            {
                this._b_get = value;
            }
        }
    }
}
