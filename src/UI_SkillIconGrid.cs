/*
 * A loop grid bound to SkillIcon cells with int skill ids.
 */
using UnityEngine;

public class UI_SkillIconGrid : UI_LoopGrid<SkillIcon,int>
{
}
