/*
 * Carries one CharacterOrder value, rank_type, as optional protobuf field 1 and as an XML element.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameDeductJJCNum"), ProtoContract(Name="msgToGameDeductJJCNum")]
	public class msgToGameDeductJJCNum : IExtensible
	{
		private CharacterOrder _rank_type;
		private IExtension extensionObject;
		/// <summary>
		/// The enum is sent as its integer value, and CharacterOrder.None is the default, so it is
		/// not written and an empty message decodes to None.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="rank_type", DataFormat=DataFormat.TwosComplement), XmlElement("rank_type", Order=1), DefaultValue(CharacterOrder.None)]
		public CharacterOrder rank_type
		{
			get
			{
				return this._rank_type;
			}
			set
			{
				this._rank_type = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
