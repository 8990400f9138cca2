/*
 * Defines a protobuf-net message, also mapped for XmlSerializer, that carries one card record:
 * uint and bool values plus repeated lists of SkillInfo, PartsEquip, JewelInfo and RelicInfo
 * entries. Each property only stores and returns its backing field, with no checks. The
 * ProtoMember tag is the wire identity of a field, so renumbering or reusing a tag breaks data
 * already written, while renaming a C# property does not. Fields a reader does not recognise are
 * kept in the extension object, so they survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="CharCardInfo"), XmlType(TypeName="CharCardInfo"), Serializable]
	public class CharCardInfo : IExtensible
	{
		private uint _index;
		private uint _id;
		private uint _level;
		private uint _pro_type;
		/// <summary>
		/// The lists start empty rather than null, so callers can add to them at once. protobuf-net
		/// adds decoded items to the list the property returns, so a reused instance collects
		/// entries across reads.
		/// </summary>
		private List<SkillInfo> _skillinfo = new List<SkillInfo>();
		private uint _pro_exp;
		private List<PartsEquip> _equip = new List<PartsEquip>();
		private uint _starup_exp;
		private bool _b_starup;
		private List<JewelInfo> _jewel_info = new List<JewelInfo>();
		private List<RelicInfo> _relic_info = new List<RelicInfo>();
		private IExtension extensionObject;
		/// <summary>
		/// With IsRequired false and a DefaultValue of zero, protobuf-net leaves the field out when
		/// it is 0, so a decoded 0 and an absent field look the same.
		/// </summary>
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), XmlElement("index", Order=1)]
		public uint index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), XmlElement("id", Order=2), DefaultValue(0L)]
		public uint id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}
		[ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), XmlElement("level", Order=3), DefaultValue(0L)]
		public uint level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		[XmlElement("pro_type", Order=4), DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="pro_type", DataFormat=DataFormat.TwosComplement)]
		public uint pro_type
		{
			get
			{
				return this._pro_type;
			}
			set
			{
				this._pro_type = value;
			}
		}
		/// <summary>
		/// There is no IsPacked flag, so each SkillInfo is written as its own length-delimited
		/// entry under tag 5. The setter keeps the given list by reference and does not copy it.
		/// </summary>
		[ProtoMember(5, Name="skillinfo", DataFormat=DataFormat.Default), XmlElement("skillinfo", Order=5)]
		public List<SkillInfo> skillinfo
		{
			get
			{
				return this._skillinfo;
			}
			set
			{
				this._skillinfo = value;
			}
		}
		[ProtoMember(6, IsRequired=false, Name="pro_exp", DataFormat=DataFormat.TwosComplement), XmlElement("pro_exp", Order=6), DefaultValue(0L)]
		public uint pro_exp
		{
			get
			{
				return this._pro_exp;
			}
			set
			{
				this._pro_exp = value;
			}
		}
		[XmlElement("equip", Order=7), ProtoMember(7, Name="equip", DataFormat=DataFormat.Default)]
		public List<PartsEquip> equip
		{
			get
			{
				return this._equip;
			}
			set
			{
				this._equip = value;
			}
		}
		[ProtoMember(8, IsRequired=false, Name="starup_exp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("starup_exp", Order=8)]
		public uint starup_exp
		{
			get
			{
				return this._starup_exp;
			}
			set
			{
				this._starup_exp = value;
			}
		}
		/// <summary>
		/// The bool uses DataFormat.Default and is left out of the payload when false.
		/// </summary>
		[ProtoMember(9, IsRequired=false, Name="b_starup", DataFormat=DataFormat.Default), XmlElement("b_starup", Order=9), DefaultValue(false)]
		public bool b_starup
		{
			get
			{
				return this._b_starup;
			}
			set
			{
				this._b_starup = value;
			}
		}
		[XmlElement("jewel_info", Order=10), ProtoMember(10, Name="jewel_info", DataFormat=DataFormat.Default)]
		public List<JewelInfo> jewel_info
		{
			get
			{
				return this._jewel_info;
			}
			set
			{
				this._jewel_info = value;
			}
		}
		[XmlElement("relic_info", Order=11), ProtoMember(11, Name="relic_info", DataFormat=DataFormat.Default)]
		public List<RelicInfo> relic_info
		{
			get
			{
				return this._relic_info;
			}
			set
			{
				this._relic_info = value;
			}
		}
		/// <summary>
		/// When createIfMissing is false, this returns the stored extension or null. When it is
		/// true, it first creates an extension and stores it in extensionObject.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
