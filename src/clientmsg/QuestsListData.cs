/*
 * Defines a protobuf-net and XmlSerializer message that pairs a quests_id with a b_complete flag,
 * under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name="QuestsListData")]
	[XmlType(TypeName="QuestsListData")]
	public class QuestsListData : IExtensible
	{
		private uint _quests_id;
		private bool _b_complete;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="quests_id", DataFormat=DataFormat.TwosComplement), XmlElement("quests_id", Order=1), DefaultValue(0L)]
		public uint quests_id
		{
			get
			{
				return this._quests_id;
			}
			set
			{
				this._quests_id = value;
			}
		}
		/// <summary>
		/// The bool is written only when true, so a message with no tag 2 decodes with b_complete
		/// false.
		/// </summary>
		[DefaultValue(false), XmlElement("b_complete", Order=2), ProtoMember(2, IsRequired=false, Name="b_complete", DataFormat=DataFormat.Default)]
		public bool b_complete
		{
			get
			{
				return this._b_complete;
			}
			set
			{
				this._b_complete = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
