/*
 * Carries a job type, a name and a camp of type enumCampType. The enum is written as a varint of
 * its integer value, and the name as a UTF-8 string.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgCreatRole")]
	public class msgCreatRole : IExtensible
	{
		[ProtoMember(1, Name = "job_type", DataFormat = DataFormat.TwosComplement)] public uint job_type { get; set; }
		[ProtoMember(2, Name = "name", DataFormat = DataFormat.Default)] public string name { get; set; }
		[ProtoMember(3, Name = "camp", DataFormat = DataFormat.TwosComplement)] public enumCampType camp { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
