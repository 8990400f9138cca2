/*
 * Holds two floats, reduce and add, tagged with an enumCampType. CampFightData carries at most one
 * of these as camp_num_buff, and nothing here applies the values.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name = "CampNumBuff")]
	[XmlType(TypeName = "CampNumBuff")]
	public class CampNumBuff : IExtensible
	{
		/// <summary>
		/// Both floats use FixedSize, so any non-zero value costs a key byte plus four bytes. 0f
		/// equals the DefaultValue and is omitted, so an all-default buff encodes to zero bytes.
		/// </summary>
		private float _reduce;

		private float _add;

		private enumCampType _camp;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "reduce", DataFormat = DataFormat.FixedSize)]
		[XmlElement("reduce", Order = 1)]
		[DefaultValue(0f)]
		public float reduce
		{
			get
			{
				return _reduce;
			}
			set
			{
				_reduce = value;
			}
		}

		[DefaultValue(0f)]
		[XmlElement("add", Order = 2)]
		[ProtoMember(2, IsRequired = false, Name = "add", DataFormat = DataFormat.FixedSize)]
		public float add
		{
			get
			{
				return _add;
			}
			set
			{
				_add = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "camp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE)]
		[XmlElement("camp", Order = 3)]
		public enumCampType camp
		{
			get
			{
				return _camp;
			}
			set
			{
				_camp = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
