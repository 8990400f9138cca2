/*
 * Defines a protobuf-net and XmlSerializer message that holds a pro value together with level,
 * pro_type, pro_exp and lists of SkillInfo, JewelInfo and RelicInfo. It has several of the same
 * property names as CharCardInfo but under different tag numbers: level is tag 2 here and tag 3
 * there. Because of this, one message cannot be read as the other, even though the names match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name="CharProInfo")]
	[XmlType(TypeName="CharProInfo")]
	public class CharProInfo : IExtensible
	{
		private uint _pro;
		private uint _level;
		private uint _pro_type;
		/// <summary>
		/// All three lists start empty and are handed out by reference, so code that edits a
		/// returned list edits this message.
		/// </summary>
		private List<SkillInfo> _skillinfo = new List<SkillInfo>();
		private uint _pro_exp;
		private List<JewelInfo> _jewel_info = new List<JewelInfo>();
		private List<RelicInfo> _relic_info = new List<RelicInfo>();
		private IExtension extensionObject;
		/// <summary>
		/// This field is left off the wire when zero, and reading a message without tag 1 leaves
		/// pro at 0.
		/// </summary>
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="pro", DataFormat=DataFormat.TwosComplement)]
		[XmlElement("pro", Order=1)]
		public uint pro
		{
			get
			{
				return this._pro;
			}
			set
			{
				this._pro = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("level", Order=2)]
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
		[DefaultValue(0L), XmlElement("pro_type", Order=3), ProtoMember(3, IsRequired=false, Name="pro_type", DataFormat=DataFormat.TwosComplement)]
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
		[XmlElement("skillinfo", Order=4), ProtoMember(4, Name="skillinfo", DataFormat=DataFormat.Default)]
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
		[ProtoMember(5, IsRequired=false, Name="pro_exp", DataFormat=DataFormat.TwosComplement), XmlElement("pro_exp", Order=5), DefaultValue(0L)]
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
		[ProtoMember(6, Name="jewel_info", DataFormat=DataFormat.Default), XmlElement("jewel_info", Order=6)]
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
		[XmlElement("relic_info", Order=7), ProtoMember(7, Name="relic_info", DataFormat=DataFormat.Default)]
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
		/// Gives protobuf-net the slot where it keeps unrecognised fields.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
