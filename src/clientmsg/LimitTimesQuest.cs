/*
 * Defines a protobuf-net and XmlSerializer message that pairs a questid with a num value, both
 * uint fields under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="LimitTimesQuest"), XmlType(TypeName="LimitTimesQuest"), Serializable]
	public class LimitTimesQuest : IExtensible
	{
		private uint _questid;
		private uint _num;
		private IExtension extensionObject;
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="questid", DataFormat=DataFormat.TwosComplement), XmlElement("questid", Order=1)]
		public uint questid
		{
			get
			{
				return this._questid;
			}
			set
			{
				this._questid = value;
			}
		}
		/// <summary>
		/// num is left off the wire when 0, so a decoded message with no tag 2 and one that sent 0
		/// cannot be told apart.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("num", Order=2)]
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
