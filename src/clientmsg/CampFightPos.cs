/*
 * Bundles one pos with the participants listed under it, an enumClashState and a single
 * AllCampFightRecord group. It reuses the same CampFightPlayInfo and AllCampFightRecord contracts
 * that CampFightData nests.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name = "CampFightPos")]
	[XmlType(TypeName = "CampFightPos")]
	public class CampFightPos : IExtensible
	{
		private uint _pos;

		private List<CampFightPlayInfo> _playinfo = new List<CampFightPlayInfo>();

		private enumClashState _state;

		/// <summary>
		/// This is null until set, and a null record is not written. A reader must check for null
		/// before using its pos or fight_record.
		/// </summary>
		private AllCampFightRecord _pos_record;

		private IExtension extensionObject;

		[DefaultValue(0u)]
		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(2, Name = "playinfo", DataFormat = DataFormat.Default)]
		[XmlElement("playinfo", Order = 2)]
		public List<CampFightPlayInfo> playinfo
		{
			get
			{
				return _playinfo;
			}
			set
			{
				_playinfo = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("state", Order = 3)]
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

		[ProtoMember(4, IsRequired = false, Name = "pos_record", DataFormat = DataFormat.Default)]
		[XmlElement("pos_record", Order = 4)]
		[DefaultValue(null)]
		public AllCampFightRecord pos_record
		{
			get
			{
				return _pos_record;
			}
			set
			{
				_pos_record = value;
			}
		}

		/// <summary>
		/// Keeps fields this contract does not declare, so they are written back out when a decoded
		/// position is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
