/*
 * Protobuf wrapper for a repeated list of SingleNewActivity entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "NewActivityInfo")]
	public class NewActivityInfo : IExtensible
	{
		/// <summary>
		/// Get-only, so deserialization fills the list created here in place.
		/// </summary>
		[ProtoMember(1, Name = "lstsingle", DataFormat = DataFormat.Default)] public List<SingleNewActivity> lstsingle { get; } = new List<SingleNewActivity>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
