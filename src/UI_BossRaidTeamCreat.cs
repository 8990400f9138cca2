/*
 * Checks a team name typed into the creation dialog and, if it passes the empty, length,
 * blocked-word and cooldown checks, asks the server to create a boss raid team. Init pre-fills the
 * input and OnCommit runs the checks in order.
 */
using UnityEngine;

public class UI_BossRaidTeamCreat : MonoBehaviour {

    [SerializeField]
    private UIInput m_Input;

    public void Init()
    {
        // The default is the player's name followed by a configured suffix, so the field opens
        // pre-filled.
        m_Input.value = PlayerData.Instance.Name + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRaidTeamCreat1");
    }

    public void OnCommit()
    {
        string teamname = m_Input.value;
        if (string.IsNullOrEmpty(teamname))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRaidTeamCreat2"));
            return;
        }

        if (teamname.Length > 12)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRaidTeamCreat3"));
            return;
        }
        string word = CsharpSingleton<DataLoad>.Instance.MatchWordBlock(teamname);
        if (!StringHelper.IsNullOrBlank(word))
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRaidTeamCreat4") + "[" + teamname + "]");
            return;
        }

        // Elapsed time since the timestamp stored under the player's name, which is written on
        // leaving a team, being kicked or quitting.
        System.TimeSpan DateTimeInbetween = DateTimeHelper.Now - DateTimeHelper.Parse(PlayerPrefs.GetString(PlayerData.Instance.Name));

        // Minutes still to wait: the RaidKickCd rule read as seconds and divided by 60, minus
        // whole minutes elapsed. For example, 600 with 4 minutes elapsed gives 10 - 4 = 6, so the
        // request is blocked and 6 is shown.
        int num = (int)CsharpSingleton<DataLoad>.Instance.GetRaidRuleNum("RaidKickCd") / 60 - (int)DateTimeInbetween.TotalMinutes;

        if (num <= 0)
        {
            NetMsg.Instance.ReqCreatBossRaidTeam(teamname);
        }else
        {
            SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BossRaidTeamCreat5"), num));
        }

        // The dialog closes whether the request was sent or blocked by cooldown. The earlier
        // validation failures return first and leave it open.
        this.SetActiveEx(false);
    }

    public void OnCancel()
    {
        this.SetActiveEx(false);
    }
}
