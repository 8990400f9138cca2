/*
 * Combines a name, a praise flag, a 64-bit lasttime and a 32-bit charid under tags 1 to 4. The
 * strings are length-prefixed, and the integers go out as unsigned varints.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqPriaseTrample")]
	public class msgReqPriaseTrample : IExtensible
	{
		[ProtoMember(1, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		/// <summary>
		/// A bool is encoded as a varint of 0 or 1.
		/// </summary>
		[ProtoMember(2, Name = "praise", DataFormat = DataFormat.Default)] public bool praise { get; set; }
		[ProtoMember(3, Name = "lasttime", DataFormat = DataFormat.TwosComplement)] public ulong lasttime { get; set; }
		[ProtoMember(4, Name = "charid", DataFormat = DataFormat.TwosComplement)] public uint charid { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
