/*
 * Shows the difficulty levels of one activity chapter. Init loads the chapter's activity ectypes,
 * scrolls to the furthest one the player has cleared, and fills the remaining-entries label,
 * unlock hints, open level slots and star icons. The daily-reset handler recomputes only the label
 * from the stored EctypeList, and a sweep response reruns Init with the stored ChapterID, so Init
 * must have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using System;

using clientmsg;

public class UI_ActivityDifficulty : MonoBehaviour
{
  [SerializeField]
	private UIScrollView m_ScrollView;
	
    [SerializeField]
    List<GameObject> m_Level = new List<GameObject>();
    [SerializeField]
    UILabel m_LabelName;
	[SerializeField]
	UILabel m_LabelTimes;
    [SerializeField]
    List<UILabel> m_UnlockList = new List<UILabel>();

    [SerializeField]
    List<UI_ActivityDifficultyIcon> m_ListActivityDifficultyIcon = new List<UI_ActivityDifficultyIcon>();
    List<Ectype> EctypeList = new List<Ectype>();
      int ChapterID = 0;
    /// <summary>
    /// X offsets for MoveRelative, indexed by the clamped Index from Init: Index 0 and 1 both give
    /// 10, and Index 2 gives -323.
    /// </summary>
    private int[] PosXList = new int[] {10,10, -323, -639, -957, -1274,-1591,-1591,-1591,-1591 };
    /// <summary>
    /// Handlers are added here and removed in OnDisable, so resets and sweeps only reach an active
    /// view.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgClearDayDataNotify += OnMsgDailyReset;
        MessageDispatcher.msgFighterSweepRes += OnMsgFighterSweepRes; 
    }

    void OnDisable()
    {
        MessageDispatcher.msgClearDayDataNotify -= OnMsgDailyReset;
        MessageDispatcher.msgFighterSweepRes -= OnMsgFighterSweepRes; 
    }

    public void Init(int chapterId)
    {
      // Resetting the drag position first keeps MoveRelative below from adding onto the offset
      // left by an earlier Init.
      m_ScrollView.SetDragAmount(0,0, false);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("jiemian"));
        ChapterID = chapterId;
        EctypeList = CsharpSingleton<DataLoad>.Instance.GetEctypeSortFromChapter(ChapterID, new EctypeType[] { EctypeType.Activity });
        // An empty list stops here because EctypeList[0] is read further down.
        if (ListHelper.IsNullOrEmpty(EctypeList))
        {
            return;

        }

        // TotalTimes sums today's passes over every ectype of the chapter, so all difficulties
        // share one entry count. Index ends as the highest list position with a history record,
        // e.g. records at positions 0 and 3 give 3.
        int Index = 0, TotalTimes = 0;
        for (int i = 0; i < EctypeList.Count; i++)
        {
            if (PlayerData.Instance.m_DailyRecord.LevelData.ContainsKey(EctypeList[i].ectypeId))
            {
                TotalTimes += PlayerData.Instance.m_DailyRecord.LevelData[EctypeList[i].ectypeId].PassCount;
            }
            if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(EctypeList[i].ectypeId))
            {
                if (i > Index)
                {
                    Index = i;
                }
            }
        }
        Index = Mathf.Clamp(Index, 0, 7);
        m_ScrollView.MoveRelative(new Vector3(PosXList[Index], 0, 0));
        // The first ectype's EnterLimit is the shared limit. While the double-entry event is
        // valid, the limit is multiplied by its state, with 0 treated as 1: EnterLimit 3, state 2
        // and TotalTimes 1 give 3*2-1 = 5.
        int lastnum = EctypeList[0].EnterLimit - TotalTimes;
        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            lastnum = (int)((float)EctypeList[0].EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) == 0 ? 1 : CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))) - TotalTimes;
        }
		m_LabelTimes.SetTextEx(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty1"), (lastnum)));
        m_LabelName.SetTextEx(EctypeList[0].ChapterName);
		// Hints show only while the player is below that entry's LevelLimit. Labels beyond
		// EctypeList keep their current state.
		for (int i = 0; i < m_UnlockList.Count; i++)
		{
            if (i < EctypeList.Count)
            {
                m_UnlockList[i].SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty2"), new object[] { EctypeList[i].LevelLimit }));
                m_UnlockList[i].SetActiveEx(PlayerData.Instance.Level < EctypeList[i].LevelLimit);
			}
		}
        Chapter chapter = CsharpSingleton<DataLoad>.Instance.GetChapter(chapterId,EctypeType.Activity);
        if (chapter == null)
        {
            return;
        }
        // The first LevelOpen slots are shown, so LevelOpen 3 shows slots 0 to 2. A null chapter
        // returns before this and also skips the star icons.
        for (int i = 0; i < m_Level.Count; i++)
        {
            m_Level[i].SetActiveEx(i <= (chapter.LevelOpen - 1));
        }
        //显示星级

        for (int i = 0; i < m_ListActivityDifficultyIcon.Count; i++)
        {
            // Icons use the opposite test from the unlock hints, so each entry shows either its
            // hint or its stars.
            if (i < EctypeList.Count)
            {
                int starNum = PlayerData.Instance.GetLevelStars(EctypeList[i].ectypeId);
                m_ListActivityDifficultyIcon[i].SetStars(starNum);
                m_ListActivityDifficultyIcon[i].SetActiveEx(PlayerData.Instance.Level >= EctypeList[i].LevelLimit);
            }
        }
    }

    public void OnBtnDifficulty(int level)
    {
        // Guide steps end before any bounds or level check, so tapping a locked level still ends
        // its guide step.
        if (level == 0)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("ActivityEctype", "Level1");
        }
        if (level == 1)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("ActivityEctype", "Level2");
        }
        if (level == 2)
        {
            CsharpSingleton<GuideAgent>.Instance.EndGuide("ActivityEctype", "Level3");
        }


        if (level < 0)
        {
            return;
        }
        if (level >= EctypeList.Count)
        {
            return;
        }

        // Locked levels open nothing. Otherwise the player's stored star count goes with the
        // ectype id into the ectype UI.
        if (PlayerData.Instance.Level < EctypeList[level].LevelLimit)
        {
            return;
        }

        int starNum = PlayerData.Instance.GetLevelStars(EctypeList[level].ectypeId);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Ectype, new EctypeParam(EctypeList[level].ectypeId, starNum, EctypeParam.enumComeFrom.None));
    }

    public void OnBtnClose()
    {
        // A UI_ActivityEctype found in the scene is refreshed before this view hides itself.
        UI_ActivityEctype ectype = FindObjectOfType<UI_ActivityEctype>();
        if (null != ectype)
        {
            ectype.Refresh();
        }
		this.SetActiveEx(false);
    }

    //重置次数

    void OnMsgDailyReset(msgClearDayDataNotify msg)
    {
        // Uses the same remaining-entries formula as Init but skips the scroll and icon work, so
        // the two must be changed together.
        int TotalTimes = 0;
        if (ListHelper.IsNullOrEmpty(EctypeList))
        {
            return;
        }
        for (int i = 0; i < EctypeList.Count; i++)
        {
            if (PlayerData.Instance.m_DailyRecord.LevelData.ContainsKey(EctypeList[i].ectypeId))
            {
                TotalTimes += PlayerData.Instance.m_DailyRecord.LevelData[EctypeList[i].ectypeId].PassCount;
            }
        }
        int lastnum = EctypeList[0].EnterLimit - TotalTimes;
        if (CsharpSingleton<ActivityData>.Instance.ActivityValid(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))
        {
            lastnum = (int)((float)EctypeList[0].EnterLimit * (CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble) == 0 ? 1 : CsharpSingleton<ActivityData>.Instance.ActivityState(clientmsg.EventType.EventType_ActivityEctypeEnterDouble))) - TotalTimes;
        }
        m_LabelTimes.SetTextEx(string.Format(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ActivityDifficulty1"), (lastnum)));
    }

    void OnMsgFighterSweepRes(msgFighterSweepRes msg)
    {
        // Rebuilds the whole view for the stored chapter, including the scroll reset.
        Init(ChapterID);
    }
}
