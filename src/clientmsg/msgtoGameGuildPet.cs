/*
 * Carries one string, s_pet, as optional protobuf field 1 and as an XML element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgtoGameGuildPet"), ProtoContract(Name="msgtoGameGuildPet")]
	public class msgtoGameGuildPet : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty, matching DefaultValue(""), so an empty value is not written and
		/// reads back as empty rather than null.
		/// </summary>
		private string _s_pet = string.Empty;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="s_pet", DataFormat=DataFormat.Default), DefaultValue(""), XmlElement("s_pet", Order=1)]
		public string s_pet
		{
			get
			{
				return this._s_pet;
			}
			set
			{
				this._s_pet = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
