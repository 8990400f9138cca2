/*
 * Defines a protobuf-net and XmlSerializer message that pairs an enumPartsType value with a uint
 * parts_growth value, under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName="Parts"), ProtoContract(Name="Parts")]
	public class Parts : IExtensible
	{
		private enumPartsType _parts_type;
		private uint _parts_growth;
		private IExtension extensionObject;
		/// <summary>
		/// This field is left out when it equals enumParts_All, the declared default, rather than
		/// when it is zero.
		/// </summary>
		[DefaultValue(enumPartsType.enumParts_All), ProtoMember(1, IsRequired=false, Name="parts_type", DataFormat=DataFormat.TwosComplement), XmlElement("parts_type", Order=1)]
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
		/// parts_growth is left off the wire when it is 0.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="parts_growth", DataFormat=DataFormat.TwosComplement), XmlElement("parts_growth", Order=2), DefaultValue(0L)]
		public uint parts_growth
		{
			get
			{
				return this._parts_growth;
			}
			set
			{
				this._parts_growth = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
