/*
 * Defines a protobuf-net and XmlSerializer message with a single uint, fm_lv, under tag 1 and XML
 * order 1; when fm_lv is 0 the field is left out, and the protobuf payload holds only any retained
 * extension data.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[XmlType(TypeName="FMData"), ProtoContract(Name="FMData")]
	public class FMData : IExtensible
	{
		private uint _fm_lv;
		private IExtension extensionObject;
		[DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="fm_lv", DataFormat=DataFormat.TwosComplement), XmlElement("fm_lv", Order=1)]
		public uint fm_lv
		{
			get
			{
				return this._fm_lv;
			}
			set
			{
				this._fm_lv = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
