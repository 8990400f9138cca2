/*
 * Protobuf enum with five members numbered 1 to 5. ProtoEnum ties each name to its wire value, so
 * these numbers have to stay the same. No member equals 0, so default(SceneDetailType) matches
 * none of them.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "SceneDetailType")]
	public enum SceneDetailType
	{
		[ProtoEnum(Name = "SCENEDETAIL_GEN_NORMAL", Value = 1)] SCENEDETAIL_GEN_NORMAL = 1,
		[ProtoEnum(Name = "SCENEDETAIL_GEN_ELITE", Value = 2)] SCENEDETAIL_GEN_ELITE = 2,
		[ProtoEnum(Name = "SCENEDETAIL_GEN_GENERIC", Value = 3)] SCENEDETAIL_GEN_GENERIC = 3,
		[ProtoEnum(Name = "SCENEDETAIL_GEN_AWAKEN", Value = 4)] SCENEDETAIL_GEN_AWAKEN = 4,
		[ProtoEnum(Name = "SCENEDETAIL_GEN_SUREKILL", Value = 5)] SCENEDETAIL_GEN_SUREKILL = 5
	}
}
