using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	/// <summary>
	/// Holds repeated TowerUserData messages under tag 1 in a getter-only list. The list is never
	/// null, and deserialization appends to it.
	/// </summary>
	[ProtoContract(Name = "msgTowerUserDataRes")]
	public class msgTowerUserDataRes : IExtensible
	{
		[ProtoMember(1, Name = "tower_user_data", DataFormat = DataFormat.Default)] public List<TowerUserData> tower_user_data { get; } = new List<TowerUserData>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
