/*
 * Packs a large set of per-character counters, 64-bit values, lists and flags into one
 * protobuf-net and XML message with tags 1 through 23. Scalar members are optional and carry
 * defaults of zero, false or empty. Values left at those defaults are not written, and a reader
 * sees the defaults again. The three repeated members, sign_box, fb_data and guide, are created in
 * the constructor, so callers can add to them right away. Hex tags from 0x10 onward map to decimal
 * 16 to 23, with fb_data written as decimal 20.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [XmlType(TypeName="CommonData"), Serializable, ProtoContract(Name="CommonData")]
    public class CommonData : IExtensible
    {
        /// <summary>
        /// The scalar fields hold raw numbers only; nothing in this class checks ranges or ties one
        /// field to another.
        /// </summary>
        private uint _buy_money_num;
        private uint _buy_action_num;
        private uint _sign_num;
        private ulong _sign_time;
        private ulong _gachamoney_free_time;
        private uint _gachamoney_free_num;
        private ulong _gachadiamond_free_time;
        private uint _gachadiamond_left_num;
        private uint _tower_num;
        /// <summary>
        /// Repeated unsigned values under tag 10. Without IsPacked, each element is written with
        /// its own tag 10 header.
        /// </summary>
        private List<uint> _sign_box;
        private uint _cons_action;
        private uint _random_boss_num;
        private uint _random_boss_ectype;
        private ulong _random_boss_time;
        private bool _random_boss_frist;
        private ulong _secretshop_time;
        private uint _cons_shop_action;
        private uint _tower_fight_num;
        private uint _sign_vip_level;
        /// <summary>
        /// fb_data and guide hold FBPlayData and NewGuide items, serialized as nested messages
        /// under tags 20 and 21.
        /// </summary>
        private List<FBPlayData> _fb_data;
        private List<NewGuide> _guide;
        private bool _weixin;
        /// <summary>
        /// Starts empty, so an unset udid matches its DefaultValue of "" and is not written.
        /// </summary>
        private string _udid = string.Empty;
        private IExtension extensionObject;

        /// <summary>
        /// Builds the three lists up front. protobuf-net appends decoded entries to existing lists,
        /// so a newly built instance reads back with exactly the entries in the data. It holds no
        /// null list unless a setter assigns one.
        /// </summary>
        public CommonData()
        {
            this._sign_box = new List<uint>();
            this._fb_data = new List<FBPlayData>();
            this._guide = new List<NewGuide>();
        }

        /// <summary>
        /// Gives protobuf-net storage for fields whose tags this contract does not list, so a
        /// decode and re-encode carries them through. With createIfMissing false, the helper
        /// returns the current slot, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// DefaultValue zero with IsRequired false means a count of zero produces no bytes. For
        /// example, buy_money_num 0 with buy_action_num 3 encodes only tag 2.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(1, IsRequired=false, Name="buy_money_num", DataFormat=DataFormat.TwosComplement), XmlElement("buy_money_num", Order=1)]
        public uint buy_money_num
        {
            get
            {
                return this._buy_money_num;
            }
            set
            {
                this._buy_money_num = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="buy_action_num", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0), XmlElement("buy_action_num", Order=2)]
        public uint buy_action_num
        {
            get
            {
                return this._buy_action_num;
            }
            set
            {
                this._buy_action_num = value;
            }
        }

        [DefaultValue((long) 0), XmlElement("sign_num", Order=3), ProtoMember(3, IsRequired=false, Name="sign_num", DataFormat=DataFormat.TwosComplement)]
        public uint sign_num
        {
            get
            {
                return this._sign_num;
            }
            set
            {
                this._sign_num = value;
            }
        }

        /// <summary>
        /// A 64-bit unsigned value written as a varint under tag 4. The same holds for the other
        /// ulong members in this class.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="sign_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f), XmlElement("sign_time", Order=4)]
        public ulong sign_time
        {
            get
            {
                return this._sign_time;
            }
            set
            {
                this._sign_time = value;
            }
        }

        [XmlElement("gachamoney_free_time", Order=5), ProtoMember(5, IsRequired=false, Name="gachamoney_free_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f)]
        public ulong gachamoney_free_time
        {
            get
            {
                return this._gachamoney_free_time;
            }
            set
            {
                this._gachamoney_free_time = value;
            }
        }

        [DefaultValue((long) 0), XmlElement("gachamoney_free_num", Order=6), ProtoMember(6, IsRequired=false, Name="gachamoney_free_num", DataFormat=DataFormat.TwosComplement)]
        public uint gachamoney_free_num
        {
            get
            {
                return this._gachamoney_free_num;
            }
            set
            {
                this._gachamoney_free_num = value;
            }
        }

        [XmlElement("gachadiamond_free_time", Order=7), DefaultValue((float) 0f), ProtoMember(7, IsRequired=false, Name="gachadiamond_free_time", DataFormat=DataFormat.TwosComplement)]
        public ulong gachadiamond_free_time
        {
            get
            {
                return this._gachadiamond_free_time;
            }
            set
            {
                this._gachadiamond_free_time = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="gachadiamond_left_num", DataFormat=DataFormat.TwosComplement), XmlElement("gachadiamond_left_num", Order=8), DefaultValue((long) 0)]
        public uint gachadiamond_left_num
        {
            get
            {
                return this._gachadiamond_left_num;
            }
            set
            {
                this._gachadiamond_left_num = value;
            }
        }

        /// <summary>
        /// tower_num (tag 9) and tower_fight_num (tag 18) are separate counters; no link between
        /// them is enforced here.
        /// </summary>
        [XmlElement("tower_num", Order=9), DefaultValue((long) 0), ProtoMember(9, IsRequired=false, Name="tower_num", DataFormat=DataFormat.TwosComplement)]
        public uint tower_num
        {
            get
            {
                return this._tower_num;
            }
            set
            {
                this._tower_num = value;
            }
        }

        /// <summary>
        /// Has no DefaultValue or IsRequired, since protobuf-net repeated members need neither. An
        /// empty list writes nothing.
        /// </summary>
        [ProtoMember(10, Name="sign_box", DataFormat=DataFormat.TwosComplement), XmlElement("sign_box", Order=10)]
        public List<uint> sign_box
        {
            get
            {
                return this._sign_box;
            }
            set
            {
                this._sign_box = value;
            }
        }

        /// <summary>
        /// cons_action (tag 11) and cons_shop_action (tag 17) are independent fields; nothing here
        /// keeps them in step.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="cons_action", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0), XmlElement("cons_action", Order=11)]
        public uint cons_action
        {
            get
            {
                return this._cons_action;
            }
            set
            {
                this._cons_action = value;
            }
        }

        /// <summary>
        /// random_boss_num, random_boss_ectype, random_boss_time and random_boss_frist take tags 12
        /// to 15 in a row. Adding a field among them needs a new unused tag, not a renumbering.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(12, IsRequired=false, Name="random_boss_num", DataFormat=DataFormat.TwosComplement), XmlElement("random_boss_num", Order=12)]
        public uint random_boss_num
        {
            get
            {
                return this._random_boss_num;
            }
            set
            {
                this._random_boss_num = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="random_boss_ectype", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0), XmlElement("random_boss_ectype", Order=13)]
        public uint random_boss_ectype
        {
            get
            {
                return this._random_boss_ectype;
            }
            set
            {
                this._random_boss_ectype = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="random_boss_time", DataFormat=DataFormat.TwosComplement), DefaultValue((float) 0f), XmlElement("random_boss_time", Order=14)]
        public ulong random_boss_time
        {
            get
            {
                return this._random_boss_time;
            }
            set
            {
                this._random_boss_time = value;
            }
        }

        /// <summary>
        /// XML readers match on the element name given here, so the spelling must stay as it is for
        /// any XML peer, while protobuf matches only on tag 15.
        /// </summary>
        [DefaultValue(false), XmlElement("random_boss_frist", Order=15), ProtoMember(15, IsRequired=false, Name="random_boss_frist", DataFormat=DataFormat.Default)]
        public bool random_boss_frist
        {
            get
            {
                return this._random_boss_frist;
            }
            set
            {
                this._random_boss_frist = value;
            }
        }

        /// <summary>
        /// 0x10 is tag 16 and XML order 16. Later members continue at 0x11 (17), 0x12 (18) and 0x13
        /// (19).
        /// </summary>
        [XmlElement("secretshop_time", Order=0x10), DefaultValue((float) 0f), ProtoMember(0x10, IsRequired=false, Name="secretshop_time", DataFormat=DataFormat.TwosComplement)]
        public ulong secretshop_time
        {
            get
            {
                return this._secretshop_time;
            }
            set
            {
                this._secretshop_time = value;
            }
        }

        [DefaultValue((long) 0), ProtoMember(0x11, IsRequired=false, Name="cons_shop_action", DataFormat=DataFormat.TwosComplement), XmlElement("cons_shop_action", Order=0x11)]
        public uint cons_shop_action
        {
            get
            {
                return this._cons_shop_action;
            }
            set
            {
                this._cons_shop_action = value;
            }
        }

        [DefaultValue((long) 0), XmlElement("tower_fight_num", Order=0x12), ProtoMember(0x12, IsRequired=false, Name="tower_fight_num", DataFormat=DataFormat.TwosComplement)]
        public uint tower_fight_num
        {
            get
            {
                return this._tower_fight_num;
            }
            set
            {
                this._tower_fight_num = value;
            }
        }

        [DefaultValue((long) 0), ProtoMember(0x13, IsRequired=false, Name="sign_vip_level", DataFormat=DataFormat.TwosComplement), XmlElement("sign_vip_level", Order=0x13)]
        public uint sign_vip_level
        {
            get
            {
                return this._sign_vip_level;
            }
            set
            {
                this._sign_vip_level = value;
            }
        }

        /// <summary>
        /// Tag 20 is written in decimal, but it follows 0x13 (19) and precedes 0x15 (21), so the
        /// numbering has no gap.
        /// </summary>
        [ProtoMember(20, Name="fb_data", DataFormat=DataFormat.Default), XmlElement("fb_data", Order=20)]
        public List<FBPlayData> fb_data
        {
            get
            {
                return this._fb_data;
            }
            set
            {
                this._fb_data = value;
            }
        }

        /// <summary>
        /// Each NewGuide entry is a tag plus a flag. This list does not prevent two entries with
        /// the same tag.
        /// </summary>
        [ProtoMember(0x15, Name="guide", DataFormat=DataFormat.Default), XmlElement("guide", Order=0x15)]
        public List<NewGuide> guide
        {
            get
            {
                return this._guide;
            }
            set
            {
                this._guide = value;
            }
        }

        /// <summary>
        /// weixin is false by default and takes no space in the output when false.
        /// </summary>
        [DefaultValue(false), ProtoMember(0x16, IsRequired=false, Name="weixin", DataFormat=DataFormat.Default), XmlElement("weixin", Order=0x16)]
        public bool weixin
        {
            get
            {
                return this._weixin;
            }
            set
            {
                this._weixin = value;
            }
        }

        /// <summary>
        /// The last tag, 0x17 or 23. An empty udid is left out on write, and a missing one reads
        /// back as the empty string from the field initializer.
        /// </summary>
        [ProtoMember(0x17, IsRequired=false, Name="udid", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("udid", Order=0x17)]
        public string udid
        {
            get
            {
                return this._udid;
            }
            set
            {
                this._udid = value;
            }
        }
    }
}
