/*
 * Defines a protobuf-net and XmlSerializer message of five uint values: skillid, level, job_type,
 * unlock_num and slot_pos, tagged 1 to 5. SkillInfo uses the same tags 1 and 2 for skillid and
 * level. A SkillInfo reader decoding this payload would therefore fill those two and keep tags 3
 * to 5 as extension data.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="CommonSkillInfo"), XmlType(TypeName="CommonSkillInfo"), Serializable]
	public class CommonSkillInfo : IExtensible
	{
		private uint _skillid;
		private uint _level;
		private uint _job_type;
		private uint _unlock_num;
		private uint _slot_pos;
		private IExtension extensionObject;
		/// <summary>
		/// Each field is written only when it is non-zero, so a message with only skillid set
		/// encodes tag 1 alone.
		/// </summary>
		[DefaultValue(0L), XmlElement("skillid", Order=1), ProtoMember(1, IsRequired=false, Name="skillid", DataFormat=DataFormat.TwosComplement)]
		public uint skillid
		{
			get
			{
				return this._skillid;
			}
			set
			{
				this._skillid = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("level", Order=2)]
		public uint level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		[XmlElement("job_type", Order=3), ProtoMember(3, IsRequired=false, Name="job_type", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint job_type
		{
			get
			{
				return this._job_type;
			}
			set
			{
				this._job_type = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="unlock_num", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("unlock_num", Order=4)]
		public uint unlock_num
		{
			get
			{
				return this._unlock_num;
			}
			set
			{
				this._unlock_num = value;
			}
		}
		[ProtoMember(5, IsRequired=false, Name="slot_pos", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("slot_pos", Order=5)]
		public uint slot_pos
		{
			get
			{
				return this._slot_pos;
			}
			set
			{
				this._slot_pos = value;
			}
		}
		/// <summary>
		/// Keeps unknown fields so they survive a round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
