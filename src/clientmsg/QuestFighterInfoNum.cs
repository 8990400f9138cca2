/*
 * Defines a protobuf-net and XmlSerializer message that pairs an npcid with a num value, both uint
 * under tags 1 and 2 with matching XML order.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="QuestFighterInfoNum"), XmlType(TypeName="QuestFighterInfoNum"), Serializable]
	public class QuestFighterInfoNum : IExtensible
	{
		private uint _npcid;
		private uint _num;
		private IExtension extensionObject;
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="npcid", DataFormat=DataFormat.TwosComplement), XmlElement("npcid", Order=1)]
		public uint npcid
		{
			get
			{
				return this._npcid;
			}
			set
			{
				this._npcid = value;
			}
		}
		/// <summary>
		/// num uses the same varint encoding as npcid. For example, a num of 5 takes one byte after
		/// its tag, and a num of 0 is skipped entirely.
		/// </summary>
		[XmlElement("num", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
		public uint num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
