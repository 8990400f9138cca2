/*
 * Protobuf message that pairs an unsigned subtype with a repeated list of unsigned lstjob values.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "ChallengeRecommendFormation")]
	public class ChallengeRecommendFormation : IExtensible
	{
		[ProtoMember(1, Name = "subtype", DataFormat = DataFormat.TwosComplement)] public uint subtype { get; set; }
		/// <summary>
		/// Get-only, so incoming values are added to the list created here.
		/// </summary>
		[ProtoMember(2, Name = "lstjob", DataFormat = DataFormat.TwosComplement)] public List<uint> lstjob { get; } = new List<uint>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
