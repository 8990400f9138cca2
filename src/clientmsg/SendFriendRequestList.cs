/*
 * Carries one friend request record: a 32-bit request_time, a name and a charid, under protobuf
 * tags 1 to 3 and XML elements in that order. The type holds one record, not a collection.
 */
namespace clientmsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="SendFriendRequestList"), XmlType(TypeName="SendFriendRequestList")]
    public class SendFriendRequestList : IExtensible
    {
        private uint _request_time;
        /// <summary>
        /// Starts as empty, so name is not null unless a caller assigns null. Empty matches
        /// DefaultValue and is not written.
        /// </summary>
        private string _name = string.Empty;
        private uint _charid;
        private IExtension extensionObject;

        /// <summary>
        /// Keeps unknown fields for a later write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// request_time is a uint, so unlike the ulong values in other messages here it holds at
        /// most 4294967295.
        /// </summary>
        [DefaultValue((long) 0), ProtoMember(1, IsRequired=false, Name="request_time", DataFormat=DataFormat.TwosComplement), XmlElement("request_time", Order=1)]
        public uint request_time
        {
            get
            {
                return this._request_time;
            }
            set
            {
                this._request_time = value;
            }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default), XmlElement("name", Order=2)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [XmlElement("charid", Order=3), DefaultValue((long) 0), ProtoMember(3, IsRequired=false, Name="charid", DataFormat=DataFormat.TwosComplement)]
        public uint charid
        {
            get
            {
                return this._charid;
            }
            set
            {
                this._charid = value;
            }
        }
    }
}
