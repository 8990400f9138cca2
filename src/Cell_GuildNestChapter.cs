/*
 * Shows one chapter of the guild boss area. Init sets the lock, three boss-cleared flags and a
 * first timer visibility, SetBossHead fills the name and three boss icons, and OnEnable replays
 * the entry tweens. Every tenth frame, Update decides the timer label again from scratch: it shows
 * a countdown only for the chapter that holds the current guild boss during an open time window,
 * so it overrides what Init set.
 */
using UnityEngine;

public class Cell_GuildNestChapter : MonoBehaviour {
    /// <summary>
    /// Compared with the chapter of the guild boss's current ectype to decide which cell shows the
    /// countdown.
    /// </summary>
    public int ChapterID;
    [SerializeField]
    UILabel m_LabelName;
    [SerializeField]
    GameObject m_Lock;
    [SerializeField]
    GameObject m_FinishFlg1;
    [SerializeField]
    GameObject m_FinishFlg2;
    [SerializeField]
    GameObject m_FinishFlg3;
    [SerializeField]
    UITexture m_Boss1;
    [SerializeField]
    UITexture m_Boss2;
    [SerializeField]
    UITexture m_Boss3;
    [SerializeField]
    TweenPosition m_BossPos;
    [SerializeField]
    TweenScale m_BGS;
    [SerializeField]
    UILabel m_LabelTime;

    void OnEnable()
    {
        // Resetting before playing restarts both tweens from their beginning each time the cell is
        // enabled, not only the first time.
        m_BGS.ResetToBeginning();
        m_BGS.PlayForward();
        m_BossPos.ResetToBeginning();
        m_BossPos.PlayForward();
    }

    void Update()
    {
        if (Time.frameCount % 10 == 0)
        {
            // The label is hidden first, so each early return below leaves it off.
            m_LabelTime.SetActiveEx(false);
            Ectype ectype = DataLoad.Instance.GetEctype((int)GuildData.Instance.Boss.ectype_id);
            if (ectype == null)
            {
                return;
            }
            if (ectype.ChapterID != ChapterID)
            {
                return;
            }

            if (PlayerData.Instance.Level < DataLoad.Instance.enumValue("GuildUnlock"))
            { return; }
            
            System.TimeSpan t = DateTimeHelper.Now.TimeOfDay;
            // The comparisons are strict, so the exact start and end instants show no timer. For
            // example, a window ending at 13:00:00 shows 00:25:50 when the time is 12:34:10.
            if (t > GlobalValue.LuanchGuildBossStart && t < GlobalValue.LuanchGuildBossEnd)
            {
                System.TimeSpan t1 = GlobalValue.LuanchGuildBossEnd - t;
                m_LabelTime.SetActiveEx(true);
                m_LabelTime.SetTextEx("{0:D2}:{1:D2}:{2:D2}".FormatEx(t1.Hours, t1.Minutes, t1.Seconds));
            }
            else if (t > GlobalValue.DinnerGuildBossStart && t < GlobalValue.DinnerGuildBossEnd)
            {
                System.TimeSpan t1 = GlobalValue.DinnerGuildBossEnd - t;
                m_LabelTime.SetActiveEx(true);
                m_LabelTime.SetTextEx("{0:D2}:{1:D2}:{2:D2}".FormatEx(t1.Hours, t1.Minutes, t1.Seconds));
            }
        }
    }
    public void Init(bool enable, bool boss1, bool boss2, bool boss3)
    {
        if (enable)
        {
            m_Lock.SetActiveEx(false);
        }
        else
        {
            m_Lock.SetActiveEx(true);
        }

        m_FinishFlg1.SetActiveEx(boss1);
        m_FinishFlg2.SetActiveEx(boss2);
        m_FinishFlg3.SetActiveEx(boss3);

        // The label is shown only if the guild level reaches RaidLevel and a boss ectype is set.
        // Update may still hide it within ten frames.
        if (GuildData.Instance.GuildLevel < DataLoad.Instance.GetRaidRuleNum("RaidLevel") || GuildData.Instance.Boss.ectype_id == 0)
        {
            m_LabelTime.SetActiveEx(false);
        }
        else
        {
            m_LabelTime.SetActiveEx(true);
        }
    }
    public void SetBossHead(string name, string boss1, string boss2, string boss3)
    {
        m_LabelName.SetTextEx(name);
        m_Boss1.SetTextureEx(PSLoadPrefab.Instance.GetIcon(boss1),false);
        m_Boss2.SetTextureEx(PSLoadPrefab.Instance.GetIcon(boss2), false);
        m_Boss3.SetTextureEx(PSLoadPrefab.Instance.GetIcon(boss3), false);
    }
}
