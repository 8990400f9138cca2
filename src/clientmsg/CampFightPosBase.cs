/*
 * Summarizes one pos with a uint play_num count, an enumClashState and an enumCampType. It has no
 * participant list like CampFightPos, so it stays a few varints long.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name = "CampFightPosBase")]
	[XmlType(TypeName = "CampFightPosBase")]
	public class CampFightPosBase : IExtensible
	{
		private uint _pos;

		/// <summary>
		/// This count is stored, not derived from any list here, so the sender must set it. A value
		/// of 0 is left off the wire.
		/// </summary>
		private uint _play_num;

		private enumClashState _state;

		/// <summary>
		/// Enums encode as varints of their underlying value. The DefaultValue lets protobuf-net
		/// skip ENUM_CAMPTYPE_NONE.
		/// </summary>
		private enumCampType _camp;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("pos", Order = 1)]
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

		[DefaultValue(0u)]
		[XmlElement("play_num", Order = 2)]
		[ProtoMember(2, IsRequired = false, Name = "play_num", DataFormat = DataFormat.TwosComplement)]
		public uint play_num
		{
			get
			{
				return _play_num;
			}
			set
			{
				_play_num = value;
			}
		}

		[XmlElement("state", Order = 3)]
		[ProtoMember(3, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(enumClashState.enumClashState_NONE)]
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

		[DefaultValue(enumCampType.ENUM_CAMPTYPE_NONE)]
		[ProtoMember(4, IsRequired = false, Name = "camp", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("camp", Order = 4)]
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

		/// <summary>
		/// Holds undeclared fields so they are re-emitted on write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
