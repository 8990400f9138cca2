/*
 * Declares no fields, so it encodes to an empty protobuf body and keeps only extension storage for
 * unknown fields.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameDeductNest"), ProtoContract(Name="msgToGameDeductNest")]
	public class msgToGameDeductNest : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
