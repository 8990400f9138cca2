/*
 * Groups a list of CampFightRecord entries under one uint pos, as a message for both protobuf-net
 * and XmlSerializer. Each XmlElement Order repeats its ProtoMember tag, so both formats order
 * fields the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName = "AllCampFightRecord")]
	[ProtoContract(Name = "AllCampFightRecord")]
	public class AllCampFightRecord : IExtensible
	{
		private uint _pos;

		/// <summary>
		/// This is repeated field 2. It starts empty, so readers can iterate it without a null
		/// check, and an empty list writes no bytes.
		/// </summary>
		private List<CampFightRecord> _fight_record = new List<CampFightRecord>();

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("pos", Order = 1)]
		[DefaultValue(0u)]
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

		[ProtoMember(2, Name = "fight_record", DataFormat = DataFormat.Default)]
		[XmlElement("fight_record", Order = 2)]
		public List<CampFightRecord> fight_record
		{
			get
			{
				return _fight_record;
			}
			set
			{
				_fight_record = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
