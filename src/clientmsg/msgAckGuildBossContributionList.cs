/*
 * Carries a repeated list of SingleGuildBossContributionForShow messages. The list is get-only and
 * created up front, so reading appends to it and an empty reply leaves it empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgAckGuildBossContributionList")]
	public class msgAckGuildBossContributionList : IExtensible
	{
		[ProtoMember(1, Name = "guild_boss_contribution_for_show", DataFormat = DataFormat.Default)] public List<SingleGuildBossContributionForShow> guild_boss_contribution_for_show { get; } = new List<SingleGuildBossContributionForShow>();
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
