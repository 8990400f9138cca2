/*
 * Carries one snapshot of a camp fight: two uint point totals, an enumClashResults outcome, a
 * ulong time, an optional CampNumBuff and four repeated lists. Records nest two levels deep.
 * all_record holds AllCampFightRecord groups, and each group holds CampFightRecord rows under its
 * own pos. The class only stores what a sender sets; it computes and checks nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName = "CampFightData")]
	[ProtoContract(Name = "CampFightData")]
	public class CampFightData : IExtensible
	{
		/// <summary>
		/// protobuf-net appends decoded items to whatever list is already present. Deserializing
		/// into a reused instance without clearing it therefore keeps the entries from both
		/// messages.
		/// </summary>
		private List<CampFightPlayInfo> _play_info = new List<CampFightPlayInfo>();

		private uint _bl_res_points;

		private uint _lm_res_points;

		/// <summary>
		/// This initializer equals the DefaultValue below. protobuf-net skips writing a field that
		/// equals its DefaultValue, and on read it leaves the initializer in place when the field
		/// is absent. NOOPEN therefore round-trips as zero bytes, and changing one of the two
		/// without the other makes an omitted value decode differently.
		/// </summary>
		private enumClashResults _fight_results = enumClashResults.enumClashResults_NOOPEN;

		private List<AllCampFightRecord> _all_record = new List<AllCampFightRecord>();

		private ulong _camp_time;

		private List<CampFightPosStatus> _base_status = new List<CampFightPosStatus>();

		private List<CampFightPlayInfo> _befor_play_info = new List<CampFightPlayInfo>();

		/// <summary>
		/// This is null by default and is not written while null. A message without field 9 leaves
		/// it null, so callers must check for null before reading reduce, add or camp.
		/// </summary>
		private CampNumBuff _camp_num_buff;

		private IExtension extensionObject;

		[ProtoMember(1, Name = "play_info", DataFormat = DataFormat.Default)]
		[XmlElement("play_info", Order = 1)]
		public List<CampFightPlayInfo> play_info
		{
			get
			{
				return _play_info;
			}
			set
			{
				_play_info = value;
			}
		}

		[DefaultValue(0u)]
		[ProtoMember(2, IsRequired = false, Name = "bl_res_points", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("bl_res_points", Order = 2)]
		public uint bl_res_points
		{
			get
			{
				return _bl_res_points;
			}
			set
			{
				_bl_res_points = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "lm_res_points", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("lm_res_points", Order = 3)]
		[DefaultValue(0u)]
		public uint lm_res_points
		{
			get
			{
				return _lm_res_points;
			}
			set
			{
				_lm_res_points = value;
			}
		}

		[XmlElement("fight_results", Order = 4)]
		[ProtoMember(4, IsRequired = false, Name = "fight_results", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(enumClashResults.enumClashResults_NOOPEN)]
		public enumClashResults fight_results
		{
			get
			{
				return _fight_results;
			}
			set
			{
				_fight_results = value;
			}
		}

		[XmlElement("all_record", Order = 5)]
		[ProtoMember(5, Name = "all_record", DataFormat = DataFormat.Default)]
		public List<AllCampFightRecord> all_record
		{
			get
			{
				return _all_record;
			}
			set
			{
				_all_record = value;
			}
		}

		[XmlElement("camp_time", Order = 6)]
		[ProtoMember(6, IsRequired = false, Name = "camp_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong camp_time
		{
			get
			{
				return _camp_time;
			}
			set
			{
				_camp_time = value;
			}
		}

		[XmlElement("base_status", Order = 7)]
		[ProtoMember(7, Name = "base_status", DataFormat = DataFormat.Default)]
		public List<CampFightPosStatus> base_status
		{
			get
			{
				return _base_status;
			}
			set
			{
				_base_status = value;
			}
		}

		[ProtoMember(8, Name = "befor_play_info", DataFormat = DataFormat.Default)]
		[XmlElement("befor_play_info", Order = 8)]
		public List<CampFightPlayInfo> befor_play_info
		{
			get
			{
				return _befor_play_info;
			}
			set
			{
				_befor_play_info = value;
			}
		}

		[DefaultValue(null)]
		[XmlElement("camp_num_buff", Order = 9)]
		[ProtoMember(9, IsRequired = false, Name = "camp_num_buff", DataFormat = DataFormat.Default)]
		public CampNumBuff camp_num_buff
		{
			get
			{
				return _camp_num_buff;
			}
			set
			{
				_camp_num_buff = value;
			}
		}

		/// <summary>
		/// Gives protobuf-net the storage for fields this contract does not declare, creating it
		/// only when createIfMissing is true. This lets tags from a sender with a wider contract
		/// survive a read and write round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
