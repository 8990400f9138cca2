/*
 * Holds a character's world boss state: fight and reset counters, a crazy flag, a list of BuffData
 * and a buff_end_time. Fields are numbered 1 to 5 by their attributes, not by source order. So
 * buff_data is declared first yet is tag 4 and comes fourth in XML.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, XmlType(TypeName="CharWorldBoss"), ProtoContract(Name="CharWorldBoss")]
    public class CharWorldBoss : IExtensible
    {
        /// <summary>
        /// Empty at construction, so buffs decoded from the wire are appended to an empty list.
        /// </summary>
        private List<BuffData> _buff_data = new List<BuffData>();
        private uint _fight_num;
        private bool _crazy;
        private uint _reset_num;
        private ulong _buff_end_time;
        private IExtension extensionObject;

        [ProtoMember(4, Name="buff_data", DataFormat=DataFormat.Default), XmlElement("buff_data", Order=4)]
        public List<BuffData> buff_data
        {
            get
            {
                return this._buff_data;
            }
            set
            {
                this._buff_data = value;
            }
        }

        /// <summary>
        /// Unsigned counters use TwosComplement, which protobuf-net writes as a plain varint. A
        /// zero value is omitted because it equals the declared default.
        /// </summary>
        [XmlElement("fight_num", Order=1), ProtoMember(1, IsRequired=false, Name="fight_num", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0)]
        public uint fight_num
        {
            get
            {
                return this._fight_num;
            }
            set
            {
                this._fight_num = value;
            }
        }

        /// <summary>
        /// A 64-bit unsigned value, encoded in the same varint way as the 32-bit counters.
        /// </summary>
        [XmlElement("buff_end_time", Order=5), DefaultValue((float) 0f), ProtoMember(5, IsRequired=false, Name="buff_end_time", DataFormat=DataFormat.TwosComplement)]
        public ulong buff_end_time
        {
            get
            {
                return this._buff_end_time;
            }
            set
            {
                this._buff_end_time = value;
            }
        }

        /// <summary>
        /// False is the default, so only a true flag takes space in the encoded message.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="crazy", DataFormat=DataFormat.Default), DefaultValue(false), XmlElement("crazy", Order=2)]
        public bool crazy
        {
            get
            {
                return this._crazy;
            }
            set
            {
                this._crazy = value;
            }
        }

        /// <summary>
        /// Keeps fields with unknown tags so that a decode followed by an encode carries them
        /// through.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("reset_num", Order=3), DefaultValue((long) 0), ProtoMember(3, IsRequired=false, Name="reset_num", DataFormat=DataFormat.TwosComplement)]
        public uint reset_num
        {
            get
            {
                return this._reset_num;
            }
            set
            {
                this._reset_num = value;
            }
        }
    }
}
