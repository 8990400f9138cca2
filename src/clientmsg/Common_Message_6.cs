/*
 * Defines protobuf-net message contracts. Each class is a plain data holder whose public
 * properties map to numbered protobuf fields and, under the same names and in the same order, to
 * XML elements. No class holds logic: a serializer reads and fills the private backing fields
 * through the properties. Every class implements IExtensible, so unknown fields met while reading
 * are kept in a lazily created extension object and written out again on the next serialize. Every
 * non-list field carries a DefaultValue, so a value equal to it is left off the wire and reads
 * back as the value the field starts with.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Carries eventID, awardID, chooseItemID and limitBoxNum together with a nested Result outcome
    /// code. The first three match the field set of msgReqGetEventJJCAward, and limitBoxNum matches
    /// the one in msgAckEventLimitBoxNum.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckEventGetEventBox"), XmlType(TypeName="msgAckEventGetEventBox")]
    public class msgAckEventGetEventBox : IExtensible
    {
        /// <summary>
        /// The uint backing fields start at 0, which equals their DefaultValue(0L). A freshly built
        /// instance therefore serializes to an empty body until a property is set to something
        /// non-zero.
        /// </summary>
        private uint _eventID;
        private uint _awardID;
        private uint _chooseItemID;
        private uint _limitBoxNum;
        /// <summary>
        /// Starts as Result_Succ, because that member has the value 0 and enum fields start at 0.
        /// </summary>
        private Result _result;
        /// <summary>
        /// Holds the unknown-field buffer. It stays null until protobuf-net asks for it with
        /// createIfMissing set, for example when it reads a tag that this contract does not
        /// declare.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so the member is reached only through IExtensible.
        /// The field is passed by ref so that Extensible.GetExtensionObject can create the buffer
        /// and store it on first use; with createIfMissing false it can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 is a varint (TwosComplement on a uint). IsRequired=false together with
        /// DefaultValue(0L) means an eventID of 0 is not written at all, and a reader that finds no
        /// tag 1 leaves the property at 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        [XmlElement("eventID", Order=1)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [XmlElement("awardID", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        /// <summary>
        /// Tag 3. A value of 0 is omitted from the output, so a receiver cannot tell an explicit 0
        /// from a field that was never set.
        /// </summary>
        [DefaultValue(0L), XmlElement("chooseItemID", Order=3), ProtoMember(3, IsRequired=false, Name="chooseItemID", DataFormat=DataFormat.TwosComplement)]
        public uint chooseItemID
        {
            get
            {
                return this._chooseItemID;
            }
            set
            {
                this._chooseItemID = value;
            }
        }

        /// <summary>
        /// Tag 4 here, while the same name is tag 3 in msgAckEventLimitBoxNum. Tags are per
        /// contract and must not be renumbered, because peers decode by tag number and not by name.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="limitBoxNum", DataFormat=DataFormat.TwosComplement), XmlElement("limitBoxNum", Order=4), DefaultValue(0L)]
        public uint limitBoxNum
        {
            get
            {
                return this._limitBoxNum;
            }
            set
            {
                this._limitBoxNum = value;
            }
        }

        /// <summary>
        /// Written as the enum's integer value. Because the default is Result_Succ (0), success is
        /// never put on the wire. For example, result = Result_Fail writes tag 5 with value 1,
        /// while a success writes nothing and is read back as Result_Succ.
        /// </summary>
        [XmlElement("result", Order=5), DefaultValue(Result.Result_Succ), ProtoMember(5, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
        public Result result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        /// <summary>
        /// The ProtoEnum and XmlEnum names match the C# member names. The wire value for protobuf
        /// is the integer and for XML the name, so renaming a member breaks XML peers, and
        /// renumbering breaks protobuf peers.
        /// </summary>
        [XmlTypeAttribute(TypeName="Result"), ProtoContract(Name="Result")]
        public enum Result
        {
            /// <summary>
            /// Value 0 is also the enum's default, which is what lets a missing field decode as
            /// success.
            /// </summary>
            [ProtoEnum(Name="Result_Succ", Value=0), XmlEnum("Result_Succ")]
            Result_Succ = 0,
            [XmlEnum("Result_Fail"), ProtoEnum(Name="Result_Fail", Value=1)]
            Result_Fail = 1
        }
    }

    /// <summary>
    /// Holds just the eventID and awardID pair under tags 1 and 2, with no other payload. If both
    /// are 0 the serialized body is empty.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqEventLimitBoxNum"), XmlType(TypeName="msgReqEventLimitBoxNum")]
    public class msgReqEventLimitBoxNum : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), XmlElement("eventID", Order=1)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [XmlElement("awardID", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }
    }

    /// <summary>
    /// Repeats the eventID and awardID tags of msgReqEventLimitBoxNum and adds limitBoxNum as tag
    /// 3.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckEventLimitBoxNum"), XmlType(TypeName="msgAckEventLimitBoxNum")]
    public class msgAckEventLimitBoxNum : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private uint _limitBoxNum;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0L), XmlElement("eventID", Order=1), ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("awardID", Order=2)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        /// <summary>
        /// A limitBoxNum of 0 is dropped from the output by the default rule, so a reader sees 0
        /// whether the value was sent as 0 or left out.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="limitBoxNum", DataFormat=DataFormat.TwosComplement), XmlElement("limitBoxNum", Order=3), DefaultValue(0L)]
        public uint limitBoxNum
        {
            get
            {
                return this._limitBoxNum;
            }
            set
            {
                this._limitBoxNum = value;
            }
        }
    }

    /// <summary>
    /// Holds a repeated list of JJCRank entries plus an awardTime value. JJCRank's own contract is
    /// defined elsewhere.
    /// </summary>
    [Serializable, ProtoContract(Name="msgNotifyJJCRank"), XmlType(TypeName="msgNotifyJJCRank")]
    public class msgNotifyJJCRank : IExtensible
    {
        /// <summary>
        /// Initialized eagerly so that readers can call Add without a null check. protobuf-net
        /// appends decoded items to the list the getter returns, and an empty list writes no tag 1
        /// entries.
        /// </summary>
        private List<JJCRank> _jjcRank = new List<JJCRank>();
        private ulong _awardTime;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A repeated message field with no DefaultValue. Each element is written as its own
        /// length-prefixed tag 1 record, in list order.
        /// </summary>
        [XmlElement("jjcRank", Order=1), ProtoMember(1, Name="jjcRank", DataFormat=DataFormat.Default)]
        public List<JJCRank> jjcRank
        {
            get
            {
                return this._jjcRank;
            }
            // Replacing the list swaps in the caller's instance, so later changes the caller makes
            // to that list show up in this message.
            set
            {
                this._jjcRank = value;
            }
        }

        /// <summary>
        /// Tag 2 is a 64-bit varint. A value of 0 is omitted because it compares equal to the
        /// declared default.
        /// </summary>
        [DefaultValue(0f), ProtoMember(2, IsRequired=false, Name="awardTime", DataFormat=DataFormat.TwosComplement), XmlElement("awardTime", Order=2)]
        public ulong awardTime
        {
            get
            {
                return this._awardTime;
            }
            set
            {
                this._awardTime = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single EventJJCRank as an embedded message under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="msgNotifyEventJJCRank"), XmlType(TypeName="msgNotifyEventJJCRank")]
    public class msgNotifyEventJJCRank : IExtensible
    {
        /// <summary>
        /// Stays null until it is assigned or decoded. When it is null, tag 1 is not written.
        /// </summary>
        private EventJJCRank _eventJJCRank;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Unlike the lists in this file, this embedded message has no eager instance. Callers
        /// reading a decoded msgNotifyEventJJCRank must allow for a null value when the sender
        /// omitted the field.
        /// </summary>
        [XmlElement("eventJJCRank", Order=1), DefaultValue((string) null), ProtoMember(1, IsRequired=false, Name="eventJJCRank", DataFormat=DataFormat.Default)]
        public EventJJCRank eventJJCRank
        {
            get
            {
                return this._eventJJCRank;
            }
            set
            {
                this._eventJJCRank = value;
            }
        }
    }

    /// <summary>
    /// Carries a repeated list of eventID values, so several ids can go in one message.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqEventJJCRank"), XmlType(TypeName="msgReqEventJJCRank")]
    public class msgReqEventJJCRank : IExtensible
    {
        /// <summary>
        /// Starts empty rather than null, so a message with no ids serializes to an empty body and
        /// decoding appends into this list.
        /// </summary>
        private List<uint> _eventID = new List<uint>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsPacked is not set, so each id is written as a separate tag 1 varint. For example, the
        /// ids [3, 7] produce two tag 1 entries holding 3 and then 7.
        /// </summary>
        [XmlElement("eventID", Order=1), ProtoMember(1, Name="eventID", DataFormat=DataFormat.TwosComplement)]
        public List<uint> eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }
    }

    /// <summary>
    /// Returns a list of EventJJCRank entries under tag 1, each as its own embedded message.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckEventJJCRank"), XmlType(TypeName="msgAckEventJJCRank")]
    public class msgAckEventJJCRank : IExtensible
    {
        /// <summary>
        /// Eagerly created for the same reason as _jjcRank: decoding appends to it and callers can
        /// iterate it without a null check.
        /// </summary>
        private List<EventJJCRank> _eventJJCRank = new List<EventJJCRank>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Entries keep the order in which they were added. Nothing here matches them against the
        /// ids sent in msgReqEventJJCRank.
        /// </summary>
        [XmlElement("eventJJCRank", Order=1), ProtoMember(1, Name="eventJJCRank", DataFormat=DataFormat.Default)]
        public List<EventJJCRank> eventJJCRank
        {
            get
            {
                return this._eventJJCRank;
            }
            set
            {
                this._eventJJCRank = value;
            }
        }
    }

    /// <summary>
    /// Holds a single eventID, unlike msgReqEventJJCRank, which carries a list.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqUserEventJJCRank"), XmlType(TypeName="msgReqUserEventJJCRank")]
    public class msgReqUserEventJJCRank : IExtensible
    {
        private uint _eventID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("eventID", Order=1), DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }
    }

    /// <summary>
    /// Pairs a rank with the eventID it belongs to. Note that rank is tag 1 and eventID is tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckUserEventJJCRank"), XmlType(TypeName="msgAckUserEventJJCRank")]
    public class msgAckUserEventJJCRank : IExtensible
    {
        private uint _rank;
        private uint _eventID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A rank of 0 is not written, and a missing tag 1 decodes as 0, so 0 is the only value
        /// that arrives without an entry on the wire.
        /// </summary>
        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), XmlElement("rank", Order=1)]
        public uint rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        [XmlElement("eventID", Order=2), ProtoMember(2, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }
    }

    /// <summary>
    /// Carries eventID, awardID and chooseItemID as tags 1 to 3. msgReqGetEventNewbieGrowAward uses
    /// the same field layout.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqGetEventJJCAward"), XmlType(TypeName="msgReqGetEventJJCAward")]
    public class msgReqGetEventJJCAward : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private uint _chooseItemID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("eventID", Order=1)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [DefaultValue(0L), XmlElement("awardID", Order=2), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        /// <summary>
        /// Tag 3. A value of 0 is omitted like the other uint fields, so 0 cannot be sent as a
        /// distinct choice.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="chooseItemID", DataFormat=DataFormat.TwosComplement), XmlElement("chooseItemID", Order=3), DefaultValue(0L)]
        public uint chooseItemID
        {
            get
            {
                return this._chooseItemID;
            }
            set
            {
                this._chooseItemID = value;
            }
        }
    }

    /// <summary>
    /// Mirrors the tags of msgReqGetEventJJCAward exactly, so the same three values can be copied
    /// across one to one.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckGetEventJJCAward"), XmlType(TypeName="msgAckGetEventJJCAward")]
    public class msgAckGetEventJJCAward : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private uint _chooseItemID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), XmlElement("eventID", Order=1), DefaultValue(0L)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement), XmlElement("awardID", Order=2)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        [DefaultValue(0L), XmlElement("chooseItemID", Order=3), ProtoMember(3, IsRequired=false, Name="chooseItemID", DataFormat=DataFormat.TwosComplement)]
        public uint chooseItemID
        {
            get
            {
                return this._chooseItemID;
            }
            set
            {
                this._chooseItemID = value;
            }
        }
    }

    /// <summary>
    /// Carries amount, orderid, firstPay and productid. The strings are set to empty in the
    /// constructor so that they equal their "" defaults.
    /// </summary>
    [Serializable, ProtoContract(Name="msgNotifyPay"), XmlType(TypeName="msgNotifyPay")]
    public class msgNotifyPay : IExtensible
    {
        private string _orderid;
        private double _amount;
        private bool _firstPay;
        private string _productid;
        private IExtension extensionObject;

        /// <summary>
        /// Setting both strings to string.Empty means an untouched instance omits tags 2 and 4 and
        /// never hands out a null. XmlSerializer also needs a public parameterless constructor, and
        /// this one serves it.
        /// </summary>
        public msgNotifyPay()
        {
            this._orderid = string.Empty;
            this._productid = string.Empty;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 holds a double, and a value of exactly 0.0 is omitted. Callers comparing amounts
        /// should keep in mind that this is a binary floating-point value.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="amount", DataFormat=DataFormat.TwosComplement), DefaultValue(0.0), XmlElement("amount", Order=1)]
        public double amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
            }
        }

        /// <summary>
        /// Tag 2 is a length-prefixed UTF-8 string. An empty string equals the default and is not
        /// written, so it reads back as string.Empty because of the constructor.
        /// </summary>
        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="orderid", DataFormat=DataFormat.Default), XmlElement("orderid", Order=2)]
        public string orderid
        {
            get
            {
                return this._orderid;
            }
            set
            {
                this._orderid = value;
            }
        }

        /// <summary>
        /// Tag 3 is a varint 0 or 1. Only true is written, because false matches the DefaultValue.
        /// </summary>
        [DefaultValue(false), XmlElement("firstPay", Order=3), ProtoMember(3, IsRequired=false, Name="firstPay", DataFormat=DataFormat.Default)]
        public bool firstPay
        {
            get
            {
                return this._firstPay;
            }
            set
            {
                this._firstPay = value;
            }
        }

        [XmlElement("productid", Order=4), ProtoMember(4, IsRequired=false, Name="productid", DataFormat=DataFormat.Default), DefaultValue("")]
        public string productid
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }
    }

    /// <summary>
    /// Has no declared fields, so its serialized body is empty apart from any unknown fields kept
    /// in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqSyncTime"), XmlType(TypeName="msgReqSyncTime")]
    public class msgReqSyncTime : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds one 64-bit value, cursec, under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="msgNotifySyncTime"), XmlType(TypeName="msgNotifySyncTime")]
    public class msgNotifySyncTime : IExtensible
    {
        private ulong _cursec;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A 64-bit varint. A value of 0 is omitted, so a reader that sees no tag 1 gets 0.
        /// </summary>
        [DefaultValue(0f), ProtoMember(1, IsRequired=false, Name="cursec", DataFormat=DataFormat.TwosComplement), XmlElement("cursec", Order=1)]
        public ulong cursec
        {
            get
            {
                return this._cursec;
            }
            set
            {
                this._cursec = value;
            }
        }
    }

    /// <summary>
    /// A field-less contract; only retained unknown fields are ever written for it.
    /// </summary>
    [Serializable, ProtoContract(Name="msgNotifyRefreshTbl"), XmlType(TypeName="msgNotifyRefreshTbl")]
    public class msgNotifyRefreshTbl : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds only an awardID under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqGetVipLvAward"), XmlType(TypeName="msgReqGetVipLvAward")]
    public class msgReqGetVipLvAward : IExtensible
    {
        private uint _awardID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("awardID", Order=1)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }
    }

    /// <summary>
    /// Its single property is named awwardID in C#, in the protobuf name and in the XML element.
    /// Renaming any one of these changes how XML peers match the field, while protobuf peers match
    /// only the tag number.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckGetVipLvAward"), XmlType(TypeName="msgAckGetVipLvAward")]
    public class msgAckGetVipLvAward : IExtensible
    {
        private uint _awwardID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1, as in msgReqGetVipLvAward, so the value decodes into the same slot whichever of
        /// the two names a peer uses.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="awwardID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("awwardID", Order=1)]
        public uint awwardID
        {
            get
            {
                return this._awwardID;
            }
            set
            {
                this._awwardID = value;
            }
        }
    }

    /// <summary>
    /// Same three-field layout and tags as msgReqGetEventJJCAward: eventID, awardID and
    /// chooseItemID.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqGetEventNewbieGrowAward"), XmlType(TypeName="msgReqGetEventNewbieGrowAward")]
    public class msgReqGetEventNewbieGrowAward : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private uint _chooseItemID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("eventID", Order=1), DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [XmlElement("awardID", Order=2), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="chooseItemID", DataFormat=DataFormat.TwosComplement), XmlElement("chooseItemID", Order=3)]
        public uint chooseItemID
        {
            get
            {
                return this._chooseItemID;
            }
            set
            {
                this._chooseItemID = value;
            }
        }
    }

    /// <summary>
    /// Mirrors msgReqGetEventNewbieGrowAward tag for tag. Any of the three values left at 0 is not
    /// sent.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckGetEventNewbieGrowAward"), XmlType(TypeName="msgAckGetEventNewbieGrowAward")]
    public class msgAckGetEventNewbieGrowAward : IExtensible
    {
        private uint _eventID;
        private uint _awardID;
        private uint _chooseItemID;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [XmlElement("eventID", Order=1), ProtoMember(1, IsRequired=false, Name="eventID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint eventID
        {
            get
            {
                return this._eventID;
            }
            set
            {
                this._eventID = value;
            }
        }

        [XmlElement("awardID", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="awardID", DataFormat=DataFormat.TwosComplement)]
        public uint awardID
        {
            get
            {
                return this._awardID;
            }
            set
            {
                this._awardID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="chooseItemID", DataFormat=DataFormat.TwosComplement), XmlElement("chooseItemID", Order=3)]
        public uint chooseItemID
        {
            get
            {
                return this._chooseItemID;
            }
            set
            {
                this._chooseItemID = value;
            }
        }
    }

    /// <summary>
    /// A field-less contract; only retained unknown fields are ever written for it.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqInitPet"), XmlType(TypeName="msgReqInitPet")]
    public class msgReqInitPet : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A field-less contract; only retained unknown fields are ever written for it.
    /// </summary>
    [Serializable, ProtoContract(Name="msgAckInitPet"), XmlType(TypeName="msgAckInitPet")]
    public class msgAckInitPet : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries an amount and a productid. It has the same tag numbers and types as tags 1 and 4 of
    /// msgNotifyPay, but here productid sits at tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name="msgReqTestPay"), XmlType(TypeName="msgReqTestPay")]
    public class msgReqTestPay : IExtensible
    {
        private double _amount;
        private string _productid;
        private IExtension extensionObject;

        /// <summary>
        /// Only productid needs initializing. The double field already starts at 0.0, which matches
        /// its default.
        /// </summary>
        public msgReqTestPay()
        {
            this._productid = string.Empty;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// An amount of exactly 0.0 is not written, and a missing tag decodes as 0.0.
        /// </summary>
        [XmlElement("amount", Order=1), ProtoMember(1, IsRequired=false, Name="amount", DataFormat=DataFormat.TwosComplement), DefaultValue(0.0)]
        public double amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
            }
        }

        /// <summary>
        /// The empty string from the constructor is omitted on write. Assigning null also leaves
        /// tag 2 out of the output.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="productid", DataFormat=DataFormat.Default), XmlElement("productid", Order=2), DefaultValue("")]
        public string productid
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }
    }
}
