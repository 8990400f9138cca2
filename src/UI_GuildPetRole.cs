/*
 * A rule tip panel that sets its title from a client tip text and hides itself on Return.
 */
using UnityEngine;

public class UI_GuildPetRole : UI_RuleTip
{
    [SerializeField]    private UILabel _LabelTitle;
    public void InintTittle() {
        _LabelTitle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildPetRole1"));
    }
    public void Return()
    {
        this.SetActiveEx(false);
    }
     
}
