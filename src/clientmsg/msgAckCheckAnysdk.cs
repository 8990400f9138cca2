/*
 * Declares the acknowledgement for the Anysdk check as a protobuf-net contract that XmlSerializer
 * can also read. It has five optional identity fields numbered 1 to 5 and a result code at 6. The
 * field numbers, not the order of the properties, fix the wire layout. Fields with unknown numbers
 * from a peer are kept in the extension object so they can be written back out.
 */
using System;
using System.Xml;
using UnityEngine;
using ProtoBuf;
namespace clientmsg
{
	#region Messages
	[ProtoContract(Name=@"msgAckCheckAnysdk")]
	[global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName=@"msgAckCheckAnysdk")]
	public class msgAckCheckAnysdk : global::ProtoBuf.IExtensible
	{
		public msgAckCheckAnysdk() {}
		
		/// <summary>
		/// Starts as the empty string to match its DefaultValue, so an absent uid reads back as ""
		/// rather than null, and a value equal to that default is not written.
		/// </summary>
		private string _uid = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("uid", Order = 1), global::System.ComponentModel.DefaultValue("")]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _version = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("version", Order = 2), global::System.ComponentModel.DefaultValue("")]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// TwosComplement encodes the uint as a plain varint; a serverid of 0 equals its default
		/// and is left off the wire.
		/// </summary>
		private uint _serverid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlElement("serverid", Order = 3), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint serverid
		{
			get { return _serverid; }
			set { _serverid = value; }
		}
		private string _platform = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("platform", Order = 4), global::System.ComponentModel.DefaultValue("")]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
		}
		private uint _clientid;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"clientid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlElement("clientid", Order = 5), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint clientid
		{
			get { return _clientid; }
			set { _clientid = value; }
		}
		/// <summary>
		/// Starts at R_Succ, value 0, so a message without a result field decodes as success.
		/// </summary>
		private msgAckCheckAnysdk.Result _result;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlElement("result", Order = 6), global::System.ComponentModel.DefaultValue(msgAckCheckAnysdk.Result.R_Succ)]
		public msgAckCheckAnysdk.Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// ProtoEnum fixes each wire value explicitly, so renaming a member keeps its number, while
		/// a new member needs a number not yet used.
		/// </summary>
		[ProtoContract(Name=@"Result")]
		[global::System.Xml.Serialization.XmlType(TypeName=@"Result")]
		public enum Result
		{
			[global::System.Xml.Serialization.XmlEnum(Name=@"R_Succ")]
			[ProtoEnum(Name=@"R_Succ", Value=0)]
			R_Succ = 0,
			[global::System.Xml.Serialization.XmlEnum(Name=@"R_Fail_TimeLimit")]
			[ProtoEnum(Name=@"R_Fail_TimeLimit", Value=1)]
			R_Fail_TimeLimit = 1,
			[global::System.Xml.Serialization.XmlEnum(Name=@"R_Fail_Error")]
			[ProtoEnum(Name=@"R_Fail_Error", Value=2)]
			R_Fail_Error = 2
		}
	
		/// <summary>
		/// Holds fields with unknown numbers that protobuf-net sets aside during decoding;
		/// GetExtensionObject creates it only when createIfMissing is true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	#endregion
	
}
