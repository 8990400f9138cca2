/*
 * Bundles the result of a reward request for one pet_index: a time value, dropped items,
 * PetSkillTrigger entries and an unsigned money amount, as protobuf fields 1 to 5 with the same
 * XML element order. Scalar fields at zero are left off the wire, and the two lists are sent as
 * repeated fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgGetHuntRewardRes"), ProtoContract(Name="msgGetHuntRewardRes")]
	public class msgGetHuntRewardRes : IExtensible
	{
		private uint pet_indexField;
		/// <summary>
		/// A signed 64-bit value sent as a plain varint, so a negative value would take ten bytes
		/// on the wire.
		/// </summary>
		private long _hunt_reward_time;
		private List<DropItemInfo> _drop = new List<DropItemInfo>();
		private List<PetSkillTrigger> _triggerInfo = new List<PetSkillTrigger>();
		private uint _AddMoney;
		private IExtension extensionObject;
		[XmlElement("pet_index", Order=1), DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="pet_index", DataFormat=DataFormat.TwosComplement)]
		public uint pet_index
		{
			get
			{
				return this.pet_indexField;
			}
			set
			{
				this.pet_indexField = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="hunt_reward_time", DataFormat=DataFormat.TwosComplement), XmlElement("hunt_reward_time", Order=2), DefaultValue(0L)]
		public long hunt_reward_time
		{
			get
			{
				return this._hunt_reward_time;
			}
			set
			{
				this._hunt_reward_time = value;
			}
		}
		/// <summary>
		/// Both lists start empty, so callers can Add to them on a new instance without creating a
		/// list first.
		/// </summary>
		[ProtoMember(3, Name="drop", DataFormat=DataFormat.Default), XmlElement("drop", Order=3)]
		public List<DropItemInfo> drop
		{
			get
			{
				return this._drop;
			}
			set
			{
				this._drop = value;
			}
		}
		[XmlElement("triggerInfo", Order=4), ProtoMember(4, Name="triggerInfo", DataFormat=DataFormat.Default)]
		public List<PetSkillTrigger> triggerInfo
		{
			get
			{
				return this._triggerInfo;
			}
			set
			{
				this._triggerInfo = value;
			}
		}
		/// <summary>
		/// Ranges from 0 to uint.MaxValue, and zero is the default, so a missing field and an
		/// explicit zero decode the same.
		/// </summary>
		[DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="AddMoney", DataFormat=DataFormat.TwosComplement), XmlElement("AddMoney", Order=5)]
		public uint AddMoney
		{
			get
			{
				return this._AddMoney;
			}
			set
			{
				this._AddMoney = value;
			}
		}
		/// <summary>
		/// Keeps fields this class does not declare, creating the storage only when createIfMissing
		/// is true, so those fields survive a decode and re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
