/*
 * Describes one event award as a protobuf-net message: an ID, a list of CheckItem conditions, and
 * an optional AwardItem with a description. EventBinInfo holds a list of these.
 */
namespace clientmsg
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;

	[Serializable, ProtoBuf.ProtoContract(Name=@"EventAward"), XmlType(TypeName="EventAward")]
	public class EventAward : ProtoBuf.IExtensible
	{
		public EventAward() {}
		
		/// <summary>
		/// Declared first but tagged 2. The tag, not the position in the class, identifies the
		/// field on the wire, and XmlElement Order 2 places it after ID in XML as well.
		/// </summary>
		private System.Collections.Generic.List<CheckItem> _check = new System.Collections.Generic.List<CheckItem>();
		[ProtoBuf.ProtoMember(2, Name=@"check", DataFormat = ProtoBuf.DataFormat.Default), XmlElement("check", Order = 2)]
		public System.Collections.Generic.List<CheckItem> check
		{
			get { return this._check; }
			set { this._check = value; }
		}
		
		private uint _ID = 0;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement), DefaultValue((uint)0), XmlElement("ID", Order = 1)]
		public uint ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}
		
		/// <summary>
		/// Null means no award and is not written. Code that reads awardItem must expect null when
		/// the sender left it out.
		/// </summary>
		private AwardItem _awardItem = null;
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awardItem", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(null), XmlElement("awardItem", Order = 3)]
		public AwardItem awardItem
		{
			get { return this._awardItem; }
			set { this._awardItem = value; }
		}
		
		/// <summary>
		/// The initializer matches DefaultValue, so an unchanged description writes nothing for tag
		/// 4.
		/// </summary>
		private string _describe = System.String.Empty;
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"describe", DataFormat = ProtoBuf.DataFormat.Default), DefaultValue(""), XmlElement("describe", Order = 4)]
		public string describe
		{
			get { return this._describe; }
			set { this._describe = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
