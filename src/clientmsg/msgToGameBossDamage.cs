/*
 * Reports two unsigned counters, boss_damage and fight_power, as protobuf fields 1 and 2 in varint
 * form.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameBossDamage"), ProtoContract(Name="msgToGameBossDamage")]
	public class msgToGameBossDamage : IExtensible
	{
		private uint _boss_damage;
		private uint _fight_power;
		private IExtension extensionObject;
		/// <summary>
		/// Each value ranges from 0 to uint.MaxValue, and zero is the default and is not written,
		/// so a missing field and an explicit zero read back the same.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="boss_damage", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("boss_damage", Order=1)]
		public uint boss_damage
		{
			get
			{
				return this._boss_damage;
			}
			set
			{
				this._boss_damage = value;
			}
		}
		/// <summary>
		/// Field 2 in both the protobuf tags and the XML order, and it also defaults to zero.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="fight_power", DataFormat=DataFormat.TwosComplement), XmlElement("fight_power", Order=2), DefaultValue(0L)]
		public uint fight_power
		{
			get
			{
				return this._fight_power;
			}
			set
			{
				this._fight_power = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
