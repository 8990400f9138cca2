/*
 * Carries one unsigned value, guild_devvelop, as optional protobuf field 1 and as an XML element,
 * with extension storage for unknown fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgAddGuildDevelop"), ProtoContract(Name="msgAddGuildDevelop")]
	public class msgAddGuildDevelop : IExtensible
	{
		private uint _guild_devvelop;
		private IExtension extensionObject;
		/// <summary>
		/// Zero is the default, so a zero value is left off the wire, and a reader that gets no
		/// field 1 keeps zero.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="guild_devvelop", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("guild_devvelop", Order=1)]
		public uint guild_devvelop
		{
			get
			{
				return this._guild_devvelop;
			}
			set
			{
				this._guild_devvelop = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
