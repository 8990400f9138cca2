/*
 * Carries one EReason value under field 1, encoded as a varint of the enum's integer value.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgCloseUser")]
	public class msgCloseUser : IExtensible
	{
		[ProtoMember(1, Name = "eReason", DataFormat = DataFormat.TwosComplement)] public EReason eReason { get; set; }
		/// <summary>
		/// EReason names only value 1, so a new msgCloseUser starts with eReason equal to 0, which
		/// matches no member.
		/// </summary>
		[ProtoContract(Name = "EReason")]
		public enum EReason
		{
			[ProtoEnum(Name = "eReason_repeat", Value = 1)] eReason_repeat = 1
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
