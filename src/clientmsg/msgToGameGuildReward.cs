/*
 * Reports a result keyed by ectype_id: the NestMonster entries in kill_nest_monster, a
 * complete_kill flag and an unsigned guild_nest_damage, as protobuf fields 1 to 4 with the same
 * XML order. Scalars at their zero or false default are not written, and the list is sent as a
 * repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameGuildReward"), ProtoContract(Name="msgToGameGuildReward")]
	public class msgToGameGuildReward : IExtensible
	{
		private uint _ectype_id;
		/// <summary>
		/// Starts empty, and an empty list writes nothing for field 2 and decodes back as an empty
		/// list, not null.
		/// </summary>
		private List<NestMonster> _kill_nest_monster = new List<NestMonster>();
		private bool _complete_kill;
		private uint _guild_nest_damage;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="ectype_id", DataFormat=DataFormat.TwosComplement), XmlElement("ectype_id", Order=1), DefaultValue(0L)]
		public uint ectype_id
		{
			get
			{
				return this._ectype_id;
			}
			set
			{
				this._ectype_id = value;
			}
		}
		[XmlElement("kill_nest_monster", Order=2), ProtoMember(2, Name="kill_nest_monster", DataFormat=DataFormat.Default)]
		public List<NestMonster> kill_nest_monster
		{
			get
			{
				return this._kill_nest_monster;
			}
			set
			{
				this._kill_nest_monster = value;
			}
		}
		/// <summary>
		/// Only a true value is written, because false is the default.
		/// </summary>
		[DefaultValue(false), ProtoMember(3, IsRequired=false, Name="complete_kill", DataFormat=DataFormat.Default), XmlElement("complete_kill", Order=3)]
		public bool complete_kill
		{
			get
			{
				return this._complete_kill;
			}
			set
			{
				this._complete_kill = value;
			}
		}
		/// <summary>
		/// Unsigned, so it holds 0 to uint.MaxValue, and zero is the default and is not written.
		/// </summary>
		[DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="guild_nest_damage", DataFormat=DataFormat.TwosComplement), XmlElement("guild_nest_damage", Order=4)]
		public uint guild_nest_damage
		{
			get
			{
				return this._guild_nest_damage;
			}
			set
			{
				this._guild_nest_damage = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
