/*
 * Plain data classes that protobuf-net reads and writes as binary messages and XmlSerializer reads
 * and writes as XML; apart from property get/set they hold no logic. Each class pairs a private
 * backing field with a property. The field's initializer is the value a reader keeps when the
 * input lacks that member. The ProtoMember tag fixes the wire number, and DefaultValue tells both
 * serializers which value to leave out. Every class implements IExtensible, so tags the class does
 * not declare are kept in a per-instance store and written back when the object is serialized
 * again.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;
using System.ComponentModel;

namespace clientmsg
{
    /// <summary>
    /// Tags 1 and 2 are declared last, but wire and XML order follow the tag and Order numbers
    /// rather than source order, so output runs user_account, reset, then channel through logQuDao
    /// (tags 3 to 9). A new member needs an unused tag; reusing one would make existing readers
    /// decode its bytes into the wrong property.
    /// </summary>
    [Serializable, XmlType(TypeName = "LoginGame"), ProtoContract(Name = @"LoginGame")]
    public class LoginGame : IExtensible
    {
        /// <summary>
        /// The initializer and DefaultValue("") must agree: an empty channel is not written, and a
        /// reader that finds tag 3 missing keeps this initial value, so the round trip is
        /// unchanged. Example: "ab" goes out as 1A 02 61 62, where 0x1A is field 3 with wire type
        /// 2, followed by the length and the UTF-8 bytes.
        /// </summary>
        private string _channel = string.Empty;
        [XmlElement("channel", Order = 3), ProtoMember(3, IsRequired = false, Name = @"channel", DataFormat = DataFormat.Default), DefaultValue("")]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        private string _udid = string.Empty;
        [XmlElement("udid", Order = 4), ProtoMember(4, IsRequired = false, Name = @"udid", DataFormat = DataFormat.Default), DefaultValue("")]
        public string udid
        {
            get { return _udid; }
            set { _udid = value; }
        }

        private string _ad = string.Empty;
        [XmlElement("ad", Order = 5), ProtoMember(5, IsRequired = false, Name = @"ad", DataFormat = DataFormat.Default), DefaultValue("")]
        public string ad
        {
            get { return _ad; }
            set { _ad = value; }
        }

        private string _uid = string.Empty;
        [XmlElement("uid", Order = 6), ProtoMember(6, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default), DefaultValue("")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// TwosComplement on a uint is a plain varint with no ZigZag step. 0 equals the default and
        /// is left out; 5 is written as 38 05 (0x38 is field 7, wire type 0); 300 needs two payload
        /// bytes, AC 02.
        /// </summary>
        private uint _serverid;
        [XmlElement("serverid", Order = 7), ProtoMember(7, IsRequired = false, Name = @"serverid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint serverid
        {
            get { return _serverid; }
            set { _serverid = value; }
        }

        private string _session = string.Empty;
        [XmlElement("session", Order = 8), ProtoMember(8, IsRequired = false, Name = @"session", DataFormat = DataFormat.Default), DefaultValue("")]
        public string session
        {
            get { return _session; }
            set { _session = value; }
        }

        private string _logQuDao = string.Empty;
        [XmlElement("logQuDao", Order = 9), ProtoMember(9, IsRequired = false, Name = @"logQuDao", DataFormat = DataFormat.Default), DefaultValue("")]
        public string logQuDao
        {
            get { return _logQuDao; }
            set { _logQuDao = value; }
        }
        /// <summary>
        /// IsRequired = true with no DefaultValue, so this value is written even when it is 0 (as
        /// 08 00). ClientExit's optional user_account, by contrast, drops a 0.
        /// </summary>
        private ulong _user_account;
        [XmlElement("user_account", Order = 1), ProtoMember(1, IsRequired = true, Name = @"user_account", DataFormat = DataFormat.TwosComplement)]
        public ulong user_account
        {
            get { return _user_account; }
            set { _user_account = value; }
        }
        /// <summary>
        /// true goes out as 10 01; false matches the default and is omitted, so a reader cannot
        /// tell an explicit false from an absent flag.
        /// </summary>
        private bool _reset;
        [DefaultValue(false)]
        [XmlElement("reset", Order = 2), ProtoMember(2, IsRequired = false, Name = @"reset", DataFormat = DataFormat.Default)]
        public bool reset
        {
            get { return _reset; }
            set { _reset = value; }
        }
        /// <summary>
        /// Store for fields whose tags this class does not declare; it stays unset until such data
        /// is read or an extension is requested.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this during reads and writes; with createIfMissing true the store is
        /// allocated on first use, otherwise the current value is returned as is.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply object whose members are all optional; charinfo and allinfo are written only when they
    /// refer to an object.
    /// </summary>
    [Serializable, XmlType(TypeName = "ClientInit"), ProtoContract(Name = @"ClientInit")]
    public class ClientInit : IExtensible
    {
        private CharInfo _charinfo = null;
        [DefaultValue(default(CharInfo))]
        [XmlElement("charinfo", Order = 1), ProtoMember(1, IsRequired = false, Name = @"charinfo", DataFormat = DataFormat.Default)]
        public CharInfo charinfo
        {
            get { return _charinfo; }
            set { _charinfo = value; }
        }

        /// <summary>
        /// Success is both the initial value and the DefaultValue, so a success reply carries no
        /// tag 2 and reads back as success; any other result is written as its numeric value in a
        /// varint.
        /// </summary>
        private clientmsg.enumGetCharResult _result = clientmsg.enumGetCharResult.Response_Success;
        [DefaultValue(clientmsg.enumGetCharResult.Response_Success)]
        [XmlElement("result", Order = 2), ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public clientmsg.enumGetCharResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// An auto-property with no initializer starts null, matching
        /// DefaultValue(default(CharAllData)). It gets an instance only when tag 3 is present, so
        /// code reading allinfo must handle null.
        /// </summary>
        [DefaultValue(default(CharAllData))]
        [XmlElement("allinfo", Order = 3), ProtoMember(3, IsRequired = false, Name = @"allinfo", DataFormat = DataFormat.Default)]
        public CharAllData allinfo { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A null charinfo is skipped.
    /// </summary>
    [Serializable, XmlType(TypeName = "CreateChar"), ProtoContract(Name = @"CreateChar")]
    public class CreateChar : IExtensible
    {
        private clientmsg.CharInfo _charinfo = null;
        [DefaultValue(default(clientmsg.CharInfo))]
        [XmlElement("charinfo", Order = 1), ProtoMember(1, IsRequired = false, Name = @"charinfo", DataFormat = DataFormat.Default)]
        public clientmsg.CharInfo charinfo
        {
            get { return _charinfo; }
            set { _charinfo = value; }
        }
        /// <summary>
        /// mapid and cityid use 0 as both initial value and default, so 0 is never sent and reads
        /// back as 0; a receiver cannot distinguish an unset id from id 0.
        /// </summary>
        private uint _mapid;
        [DefaultValue(default(uint))]
        [XmlElement("mapid", Order = 2), ProtoMember(2, IsRequired = false, Name = @"mapid", DataFormat = DataFormat.TwosComplement)]
        public uint mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        private uint _cityid;
        [DefaultValue(default(uint))]
        [XmlElement("cityid", Order = 3), ProtoMember(3, IsRequired = false, Name = @"cityid", DataFormat = DataFormat.TwosComplement)]
        public uint cityid
        {
            get { return _cityid; }
            set { _cityid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are optional and their zero values are dropped, so a ClientExit with charid and
    /// user_account both 0 and nothing in its extension store serializes to zero bytes.
    /// </summary>
    [Serializable, XmlType(TypeName = "ClientExit"), ProtoContract(Name = @"ClientExit")]
    public class ClientExit : IExtensible
    {
        private uint _charid;
        [XmlElement("charid", Order = 1), ProtoMember(1, IsRequired = false, Name = @"charid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint charid
        {
            get { return _charid; }
            set { _charid = value; }
        }
        private ulong _user_account;
        [DefaultValue(default(ulong))]
        [XmlElement("user_account", Order = 2), ProtoMember(2, IsRequired = false, Name = @"user_account", DataFormat = DataFormat.TwosComplement)]
        public ulong user_account
        {
            get { return _user_account; }
            set { _user_account = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

namespace clientmsg
{
	/// <summary>
	/// Strings are written length-delimited as UTF-8 and are omitted when they equal the default.
	/// </summary>
	[XmlType(TypeName = "msgRegisterRequest"), Serializable, ProtoContract(Name="msgRegisterRequest")]
	public class msgRegisterRequest : IExtensible
	{
		private string _account_name = string.Empty;
		[XmlElement("account_name", Order=1), ProtoMember(1, IsRequired = false, Name="account_name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string account_name
		{
			get { return _account_name; }
			set { _account_name = value; }
		}
		private string _pass_word = string.Empty;
		[XmlElement("pass_word", Order=2), ProtoMember(2, IsRequired = false, Name="pass_word", DataFormat = DataFormat.Default), DefaultValue("")]
		public string pass_word
		{
			get { return _pass_word; }
			set { _pass_word = value; }
		}
		
		/// <summary>
		/// The explicit default(uint) initializer is 0, the same value the DefaultValue attribute
		/// names, so account_type 0 is not written.
		/// </summary>
		private uint _account_type = default(uint);
		[DefaultValue(default(uint))]
		[XmlElement("account_type", Order=3), ProtoMember(3, IsRequired = false, Name="account_type", DataFormat = DataFormat.TwosComplement)]
		public uint account_type
		{
			get { return _account_type; }
			set { _account_type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No members, so the protobuf body is empty unless the extension store holds unknown fields;
	/// the type alone carries the meaning.
	/// </summary>
	[XmlType(TypeName = "msgReqCenterUserNum"), Serializable, ProtoContract(Name="msgReqCenterUserNum")]
	public class msgReqCenterUserNum : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[XmlType(TypeName = "msgAckCenterUserNum"), Serializable, ProtoContract(Name="msgAckCenterUserNum")]
	public class msgAckCenterUserNum : IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue are both -1, so -1 is omitted and reads back as -1,
		/// while 0 is written as 08 00. Other negatives use a plain varint sign-extended to 64
		/// bits, so -2 takes ten bytes after the tag byte.
		/// </summary>
		private int _center_id = -1;
		[ProtoMember(1, IsRequired = false, Name="center_id", DataFormat = DataFormat.TwosComplement), DefaultValue(-1), XmlElement("center_id", Order=1)]
		public int center_id
		{
			get { return _center_id; }
			set { _center_id = value; }
		}
		/// <summary>
		/// A user_num of 0 is omitted and reads back as 0.
		/// </summary>
		private uint _user_num = default(uint);
		[DefaultValue(default(uint))]
		[XmlElement("user_num", Order=2), ProtoMember(2, IsRequired = false, Name="user_num", DataFormat = DataFormat.TwosComplement)]
		public uint user_num
		{
			get { return _user_num; }
			set { _user_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Five optional strings on tags 1 to 5, each defaulting to empty. Empty members are absent
	/// from the output, so a message with all five empty is zero bytes.
	/// </summary>
	[XmlType(TypeName = "msgNotifyActiveDevice"), Serializable, ProtoContract(Name="msgNotifyActiveDevice")]
	public class msgNotifyActiveDevice : IExtensible
	{
		private string _channel = string.Empty;
		[XmlElement("channel", Order=1), ProtoMember(1, IsRequired = false, Name="channel", DataFormat = DataFormat.Default), DefaultValue("")]
		public string channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private string _udid = string.Empty;
		[XmlElement("udid", Order=2), ProtoMember(2, IsRequired = false, Name="udid", DataFormat = DataFormat.Default), DefaultValue("")]
		public string udid
		{
			get { return _udid; }
			set { _udid = value; }
		}
		private string _device = string.Empty;
		[XmlElement("device", Order=3), ProtoMember(3, IsRequired = false, Name="device", DataFormat = DataFormat.Default), DefaultValue("")]
		public string device
		{
			get { return _device; }
			set { _device = value; }
		}

		private string _os = string.Empty;
		[XmlElement("os", Order=4), ProtoMember(4, IsRequired = false, Name="os", DataFormat = DataFormat.Default), DefaultValue("")]
		public string os
		{
			get { return _os; }
			set { _os = value; }
		}
		private string _ad = string.Empty;
		[XmlElement("ad", Order=5), ProtoMember(5, IsRequired = false, Name="ad", DataFormat = DataFormat.Default), DefaultValue("")]
		public string ad
		{
			get { return _ad; }
			set { _ad = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Tag numbers are per message: platform_account is tag 1 here, tag 2 in msgReqServerListRes
    /// and msgRegisteredPlatform, and tag 5 in msgLoginPlatformRes, so bytes of one type cannot be
    /// read as another.
    /// </summary>
    [XmlType(TypeName = "msgReqServerList"), Serializable, ProtoContract(Name = @"msgReqServerList")]
    public class msgReqServerList : IExtensible
    {
        private string _platform_account = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_account", Order = 1), ProtoMember(1, IsRequired = false, Name = @"platform_account", DataFormat = DataFormat.Default)]
        public string platform_account
        {
            get { return _platform_account; }
            set { _platform_account = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [XmlType(TypeName = "msgReqServerListRes"), Serializable, ProtoContract(Name = @"msgReqServerListRes")]
    public class msgReqServerListRes : IExtensible
    {
        /// <summary>
        /// A repeated member with no DefaultValue: each ServerListData is written as its own tag-1
        /// entry, and an empty list writes nothing. The initializer gives the list an instance from
        /// construction, and decoded entries are added to the list the getter returns.
        /// </summary>
        private List<clientmsg.ServerListData> _server_list = new List<clientmsg.ServerListData>();
        [XmlElement("server_list", Order = 1), ProtoMember(1, Name = @"server_list", DataFormat = DataFormat.Default)]
        public List<clientmsg.ServerListData> server_list
        {
            get { return _server_list; }
            set { _server_list = value; }
        }
        private string _platform_account = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_account", Order = 2), ProtoMember(2, IsRequired = false, Name = @"platform_account", DataFormat = DataFormat.Default)]
        public string platform_account
        {
            get { return _platform_account; }
            set { _platform_account = value; }
        }


        /// <summary>
        /// Starts null and is omitted while null; the receiver gets null unless tag 3 is present.
        /// </summary>
        private PlatformRoleList _lstPlatformRole = null;
        [DefaultValue(null)]
        [XmlElement("lstPlatformRole", Order = 3), ProtoMember(3, IsRequired = false, Name = @"lstPlatformRole", DataFormat = DataFormat.Default)]
        public PlatformRoleList lstPlatformRole
        {
            get { return _lstPlatformRole; }
            set { _lstPlatformRole = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// All four members are optional; empty strings and a false one_key are not sent.
    /// </summary>
    [XmlType(TypeName = "msgLoginPlatform"), Serializable, ProtoContract(Name = @"msgLoginPlatform")]
    public class msgLoginPlatform : IExtensible
    {
        private string _bind_name = string.Empty;
        [DefaultValue("")]
        [XmlElement("bind_name", Order = 1), ProtoMember(1, IsRequired = false, Name = @"bind_name", DataFormat = DataFormat.Default)]
        public string bind_name
        {
            get { return _bind_name; }
            set { _bind_name = value; }
        }

        private string _platform_pass_word = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_pass_word", Order = 2), ProtoMember(2, IsRequired = false, Name = @"platform_pass_word", DataFormat = DataFormat.Default)]
        public string platform_pass_word
        {
            get { return _platform_pass_word; }
            set { _platform_pass_word = value; }
        }

        private string _device_number = string.Empty;
        [DefaultValue("")]
        [XmlElement("device_number", Order = 3), ProtoMember(3, IsRequired = false, Name = @"device_number", DataFormat = DataFormat.Default)]
        public string device_number
        {
            get { return _device_number; }
            set { _device_number = value; }
        }

        private bool _one_key = false;
        [DefaultValue(false)]
        [XmlElement("one_key", Order = 4), ProtoMember(4, IsRequired = false, Name = @"one_key", DataFormat = DataFormat.Default)]
        public bool one_key
        {
            get { return _one_key; }
            set { _one_key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Tags 1 to 3 match msgLoginPlatform for the same names. Tag 4 differs: one_key there, result
    /// here, with one_key moved to 6.
    /// </summary>
    [XmlType(TypeName = "msgLoginPlatformRes"), Serializable, ProtoContract(Name = @"msgLoginPlatformRes")]
    public class msgLoginPlatformRes : IExtensible
    {
        private string _bind_name = string.Empty;
        [DefaultValue("")]
        [XmlElement("bind_name", Order = 1), ProtoMember(1, IsRequired = false, Name = @"bind_name", DataFormat = DataFormat.Default)]
        public string bind_name
        {
            get { return _bind_name; }
            set { _bind_name = value; }
        }

        private string _platform_pass_word = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_pass_word", Order = 2), ProtoMember(2, IsRequired = false, Name = @"platform_pass_word", DataFormat = DataFormat.Default)]
        public string platform_pass_word
        {
            get { return _platform_pass_word; }
            set { _platform_pass_word = value; }
        }

        private string _device_number = string.Empty;
        [DefaultValue("")]
        [XmlElement("device_number", Order = 3), ProtoMember(3, IsRequired = false, Name = @"device_number", DataFormat = DataFormat.Default)]
        public string device_number
        {
            get { return _device_number; }
            set { _device_number = value; }
        }

        /// <summary>
        /// The default is Error_SystemError, not success, so a reply that omits tag 4 reads as a
        /// system error, and setting Error_SystemError itself sends nothing. This is the reverse of
        /// ClientInit, where success is the omitted value.
        /// </summary>
        private enumErrorResult _result = enumErrorResult.Error_SystemError;
        [DefaultValue(enumErrorResult.Error_SystemError)]
        [XmlElement("result", Order = 4), ProtoMember(4, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public enumErrorResult result
        {
            get { return _result; }
            set { _result = value; }
        }

        private string _platform_account = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_account", Order = 5), ProtoMember(5, IsRequired = false, Name = @"platform_account", DataFormat = DataFormat.Default)]
        public string platform_account
        {
            get { return _platform_account; }
            set { _platform_account = value; }
        }

        private bool _one_key = false;
        [DefaultValue(false)]
        [XmlElement("one_key", Order = 6), ProtoMember(6, IsRequired = false, Name = @"one_key", DataFormat = DataFormat.Default)]
        public bool one_key
        {
            get { return _one_key; }
            set { _one_key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Numbering differs from the other platform messages: platform_account is 2 and
    /// platform_pass_word is 3 here, against 2 for platform_pass_word in msgLoginPlatform and
    /// msgLoginPlatformRes.
    /// </summary>
    [XmlType(TypeName = "msgRegisteredPlatform"), Serializable, ProtoContract(Name = @"msgRegisteredPlatform")]
    public class msgRegisteredPlatform : IExtensible
    {
        private string _bind_name = string.Empty;
        [DefaultValue("")]
        [XmlElement("bind_name", Order = 1), ProtoMember(1, IsRequired = false, Name = @"bind_name", DataFormat = DataFormat.Default)]
        public string bind_name
        {
            get { return _bind_name; }
            set { _bind_name = value; }
        }

        private string _platform_account = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_account", Order = 2), ProtoMember(2, IsRequired = false, Name = @"platform_account", DataFormat = DataFormat.Default)]
        public string platform_account
        {
            get { return _platform_account; }
            set { _platform_account = value; }
        }

        private string _platform_pass_word = string.Empty;
        [DefaultValue("")]
        [XmlElement("platform_pass_word", Order = 3), ProtoMember(3, IsRequired = false, Name = @"platform_pass_word", DataFormat = DataFormat.Default)]
        public string platform_pass_word
        {
            get { return _platform_pass_word; }
            set { _platform_pass_word = value; }
        }

        private string _device_number = string.Empty;
        [DefaultValue("")]
        [XmlElement("device_number", Order = 4), ProtoMember(4, IsRequired = false, Name = @"device_number", DataFormat = DataFormat.Default)]
        public string device_number
        {
            get { return _device_number; }
            set { _device_number = value; }
        }

        /// <summary>
        /// An optional string on tag 5, omitted when it equals the default.
        /// </summary>
        private string _pass_word_back = string.Empty;
        [DefaultValue("")]
        [XmlElement("pass_word_back", Order = 5), ProtoMember(5, IsRequired = false, Name = @"pass_word_back", DataFormat = DataFormat.Default)]
        public string pass_word_back
        {
            get { return _pass_word_back; }
            set { _pass_word_back = value; }
        }

        /// <summary>
        /// Only true is sent, as 30 01 (field 6, wire type 0).
        /// </summary>
        private bool _one_key = false;
        [DefaultValue(false)]
        [XmlElement("one_key", Order = 6), ProtoMember(6, IsRequired = false, Name = @"one_key", DataFormat = DataFormat.Default)]
        public bool one_key
        {
            get { return _one_key; }
            set { _one_key = value; }
        }

        /// <summary>
        /// Only true is sent, as 38 01 (field 7, wire type 0); false and absent read the same.
        /// </summary>
        private bool _is_lock = false;
        [DefaultValue(false)]
        [XmlElement("is_lock", Order = 7), ProtoMember(7, IsRequired = false, Name = @"is_lock", DataFormat = DataFormat.Default)]
        public bool is_lock
        {
            get { return _is_lock; }
            set { _is_lock = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
