/*
 * Fills one achievement row from an Achievement record: icon, quality frame, name, description,
 * award number, a progress bar with a "current/target" label, and the finished look. Init is the
 * entry point. It first sets the unfinished look, then checks the index against AchievementData's
 * finished list to choose the award value. It then calls SetScrollbar, which branches on the
 * achievement Type and reads progress from PlayerData, PetData, FarmData or DataLoad, and last it
 * applies the finished sprite and mark. The index saved in Init is read later by BtnThisObj, so
 * Init must run before the row can react to clicks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_AchievementIcon : MonoBehaviour
{
    /// <summary>
    /// background icon
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteBg;
    /// <summary>
    /// pic icon
    /// </summary>
    [SerializeField]
    private UITexture m_TextureIcon;
    /// <summary>
    /// 滚动条
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteScrollbar;    
    /// <summary>
    /// 成就名字
    /// </summary>
    [SerializeField]
    private UILabel m_LabelAchievementName;
    /// <summary>
    /// 成就描述
    /// </summary>
    [SerializeField]
    private UILabel m_LabelAchievementDes;
    /// <summary>
    /// 成就奖励图片
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteAward;
    /// <summary>
    /// 成就奖励数值
    /// </summary>
    [SerializeField]
    private UILabel m_LabelAward;

    /// <summary>
    /// Progress text under the bar: either "Max" or an NGUI colour-tagged "current/target" pair
    /// written by SetScrollbar.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelScrollbar;

    /// <summary>
    /// 成就底图
    /// </summary>
    [SerializeField]
    private UISprite m_SpriteDI;

    /// <summary>
    /// 点击提示物体
    /// </summary>
    [SerializeField]
    GameObject m_TipObj;
    /// <summary>
    /// 成就完成标记
    /// </summary>
    [SerializeField]
    GameObject m_FinishMark;


    /// <summary>
    /// Index of the achievement last passed to Init; BtnThisObj uses it to look the row up in the
    /// finished list.
    /// </summary>
    private int _Index;

    /// <summary>
    /// Frame sprite names chosen by SetQuality, indexed by quality minus one, so valid qualities
    /// are 1 to 3.
    /// </summary>
    private static string[] qualityImage = new string[] { "kuanglv", "kuanglan", "kuangzhi" }; 
    #region interface
    /// <summary>
    /// Steps run in a fixed order: defaults first, then award and progress, then the finished
    /// overrides, so a second Init call on the same object doesn't keep a previous finished look.
    /// </summary>
    public void Init(Achievement data)
    {
        m_TextureIcon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(data.IconName));
        m_SpriteDI.SetSpriteEx("di");
        m_FinishMark.SetActiveEx(false);
        m_TipObj.SetActiveEx(false);
        _Index = data.Index;
        SetQuality(data.Quality);
        m_LabelAchievementName.SetTextEx(data.Name);
        m_LabelAchievementDes.SetTextEx(data.Des);
      
        // A finished achievement shows the sum of Grade over its chain up to and including itself,
        // not just its own Grade.
        if (AchievementData.Instance.m_lstAchievementAlredyFinish.Contains(data.Index))
        {//已经完成的成就
            int award = 0;
            // A local dictionary is filled so the team data is read without looking it up again
            // for each key below.
            Dictionary<int, List<Achievement>> dicAchievement = new Dictionary<int, List<Achievement>>();
            if (DataLoad.Instance.m_dicAchievementTeam.ContainsKey(data.Team))
            {
                // Filled only when the team key exists; for a missing team the dictionary stays
                // empty and the award shown is 0.
                dicAchievement.AddRangEx(DataLoad.Instance.GetAchieventTeam(data.Team));
            }
            
            // The summing runs only when the team dictionary has a key equal to data.NextIndex;
            // otherwise the row shows 0.
            if (dicAchievement.ContainsKey(data.NextIndex))
            {
                foreach (KeyValuePair<int,List<Achievement>> pair in dicAchievement)
                {
                    // Reset for each list, so after the loop award is either the sum from the list
                    // holding data or 0 when no list holds it.
                    award = 0;
                    if (pair.Value.Contains(data))
                    {   
                        // Position is found with Contains/IndexOf, so data must match an entry by
                        // Equals. Example: a list whose Grades are 5, 10 and 20, with data third,
                        // gives index 2 and award 35.
                        int index = pair.Value.IndexOf(data);
                        for (int i = 0; i <= index; i++)
                        {
                            award += pair.Value[i].Grade;
                        }
                        // The first list that contains data decides the award; later lists are not
                        // checked.
                        break;
                    }
                }
            }
            m_LabelAward.SetTextEx(award.ToString());
        }
        else
        {//未完成的成就
            // Not finished yet: only this achievement's own Grade is shown as the reward.
            m_LabelAward.SetTextEx(data.Grade.ToString());
        }
        // The same finished check is passed in so that every SetScrollbar branch can pick "Max" or
        // live progress.
        SetScrollbar(data,AchievementData.Instance.m_lstAchievementAlredyFinish.Contains(data.Index));

        // Applied after SetScrollbar so these finished visuals overwrite the defaults set at the
        // top of Init.
        if (AchievementData.Instance.m_lstAchievementAlredyFinish.Contains(data.Index))
        {
            m_SpriteDI.SetSpriteEx("di-wc");
            m_FinishMark.SetActiveEx(true);
        }        
    }

    /// <summary>
    /// Maps quality to a frame; for example 2 gives qualityImage[1], while 0, negative values or 4
    /// and above fall back to qualityImage[0].
    /// </summary>
    void SetQuality(int quality)
    {
        if (quality <= qualityImage.Length && quality > 0)
        {
            m_SpriteBg.SetSpriteEx(qualityImage[quality-1], true);
        }
        else
        {
            m_SpriteBg.SetSpriteEx(qualityImage[0], true);
        }

    }


    /// <summary>
    /// Every progress ratio passes through here, so overshoot is capped. For example, level 30
    /// against a target of 20 gives 1.5 and a full bar, and a positive value divided by a zero
    /// target (+Infinity) also shows full.
    /// </summary>
    void SetExpBar(float value)
    {
        m_SpriteScrollbar.fillAmount = Mathf.Clamp01(value);
    }


    /// <summary>
    /// Branches on achievement.Type. A finished achievement shows "Max" with a full bar; otherwise
    /// it shows current against target and their ratio. Most branches take the target from the
    /// Index of the first request entry. PASSCOPY, ITEMSTARS, ITEMNUM and ACCOUNTLEVLS instead sum
    /// Num over all request entries. Types not listed show 0/1.
    /// </summary>
    void SetScrollbar(Achievement achievement,bool finish)
    {
        if (achievement.Type == (int)AchievementCondition.LEVEL)
        {//主角等级
            if (!finish)
            {
                // The target level is the Index of the first request entry; the list must have at
                // least one entry.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.Level + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index+ "[-]");
                // Casting to float avoids integer division: level 15 with target 20 gives 0.75
                // rather than 0.
                float Percent = (float)PlayerData.Instance.Level / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(Percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.PASSCOPY)
        {//通过关卡
            // Each request entry names a level key (Index) and a pass count (Num). Passes are
            // summed without a cap per level, so a target of 3 and 2 with 1 and 5 passes shows 6/5
            // and a full bar.
            float passCopyNum = 0;//以通关关卡数
            float allCopyNum = 0;//总共关卡数
            foreach (AchieventDrop copy in achievement.m_lstAchievementRequest)
            {
                if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(copy.Index))
                {
                    passCopyNum = passCopyNum + PlayerData.Instance.m_HistoryRecord.LevelData[copy.Index].PassCount;
                }
                allCopyNum = allCopyNum + copy.Num;
            }
            if (!finish)
            {

                m_LabelScrollbar.SetTextEx("[ff0000]" + passCopyNum + "[-]/[4eff00]" + allCopyNum + "[-]");
                SetExpBar(passCopyNum / allCopyNum);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.ITEMSTARS)
        {//装备星级

            if (!finish)
            {
                float equipStarCount = 0;
                float allCount = 0;
                foreach (Dictionary<int, CFormation> pair in PlayerData.Instance.m_ArrayList.Values)
                {
                    foreach (CFormation formation in pair.Values)
                    {
                        equipStarCount = 0;
                        allCount = 0;
                        // Request entries are checked in order, each needing Num equipped items
                        // with Quality of at least Index. The first entry that isn't met stops the
                        // loop. Example: qualities 3, 3, 1 with requests (2, 2) then (3, 3) give
                        // 2/2, then 2/3, so 4/5 in total.
                        foreach (AchieventDrop achievementRequest in achievement.m_lstAchievementRequest)
                        {
                            int n = 0;
                            // Copies the formation's equipped item indices; indices that don't
                            // resolve to an item are skipped and don't count.
                            List<int> lst = new List<int>();
                            lst.AddRange(formation.PartEquip.Values);
                            for (int i = 0; i < lst.Count; i++)
                            {
                                CItem equip = PlayerData.Instance.GetItemFromIndex(lst[i]);
                                if (equip == null) continue;
                                if ((int)equip.Quality >= achievementRequest.Index)
                                {
                                    n++;
                                }
                            }
                            equipStarCount = equipStarCount + n;
                            allCount = allCount + achievementRequest.Num;
                            if (n < achievementRequest.Num)
                            {
                                break;
                            }
                        }
                    }
                }
                // With no formations or no request entries, allCount stays 0, and the label and
                // bar are left as they were before this call.
                if (allCount > 0)
                {
                    m_LabelScrollbar.SetTextEx("[ff0000]" + equipStarCount + "[-]/[4eff00]" + allCount + "[-]");
                    SetExpBar(equipStarCount / allCount);
                }
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.ITEMSTRENGTH)
        {//最高强化
            if (!finish)
            {
                float maxStrengLv = 0;
                // Candidates are every Equip-type item plus each item equipped in a formation. An
                // item may appear twice, which can't change the maximum.
                List<CItem> list = new List<CItem>(PlayerData.Instance.GetItemListFromType(
                     ItemType.Equip).Values);
                foreach (KeyValuePair<int, Dictionary<int, CFormation>> pair in PlayerData.Instance.m_ArrayList)
                {
                    foreach (CFormation data in pair.Value.Values)
                    {
                        foreach (int itemIndex in data.PartEquip.Values)
                        {
                            CItem item = PlayerData.Instance.GetItemFromIndex(itemIndex);
                            if (item == null) continue;
                            list.Add(item);
                        }
                    }
                }

                if (list.Count != 0)
                {
                    // Sorts in descending order of strength level, so list[0] holds the highest;
                    // an empty list leaves the value at 0. Example: levels 4, 9, 2 give 9.
                    list.Sort((a, b) => { return (int)b.StrengthLv - (int)a.StrengthLv; });
                    maxStrengLv = (int)list[0].StrengthLv;
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + maxStrengLv + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                SetExpBar(maxStrengLv / achievement.m_lstAchievementRequest[0].Index);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.ITEMENCHANT)
        {//最高附魔
            if (!finish)
            {
                float maxEnchantLv = 0;
                // Same candidate list as the strengthen branch, but ranked by enchant level.
                List<CItem> list = new List<CItem>(PlayerData.Instance.GetItemListFromType(
                     ItemType.Equip).Values);
                foreach (KeyValuePair<int, Dictionary<int, CFormation>> pair in PlayerData.Instance.m_ArrayList)
                {
                    foreach (CFormation data in pair.Value.Values)
                    {
                        foreach (int itemIndex in data.PartEquip.Values)
                        {
                            CItem item = PlayerData.Instance.GetItemFromIndex(itemIndex);
                            if (item == null) continue;
                            list.Add(item);
                        }
                    }
                }

                if (list.Count != 0)
                {
                    // Sorts in descending order of enchant level so list[0] is the maximum.
                    list.Sort((a, b) => { return (int)b.EnchantLv - (int)a.EnchantLv; });
                    maxEnchantLv = (int)list[0].EnchantLv;
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + maxEnchantLv + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                SetExpBar(maxEnchantLv / achievement.m_lstAchievementRequest[0].Index);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.COMBINENUM)
        {//合成数量
            if (!finish)
            {
                // Current value is the lifetime compose count from the history record, against the
                // first request's Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.ComposeNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float value = (float)PlayerData.Instance.m_HistoryRecord.ComposeNum / (float)achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(value);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.ITEMNUM)
        {//收集物品
            // Computed before the finished check: it sums ItemNum of each requested item ID that
            // the player holds (missing items add 0) against the summed Num.
            float itemCount = 0;
            float totalcount = 0;
            foreach (AchieventDrop items in achievement.m_lstAchievementRequest)
            {
                CItem item = PlayerData.Instance.GetItemFromID(items.Index);
                if (item != null)
                {
                    itemCount = itemCount + (int)item.ItemNum;
                }
                totalcount = totalcount + items.Num;
            }
            if (!finish)
            {
                m_LabelScrollbar.SetTextEx("[ff0000]" + itemCount + "[-]/[4eff00]" + totalcount + "[-]");
                SetExpBar(itemCount / totalcount);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.PROFESSION)
        {//解锁职业业
            float professionLockCount = 0;
            // Each hero's Type key is given a new list, so the dictionary ends with one entry per
            // distinct Type. Heroes of types 1, 1 and 2 give a count of 2.
            Dictionary<int, List<CHero>> dicMaster = new Dictionary<int, List<CHero>>();
            foreach (CHero hero in PlayerData.Instance.MasterList.Values)
            {
                List<CHero> requestList = new List<CHero>();
                dicMaster[hero.Type] = requestList;
                dicMaster[hero.Type].Add(hero);
            }
            professionLockCount = dicMaster.Count;
            AchieventDrop achdrop = achievement.m_lstAchievementRequest[0];
            float requestCount = achdrop.Index;
            if (!finish)
            {
                m_LabelScrollbar.SetTextEx("[ff0000]" + professionLockCount + "[-]/[4eff00]" + requestCount + "[-]");
                SetExpBar(professionLockCount / requestCount);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.COIN)
        {//金币总量
            if (!finish)
            {
                // Uses the current Money balance, not the accumulated total used by TOTALGOLD.
                float value = (float)PlayerData.Instance.Money / achievement.m_lstAchievementRequest[0].Index;

                SetExpBar(value);
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.Money + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
            }
            else
            {
                SetExpBar(1);
                m_LabelScrollbar.SetTextEx("Max");    
            }
           
        }
        else if (achievement.Type == (int)AchievementCondition.CRYSTAL)
        {//钻石总量

            float crystallItemCount = 0;
            float crystallrequest = 0;
            // Count is the ItemNum of the item with ID 20, or 0 when the player doesn't hold it.
            CItem item = PlayerData.Instance.GetItemFromID(20);//表示钻石是否获得
            if (item != null)
            {
                crystallItemCount = (int)item.ItemNum;
            }
            AchieventDrop achdrop = achievement.m_lstAchievementRequest[0];
            crystallrequest = achdrop.Index;
            if (!finish)
            {
                SetExpBar(crystallItemCount / crystallrequest);
                m_LabelScrollbar.SetTextEx("[ff0000]" + crystallItemCount + "[-]/[4eff00]" + crystallrequest + "[-]");
            }
            else
            {
                SetExpBar(1);
                m_LabelScrollbar.SetTextEx("Max");
            }
        }
        else if (achievement.Type == (int)AchievementCondition.PET)
        {//宠物
              float value = 0;
              float requestValue = 0;
              // Progress is the highest level among all pets, found by sorting in descending order
              // of Level; with no pets it is 0.
              List<PetAttr> lstPetAttr = new List<PetAttr>();
            lstPetAttr.AddRange(PetData.Instance.DicPets.Values);
            if (lstPetAttr.Count > 0)
            {
                lstPetAttr.Sort((PetAttr a, PetAttr b) => { return b.Level - a.Level; });
                value = lstPetAttr[0].Level;
            }
            else
            {
                value = 0;
            }
            AchieventDrop achdrop = achievement.m_lstAchievementRequest[0];
            requestValue = achdrop.Index;
            if (!finish)
            {
                m_LabelScrollbar.SetTextEx("[ff0000]" + value + "[-]/[4eff00]" + requestValue + "[-]");
                SetExpBar(value / requestValue);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.SEARCH)
        {//寻宝次数
            if (!finish)
            {
                // Lifetime search count from the history record against the first request's Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.SeekNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.SeekNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.PROSTARS)
        {//职业星级
            if (!finish)
            {
                // Progress is the highest Star among the Jobs of all master heroes. Heroes whose
                // profession has no Job are skipped, and with none the value is 0.
                float value = 0;
                List<Job> heroLst = new List<Job>();
                foreach (CHero hero in PlayerData.Instance.MasterList.Values)
                {
                    Job job = DataLoad.Instance.GetJob((int)hero.Profession);
                    if (job != null)
                    {
                        heroLst.Add(job);
                    }
                }
                if (heroLst.Count > 0)
                {
                    heroLst.Sort((Job a, Job b) => { return b.Star - a.Star; });
                    value = heroLst[0].Star;
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + value + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = value / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.BATTLENUM)
        {//竞技场第一次胜利获得奖励的总次数
            if (!finish)
            {
                // Count of first-win awards from the history record against the first request's
                // Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.BetFirstAwardNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.BetFirstAwardNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.COMPELETESTAGE)
        {//通关章节数
            // Computed before the finished check: the sum of GetRecondPassLevel over the Normal,
            // Hard and Activity types.
            float progress = CsharpSingleton<AchievementData>.Instance.GetRecondPassLevel(EctypeType.Normal) +
                CsharpSingleton<AchievementData>.Instance.GetRecondPassLevel(EctypeType.Hard) +
                CsharpSingleton<AchievementData>.Instance.GetRecondPassLevel(EctypeType.Activity);
            if (!finish)
            {
                m_LabelScrollbar.SetTextEx("[ff0000]" + progress + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                SetExpBar(progress / achievement.m_lstAchievementRequest[0].Index);
            }
            else
            {
                SetExpBar(1);
                m_LabelScrollbar.SetTextEx("Max");
            }
        }
        else if (achievement.Type == (int)AchievementCondition.TASKTOTAL)
        {//任务次数汇总
            if (!finish)
            {
                // Total done tasks from the history record, shown against the first request's
                // Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.DoneTaskNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.DoneTaskNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }


        else if (achievement.Type == (int)AchievementCondition.DAILYTASK)
        {//日常任务次数汇总
            if (!finish)
            {
                // Same pattern as TASKTOTAL, but the count is done daily tasks.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.DoneDailyTaskNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.DoneDailyTaskNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.PARTYCARE)
        {
            if (!finish)
            {
                // Progress is the largest entry Count among the inner formation dictionaries of
                // m_ArrayList; groups of 3 and 5 give 5, and an empty m_ArrayList gives 0.
                float TemMaxStarNum = 0;
                foreach (KeyValuePair<int, Dictionary<int, CFormation>> pair in PlayerData.Instance.m_ArrayList)
                {
                    if (pair.Value.Count > TemMaxStarNum)
                    {
                        TemMaxStarNum = pair.Value.Count;
                    }
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + TemMaxStarNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)TemMaxStarNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.TOTALGOLD)
        {//累积获得金币
            if (!finish)
            {
                // Accumulated gold from the history record, unlike COIN, which reads the current
                // balance.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.TotalGoldNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.TotalGoldNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.TOTALCRYSTAL)
        {//累积获得钻石
            if (!finish)
            {
                // Accumulated crystal total from the history record against the first request's
                // Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.TotalCrystalNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.TotalCrystalNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.ACCOUNTLEVLS)
        {//累积通关关卡数
            if (!finish)
            {
                // Same sums as PASSCOPY (Num as target, PassCount per listed level as progress),
                // but computed only when not finished.
                float requestPassCopyNum = 0;//需要通关关卡数
                float passCopyNum = 0;//已通关关卡数
                foreach (AchieventDrop copy in achievement.m_lstAchievementRequest)
                {
                    requestPassCopyNum = requestPassCopyNum + copy.Num;
                    if (PlayerData.Instance.m_HistoryRecord.LevelData.ContainsKey(copy.Index))
                    {
                        passCopyNum = passCopyNum + PlayerData.Instance.m_HistoryRecord.LevelData[copy.Index].PassCount;
                    }
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + passCopyNum + "[-]/[4eff00]" + requestPassCopyNum + "[-]");
                float percent = passCopyNum / requestPassCopyNum;
                SetExpBar(percent);
            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else if (achievement.Type == (int)AchievementCondition.CAPTURE)
        {
            if (!finish)
            {
                // Win count from the history record against the first request's Index.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.CoCWinNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.CoCWinNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);

            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.KILLPERSON)
        {
            if (!finish)
            {
                // Kill count from the history record, used the same way as the CAPTURE branch.
                m_LabelScrollbar.SetTextEx("[ff0000]" + PlayerData.Instance.m_HistoryRecord.CoCKillPeopleNum + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = (float)PlayerData.Instance.m_HistoryRecord.CoCKillPeopleNum / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);

            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }
        else if (achievement.Type == (int)AchievementCondition.EXPLOIT)
        {
            if (!finish)
            {
                // Counts the mine grids that have exploit set and a non-null dropItem; the rest of
                // the grids don't add to progress.
                float progress = 0;
                foreach (clientmsg.MineGrid grid in FarmData.Instance.m_MineInfo.lstMineGrid)
                {
                    if (grid.exploit && grid.dropItem != null)
                    {
                        progress++;
                    }
                }
                m_LabelScrollbar.SetTextEx("[ff0000]" + progress + "[-]/[4eff00]" + achievement.m_lstAchievementRequest[0].Index + "[-]");
                float percent = progress / achievement.m_lstAchievementRequest[0].Index;
                SetExpBar(percent);

            }
            else
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);
            }
        }

        else
        {
            // Types not handled above show a fixed 0/1 with an empty bar until finished.
            if (finish)
            {
                m_LabelScrollbar.SetTextEx("Max");
                SetExpBar(1);

            }
            else
            {
                m_LabelScrollbar.SetTextEx("[ff0000]0[-]/[4eff00]1[-]");
                SetExpBar(0);
            }
        }

        
    }
    #endregion

    #region Event
    /// <summary>
    /// 点击物体第2个样式
    /// </summary>
    public void BtnThisObj()
    {
        // Finished rows ignore clicks; this relies on _Index having been set by Init.
        if (AchievementData.Instance.m_lstAchievementAlredyFinish.Contains(_Index))
            return;
       m_TipObj.SetActiveEx(false);
       m_TipObj.SetActiveEx(true);
    }
    #endregion
}
