/*
 * Declares protobuf-net contracts for camp messages. msgReqCampAllPlayRes carries two point
 * counters, a fight_results enum and two repeated nested lists, while msgReqCampAction,
 * msgReqCampFuhuo and their Res counterparts declare no fields. Every class implements IExtensible
 * through a private lazily created extension store, so unknown tags survive a read and rewrite.
 * Some classes spell out global::-qualified names instead of relying on the using directives; the
 * qualification resolves names from the root namespace and does not change how they serialize.
 */
using System;
using ProtoBuf;

namespace clientmsg
{
    /// <summary>
    /// Tags 1 to 5 match the XmlElement Order values, so binary and XML list the fields in the same
    /// order.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqCampAllPlayRes"), global::System.Xml.Serialization.XmlType(TypeName="msgReqCampAllPlayRes")]
    public class msgReqCampAllPlayRes : IExtensible
    {
        private uint _bl_res_points = 0;
        /// <summary>
        /// Varint-encoded uint omitted at 0; the (long)0 default is shared with lm_res_points.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="bl_res_points", DataFormat=DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0), global::System.Xml.Serialization.XmlElement("bl_res_points", Order=1)]
        public uint bl_res_points
        {
            get
            {
                return this._bl_res_points;
            }
            set
            {
                this._bl_res_points = value;
            }
        }

        private uint _lm_res_points = 0;
        [ProtoMember(2, IsRequired=false, Name="lm_res_points", DataFormat=DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long) 0), global::System.Xml.Serialization.XmlElement("lm_res_points", Order=2)]
        public uint lm_res_points
        {
            get
            {
                return this._lm_res_points;
            }
            set
            {
                this._lm_res_points = value;
            }
        }

        /// <summary>
        /// enumClashResults_NOOPEN is both the initializer and the DefaultValue, so that state
        /// writes no tag 3, and a reader that does not find tag 3 gets it.
        /// </summary>
        private enumClashResults _fight_results = enumClashResults.enumClashResults_NOOPEN;
        [ProtoMember(3, IsRequired=false, Name="fight_results", DataFormat=DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(enumClashResults.enumClashResults_NOOPEN), global::System.Xml.Serialization.XmlElement("fight_results", Order=3)]
        public enumClashResults fight_results
        {
            get
            {
                return this._fight_results;
            }
            set
            {
                this._fight_results = value;
            }
        }

        /// <summary>
        /// Each CampFightPlayInfo is written as its own length-delimited tag-4 entry in list order;
        /// an empty list writes nothing, and decoding appends into the list created here.
        /// </summary>
        private global::System.Collections.Generic.List<CampFightPlayInfo> _play_data = new global::System.Collections.Generic.List<CampFightPlayInfo>();
        [ProtoMember(4, Name="play_data", DataFormat=DataFormat.Default), global::System.Xml.Serialization.XmlElement("play_data", Order=4)]
        public global::System.Collections.Generic.List<CampFightPlayInfo> play_data
        {
            get
            {
                return this._play_data;
            }
            set
            {
                this._play_data = value;
            }
        }

        /// <summary>
        /// Same repeated encoding under tag 5. Both lists start empty, so decoding a message with
        /// neither tag leaves them empty rather than null.
        /// </summary>
        private global::System.Collections.Generic.List<CampFightRecord> _self_fight_record = new global::System.Collections.Generic.List<CampFightRecord>();
        [ProtoMember(5, Name="self_fight_record", DataFormat=DataFormat.Default), global::System.Xml.Serialization.XmlElement("self_fight_record", Order=5)]
        public global::System.Collections.Generic.List<CampFightRecord> self_fight_record
        {
            get
            {
                return this._self_fight_record;
            }
            set
            {
                this._self_fight_record = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No fields, so the serialized form is empty apart from any captured extension data.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqCampAction"), global::System.Xml.Serialization.XmlType(TypeName="msgReqCampAction")]
    public class msgReqCampAction : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Empty like msgReqCampAction, with an identical wire form; only the contract name differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgReqCampActionRes")]
    [global::System.Xml.Serialization.XmlType(TypeName="msgReqCampActionRes")]
    public class msgReqCampActionRes : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Fieldless message; only its type carries meaning.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqCampFuhuo"), global::System.Xml.Serialization.XmlType(TypeName="msgReqCampFuhuo")]
    public class msgReqCampFuhuo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Empty reply with the same global::-qualified pattern as msgReqCampActionRes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"msgReqCampFuhuoRes")]
    [global::System.Xml.Serialization.XmlType(TypeName="msgReqCampFuhuoRes")]
    public class msgReqCampFuhuoRes : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
