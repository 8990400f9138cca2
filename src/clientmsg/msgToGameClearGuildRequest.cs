/*
 * Carries a guild name string as optional protobuf field 1 and as an XML element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameClearGuildRequest"), ProtoContract(Name="msgToGameClearGuildRequest")]
	public class msgToGameClearGuildRequest : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""), so an unset or empty name is not
		/// written and decodes as empty rather than null.
		/// </summary>
		private string _guild_name = string.Empty;
		private IExtension extensionObject;
		[XmlElement("guild_name", Order=1), DefaultValue(""), ProtoMember(1, IsRequired=false, Name="guild_name", DataFormat=DataFormat.Default)]
		public string guild_name
		{
			get
			{
				return this._guild_name;
			}
			set
			{
				this._guild_name = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
