/*
 * Wraps one RankRefresh as optional protobuf field 1, the same type that msgRankRefresh carries in
 * its field 1.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameRankRefreshRes"), ProtoContract(Name="msgToGameRankRefreshRes")]
	public class msgToGameRankRefreshRes : IExtensible
	{
		private RankRefresh _refresh;
		private IExtension extensionObject;
		/// <summary>
		/// Null is the default and is not written, so a reader must check refresh for null before
		/// reading its data list.
		/// </summary>
		[DefaultValue(null), ProtoMember(1, IsRequired=false, Name="refresh", DataFormat=DataFormat.Default), XmlElement("refresh", Order=1)]
		public RankRefresh refresh
		{
			get
			{
				return this._refresh;
			}
			set
			{
				this._refresh = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
