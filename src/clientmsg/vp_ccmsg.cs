/*
 * Defines the client message contracts for binding platform accounts, listing the names bound to a
 * device, recovering and changing a password, and a check request carrying uid, version, server,
 * platform and client ids. Each class is a plain property bag that protobuf-net serializes by the
 * tag numbers in its ProtoMember attributes; the same members also map to XmlSerializer elements
 * through XmlElement Order. Every class implements IExtensible, so fields it does not declare are
 * kept in a per-instance extension object and are written back when the message is re-serialized.
 * Requests and their Res replies share member names but not always tag numbers.
 */
namespace clientmsg
{
	/// <summary>
	/// Reply holding five strings, a result code and two flags under tags 1 to 8. It has no request
	/// counterpart of its own here. Its first five fields and two flags match msgBindPlatform by
	/// name but not entirely by tag: one_key and is_lock are 7 and 8 here, but 6 and 7 in
	/// msgBindPlatform.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgRegisteredPlatformRes")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgRegisteredPlatformRes")]
	public class msgRegisteredPlatformRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each string starts as string.Empty, which equals its DefaultValue(""). protobuf-net
		/// skips a member whose value equals its DefaultValue, so empty strings cost no bytes on
		/// the wire. When one is missing on read, the initializer supplies the same empty string.
		/// If an initializer and its DefaultValue attribute stop matching, an omitted value would
		/// be read back as a different value.
		/// </summary>
		private string _bind_name = string.Empty;
		private string _platform_account = string.Empty;
		private string _platform_pass_word = string.Empty;
		private string _device_number = string.Empty;
		private string _pass_word_back = string.Empty;
		/// <summary>
		/// A reply whose result is never assigned reports Error_SystemError, not success. Because
		/// that is also the DefaultValue, protobuf-net writes nothing for it, and the reader's
		/// initializer restores Error_SystemError. So only results that differ from it occupy
		/// bytes.
		/// </summary>
		private enumErrorResult _result = enumErrorResult.Error_SystemError;
		private bool _one_key = default(bool);
		private bool _is_lock = default(bool);
		/// <summary>
		/// Holds the protobuf fields this class does not declare, such as tags added by a newer
		/// peer. Extensible.GetExtensionObject creates it on demand, and it is null until then.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A public parameterless constructor is what XmlSerializer and protobuf-net use to create
		/// an instance before filling its members.
		/// </summary>
		public msgRegisteredPlatformRes() {}
		/// <summary>
		/// IsRequired = false means a message without tag 1 still deserializes, and bind_name
		/// simply keeps its initializer value. For a string at tag 1, the field key byte is (1
		/// &lt;&lt; 3) | 2 = 0x0A, followed by the UTF-8 length and bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 1)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="platform_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_account", Order = 2)]
		public string platform_account
		{
			get { return _platform_account; }
			set { _platform_account = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="platform_pass_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_pass_word", Order = 3)]
		public string platform_pass_word
		{
			get { return _platform_pass_word; }
			set { _platform_pass_word = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 4)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 5)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		/// <summary>
		/// TwosComplement writes the enum's numeric value as a plain varint. For tag 6 the key byte
		/// is (6 &lt;&lt; 3) | 0 = 0x30. The underlying number, not the member name, is what
		/// travels, so renumbering enumErrorResult members changes how stored or in-flight replies
		/// are read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(enumErrorResult.Error_SystemError)]
		[global::System.Xml.Serialization.XmlElement("result", Order = 6)]
		public enumErrorResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Only true is written, because false equals the DefaultValue. A true one_key at tag 7
		/// costs two bytes: key (7 &lt;&lt; 3) | 0 = 0x38, then 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="one_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("one_key", Order = 7)]
		public bool one_key
		{
			get { return _one_key; }
			set { _one_key = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="is_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("is_lock", Order = 8)]
		public bool is_lock
		{
			get { return _is_lock; }
			set { _is_lock = value; }
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. Passing the field by ref lets the library store a newly created extension
		/// object back into extensionObject when createIfMissing is true. With false, it may return
		/// null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with the same five strings and two flags as the replies around it, plus charid.
	/// There is no result field, so tags run one_key 6, is_lock 7 and charid 8. Copying values into
	/// msgBindPlatformRes has to go member by member by name, because that reply shifts these three
	/// tags up by one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgBindPlatform")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgBindPlatform")]
	public class msgBindPlatform : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _platform_account = string.Empty;
		private string _platform_pass_word = string.Empty;
		private string _device_number = string.Empty;
		private string _pass_word_back = string.Empty;
		private bool _one_key = default(bool);
		private bool _is_lock = default(bool);
		/// <summary>
		/// charid is unsigned, starting at 0, which is also its DefaultValue. A request that leaves
		/// it at 0 sends no charid field at all, and the receiver reads 0.
		/// </summary>
		private uint _charid = default(uint);
		private global::ProtoBuf.IExtension extensionObject;
		public msgBindPlatform() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 1)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="platform_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_account", Order = 2)]
		public string platform_account
		{
			get { return _platform_account; }
			set { _platform_account = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="platform_pass_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_pass_word", Order = 3)]
		public string platform_pass_word
		{
			get { return _platform_pass_word; }
			set { _platform_pass_word = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 4)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 5)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="one_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("one_key", Order = 6)]
		public bool one_key
		{
			get { return _one_key; }
			set { _one_key = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="is_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("is_lock", Order = 7)]
		public bool is_lock
		{
			get { return _is_lock; }
			set { _is_lock = value; }
		}
		/// <summary>
		/// Unsigned varint encoding. As an example, charid = 300 at tag 8 is written as key (8
		/// &lt;&lt; 3) | 0 = 0x40, then 0xAC 0x02, which is 300 split into 7-bit groups, low group
		/// first. Values below 128 take one payload byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("charid", Order = 8)]
		public uint charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Reply to msgBindPlatform that inserts result at tag 6. This moves one_key, is_lock and
	/// charid to tags 7, 8 and 9. Apart from charid, its layout matches msgRegisteredPlatformRes
	/// tag for tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgBindPlatformRes")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgBindPlatformRes")]
	public class msgBindPlatformRes : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _platform_account = string.Empty;
		private string _platform_pass_word = string.Empty;
		private string _device_number = string.Empty;
		private string _pass_word_back = string.Empty;
		/// <summary>
		/// As in the other replies, an unset result means Error_SystemError and is left off the
		/// wire.
		/// </summary>
		private enumErrorResult _result = enumErrorResult.Error_SystemError;
		private bool _one_key = default(bool);
		private bool _is_lock = default(bool);
		private uint _charid = default(uint);
		private global::ProtoBuf.IExtension extensionObject;
		public msgBindPlatformRes() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 1)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="platform_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_account", Order = 2)]
		public string platform_account
		{
			get { return _platform_account; }
			set { _platform_account = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="platform_pass_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform_pass_word", Order = 3)]
		public string platform_pass_word
		{
			get { return _platform_pass_word; }
			set { _platform_pass_word = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 4)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 5)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(enumErrorResult.Error_SystemError)]
		[global::System.Xml.Serialization.XmlElement("result", Order = 6)]
		public enumErrorResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="one_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("one_key", Order = 7)]
		public bool one_key
		{
			get { return _one_key; }
			set { _one_key = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="is_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("is_lock", Order = 8)]
		public bool is_lock
		{
			get { return _is_lock; }
			set { _is_lock = value; }
		}

		/// <summary>
		/// Here charid sits at tag 9, so its key byte is (9 &lt;&lt; 3) | 0 = 0x48. In the request
		/// it is 0x40, and the two do not interchange.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("charid", Order = 9)]
		public uint charid
		{
			get { return _charid; }
			set { _charid = value; }
		}

		/// <summary>
		/// Same lazy extension lookup as in the other contracts, keeping unknown tags of this reply
		/// across a read and write.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request carrying only a device_number under tag 1. An empty device_number is not written, so
	/// the serialized message is then zero bytes long.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgPlatformAccountList")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgPlatformAccountList")]
	public class msgPlatformAccountList : global::ProtoBuf.IExtensible
	{
		private string _device_number = string.Empty;
		private global::ProtoBuf.IExtension extensionObject;
		public msgPlatformAccountList() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 1)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Reply pairing a device_number with every bind_name found for it. The names travel as a
	/// repeated field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgPlatformAccountListRes")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgPlatformAccountListRes")]
	public class msgPlatformAccountListRes : global::ProtoBuf.IExtensible
	{
		private string _device_number = string.Empty;
		/// <summary>
		/// The list is created up front so readers can enumerate bind_name without a null check.
		/// protobuf-net also adds decoded entries to this existing list.
		/// </summary>
		private global::System.Collections.Generic.List<string> _bind_name = new global::System.Collections.Generic.List<string>();
		private global::ProtoBuf.IExtension extensionObject;
		public msgPlatformAccountListRes() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 1)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		/// <summary>
		/// Repeated string field with no DefaultValue, since a list has none. Each entry is written
		/// as its own tag-2 record, so three names produce three 0x12-keyed entries, and an empty
		/// list writes nothing. XmlElement on a list makes XmlSerializer emit each name as a
		/// sibling bind_name element, with no wrapping element.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 2)]
		public global::System.Collections.Generic.List<string> bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request with bind_name, device_number, pass_word_back and the b_device_back flag under tags
	/// 1 to 4. The flag is only sent when true.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgPasswordback")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgPasswordback")]
	public class msgPasswordback : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _device_number = string.Empty;
		private string _pass_word_back = string.Empty;
		/// <summary>
		/// False is the default and is omitted on the wire. A receiver therefore cannot tell an
		/// explicit false from an absent field.
		/// </summary>
		private bool _b_device_back = default(bool);
		private global::ProtoBuf.IExtension extensionObject;
		public msgPasswordback() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 1)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 2)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 3)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="b_device_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("b_device_back", Order = 4)]
		public bool b_device_back
		{
			get { return _b_device_back; }
			set { _b_device_back = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Reply to msgPasswordback that adds result at tag 3 and token at tag 4. This pushes
	/// pass_word_back to tag 5 and b_device_back to tag 6, compared with tags 3 and 4 in the
	/// request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgPasswordbackRes")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgPasswordbackRes")]
	public class msgPasswordbackRes : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _device_number = string.Empty;
		private enumErrorResult _result = enumErrorResult.Error_SystemError;
		/// <summary>
		/// token defaults to empty like the other strings, so a reply that never sets it sends no
		/// token field.
		/// </summary>
		private string _token = string.Empty;
		private string _pass_word_back = string.Empty;
		private bool _b_device_back = default(bool);
		private global::ProtoBuf.IExtension extensionObject;
		public msgPasswordbackRes() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 1)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 2)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(enumErrorResult.Error_SystemError)]
		[global::System.Xml.Serialization.XmlElement("result", Order = 3)]
		public enumErrorResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("token", Order = 4)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 5)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="b_device_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("b_device_back", Order = 6)]
		public bool b_device_back
		{
			get { return _b_device_back; }
			set { _b_device_back = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request that starts with b_device_back at tag 1, unlike msgPasswordback where the flag is
	/// tag 4. The remaining strings follow at tags 2 to 5, with new_pass_word last. Because tags
	/// differ between the two contracts, bytes of one cannot be parsed as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgModifyPassword")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgModifyPassword")]
	public class msgModifyPassword : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _device_number = string.Empty;
		private string _pass_word_back = string.Empty;
		private string _new_pass_word = string.Empty;
		private bool _b_device_back = default(bool);
		private global::ProtoBuf.IExtension extensionObject;
		public msgModifyPassword() {}
		/// <summary>
		/// The XmlElement Order values follow the tag numbers. XmlSerializer requires Order on
		/// every element member of a class once any member uses it, so a member added here needs an
		/// Order too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="b_device_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("b_device_back", Order = 1)]
		public bool b_device_back
		{
			get { return _b_device_back; }
			set { _b_device_back = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 2)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 3)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 4)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		/// <summary>
		/// Empty is the default, so a request that leaves new_pass_word unset carries no tag-5
		/// field, and the receiver sees an empty string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="new_pass_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("new_pass_word", Order = 5)]
		public string new_pass_word
		{
			get { return _new_pass_word; }
			set { _new_pass_word = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Reply to msgModifyPassword that keeps b_device_back, bind_name and device_number at tags 1
	/// to 3. It places result at tag 4, so pass_word_back and new_pass_word move to tags 5 and 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgModifyPasswordRes")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgModifyPasswordRes")]
	public class msgModifyPasswordRes : global::ProtoBuf.IExtensible
	{
		private string _bind_name = string.Empty;
		private string _device_number = string.Empty;
		/// <summary>
		/// An unset result means Error_SystemError here as well, and it is omitted when serialized.
		/// </summary>
		private enumErrorResult _result = enumErrorResult.Error_SystemError;
		private string _pass_word_back = string.Empty;
		private string _new_pass_word = string.Empty;
		private bool _b_device_back = default(bool);
		private global::ProtoBuf.IExtension extensionObject;
		public msgModifyPasswordRes() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="b_device_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlElement("b_device_back", Order = 1)]
		public bool b_device_back
		{
			get { return _b_device_back; }
			set { _b_device_back = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="bind_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("bind_name", Order = 2)]
		public string bind_name
		{
			get { return _bind_name; }
			set { _bind_name = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="device_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("device_number", Order = 3)]
		public string device_number
		{
			get { return _device_number; }
			set { _device_number = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(enumErrorResult.Error_SystemError)]
		[global::System.Xml.Serialization.XmlElement("result", Order = 4)]
		public enumErrorResult result
		{
			get { return _result; }
			set { _result = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pass_word_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("pass_word_back", Order = 5)]
		public string pass_word_back
		{
			get { return _pass_word_back; }
			set { _pass_word_back = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="new_pass_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("new_pass_word", Order = 6)]
		public string new_pass_word
		{
			get { return _new_pass_word; }
			set { _new_pass_word = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Request carrying a uid, a version string, numeric serverid and clientid, and a platform
	/// string under tags 1 to 5. No reply type for it appears in this namespace.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="msgReqCheckAnysdk")]
	[global::System.Xml.Serialization.XmlType(TypeName="msgReqCheckAnysdk")]
	public class msgReqCheckAnysdk : global::ProtoBuf.IExtensible
	{
		private string _uid = string.Empty;
		private string _version = string.Empty;
		/// <summary>
		/// serverid and clientid use unsigned varints and default to 0, so an id of 0 is never sent
		/// and reads back as 0. For example, serverid = 5 at tag 3 is the two bytes 0x18 0x05.
		/// </summary>
		private uint _serverid = default(uint);
		private string _platform = string.Empty;
		private uint _clientid = default(uint);
		private global::ProtoBuf.IExtension extensionObject;
		public msgReqCheckAnysdk() {}
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("uid", Order = 1)]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("version", Order = 2)]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("serverid", Order = 3)]
		public uint serverid
		{
			get { return _serverid; }
			set { _serverid = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlElement("platform", Order = 4)]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="clientid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("clientid", Order = 5)]
		public uint clientid
		{
			get { return _clientid; }
			set { _clientid = value; }
		}

		/// <summary>
		/// Keeps any extra tags a sender adds beyond 1 to 5, so relaying this request re-serializes
		/// them unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
