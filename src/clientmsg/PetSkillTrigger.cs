/*
 * Protobuf message that carries an unsigned pet_index, an unsigned value1 and a repeated list of
 * ItemInfo under tag 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "PetSkillTrigger")]
	public class PetSkillTrigger : IExtensible
	{
		[ProtoMember(1, Name = "pet_index", DataFormat = DataFormat.TwosComplement)] public uint pet_index { get; set; }
		[ProtoMember(2, Name = "value1", DataFormat = DataFormat.TwosComplement)] public uint value1 { get; set; }
		/// <summary>
		/// Get-only and created empty, so entries are appended on deserialization.
		/// </summary>
		[ProtoMember(3, Name = "itemInfo", DataFormat = DataFormat.Default)] public List<ItemInfo> itemInfo { get; } = new List<ItemInfo>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
