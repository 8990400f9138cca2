/*
 * Describes one participant as a flat message of sixteen optional fields plus an extension store;
 * one of those fields, fight_attribute, is a nested message. Instances fill the play_info and
 * befor_play_info lists of CampFightData and the playinfo list of CampFightPos. The class holds
 * values only and runs no logic. Any meaning of pos, camp or the death fields comes from whoever
 * sets them.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName = "CampFightPlayInfo")]
	[ProtoContract(Name = "CampFightPlayInfo")]
	public class CampFightPlayInfo : IExtensible
	{
		private uint _charid;

		/// <summary>
		/// This starts as the empty string to match DefaultValue(""). An empty name is not written;
		/// a non-empty one is encoded as a length-prefixed UTF-8 string.
		/// </summary>
		private string _name = string.Empty;

		private uint _head;

		private uint _level;

		private uint _vip;

		/// <summary>
		/// This nested message has no initializer. When field 6 is absent on read it stays null, so
		/// check it before use.
		/// </summary>
		private FightAttribute _fight_attribute;

		private bool _b_sence;

		/// <summary>
		/// Tag numbers, not property order, identify each value on the wire. Renumbering or reusing
		/// a tag makes existing senders and receivers misread each other.
		/// </summary>
		private uint _pos;

		private uint _camp;

		private bool _b_dead;

		private ulong _dead_time;

		private uint _headframe;

		private uint _conquer;

		private uint _kill_num;

		private uint _dead_num;

		private uint _move_num;

		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement on a uint gives a plain varint. For example, charid 300 becomes the key
		/// byte 0x08 followed by 0xAC 0x02. A value of 0 matches the DefaultValue and is omitted.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "charid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("charid", Order = 1)]
		public uint charid
		{
			get
			{
				return _charid;
			}
			set
			{
				_charid = value;
			}
		}

		[XmlElement("name", Order = 2)]
		[ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "head", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("head", Order = 3)]
		public uint head
		{
			get
			{
				return _head;
			}
			set
			{
				_head = value;
			}
		}

		[XmlElement("level", Order = 4)]
		[ProtoMember(4, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		public uint level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		[XmlElement("vip", Order = 5)]
		[ProtoMember(5, IsRequired = false, Name = "vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		public uint vip
		{
			get
			{
				return _vip;
			}
			set
			{
				_vip = value;
			}
		}

		[ProtoMember(6, IsRequired = false, Name = "fight_attribute", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("fight_attribute", Order = 6)]
		public FightAttribute fight_attribute
		{
			get
			{
				return _fight_attribute;
			}
			set
			{
				_fight_attribute = value;
			}
		}

		/// <summary>
		/// A bool with DataFormat.Default is encoded as a varint 0 or 1. Only true is written,
		/// because false equals the DefaultValue.
		/// </summary>
		[XmlElement("b_sence", Order = 7)]
		[DefaultValue(false)]
		[ProtoMember(7, IsRequired = false, Name = "b_sence", DataFormat = DataFormat.Default)]
		public bool b_sence
		{
			get
			{
				return _b_sence;
			}
			set
			{
				_b_sence = value;
			}
		}

		[DefaultValue(0u)]
		[XmlElement("pos", Order = 8)]
		[ProtoMember(8, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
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

		[XmlElement("camp", Order = 9)]
		[DefaultValue(0u)]
		[ProtoMember(9, IsRequired = false, Name = "camp", DataFormat = DataFormat.TwosComplement)]
		public uint camp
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

		[ProtoMember(10, IsRequired = false, Name = "b_dead", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlElement("b_dead", Order = 10)]
		public bool b_dead
		{
			get
			{
				return _b_dead;
			}
			set
			{
				_b_dead = value;
			}
		}

		/// <summary>
		/// This is stored as a 64-bit varint, so the full ulong range fits.
		/// </summary>
		[XmlElement("dead_time", Order = 11)]
		[ProtoMember(11, IsRequired = false, Name = "dead_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong dead_time
		{
			get
			{
				return _dead_time;
			}
			set
			{
				_dead_time = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "headframe", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("headframe", Order = 12)]
		public uint headframe
		{
			get
			{
				return _headframe;
			}
			set
			{
				_headframe = value;
			}
		}

		[XmlElement("conquer", Order = 13)]
		[DefaultValue(0u)]
		[ProtoMember(13, IsRequired = false, Name = "conquer", DataFormat = DataFormat.TwosComplement)]
		public uint conquer
		{
			get
			{
				return _conquer;
			}
			set
			{
				_conquer = value;
			}
		}

		[XmlElement("kill_num", Order = 14)]
		[ProtoMember(14, IsRequired = false, Name = "kill_num", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		public uint kill_num
		{
			get
			{
				return _kill_num;
			}
			set
			{
				_kill_num = value;
			}
		}

		[XmlElement("dead_num", Order = 15)]
		[DefaultValue(0u)]
		[ProtoMember(15, IsRequired = false, Name = "dead_num", DataFormat = DataFormat.TwosComplement)]
		public uint dead_num
		{
			get
			{
				return _dead_num;
			}
			set
			{
				_dead_num = value;
			}
		}

		/// <summary>
		/// Tags 16 and above need a two-byte key. move_num's key is (16&lt;&lt;3)|0 = 128, encoded
		/// as 0x80 0x01, whereas tags 1 to 15 fit in one byte.
		/// </summary>
		[DefaultValue(0u)]
		[XmlElement("move_num", Order = 16)]
		[ProtoMember(16, IsRequired = false, Name = "move_num", DataFormat = DataFormat.TwosComplement)]
		public uint move_num
		{
			get
			{
				return _move_num;
			}
			set
			{
				_move_num = value;
			}
		}

		/// <summary>
		/// Unknown tags read into a participant are kept here and written back out when the object
		/// is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
