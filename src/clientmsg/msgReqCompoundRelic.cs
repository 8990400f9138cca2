/*
 * Bundles a list of grid ids with an id, an itemid and a master flag under tags 1 to 4. The gridid
 * list has a setter and starts empty, and no packing is requested for it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqCompoundRelic")]
	public class msgReqCompoundRelic : IExtensible
	{
		/// <summary>
		/// Each grid id is written as its own tag-1 varint. For example, entries 3 and 7 produce
		/// two separate tag-1 fields, in that order.
		/// </summary>
		[ProtoMember(1, Name = "gridid", DataFormat = DataFormat.TwosComplement)] public List<uint> gridid { get; set; } = new List<uint>();
		[ProtoMember(2, Name = "id", DataFormat = DataFormat.TwosComplement)] public uint id { get; set; }
		[ProtoMember(3, Name = "itemid", DataFormat = DataFormat.TwosComplement)] public uint itemid { get; set; }
		[ProtoMember(4, Name = "master", DataFormat = DataFormat.Default)] public bool master { get; set; }
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
