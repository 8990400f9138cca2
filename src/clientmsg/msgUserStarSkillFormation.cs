/*
 * Defines protobuf-net message contracts. Each class is a plain set of properties backed by
 * private fields, with no logic of its own. On the wire each field is identified by its
 * ProtoMember number. Through the same properties, XmlSerializer writes elements under the
 * XmlElement names in the given Order. A sender fills the properties and hands the object to a
 * serializer; a receiver gets a fresh instance whose unset fields keep their initial values (zero,
 * false, null or an empty list). Every class implements IExtensible and keeps one lazily created
 * extension object, so fields with undeclared numbers survive a read-then-write round trip.
 * Several classes come in pairs whose second name ends in Res, and field numbers within a pair do
 * not always match, so each pair must be checked on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace clientmsg
{
    /// <summary>
    /// Four scalar fields numbered 1 to 4; it is the element type of the msgUserdDataUpdata.data
    /// list, so each entry travels as a length-delimited nested message inside that list's field 1.
    /// </summary>
    [ProtoContract(Name="UserdDataUpdata"), Serializable, XmlType(TypeName="UserdDataUpdata")]
    public class UserdDataUpdata : IExtensible
    {
        /// <summary>
        /// Backing fields start at 0 and false, the same values the properties declare as
        /// DefaultValue, so an entry with nothing set encodes to an empty nested message and a
        /// receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        private uint _index;
        private uint _lv;
        private uint _exp;
        private bool _role;
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare; it stays null
        /// until protobuf-net asks for it with createIfMissing set, and as a private field it is
        /// ignored by XmlSerializer.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through IExtensible;
        /// Extensible.GetExtensionObject takes the field by ref so it can create and store the
        /// object in place.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 1 is written as a varint, since TwosComplement on an unsigned value uses the plain
        /// varint encoding; e.g. 5 encodes as tag byte 0x08 followed by 0x05, and a value equal to
        /// the DefaultValue of 0 is not written at all.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("index", Order=1)]
        public uint index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Field 2, varint, with tag byte (2 &lt;&lt; 3) | 0 = 0x10; the XmlElement Order must stay
        /// set here as on every other member, because XmlSerializer throws when only some members
        /// of a type give an Order.
        /// </summary>
        [DefaultValue(0L), XmlElement("lv", Order=2), ProtoMember(2, IsRequired=false, Name="lv", DataFormat=DataFormat.TwosComplement)]
        public uint lv
        {
            get
            {
                return this._lv;
            }
            set
            {
                this._lv = value;
            }
        }

        /// <summary>
        /// Field 3, varint; a value of 300 needs two bytes (0xAC 0x02) because each varint byte
        /// carries seven bits of the number.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement), XmlElement("exp", Order=3), DefaultValue(0L)]
        public uint exp
        {
            get
            {
                return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        /// <summary>
        /// Field 4, a bool sent as varint 0 or 1; false matches the DefaultValue and is skipped, so
        /// only true ever appears on the wire, as tag 0x20 then 0x01.
        /// </summary>
        [DefaultValue(false), XmlElement("role", Order=4), ProtoMember(4, IsRequired=false, Name="role", DataFormat=DataFormat.Default)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }
    }
    
    /// <summary>
    /// Wraps a repeated list of UserdDataUpdata entries and one optional nested CharInfo, both
    /// written as length-delimited records.
    /// </summary>
    [ProtoContract(Name="msgUserdDataUpdata"), Serializable, XmlType(TypeName="msgUserdDataUpdata")]
    public class msgUserdDataUpdata : IExtensible
    {
        /// <summary>
        /// Created at construction, so a new instance already has an empty list that callers can
        /// add to and that decoding appends into; each entry is a separate field-1 record in list
        /// order, and an empty list writes nothing.
        /// </summary>
        private List<UserdDataUpdata> _data = new List<UserdDataUpdata>();
        private CharInfo _charinfo;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// No IsRequired or DefaultValue, since a repeated field has no single default; the setter
        /// replaces the whole list, including the one made by the field initializer.
        /// </summary>
        [ProtoMember(1, Name="data", DataFormat=DataFormat.Default), XmlElement("data", Order=1)]
        public List<UserdDataUpdata> data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }


        /// <summary>
        /// Field 2 holds a nested message; an unset reference writes nothing, and a receiver that
        /// gets no field 2 keeps null, so readers must check for null before use.
        /// </summary>
        [DefaultValue(null), XmlElement("charinfo", Order=2), ProtoMember(2, IsRequired=false, Name="charinfo", DataFormat=DataFormat.Default)]
        public CharInfo charinfo
        {
            get
            {
                return this._charinfo;
            }
            set
            {
                this._charinfo = value;
            }
        }
    }
    
    /// <summary>
    /// A single repeated field of CharCardInfo entries; an instance with an empty list serializes
    /// to zero bytes.
    /// </summary>
    [ProtoContract(Name="msgInitCard"), Serializable, XmlType(TypeName="msgInitCard")]
    public class msgInitCard : IExtensible
    {
        /// <summary>
        /// Initialized empty like the other lists here, so callers can Add without a null check;
        /// decoding fills it in wire order.
        /// </summary>
        private List<CharCardInfo> _card_init = new List<CharCardInfo>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="card_init", DataFormat=DataFormat.Default), XmlElement("card_init", Order=1)]
        public List<CharCardInfo> card_init
        {
            get
            {
                return this._card_init;
            }
            set
            {
                this._card_init = value;
            }
        }
    }
    
    /// <summary>
    /// Carries one optional nested CharProInfo as field 1 and nothing else.
    /// </summary>
    [ProtoContract(Name="msgInitMaster"), Serializable, XmlType(TypeName="msgInitMaster")]
    public class msgInitMaster : IExtensible
    {
        private CharProInfo _master_init;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A null value is omitted, so an instance with master_init unset encodes to zero bytes,
        /// the same as an empty msgInitCard; the bytes carry no type name, so the reader must know
        /// which class to decode into.
        /// </summary>
        [XmlElement("master_init", Order=1), DefaultValue(null), ProtoMember(1, IsRequired=false, Name="master_init", DataFormat=DataFormat.Default)]
        public CharProInfo master_init
        {
            get
            {
                return this._master_init;
            }
            set
            {
                this._master_init = value;
            }
        }
    }
    
    /// <summary>
    /// Two fields: id as varint field 1 and role as bool field 2.
    /// </summary>
    [ProtoContract(Name="msgUserStarUp"), Serializable, XmlType(TypeName="msgUserStarUp")]
    public class msgUserStarUp : IExtensible
    {
        private uint _id;
        private bool _role;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Varint field 1; 0 is the DefaultValue and is not written.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("id", Order=1)]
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
        /// Field 2 bool; only true is written, as tag 0x10 then 0x01.
        /// </summary>
        [DefaultValue(false), ProtoMember(2, IsRequired=false, Name="role", DataFormat=DataFormat.Default), XmlElement("role", Order=2)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }
    }
    
    /// <summary>
    /// Fields 1 and 2 match msgUserStarUp in number, name and type, so a msgUserStarUp payload
    /// decodes into this class with back_id left at 0; field 3 adds back_id.
    /// </summary>
    [ProtoContract(Name="msgUserStarUpRes"), XmlType(TypeName="msgUserStarUpRes"), Serializable]
    public class msgUserStarUpRes : IExtensible
    {
        private uint _id;
        private bool _role;
        private uint _back_id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=1)]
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

        [ProtoMember(2, IsRequired=false, Name="role", DataFormat=DataFormat.Default), XmlElement("role", Order=2), DefaultValue(false)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }

        /// <summary>
        /// Field 3 varint; a sender that leaves it at 0 writes nothing, and the receiver sees 0
        /// either way.
        /// </summary>
        [DefaultValue(0L), XmlElement("back_id", Order=3), ProtoMember(3, IsRequired=false, Name="back_id", DataFormat=DataFormat.TwosComplement)]
        public uint back_id
        {
            get
            {
                return this._back_id;
            }
            set
            {
                this._back_id = value;
            }
        }
    }
    
    /// <summary>
    /// Pairs one id with a list of uint values under field 2.
    /// </summary>
    [ProtoContract(Name="msgUserStarUpExp"), Serializable, XmlType(TypeName="msgUserStarUpExp")]
    public class msgUserStarUpExp : IExtensible
    {
        private uint _id;
        /// <summary>
        /// Each value is written as its own field-2 varint record, since IsPacked is not set; e.g.
        /// the list [1, 2] becomes 0x10 0x01 0x10 0x02.
        /// </summary>
        private List<uint> _card_id = new List<uint>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }


        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=1), DefaultValue(0L)]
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
        /// Repeated uint field; duplicate values are kept as separate entries, because a List does
        /// not merge them.
        /// </summary>
        [ProtoMember(2, Name="card_id", DataFormat=DataFormat.TwosComplement), XmlElement("card_id", Order=2)]
        public List<uint> card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }
    }
    
    /// <summary>
    /// Fields 1 and 3 hold the same kinds of data as msgUserStarUpExp's id and uint list, while
    /// fields 2 and 4 add a varint and a bool.
    /// </summary>
    [Serializable, ProtoContract(Name="msgUserStarUpExpRes"), XmlType(TypeName="msgUserStarUpExpRes")]
    public class msgUserStarUpExpRes : IExtensible
    {
        private uint _id;
        /// <summary>
        /// Field 2, varint, omitted when 0.
        /// </summary>
        private uint _starup_exp;
        private List<uint> _card_id = new List<uint>();
        private bool _b_starup;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("id", Order=1), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [XmlElement("starup_exp", Order=2), ProtoMember(2, IsRequired=false, Name="starup_exp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint starup_exp
        {
            get
            {
                return this._starup_exp;
            }
            set
            {
                this._starup_exp = value;
            }
        }

        /// <summary>
        /// Same unpacked repeated encoding as card_id in msgUserStarUpExp, but under field 3 here
        /// instead of field 2, so the two lists do not line up by number.
        /// </summary>
        [ProtoMember(3, Name="card_id", DataFormat=DataFormat.TwosComplement), XmlElement("card_id", Order=3)]
        public List<uint> card_id
        {
            get
            {
                return this._card_id;
            }
            set
            {
                this._card_id = value;
            }
        }

        /// <summary>
        /// Field 4 bool with tag byte 0x20, written only when true.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="b_starup", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("b_starup", Order=4)]
        public bool b_starup
        {
            get
            {
                return this._b_starup;
            }
            set
            {
                this._b_starup = value;
            }
        }
    }
    
    /// <summary>
    /// Four scalar fields: id, role, skill_id and up_lv, numbered 1 to 4 in that order.
    /// </summary>
    [XmlType(TypeName="msgUserSkillUp"), Serializable, ProtoContract(Name="msgUserSkillUp")]
    public class msgUserSkillUp : IExtensible
    {
        private uint _id;
        private bool _role;
        private uint _skill_id;
        private uint _up_lv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=1), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="role", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("role", Order=2)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }

        [DefaultValue(0L), XmlElement("skill_id", Order=3), ProtoMember(3, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        /// <summary>
        /// up_lv is field 4 here but field 5 in msgUserSkillUpRes.
        /// </summary>
        [XmlElement("up_lv", Order=4), ProtoMember(4, IsRequired=false, Name="up_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint up_lv
        {
            get
            {
                return this._up_lv;
            }
            set
            {
                this._up_lv = value;
            }
        }
    }
    
    /// <summary>
    /// Field numbers differ from msgUserSkillUp even where names match: skill_id is 2 here and 3
    /// there, role 4 here and 2 there, up_lv 5 here and 4 there. A msgUserSkillUp payload with role
    /// true would decode here with skill_id set to 1.
    /// </summary>
    [Serializable, ProtoContract(Name="msgUserSkillUpRes"), XmlType(TypeName="msgUserSkillUpRes")]
    public class msgUserSkillUpRes : IExtensible
    {
        private uint _id;
        private uint _skill_id;
        private uint _skill_lv;
        private bool _role;
        private uint _up_lv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=1)]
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

        [XmlElement("skill_id", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        /// <summary>
        /// skill_lv is field 3 here but field 2 in msgUserTalentSkillUpRes.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="skill_lv", DataFormat=DataFormat.TwosComplement), XmlElement("skill_lv", Order=3), DefaultValue(0L)]
        public uint skill_lv
        {
            get
            {
                return this._skill_lv;
            }
            set
            {
                this._skill_lv = value;
            }
        }

        /// <summary>
        /// Field 4 bool, written only when true.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="role", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("role", Order=4)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="up_lv", DataFormat=DataFormat.TwosComplement), XmlElement("up_lv", Order=5)]
        public uint up_lv
        {
            get
            {
                return this._up_lv;
            }
            set
            {
                this._up_lv = value;
            }
        }
    }
    
    /// <summary>
    /// Two varint fields, skill_id as 1 and up_lv as 2, with no id or role field, unlike
    /// msgUserSkillUp.
    /// </summary>
    [ProtoContract(Name="msgUserTalentSkillUp"), Serializable, XmlType(TypeName="msgUserTalentSkillUp")]
    public class msgUserTalentSkillUp : IExtensible
    {
        private uint _skill_id;
        private uint _up_lv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement), XmlElement("skill_id", Order=1), DefaultValue(0L)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        [XmlElement("up_lv", Order=2), ProtoMember(2, IsRequired=false, Name="up_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint up_lv
        {
            get
            {
                return this._up_lv;
            }
            set
            {
                this._up_lv = value;
            }
        }
    }
    
    /// <summary>
    /// skill_id stays field 1 as in msgUserTalentSkillUp, but up_lv moves from field 2 to field 3
    /// and field 2 becomes skill_lv, so decoding a msgUserTalentSkillUp payload here would put its
    /// up_lv value into skill_lv.
    /// </summary>
    [ProtoContract(Name="msgUserTalentSkillUpRes"), Serializable, XmlType(TypeName="msgUserTalentSkillUpRes")]
    public class msgUserTalentSkillUpRes : IExtensible
    {
        private uint _skill_id;
        private uint _skill_lv;
        private uint _up_lv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("skill_id", Order=1)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="skill_lv", DataFormat=DataFormat.TwosComplement), XmlElement("skill_lv", Order=2)]
        public uint skill_lv
        {
            get
            {
                return this._skill_lv;
            }
            set
            {
                this._skill_lv = value;
            }
        }

        [XmlElement("up_lv", Order=3), DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="up_lv", DataFormat=DataFormat.TwosComplement)]
        public uint up_lv
        {
            get
            {
                return this._up_lv;
            }
            set
            {
                this._up_lv = value;
            }
        }
    }
    
    /// <summary>
    /// id, skill_id and role as fields 1 to 3.
    /// </summary>
    [ProtoContract(Name="msgUserSkillStr"), Serializable, XmlType(TypeName="msgUserSkillStr")]
    public class msgUserSkillStr : IExtensible
    {
        private uint _id;
        private uint _skill_id;
        private bool _role;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("id", Order=1)]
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

        [XmlElement("skill_id", Order=2), ProtoMember(2, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        [DefaultValue(false), ProtoMember(3, IsRequired=false, Name="role", DataFormat=DataFormat.Default), XmlElement("role", Order=3)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }
    }
    
    /// <summary>
    /// Fields 1 and 2 match msgUserSkillStr, but role moves from field 3 to field 4 and field 3
    /// here is the varint skill_strlv, so a msgUserSkillStr payload with role true decodes here as
    /// skill_strlv 1.
    /// </summary>
    [ProtoContract(Name="msgUserSkillStrRes"), XmlType(TypeName="msgUserSkillStrRes"), Serializable]
    public class msgUserSkillStrRes : IExtensible
    {
        private uint _id;
        private uint _skill_id;
        private uint _skill_strlv;
        private bool _role;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0L), XmlElement("id", Order=1), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="skill_id", DataFormat=DataFormat.TwosComplement), XmlElement("skill_id", Order=2), DefaultValue(0L)]
        public uint skill_id
        {
            get
            {
                return this._skill_id;
            }
            set
            {
                this._skill_id = value;
            }
        }

        /// <summary>
        /// Field 3 varint, omitted when 0.
        /// </summary>
        [XmlElement("skill_strlv", Order=3), ProtoMember(3, IsRequired=false, Name="skill_strlv", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint skill_strlv
        {
            get
            {
                return this._skill_strlv;
            }
            set
            {
                this._skill_strlv = value;
            }
        }

        [DefaultValue(false), XmlElement("role", Order=4), ProtoMember(4, IsRequired=false, Name="role", DataFormat=DataFormat.Default)]
        public bool role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }
    }
    
    /// <summary>
    /// Combines one nested Formation, a bool and a varint index.
    /// </summary>
    [ProtoContract(Name="msgUserSetFormation"), Serializable, XmlType(TypeName="msgUserSetFormation")]
    public class msgUserSetFormation : IExtensible
    {
        private Formation _formation;
        private bool _b_up;
        private uint _formation_index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 1 nested message; a null formation writes nothing, so a receiver may get null
        /// here.
        /// </summary>
        [XmlElement("formation", Order=1), DefaultValue(null), ProtoMember(1, IsRequired=false, Name="formation", DataFormat=DataFormat.Default)]
        public Formation formation
        {
            get
            {
                return this._formation;
            }
            set
            {
                this._formation = value;
            }
        }

        /// <summary>
        /// Field 2 bool, written only when true.
        /// </summary>
        [XmlElement("b_up", Order=2), ProtoMember(2, IsRequired=false, Name="b_up", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool b_up
        {
            get
            {
                return this._b_up;
            }
            set
            {
                this._b_up = value;
            }
        }

        /// <summary>
        /// Field 3 varint; an index of 0 equals the DefaultValue and is not written, so 0 and an
        /// absent index look the same to the receiver.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="formation_index", DataFormat=DataFormat.TwosComplement), XmlElement("formation_index", Order=3), DefaultValue(0L)]
        public uint formation_index
        {
            get
            {
                return this._formation_index;
            }
            set
            {
                this._formation_index = value;
            }
        }
    }
    
    /// <summary>
    /// Same field numbers, names and types as msgUserSetFormation, so the two share one wire layout
    /// and a payload of either decodes fully into the other.
    /// </summary>
    [ProtoContract(Name="msgUserSetFormationRes"), Serializable, XmlType(TypeName="msgUserSetFormationRes")]
    public class msgUserSetFormationRes : IExtensible
    {
        private Formation _formation;
        private bool _b_up;
        private uint _formation_index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("formation", Order=1), ProtoMember(1, IsRequired=false, Name="formation", DataFormat=DataFormat.Default), DefaultValue(null)]
        public Formation formation
        {
            get
            {
                return this._formation;
            }
            set
            {
                this._formation = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="b_up", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("b_up", Order=2)]
        public bool b_up
        {
            get
            {
                return this._b_up;
            }
            set
            {
                this._b_up = value;
            }
        }

        [XmlElement("formation_index", Order=3), DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="formation_index", DataFormat=DataFormat.TwosComplement)]
        public uint formation_index
        {
            get
            {
                return this._formation_index;
            }
            set
            {
                this._formation_index = value;
            }
        }
    }
    
    /// <summary>
    /// An enum value and an index; protobuf-net writes the enum as a varint of its underlying
    /// integer value.
    /// </summary>
    [XmlType(TypeName="msgUserFormationUse"), Serializable, ProtoContract(Name="msgUserFormationUse")]
    public class msgUserFormationUse : IExtensible
    {
        private EFormationType _type;
        private uint _formation_index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 1; a value equal to eFormationType_PVE matches the DefaultValue and is omitted on
        /// write.
        /// </summary>
        [XmlElement("type", Order=1), DefaultValue(EFormationType.eFormationType_PVE), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public EFormationType type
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

        /// <summary>
        /// Field 2 varint index; 0 is not written.
        /// </summary>
        [XmlElement("formation_index", Order=2), ProtoMember(2, IsRequired=false, Name="formation_index", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint formation_index
        {
            get
            {
                return this._formation_index;
            }
            set
            {
                this._formation_index = value;
            }
        }
    }
}
