/*
 * Describes one fight between two sides whose fields carry the bl_ and lm_ prefixes. Each side has
 * a name, level, head, headframe, vip, power, charid, hp and drop_hp, and only the bl_ side has a
 * win flag; fight_time records the time. AllCampFightRecord holds these rows in its fight_record
 * list. Tags are not grouped by side: bl_ profile fields take 1 to 7, lm_ profile fields 8 to 13,
 * the charids 14 and 15, and tags 16 to 20 hold both drop_hp values, fight_time and both hp
 * values.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name = "CampFightRecord")]
	[XmlType(TypeName = "CampFightRecord")]
	public class CampFightRecord : IExtensible
	{
		/// <summary>
		/// Both name fields start empty to match DefaultValue(""). An unset name costs no bytes,
		/// and a decoded message without it still yields "" rather than null.
		/// </summary>
		private string _bl_name = string.Empty;

		private uint _bl_lv;

		private uint _bl_head;

		private uint _bl_power;

		private uint _bl_vip;

		/// <summary>
		/// Only the bl_ side has a win flag. false is the DefaultValue and is not written, so a
		/// missing field and an explicit false decode the same way.
		/// </summary>
		private bool _bl_win;

		private uint _bl_headframe;

		private string _lm_name = string.Empty;

		private uint _lm_lv;

		private uint _lm_power;

		private uint _lm_head;

		private uint _lm_headframe;

		private uint _lm_vip;

		private uint _bl_charid;

		private uint _lm_charid;

		/// <summary>
		/// A FixedSize float always takes four bytes after its key. For example, bl_drop_hp 1.5 is
		/// encoded as the key 0x85 0x01 followed by 00 00 C0 3F.
		/// </summary>
		private float _bl_drop_hp;

		private float _lm_drop_hp;

		/// <summary>
		/// fight_time is a 64-bit varint, so it holds the full ulong range.
		/// </summary>
		private ulong _fight_time;

		/// <summary>
		/// bl_hp uses tag 19, so its key (19&lt;&lt;3)|5 = 157 needs two bytes, 0x9D 0x01, before
		/// the four value bytes. A value of 0f is the DefaultValue and is skipped.
		/// </summary>
		private float _bl_hp;

		private float _lm_hp;

		private IExtension extensionObject;

		/// <summary>
		/// XmlElement Order repeats each ProtoMember tag, so both serializers emit fields in tag
		/// order even though the attributes are listed in varying order.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "bl_name", DataFormat = DataFormat.Default)]
		[XmlElement("bl_name", Order = 1)]
		[DefaultValue("")]
		public string bl_name
		{
			get
			{
				return _bl_name;
			}
			set
			{
				_bl_name = value;
			}
		}

		[XmlElement("bl_lv", Order = 2)]
		[DefaultValue(0u)]
		[ProtoMember(2, IsRequired = false, Name = "bl_lv", DataFormat = DataFormat.TwosComplement)]
		public uint bl_lv
		{
			get
			{
				return _bl_lv;
			}
			set
			{
				_bl_lv = value;
			}
		}

		[DefaultValue(0u)]
		[ProtoMember(3, IsRequired = false, Name = "bl_head", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("bl_head", Order = 3)]
		public uint bl_head
		{
			get
			{
				return _bl_head;
			}
			set
			{
				_bl_head = value;
			}
		}

		[ProtoMember(4, IsRequired = false, Name = "bl_power", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("bl_power", Order = 4)]
		[DefaultValue(0u)]
		public uint bl_power
		{
			get
			{
				return _bl_power;
			}
			set
			{
				_bl_power = value;
			}
		}

		[XmlElement("bl_vip", Order = 5)]
		[DefaultValue(0u)]
		[ProtoMember(5, IsRequired = false, Name = "bl_vip", DataFormat = DataFormat.TwosComplement)]
		public uint bl_vip
		{
			get
			{
				return _bl_vip;
			}
			set
			{
				_bl_vip = value;
			}
		}

		[DefaultValue(false)]
		[ProtoMember(6, IsRequired = false, Name = "bl_win", DataFormat = DataFormat.Default)]
		[XmlElement("bl_win", Order = 6)]
		public bool bl_win
		{
			get
			{
				return _bl_win;
			}
			set
			{
				_bl_win = value;
			}
		}

		[DefaultValue(0u)]
		[XmlElement("bl_headframe", Order = 7)]
		[ProtoMember(7, IsRequired = false, Name = "bl_headframe", DataFormat = DataFormat.TwosComplement)]
		public uint bl_headframe
		{
			get
			{
				return _bl_headframe;
			}
			set
			{
				_bl_headframe = value;
			}
		}

		[DefaultValue("")]
		[XmlElement("lm_name", Order = 8)]
		[ProtoMember(8, IsRequired = false, Name = "lm_name", DataFormat = DataFormat.Default)]
		public string lm_name
		{
			get
			{
				return _lm_name;
			}
			set
			{
				_lm_name = value;
			}
		}

		[DefaultValue(0u)]
		[ProtoMember(9, IsRequired = false, Name = "lm_lv", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("lm_lv", Order = 9)]
		public uint lm_lv
		{
			get
			{
				return _lm_lv;
			}
			set
			{
				_lm_lv = value;
			}
		}

		[XmlElement("lm_power", Order = 10)]
		[DefaultValue(0u)]
		[ProtoMember(10, IsRequired = false, Name = "lm_power", DataFormat = DataFormat.TwosComplement)]
		public uint lm_power
		{
			get
			{
				return _lm_power;
			}
			set
			{
				_lm_power = value;
			}
		}

		[DefaultValue(0u)]
		[XmlElement("lm_head", Order = 11)]
		[ProtoMember(11, IsRequired = false, Name = "lm_head", DataFormat = DataFormat.TwosComplement)]
		public uint lm_head
		{
			get
			{
				return _lm_head;
			}
			set
			{
				_lm_head = value;
			}
		}

		[ProtoMember(12, IsRequired = false, Name = "lm_headframe", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("lm_headframe", Order = 12)]
		public uint lm_headframe
		{
			get
			{
				return _lm_headframe;
			}
			set
			{
				_lm_headframe = value;
			}
		}

		[ProtoMember(13, IsRequired = false, Name = "lm_vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		[XmlElement("lm_vip", Order = 13)]
		public uint lm_vip
		{
			get
			{
				return _lm_vip;
			}
			set
			{
				_lm_vip = value;
			}
		}

		/// <summary>
		/// A charid of 0 is the DefaultValue and is not sent. A side with charid 0 therefore reads
		/// the same as one whose charid was never set.
		/// </summary>
		[ProtoMember(14, IsRequired = false, Name = "bl_charid", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("bl_charid", Order = 14)]
		[DefaultValue(0u)]
		public uint bl_charid
		{
			get
			{
				return _bl_charid;
			}
			set
			{
				_bl_charid = value;
			}
		}

		[XmlElement("lm_charid", Order = 15)]
		[ProtoMember(15, IsRequired = false, Name = "lm_charid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0u)]
		public uint lm_charid
		{
			get
			{
				return _lm_charid;
			}
			set
			{
				_lm_charid = value;
			}
		}

		[DefaultValue(0f)]
		[ProtoMember(16, IsRequired = false, Name = "bl_drop_hp", DataFormat = DataFormat.FixedSize)]
		[XmlElement("bl_drop_hp", Order = 16)]
		public float bl_drop_hp
		{
			get
			{
				return _bl_drop_hp;
			}
			set
			{
				_bl_drop_hp = value;
			}
		}

		[XmlElement("lm_drop_hp", Order = 17)]
		[DefaultValue(0f)]
		[ProtoMember(17, IsRequired = false, Name = "lm_drop_hp", DataFormat = DataFormat.FixedSize)]
		public float lm_drop_hp
		{
			get
			{
				return _lm_drop_hp;
			}
			set
			{
				_lm_drop_hp = value;
			}
		}

		[XmlElement("fight_time", Order = 18)]
		[ProtoMember(18, IsRequired = false, Name = "fight_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong fight_time
		{
			get
			{
				return _fight_time;
			}
			set
			{
				_fight_time = value;
			}
		}

		[ProtoMember(19, IsRequired = false, Name = "bl_hp", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0f)]
		[XmlElement("bl_hp", Order = 19)]
		public float bl_hp
		{
			get
			{
				return _bl_hp;
			}
			set
			{
				_bl_hp = value;
			}
		}

		[XmlElement("lm_hp", Order = 20)]
		[ProtoMember(20, IsRequired = false, Name = "lm_hp", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0f)]
		public float lm_hp
		{
			get
			{
				return _lm_hp;
			}
			set
			{
				_lm_hp = value;
			}
		}

		/// <summary>
		/// Unknown tags read into this record are stored here and written back out. Forwarding a
		/// decoded record therefore keeps fields this contract does not declare.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
