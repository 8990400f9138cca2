/*
 * True only for a role that is non-null, active in the hierarchy, not dead and not fleeing.
 */
using UnityEngine;

public static class PSBattleRoleExtensions
{
	public static bool Valid(this PSBattleRole role)
	{
		return (null != role && role.gameObject.activeInHierarchy && role.state != PSBattleRole.State.Death && !role.isDie && !role.isFlee);
	}
}
