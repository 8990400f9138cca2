/*
 * Defines a protobuf-net and XmlSerializer message that pairs a skillid with a level. CharCardInfo
 * and CharProInfo each hold a list of these.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName="SkillInfo"), ProtoContract(Name="SkillInfo")]
	public class SkillInfo : IExtensible
	{
		private uint _skillid;
		private uint _level;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="skillid", DataFormat=DataFormat.TwosComplement), XmlElement("skillid", Order=1), DefaultValue(0L)]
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
		/// <summary>
		/// Each field is left off the wire when zero. A SkillInfo with skillid 7 and level 0
		/// therefore encodes as two bytes: the tag-1 key and the value 7.
		/// </summary>
		[XmlElement("level", Order=2), ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
