/*
 * Pairs a pos with its enumClashState in a two-field message. CampFightData carries a list of
 * these as base_status.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name = "CampFightPosStatus")]
	[XmlType(TypeName = "CampFightPosStatus")]
	public class CampFightPosStatus : IExtensible
	{
		/// <summary>
		/// With both fields at their DefaultValue, the message encodes to zero bytes. An
		/// all-default entry in base_status then costs only two bytes: the key 0x3A and a length of
		/// 0x00.
		/// </summary>
		private uint _pos;

		private enumClashState _state;

		private IExtension extensionObject;

		[XmlElement("pos", Order = 1)]
		[DefaultValue(0u)]
		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		public uint pos
		{
			get
			{
				return _pos;
			}
			set
			{
				_pos = value;
			}
		}

		[DefaultValue(enumClashState.enumClashState_NONE)]
		[ProtoMember(2, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("state", Order = 2)]
		public enumClashState state
		{
			get
			{
				return _state;
			}
			set
			{
				_state = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
