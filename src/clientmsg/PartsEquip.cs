/*
 * Defines a protobuf-net and XmlSerializer message that links an enumPartsType value to an
 * equip_id. CharCardInfo carries a list of these under its tag 7.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName="PartsEquip"), ProtoContract(Name="PartsEquip")]
	public class PartsEquip : IExtensible
	{
		private enumPartsType _parts_type;
		private uint _equip_id;
		private IExtension extensionObject;
		/// <summary>
		/// This field has the same type and default as Parts.parts_type, so a value of
		/// enumParts_All is left off the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="parts_type", DataFormat=DataFormat.TwosComplement), XmlElement("parts_type", Order=1), DefaultValue(enumPartsType.enumParts_All)]
		public enumPartsType parts_type
		{
			get
			{
				return this._parts_type;
			}
			set
			{
				this._parts_type = value;
			}
		}
		/// <summary>
		/// An equip_id of 0 is left out in the same way, so an all-default PartsEquip encodes as an
		/// empty entry.
		/// </summary>
		[DefaultValue(0L), XmlElement("equip_id", Order=2), ProtoMember(2, IsRequired=false, Name="equip_id", DataFormat=DataFormat.TwosComplement)]
		public uint equip_id
		{
			get
			{
				return this._equip_id;
			}
			set
			{
				this._equip_id = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
