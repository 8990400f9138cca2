/*
 * Groups four repeated collections for one character: profession entries, two lists of
 * CommonSkillInfo and a list of PartsEquip. Each list has its own tag, 1 to 4. So commonskill and
 * usecommonskill share an element type yet stay apart on the wire and in XML. Swapping their
 * numbers would swap their contents when existing data is read.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlType(TypeName="CharAllProfessionalInfo"), Serializable, ProtoContract(Name="CharAllProfessionalInfo")]
    public class CharAllProfessionalInfo : IExtensible
    {
        /// <summary>
        /// All four lists start empty. protobuf-net adds decoded items to the list already present,
        /// so a fresh instance reads back only what the data holds.
        /// </summary>
        private List<CharProInfo> _all_pro_info = new List<CharProInfo>();
        private List<CommonSkillInfo> _commonskill = new List<CommonSkillInfo>();
        private List<PartsEquip> _equip = new List<PartsEquip>();
        private List<CommonSkillInfo> _usecommonskill = new List<CommonSkillInfo>();
        private IExtension extensionObject;

        /// <summary>
        /// Holds unknown fields across a read and a write, so data from a sender with extra fields
        /// loses nothing on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("all_pro_info", Order=1), ProtoMember(1, Name="all_pro_info", DataFormat=DataFormat.Default)]
        public List<CharProInfo> all_pro_info
        {
            get
            {
                return this._all_pro_info;
            }
            set
            {
                this._all_pro_info = value;
            }
        }

        [XmlElement("commonskill", Order=2), ProtoMember(2, Name="commonskill", DataFormat=DataFormat.Default)]
        public List<CommonSkillInfo> commonskill
        {
            get
            {
                return this._commonskill;
            }
            set
            {
                this._commonskill = value;
            }
        }

        [ProtoMember(3, Name="equip", DataFormat=DataFormat.Default), XmlElement("equip", Order=3)]
        public List<PartsEquip> equip
        {
            get
            {
                return this._equip;
            }
            set
            {
                this._equip = value;
            }
        }

        [ProtoMember(4, Name="usecommonskill", DataFormat=DataFormat.Default), XmlElement("usecommonskill", Order=4)]
        public List<CommonSkillInfo> usecommonskill
        {
            get
            {
                return this._usecommonskill;
            }
            set
            {
                this._usecommonskill = value;
            }
        }
    }
}
