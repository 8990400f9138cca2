/*
 * Defines a protobuf-net and XmlSerializer message with a uint type and a repeated list of uint
 * values. DoingQuestData holds these in its vars list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="QuestVar"), XmlType(TypeName="QuestVar"), Serializable]
	public class QuestVar : IExtensible
	{
		private uint _type;
		private List<uint> _value = new List<uint>();
		private IExtension extensionObject;
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), XmlElement("type", Order=1)]
		public uint type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		/// <summary>
		/// The list is not packed, so each element is written with its own tag 2. Three values such
		/// as 1, 2 and 3 take six bytes: one tag byte and one value byte each.
		/// </summary>
		[ProtoMember(2, Name="value", DataFormat=DataFormat.TwosComplement), XmlElement("value", Order=2)]
		public List<uint> value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
