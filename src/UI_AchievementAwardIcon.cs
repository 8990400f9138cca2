/*
 * Renders one row of the award list: the award's drop items in a fixed set of slots, its
 * description, and one of three button states chosen from AchievementData's grade and finished and
 * claimed lists. The claim button sends a request through NetMsg; when AchievementData raises its
 * refresh event for this row's index, the row re-checks its buttons and shows the granted rewards,
 * with hero rewards following after a delay. The look-up button forwards the required achievement
 * id through DelegateChangePage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_AchievementAwardIcon : MonoBehaviour
{
    public delegate void BtnLookUpDown(int id);

    [SerializeField]
    private UISprite m_SpriteBg;
    [SerializeField]
    private List<ItemIcon> m_lstAward;
    [SerializeField]
    private UILabel m_labelDes;
    [SerializeField]
    private GameObject m_BtnAwardGobj;
    [SerializeField]
    private GameObject m_BtnLookUpGobj;
    [SerializeField]
    private GameObject AlreadyAwardGobj;

    /// <summary>
    /// Index of the shown award; used for the claim request, the look-up and to filter refresh
    /// events.
    /// </summary>
    private int _Index;

    public BtnLookUpDown DelegateChangePage;

    private int __testCount = 0;
    private int _testCount { get { return __testCount++; } }
    void OnEnable()
    {
        // Every enabled icon subscribes; RefreshIcon ignores ids other than its own.
        AchievementData.DelegateRefreshAwardInfo += RefreshIcon;
    }
    void OnDisable()
    {
        AchievementData.DelegateRefreshAwardInfo -= RefreshIcon;
    }
    public void Init(AchievementAward data)
    {
        m_SpriteBg.SetSpriteEx("di1");

        // Without item slots the method returns here, so _Index, the description and the buttons
        // are not updated either.
        if (m_lstAward.IsNullOrEmpty())
            return;

        _Index = data.Index;

        // All slots are hidden first so a reused row does not keep items from an earlier award.
        for (int i = 0; i < m_lstAward.Count; i++)
        {
            m_lstAward[i].SetActiveEx(false);
        }

        // Drops beyond the slot count are not shown: with 5 drops and 3 slots, only the first 3
        // appear.
        for (int i = 0; i < data.m_lstAchievementDropAward.Count; i++)
        {
            if (i > m_lstAward.Count - 1)
                break;
            m_lstAward[i].Init(data.m_lstAchievementDropAward[i].Index, data.m_lstAchievementDropAward[i].Num, 0);
            m_lstAward[i].SetActiveEx(true);

        }
        m_labelDes.SetTextEx(data.Text);
        IniTtButton(data);
    }

    /// <summary>
    /// If NeedAchievement is non-zero, the award unlocks once that achievement is in the finished
    /// list and otherwise only the look-up button shows; if it is zero, the grade must reach
    /// NeedGrade, for example grade 12 against NeedGrade 10 unlocks it, and otherwise all three
    /// buttons are hidden.
    /// </summary>
    void IniTtButton(AchievementAward data)
    {
        int grid = CsharpSingleton<AchievementData>.Instance.GetGrade();
        if (data.NeedAchievement != 0)
        {
            if (CsharpSingleton<AchievementData>.Instance.m_lstAchievementAlredyFinish.Contains(data.NeedAchievement))
            {
                SetButton(data.Index);
            }
            else
            {
                m_BtnLookUpGobj.SetActiveEx(true);
                m_BtnAwardGobj.SetActiveEx(false);
                AlreadyAwardGobj.SetActiveEx(false);
            }
        }
        else
        {
            if (grid >= data.NeedGrade)
            {
                SetButton(data.Index);
            }
            else
            {
                m_BtnLookUpGobj.SetActiveEx(false);
                m_BtnAwardGobj.SetActiveEx(false);
                AlreadyAwardGobj.SetActiveEx(false);
            }
        }
    }

    /// <summary>
    /// The unlocked state switches the background from the "di1" set in Init to "di2" and shows
    /// either the claim button or the already-claimed marker, depending on whether the index is in
    /// the claimed list.
    /// </summary>
    void SetButton(int index)
    {
        bool isAlreadyGet = CsharpSingleton<AchievementData>.Instance.m_lstAchievementAwardAlreadyGet.Contains((uint)index);
        m_SpriteBg.SetSpriteEx("di2");
        m_BtnAwardGobj.SetActiveEx(!isAlreadyGet);
        AlreadyAwardGobj.SetActiveEx(isAlreadyGet);
        m_BtnLookUpGobj.SetActiveEx(false);
    }

    public void BtnAward()
    {
        // Only sends the request; the row changes when the refresh event comes back for this
        // index.
        NetMsg.Instance.SendmsgReqGradeShopAward((uint)_Index);
    }

    public void BtnLookUp()
    {
        AchievementAward data = CsharpSingleton<DataLoad>.Instance.GetAchievementAward(_Index);
        // Needs both a required achievement and an assigned delegate, which UI_Achievement sets in
        // InitAwardItem.
        if (data != null && data.NeedAchievement != 0 && DelegateChangePage!=null)
            DelegateChangePage(data.NeedAchievement);

    }
    void RefreshIcon(uint id)
    {
        if (id == _Index)
        {
            AchievementAward data = CsharpSingleton<DataLoad>.Instance.GetAchievementAward((int)id);
            if (data != null)
                IniTtButton(data);

            #region 显示奖励
            // Drops are split: hero items go to a separate list, and all other items go to the
            // reward display.
            List<KeyValuePair<int, int>> _Items = new List<KeyValuePair<int, int>>();
            List<KeyValuePair<int, int>> _Hero = new List<KeyValuePair<int, int>>();
            foreach (AchieventDrop drop in data.m_lstAchievementDropAward)
            {
                ItemData itemdata = CsharpSingleton<DataLoad>.Instance.GetItemData(drop.Index);
                if (itemdata.Kind == ItemType.Hero)
                {
                    _Hero.Add(new KeyValuePair<int, int>(drop.Index, drop.Num));
                    continue;
                }
                _Items.Add(new KeyValuePair<int, int>(drop.Index, drop.Num));



            }
            // Each call takes a resource id and the item list by ref, so it may change _Items
            // before ShowReward receives it.
            int gold = ItemHelper.GetActivityResource(1, ref _Items);
            int crystal = ItemHelper.GetActivityResource(5, ref _Items);
            int honour = ItemHelper.GetActivityResource(3, ref _Items);
            int rongyu = ItemHelper.GetActivityResource(4, ref _Items);
            int diamond = ItemHelper.GetActivityResource(2, ref _Items);

            SceneCommon.Instance.ShowReward(_Items,gold, crystal, honour, rongyu,diamond);

            // Heroes wait 0.2 s per remaining item, for example 4 items give 0.8 s, so they appear
            // after the item rewards.
            if (_Hero.Count > 0) StartCoroutine(ShowHero(_Items.Count * 0.2f, _Hero));
            #endregion
        }
    }
    IEnumerator ShowHero(float time,List<KeyValuePair<int,int>> listHero)
    {
        yield return new WaitForSeconds(time);
        // Each hero item leads to a Job through ComposeTarget; an entry missing either the item or
        // the job is skipped.
        for (int i = 0; i < listHero.Count; i++)
        {
            ItemData item = CsharpSingleton<DataLoad>.Instance.GetItemData(listHero[i].Key);
            if (item == null) continue;
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(item.ComposeTarget);
            if (job == null) continue;
            SceneCommon.Instance.ShowHero(job.Profession);
        }
    }
}
