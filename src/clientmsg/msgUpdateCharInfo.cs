/*
 * Pairs a CharInfo with a list of ViewData entries, as protobuf fields 1 and 2 with the same XML
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgUpdateCharInfo"), ProtoContract(Name="msgUpdateCharInfo")]
	public class msgUpdateCharInfo : IExtensible
	{
		private CharInfo _charinfo;
		private List<ViewData> _rank_data = new List<ViewData>();
		private IExtension extensionObject;
		/// <summary>
		/// Null is the default, so a message sent without charinfo decodes with it null, while
		/// rank_data is still an empty list.
		/// </summary>
		[XmlElement("charinfo", Order=1), DefaultValue(null), ProtoMember(1, IsRequired=false, Name="charinfo", DataFormat=DataFormat.Default)]
		public CharInfo charinfo
		{
			get
			{
				return this._charinfo;
			}
			set
			{
				this._charinfo = value;
			}
		}
		[ProtoMember(2, Name="rank_data", DataFormat=DataFormat.Default), XmlElement("rank_data", Order=2)]
		public List<ViewData> rank_data
		{
			get
			{
				return this._rank_data;
			}
			set
			{
				this._rank_data = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
