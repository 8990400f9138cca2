/*
 * Carries one CharRequestGuildData as optional protobuf field 1 and as an XML element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameAddGuildList"), ProtoContract(Name="msgToGameAddGuildList")]
	public class msgToGameAddGuildList : IExtensible
	{
		private CharRequestGuildData _char_request_guild;
		private IExtension extensionObject;
		/// <summary>
		/// Null is the default: a null value is not written, and a message without field 1 decodes
		/// with char_request_guild still null.
		/// </summary>
		[DefaultValue(null), XmlElement("char_request_guild", Order=1), ProtoMember(1, IsRequired=false, Name="char_request_guild", DataFormat=DataFormat.Default)]
		public CharRequestGuildData char_request_guild
		{
			get
			{
				return this._char_request_guild;
			}
			set
			{
				this._char_request_guild = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
