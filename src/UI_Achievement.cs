/*
 * Drives the achievement window: it shows the player's grade, fills a looped grid with the
 * achievements of whichever category toggles are on, and swaps to a separate award grid when the
 * award toggle is on. Award icons are wired back to ChangeToggle, so an icon's look-up button can
 * jump to the category of the achievement it requires. While enabled, the window listens to
 * AchievementData's award refresh event to keep the tip object in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Achievement : UIForm
{
    [SerializeField]
    private UILabel m_LabelGrade;
    [SerializeField]
    private UIToggle _ToggleTeam;
    [SerializeField]
    private UIToggle _ToggleResource;
    [SerializeField]
    private UIToggle _ToggleEctype;
    [SerializeField]
    private UIToggle _ToggleTask;
    [SerializeField]
    private UIToggle _ToggleAward;
    [SerializeField]
    private UI_AchievementItemGrid _Grid;
    [SerializeField]
    private GameObject m_ScrollbarGobj;
    [SerializeField]
    private UI_AchievementAwardGrid _AwardGrid;
    [SerializeField]
    private GameObject m_TipGobj;
    [SerializeField]
    private UIScrollView m_ScrollView;

    [SerializeField]
    private UISprite m_SpriteFlag;
    [SerializeField]
    private GameObject m_SpriteButtonAward;

    /// <summary>
    /// Subscribed only while the window is enabled, so a hidden window does not react to award
    /// updates; OnDisable removes the same handler.
    /// </summary>
    void OnEnable()
    {
        AchievementData.DelegateRefreshAwardInfo += RefreshTip;
    }
    void OnDisable()
    {
        AchievementData.DelegateRefreshAwardInfo -= RefreshTip;
    }
    public override void OnShowForm(object exData)
    {
        base.OnShowForm(exData);
        // Puts the award tab back to its idle look (grey flag, normal button scale), because
        // BtnAward whitens and enlarges them.
        m_SpriteFlag.SetColorEx(new Color(0.46275f, 0.46275f, 0.46275f));
        m_SpriteButtonAward.transform.localScale = new Vector3(1, 1, 1);
        m_LabelGrade.SetTextEx(CsharpSingleton<AchievementData>.Instance.GetGrade().ToString());

        // Opening always shows category 1, the list behind the team toggle; if that list is empty,
        // Init is not called and the grid is left as it was.
        if (!CsharpSingleton<AchievementData>.Instance.GetTeamDetial(1).IsNullOrEmpty())
            InitAchievement(CsharpSingleton<AchievementData>.Instance.GetTeamDetial(1));

        // The boolean returned by SetAchievementTip decides whether the tip object is visible.
        m_TipGobj.SetActiveEx(CsharpSingleton<AchievementData>.Instance.SetAchievementTip());
    }
    /// <summary>
    /// The value argument is ignored; all four category toggles are read and their lists joined in
    /// order 1 to 4, so with team and task both on, category 1 entries come first, then category 4.
    /// </summary>
    public void ToggleClick(bool value)
    {
        List<Achievement> _lstData = new List<Achievement>();
        _AwardGrid.SetParentActiveEx(false);
        _Grid.SetParentActiveEx(true);
        m_ScrollbarGobj.SetActiveEx(true);
        // Scrolls back to the start so a new list is not shown at the old scroll position.
        m_ScrollView.SetDragAmount(0, 0, false);
        m_SpriteFlag.SetColorEx(new Color(0.46275f, 0.46275f, 0.46275f));
        m_SpriteButtonAward.transform.localScale = new Vector3(1, 1, 1);
        if (_ToggleTeam.value)
        {
            _lstData.AddRange(CsharpSingleton<AchievementData>.Instance.GetTeamDetial(1));
        }
        if (_ToggleResource.value)
        {
            _lstData.AddRange(CsharpSingleton<AchievementData>.Instance.GetTeamDetial(2));
        }
        if (_ToggleEctype.value)
        {
            _lstData.AddRange(CsharpSingleton<AchievementData>.Instance.GetTeamDetial(3));
        }
        if (_ToggleTask.value)
        {
            _lstData.AddRange(CsharpSingleton<AchievementData>.Instance.GetTeamDetial(4));
        }
        // With no category toggle on, or only empty lists, Init is skipped and the grid keeps its
        // previous contents.
        if (!_lstData.IsNullOrEmpty())
            InitAchievement(_lstData);
    }

    void InitAchievement(List<Achievement> data)
    {
        if (data.IsNullOrEmpty())
            return;

        // InitItem is handed to the grid as the per-cell fill callback.
        _Grid.Init(data, InitItem);
    }
    /// <summary>
    /// Called for each cell; a null entry leaves that cell untouched.
    /// </summary>
    void InitItem(UI_AchievementIcon icon, Achievement data)
    {
        if (data == null)
            return;

        icon.Init(data);
    }
    /// <summary>
    /// Acts only when the award toggle is on; switching back to a category is done by ToggleClick.
    /// </summary>
    public void BtnAward(bool value)
    {
        if (_ToggleAward.value)
        {
            m_SpriteFlag.SetColorEx(new Color(1, 1, 1));
            m_SpriteButtonAward.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
            _AwardGrid.SetParentActiveEx(true);
            _Grid.SetParentActiveEx(false);
            m_ScrollbarGobj.SetActiveEx(false);
            InitAward();
        }
    }
    void InitAward()
    {
        List<AchievementAward> data = new List<AchievementAward>();
        // Takes every award from the loaded table, in dictionary enumeration order.
        data.AddRange(CsharpSingleton<DataLoad>.Instance.m_dicAchievementAward.Values);
        if (data.IsNullOrEmpty())
            return;

        _AwardGrid.Init(data, InitAwardItem);
    }

    void InitAwardItem(UI_AchievementAwardIcon icon, AchievementAward data)
    {
        if (data == null)
            return;

        icon.Init(data);
        // Lets the icon's look-up button switch this window's category.
        icon.DelegateChangePage = ChangeToggle;
    }

    /// <summary>
    /// The id is an award's NeedAchievement; the achievement's Team picks the toggle to turn on,
    /// for example Team 3 turns on the ectype toggle, and any other Team value changes nothing.
    /// </summary>
    void ChangeToggle(int id)
    {
        Achievement data = CsharpSingleton<DataLoad>.Instance.GetAchievent(id);
        if (data == null)
            return;
        switch (data.Team)
        {
            case 1:
                _ToggleTeam.value = true;
                break;
            case 2:
                _ToggleResource.value = true;
                break;
            case 3:
                _ToggleEctype.value = true;
                break;
            case 4:
                _ToggleTask.value = true;
                break;
        }
    }

    public void BtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
    
    /// <summary>
    /// The id is ignored; any award refresh re-evaluates the tip.
    /// </summary>
    void RefreshTip(uint id)
    {
        m_TipGobj.SetActiveEx(CsharpSingleton<AchievementData>.Instance.SetAchievementTip());
    }
}
