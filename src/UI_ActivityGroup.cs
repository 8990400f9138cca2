/*
 * Drives one group toggle that gathers the activities of a given type: it labels itself with their
 * type name, shows an award badge when any activity in the group can be claimed, and on selection
 * fills a shared UI_ActivityGrid with the group's cells. Init stores the type and grid that all
 * later calls read, so it must run first. Selection also hands the first activity's time text and
 * data to whoever set the three delegates. Each grid cell gets CanShowAwardMark as its refresh
 * callback, so cells can make the group recompute its badge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ActivityGroup : MonoBehaviour
{
    /// <summary>
    /// Receives the formatted start and end time of the group's first activity.
    /// </summary>
    public delegate void voidHandeler(string time);
    public voidHandeler DelegateSetActivtyTime;

    public delegate void DelegateShowTittle();
    public DelegateShowTittle delegateShowTittle;

    /// <summary>
    /// Receives the first activity of the group so a listener can show its title and description.
    /// </summary>
    public delegate void DelegateShowDes(Activity activity);

    public DelegateShowDes delegateShowTittleAndDes;

    [SerializeField]
    private UILabel _LabelToggle;
    [SerializeField]
    private UIToggle _Toggle;
    [SerializeField]
    private GameObject m_AwardMark;

    private int _ActivityType;
    private UI_ActivityGrid _ActivityGrid;

    public bool AwardMark
    {
        get
        {
            return m_AwardMark.activeSelf;
        }
    }

    /// <summary>
    /// A null grid returns before the label is cleared. The type and grid are stored only once the
    /// group lookup succeeds.
    /// </summary>
    public void Init(int type, UI_ActivityGrid ActivityGrid)
    {
        if (null == ActivityGrid)
        {
            return;
        }

        _LabelToggle.SetTextEx(string.Empty);
        DataActivityGroup group = CsharpSingleton<ActivityData>.Instance.GetActivityGroupFromType(type);
        if (group == null)
        {
            return;
        }
        _ActivityType = type;
        _ActivityGrid = ActivityGrid;
        if (group.DicActivityCells == null)
        {
            return;
        }
        if (group.DicActivityCells.Count <= 0)
        {
            return;
        }
        // Each pass overwrites the label, so the last activity's type name remains; a missing
        // activity returns at once and skips the badge check.
        foreach (var cell in group.DicActivityCells)
        {
            Activity activity = CsharpSingleton<DataLoad>.Instance.GetActivity(cell.Value.Id);
            if (activity == null)
            {
                return;
            }
            _LabelToggle.SetTextEx(activity.m_TypeName);
        }
        CanShowAwardMark();
    }

    /// <summary>
    /// Clears the badge, then turns it on if any activity meets group.CheckValue &gt;=
    /// ReachCondition and is not yet awarded; e.g. CheckValue 30 against ReachCondition 20 with
    /// IsAward false shows it. A missing activity stops the scan, keeping any badge already set.
    /// </summary>
    private void CanShowAwardMark()
    {
        m_AwardMark.SetActiveEx(false);
        DataActivityGroup group = CsharpSingleton<ActivityData>.Instance.GetActivityGroupFromType(_ActivityType);
        if (group == null)
        {
            return;
        }
        if (group.DicActivityCells.Count <= 0)
        {
            return;
        }
        foreach (var cell in group.DicActivityCells)
        {
            Activity activity = CsharpSingleton<DataLoad>.Instance.GetActivity(cell.Value.Id);
            if (activity == null)
            {
                return;
            }
            _LabelToggle.SetTextEx(activity.m_TypeName);
            if (group.CheckValue >= activity.ReachCondition && !cell.Value.IsAward)
            {
                m_AwardMark.SetActiveEx(true);
            }
        }
    }


    public void SetToggleStart(bool value)
    {
        if (null != _Toggle)
        {
            _Toggle.startsActive = value;
        }
    }

    /// <summary>
    /// The label and time are sent before the grid is filled; deselection does nothing.
    /// </summary>
    public void OnToggle(bool value)
    {
        if (value)
        {
            SetActivityLabel();
            InitActivityCells();
        }
    }

    private void InitActivityCells()
    {
        DataActivityGroup group = CsharpSingleton<ActivityData>.Instance.GetActivityGroupFromType(_ActivityType);
        if (group == null)
        {
            return;
        }
        List<int> lst = new List<int>();
        // An empty group returns before the grid is activated, leaving the grid as it was.
        if (group.DicActivityCells.Count == 0)
        {
            return;
        }
        // Dictionary keys, in enumeration order, become the grid's int data.
        foreach (var cell in group.DicActivityCells)
        {
            lst.Add(cell.Key);
        }

        _ActivityGrid.SetActiveEx(true);
        _ActivityGrid.Init(lst, OnItemInit);
    }

    /// <summary>
    /// Uses only the first activity in the group: the break after the delegates ends the loop after
    /// one pass.
    /// </summary>
    private void SetActivityLabel()
    {
        DataActivityGroup group = CsharpSingleton<ActivityData>.Instance.GetActivityGroupFromType(_ActivityType);
        if (group == null)
        {
            return;
        }
        if (group.DicActivityCells == null)
        {
            return;
        }
        if (group.DicActivityCells.Count <= 0)
        {
            return;
        }

        foreach (var cell in group.DicActivityCells)
        {
            Activity activity = CsharpSingleton<DataLoad>.Instance.GetActivity(cell.Value.Id);
            if (activity == null)
            {
                return;
            }
            _LabelToggle.SetTextEx(activity.m_TypeName);

            DateTime star = DateTimeHelper.Parse(activity.StartTime);
            DateTime end = DateTimeHelper.Parse(activity.EndTime);
            // Each date part is wrapped in NGUI colour markup without zero padding, so minute 5
            // shows as 5, unlike UI_ActivityShowPage.
            string time = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Activity2"),
                "[00ff4e]" + star.Month + "[-]",
                "[00ff4e]" + star.Day + "[-]",
                "[00ff4e]" + star.Hour + "[-]",
                "[00ff4e]" + star.Minute + "[-]",
                "[00ff4e]" + end.Month + "[-]",
                "[00ff4e]" + end.Day + "[-]",
                "[00ff4e]" + end.Hour + "[-]",
                "[00ff4e]"+ end.Minute +"[-]");
            if (DelegateSetActivtyTime != null)
            {
                DelegateSetActivtyTime(time);
            }
            if (delegateShowTittle != null)
            {
                delegateShowTittle();
            }
            if (delegateShowTittleAndDes != null)
            {
                delegateShowTittleAndDes(activity);
            }
            break;
        }
    }

    private void OnItemInit(UI_ActivityCell cell, int index)
    {
        if (null == cell)
        {
            return;
        }

        // The int given here is looked up as an activity ID, and a cell whose activity is missing
        // is left uninitialised.
        Activity activity = CsharpSingleton<DataLoad>.Instance.GetActivity(index);
        if (activity == null)
        {
            return;
        }
        cell.Init(_ActivityType, index);

        // Lets the cell ask this group to recompute its badge.
        cell.RefreshAwardMark =  CanShowAwardMark;
    }
}
