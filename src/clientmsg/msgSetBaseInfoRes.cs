using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Returns one unsigned head value under tag 1, laid out the same way as msgSetBaseInfo.
	/// </summary>
	[ProtoContract(Name = "msgSetBaseInfoRes")]
	public class msgSetBaseInfoRes : IExtensible
	{
		[ProtoMember(1, Name = "head", DataFormat = DataFormat.TwosComplement)] public uint head { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
