/*
 * Groups an event's state value, its CheckItem list and its EventAward entries into one
 * protobuf-net message. It nests EventAward and, through it, AwardItem and further CheckItems.
 */
namespace clientmsg
{
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;

	[Serializable, ProtoBuf.ProtoContract(Name=@"EventBinInfo"), XmlType(TypeName="EventBinInfo")]
	public class EventBinInfo : ProtoBuf.IExtensible
	{
		public EventBinInfo() {}
		
		/// <summary>
		/// FixedSize writes the float as four bytes whatever its value. A value of 0 equals
		/// DefaultValue and is left out.
		/// </summary>
		private float _eventState = 0f;
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventState", DataFormat = ProtoBuf.DataFormat.FixedSize), DefaultValue((float)0), XmlElement("eventState", Order = 1)]
		public float eventState
		{
			get { return this._eventState; }
			set { this._eventState = value; }
		}
		
		private System.Collections.Generic.List<CheckItem> _check = new System.Collections.Generic.List<CheckItem>();
		[ProtoBuf.ProtoMember(2, Name=@"check", DataFormat = ProtoBuf.DataFormat.Default), XmlElement("check", Order = 2)]
		public System.Collections.Generic.List<CheckItem> check
		{
			get { return this._check; }
			set { this._check = value; }
		}
		
		/// <summary>
		/// Each EventAward is written as a nested length-prefixed message. Entries read from the
		/// wire are appended to this list, which starts empty.
		/// </summary>
		private System.Collections.Generic.List<EventAward> _eventAward = new System.Collections.Generic.List<EventAward>();
		[ProtoBuf.ProtoMember(3, Name=@"eventAward", DataFormat = ProtoBuf.DataFormat.Default), XmlElement("eventAward", Order = 3)]
		public System.Collections.Generic.List<EventAward> eventAward
		{
			get { return this._eventAward; }
			set { this._eventAward = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
