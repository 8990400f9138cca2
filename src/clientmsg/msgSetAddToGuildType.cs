using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Sends one limit flag under tag 1, encoded as a 0 or 1 varint.
	/// </summary>
	[ProtoContract(Name = "msgSetAddToGuildType")]
	public class msgSetAddToGuildType : IExtensible
	{
		[ProtoMember(1, Name = "limit", DataFormat = DataFormat.Default)] public bool limit { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
