/*
 * Carries an id, an itemid, a strid, a master flag and an unsigned uplv under tags 1 to 5. The tag
 * numbers run in declaration order, and every integer is an unsigned varint.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqStrRelic")]
	public class msgReqStrRelic : IExtensible
	{
		[ProtoMember(1, Name = "id", DataFormat = DataFormat.TwosComplement)] public uint id { get; set; }
		[ProtoMember(2, Name = "itemid", DataFormat = DataFormat.TwosComplement)] public uint itemid { get; set; }
		[ProtoMember(3, Name = "strid", DataFormat = DataFormat.TwosComplement)] public uint strid { get; set; }
		[ProtoMember(4, Name = "master", DataFormat = DataFormat.Default)] public bool master { get; set; }
		/// <summary>
		/// uplv has tag 5, so peers that know only tags 1 to 4 can still keep it as an unknown
		/// field in their extension store.
		/// </summary>
		[ProtoMember(5, Name = "uplv", DataFormat = DataFormat.TwosComplement)] public uint uplv { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
