/*
 * Carries a ResourceType and a signed amount, res_num, as protobuf fields 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameResources"), ProtoContract(Name="msgToGameResources")]
	public class msgToGameResources : IExtensible
	{
		private ResourceType _res_type;
		private int _res_num;
		private IExtension extensionObject;
		/// <summary>
		/// ResourceType_NONE is the default and is not written.
		/// </summary>
		[XmlElement("res_type", Order=1), DefaultValue(ResourceType.ResourceType_NONE), ProtoMember(1, IsRequired=false, Name="res_type", DataFormat=DataFormat.TwosComplement)]
		public ResourceType res_type
		{
			get
			{
				return this._res_type;
			}
			set
			{
				this._res_type = value;
			}
		}
		/// <summary>
		/// Sent as a plain varint rather than zigzag, so a negative res_num such as -1 takes ten
		/// bytes on the wire, and zero is the default and is not written.
		/// </summary>
		[XmlElement("res_num", Order=2), DefaultValue(0), ProtoMember(2, IsRequired=false, Name="res_num", DataFormat=DataFormat.TwosComplement)]
		public int res_num
		{
			get
			{
				return this._res_num;
			}
			set
			{
				this._res_num = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
