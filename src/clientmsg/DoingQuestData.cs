/*
 * Defines a protobuf-net and XmlSerializer message that pairs a questid with an enumQuestStatus
 * value and a repeated list of QuestVar entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="DoingQuestData"), XmlType(TypeName="DoingQuestData"), Serializable]
	public class DoingQuestData : IExtensible
	{
		private uint _questid;
		private enumQuestStatus _status;
		private List<QuestVar> _vars = new List<QuestVar>();
		private IExtension extensionObject;
		[XmlElement("questid", Order=1), ProtoMember(1, IsRequired=false, Name="questid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint questid
		{
			get
			{
				return this._questid;
			}
			set
			{
				this._questid = value;
			}
		}
		/// <summary>
		/// The status is left off the wire when it equals enumQuestStatus_None.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement), XmlElement("status", Order=2), DefaultValue(enumQuestStatus.enumQuestStatus_None)]
		public enumQuestStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		/// <summary>
		/// Each QuestVar is written as a separate tag-3 entry, and decoded entries are appended to
		/// the list already held.
		/// </summary>
		[ProtoMember(3, Name="vars", DataFormat=DataFormat.Default), XmlElement("vars", Order=3)]
		public List<QuestVar> vars
		{
			get
			{
				return this._vars;
			}
			set
			{
				this._vars = value;
			}
		}
		/// <summary>
		/// Holds unrecognised fields for rewriting.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
