/*
 * Draws one kizuna entry: a head icon for each profession group the entry needs, a finished or
 * unfinished look, and the linked skill. InitHeroHeadIcon compares the required groups with the
 * heroes in the active formation and with the owned retinue. It gives each slot a star value and a
 * state (in formation, owned, or missing and clickable), then passes the lowest star plus one to
 * SetLabelDes, which shows the skill for the current hero's group. Clicking a missing icon closes
 * the embattle UI and opens the handbook for that group. Throughout, a ProIndex and the same value
 * plus 100 count as one group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_KizunaCell : MonoBehaviour
{
    [SerializeField] private List<HeroHeadIcon> m_LstHeadIcon;

    [SerializeField] private SkillIcon m_SkillIcon;
    [SerializeField] private UILabel m_LabelSkillName;
    [SerializeField] private UILabel m_LabelDes;
    [SerializeField] private UIGrid _Grid;
    [SerializeField] private GameObject m_GetButtonObj;
    [SerializeField] private UISprite m_SpriteFinishMark;
    [SerializeField] private UISprite m_SpriteBg;
    public void Init(KizunaData data)
    {
        // Only InitHeroHeadIcon is called and it calls SetLabelDes at its end, so any early return
        // there also leaves the skill display untouched.
        InitHeroHeadIcon(data);     
    }
    /// <summary>
    /// Finds which required slot the current hero fills by testing Proindex1 to Proindex5 in order,
    /// matching when the hero's ProIndex equals the slot value or the slot value plus 100; the
    /// first match wins. Example: hero ProIndex 105 with Proindex2 = 5 uses SkillID2[0]. Star sets
    /// the skill icon level.
    /// </summary>
    void SetLabelDes(KizunaData data, int Star)
    {
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)hero.Profession);
        if (job == null)
            return;
        if (job.ProIndex == data.Proindex1 || job.ProIndex == data.Proindex1 + 100)
        {
            // With an empty skill list, or with no matching slot at all, the icon and labels keep
            // whatever they showed before.
            if (data.SkillID1.Count == 0)
                return;
            m_SkillIcon.InitKizunaSkill(data.SkillID1[0], Star);
            m_SkillIcon.SetShowTips(true);
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(data.SkillID1[0]);
            // If the skill row is missing, the icon is already updated but the name and
            // description are not.
            if (skill == null)
                return;
            m_LabelSkillName.SetTextEx(skill.name);
            m_LabelDes.SetTextEx(skill.skillDesc);
        }
        else if (job.ProIndex == data.Proindex2 || job.ProIndex == data.Proindex2 + 100)
        {
            if (data.SkillID2.Count == 0)
                return;
            m_SkillIcon.InitKizunaSkill(data.SkillID2[0], Star);
            m_SkillIcon.SetShowTips(true);
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(data.SkillID2[0]);
            if (skill == null)
                return;
            m_LabelSkillName.SetTextEx(skill.name);
            m_LabelDes.SetTextEx(skill.skillDesc);
        }
        else if (job.ProIndex == data.Proindex3 || job.ProIndex == data.Proindex3 + 100)
        {
            if (data.SkillID3.Count == 0)
                return;
            m_SkillIcon.InitKizunaSkill(data.SkillID3[0], Star);
            m_SkillIcon.SetShowTips(true);
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(data.SkillID3[0]);
            if (skill == null)
                return;
            m_LabelSkillName.SetTextEx(skill.name);
            m_LabelDes.SetTextEx(skill.skillDesc);
        }
        else if (job.ProIndex == data.Proindex4 || job.ProIndex == data.Proindex4 + 100)
        {
            if (data.SkillID4.Count == 0)
                return;
            m_SkillIcon.InitKizunaSkill(data.SkillID4[0], Star);
            m_SkillIcon.SetShowTips(true);
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(data.SkillID4[0]);
            if (skill == null)
                return;
            m_LabelSkillName.SetTextEx(skill.name);
            m_LabelDes.SetTextEx(skill.skillDesc);
        }
        else if (job.ProIndex == data.Proindex5 || job.ProIndex == data.Proindex5 + 100)
        {
            if (data.SkillID5.Count == 0)
                return;
            m_SkillIcon.InitKizunaSkill(data.SkillID5[0], Star);
            m_SkillIcon.SetShowTips(true);
            Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(data.SkillID5[0]);
            if (skill == null)
                return;
            m_LabelSkillName.SetTextEx(skill.name);
            m_LabelDes.SetTextEx(skill.skillDesc);
        }
    }


    void InitHeroHeadIcon(KizunaData data)
    {
        // Collects one star value per drawn slot; its minimum decides the skill level passed to
        // SetLabelDes.
        List<int> StarList = new List<int> ();

        int i;
        // Every slot starts hidden with no click handler, which also keeps the later += from
        // stacking BtnClick across repeated Init calls.
        for (i = 0; i < m_LstHeadIcon.Count; i++)
        {
            m_LstHeadIcon[i].SetActiveEx(false);
            m_LstHeadIcon[i].DelegateClick= null;
        }
        // Returning here, or at any check below before slots are drawn, leaves all icons hidden
        // and skips SetLabelDes.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return;
        }
        CHero hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)hero.Profession);
        if (job == null)
            return;

        //得到配置入列表
        int PlayerArray = 0;
        // The formation read below depends on the embattle array type: MainArray uses the PvE
        // array id, any other type the PvP id.
        if (CsharpSingleton<EmbattleData>.Instance.ArrayType == enumArray.MainArray)
        {
            PlayerArray = PlayerData.Instance.PvEArray;
        }
        else
        {
            PlayerArray = PlayerData.Instance.PvPArray;
        }

        //所有配置中的角色
        List<CFormation> formationList = new List <CFormation>();        
        // A missing array id leaves the list empty and the method stops with all slots hidden.
        if(PlayerData.Instance.m_ArrayList.ContainsKey(PlayerArray))
        {
            formationList = new List<CFormation>(PlayerData.Instance.m_ArrayList[PlayerArray].Values);
        }
                
        if (formationList.Count==0)
        {
            return;
        }
        //已处理的羁绊位置
        List<int> miss = new List<int>();

        //已经配置的角色proindexID
        List<int> FormationProindexList = new List<int>();

        //羁绊需求的proIndex
        List<int> kizunaProindexList = new List<int>();
        // Zero slots are skipped, so positions are packed: Proindex1 = 3, Proindex2 = 0, Proindex3
        // = 7 gives [3, 7], drawn in icon slots 0 and 1.
        if (data.Proindex1 != 0)
            kizunaProindexList.Add(data.Proindex1);
        if (data.Proindex2 != 0)
            kizunaProindexList.Add(data.Proindex2);
        if (data.Proindex3 != 0)
            kizunaProindexList.Add(data.Proindex3);
        if (data.Proindex4 != 0)
            kizunaProindexList.Add(data.Proindex4);
        if (data.Proindex5 != 0)
            kizunaProindexList.Add(data.Proindex5);

        //proIndex对应的
        Dictionary<int, List<int>> dicFormation = new Dictionary<int, List<int>>();

        // Groups the Profession ids of formation heroes by raw ProIndex, e.g. two heroes with
        // ProIndex 103 give 103 -> [p1, p2]; heroes with no attributes or job row are skipped.
        foreach (CFormation f in formationList)
        {
            CHero HeroAttribute = PlayerData.Instance.GetRoleAttribute(f.HeroIndex, PlayerArray);//获取人物属性
            if (HeroAttribute == null)
                continue;
            Job j = CsharpSingleton<DataLoad>.Instance.GetJob((int)HeroAttribute.Profession);
            if (j == null)
                continue;

            FormationProindexList.Add(j.ProIndex);
            if (dicFormation.ContainsKey(j.ProIndex))
            {
                dicFormation[j.ProIndex].Add(j.Profession);
            }
            else
            {
                List<int> idList = new List<int>();
                idList.Add(j.Profession);
                dicFormation[j.ProIndex] = idList;
            }                
        }
        //酒馆中已经拥有角色
        List<int> proIndexList = new List<int>();
        // Built the same way as dicFormation, but from every hero in RetinueList, whether placed
        // or not.
        Dictionary<int, List<int>> dicCanChose = new Dictionary<int, List<int>>();
        List<CHero> listHave = new List<CHero>(PlayerData.Instance.RetinueList.Values);
        foreach(CHero retinue in listHave)
        {
            Job j = CsharpSingleton<DataLoad>.Instance.GetJob((int)retinue.Profession);
            if (j == null)
                continue;
            
            proIndexList.Add(j.ProIndex);
            if (dicCanChose.ContainsKey(j.ProIndex))
            {
                dicCanChose[j.ProIndex].Add(j.Profession);
            }
            else
            {
                List<int> idList = new List<int>();
                idList.Add(j.Profession);
                dicCanChose[j.ProIndex] = idList;
            }
        }

        //对比需求表和现有角色本来配置啊已经拥有得
        //比较需要角色
        int i1;
        // Each required group is classed as in formation, tested first, or else as owned; its star
        // is the highest Star among the matching professions. The plus-100 key is searched first
        // and, when present, is the only list used. Example: dicFormation {103: [star 2, star 4],
        // 3: [star 5]} gives group 3 a star of 4.
        for (i1 = 0; i1 < kizunaProindexList.Count; i1++)
        {

            if(kizunaProindexList[i1]==0)
            {
                continue;
            }
            m_LstHeadIcon[i1].SetActiveEx(true);
            Job jobCheck = CsharpSingleton<DataLoad>.Instance.GetJob(CsharpSingleton<DataLoad>.Instance.GetJobIdFromProIndex(kizunaProindexList[i1]));   //得到所有符合proIndex值的一个 用于取名字        
            if(jobCheck==null)
            {
                continue;
            }
            //如果羁绊需求中第i个角色已经配置
            if (FormationProindexList.Contains(kizunaProindexList[i1]+100) || FormationProindexList.Contains(kizunaProindexList[i1]))
            {
                //取得该proindex 角色已经配置中最大的星级（如果有多个）
                int star = 0;               
                if (dicFormation.ContainsKey(kizunaProindexList[i1] + 100))
                {
                   // The Count > 1 loop and the single-entry branch give the same result, the
                   // highest Star in the list.
                   if(dicFormation[kizunaProindexList[i1] + 100].Count>1)
                    {
                        foreach(int id in dicFormation[kizunaProindexList[i1] + 100])
                        {
                            Job hj = CsharpSingleton<DataLoad>.Instance.GetJob(id);
                            if (hj == null)
                                continue;
                            if (hj.Star > star)
                            {
                                star = hj.Star;
                            }
                        }

                   }
                    else
                    {
                        Job hj = null;
                        
                        if (dicFormation[kizunaProindexList[i1] + 100].Count==1)
                           hj = CsharpSingleton<DataLoad>.Instance.GetJob(dicFormation[kizunaProindexList[i1] + 100][0]);
                        if (hj != null)
                            star = hj.Star;
                    }
                }
                else if(dicFormation.ContainsKey(kizunaProindexList[i1]))
                {
                    if (dicFormation[kizunaProindexList[i1]].Count > 1)
                    {
                        foreach (int id in dicFormation[kizunaProindexList[i1]])
                        {
                            Job hj = CsharpSingleton<DataLoad>.Instance.GetJob(id);
                            if (hj == null)
                                continue;
                            if (hj.Star > star)
                            {
                                star = hj.Star;
                            }
                        }

                    }
                    else
                    {
                        Job hj = null;
                        if (dicFormation[kizunaProindexList[i1]].Count == 1)
                            hj = CsharpSingleton<DataLoad>.Instance.GetJob(dicFormation[kizunaProindexList[i1]][0]);
                        if (hj != null)
                            star = hj.Star;
                    }
                }
                StarList.Add(star);
                // The fifth argument is true only for a group found in the formation. Adding the
                // slot to miss makes the later passes skip it.
                m_LstHeadIcon[i1].KizunaInit( star, 0, jobCheck.Head, jobCheck.ProIndex, true, false);
                miss.Add(i1);
            }
            else if (proIndexList.Contains(kizunaProindexList[i1] + 100) || proIndexList.Contains(kizunaProindexList[i1]))
            {
                int star = 0;
                if (dicCanChose.ContainsKey(kizunaProindexList[i1] + 100))
                {
                    Job hj =null;
                    if (dicCanChose[kizunaProindexList[i1] + 100].Count > 1)
                    {
                        foreach (int id in dicCanChose[kizunaProindexList[i1] + 100])
                        {
                            hj = CsharpSingleton<DataLoad>.Instance.GetJob(id);
                            if (hj == null)
                                continue;
                            if (hj.Star > star)
                            {
                                star = hj.Star;
                            }
                        }

                    }
                    else
                    {
                        if (dicCanChose[kizunaProindexList[i1] + 100].Count == 1)
                            hj = CsharpSingleton<DataLoad>.Instance.GetJob(dicCanChose[kizunaProindexList[i1] + 100][0]);
                        if (hj != null)
                            star = hj.Star;
                    }
                }
                else if (dicCanChose.ContainsKey(kizunaProindexList[i1]))
                {
                    foreach (int id in dicCanChose[kizunaProindexList[i1]])
                    {
                        Job hj = CsharpSingleton<DataLoad>.Instance.GetJob(id);
                        if (hj != null && hj.Star > star)
                            star = hj.Star;
                    }
                }
                StarList.Add(star);
                m_LstHeadIcon[i1].KizunaInit(star, 0, jobCheck.Head, jobCheck.ProIndex, false, false);
                miss.Add(i1);
            }
        }

        // Slots left over have no matching hero in formation or retinue. When more than one
        // remains, this pass draws the first of them as an empty clickable icon with star 0 and
        // adds it to miss; the next pass draws the rest, so each remaining group with a job row
        // gets one such icon.
        if (kizunaProindexList.Count- miss.Count > 1)
        {
            int count = 0;  //输出计数器
            for (int i2=0;i2< kizunaProindexList.Count; i2++)
            {
                Job jobCheck = CsharpSingleton<DataLoad>.Instance.GetJob(CsharpSingleton<DataLoad>.Instance.GetJobIdFromProIndex(kizunaProindexList[i2]));   //得到所有符合proIndex值的一个 用于取名字        
                if (jobCheck == null)
                    continue;
                if (miss.Contains(i2))
                    continue;              
                if (count > 0)
                {
                    break;
                }
                if (!FormationProindexList.Contains(kizunaProindexList[i2]))
                {
                    m_LstHeadIcon[i2].SetActiveEx(true);
                    StarList.Add(0);
                    m_LstHeadIcon[i2].KizunaInit(0, 0, jobCheck.Head, jobCheck.ProIndex, false, true);
                    m_LstHeadIcon[i2].DelegateClick += BtnClick;
                    miss.Add(i2);
                    count++;
                }
            }
        }
                 
        // Draws each unresolved slot not taken by the pass above, with star 0 and BtnClick
        // attached.
        int count1 = 0;  //输出计数器
        if (kizunaProindexList.Count - miss.Count >= 1)
        {
            for (int i3 = 0; i3 < kizunaProindexList.Count; i3++)
            {
                Job jobCheck = CsharpSingleton<DataLoad>.Instance.GetJob(CsharpSingleton<DataLoad>.Instance.GetJobIdFromProIndex(kizunaProindexList[i3]));   //得到所有符合proIndex值的一个 用于取名字        
                if (jobCheck == null)
                    continue;
                if (miss.Contains(i3))
                    continue;           
                count1++;  //计数                        
                m_LstHeadIcon[i3].SetActiveEx(true);
                StarList.Add(0);
                m_LstHeadIcon[i3].KizunaInit(0, 0, jobCheck.Head, jobCheck.ProIndex, false, true);
                m_LstHeadIcon[i3].DelegateClick += BtnClick;
            }
        }

        int count2 = 0;  //输出计数器
        // Counts the groups placed in the formation under either key; the entry is shown as
        // finished only when this equals the number of required groups, so owned but unplaced
        // heroes do not complete it.
        for (int i4 = 0; i4 < kizunaProindexList.Count; i4++)
        {
            if(kizunaProindexList[i4]==0)
            {
                continue;
            }

            if (FormationProindexList.Contains(kizunaProindexList[i4] + 100) || FormationProindexList.Contains(kizunaProindexList[i4]))
            {
                count2++;
            }

        }

        if( kizunaProindexList.Count==count2)
        {
            // The two branches swap both the mark and the background sprite between the finished
            // and unfinished look.
            m_SpriteFinishMark.SetSpriteEx("dfg", false);
            m_SpriteBg.SetSpriteEx("tf-tcd2", false);
        }
        else
        {
            m_SpriteFinishMark.SetSpriteEx("jbdbag", false);
            m_SpriteBg.SetSpriteEx("jjc-jinsedi", false);
        }
        
        // lowStar is the minimum of StarList, so any missing group (star 0) drops the skill to
        // level 1; stars [4, 2, 0] give 0, which is passed as 1.
        int lowStar;
        lowStar = StarList[0];
        foreach(int star in StarList)
        {
            if(lowStar>star)
            {
                lowStar = star;
            }
        }
        SetLabelDes(data, lowStar + 1);
    }


    /// <summary>
    /// icon.Index is used as a ProIndex and folded back when above 100, e.g. 104 becomes 4, before
    /// the handbook item for that group is looked up and opened.
    /// </summary>
    private void BtnClick(HeroHeadIcon icon)
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Embattle);
        int proIndex = icon.Index;
        if (proIndex > 100)
            proIndex = proIndex - 100;

        int ItemIde = CsharpSingleton<DataLoad>.Instance.GetItemIDByJobProindex(proIndex);
        HandBookOpenData AckHandBookData = new HandBookOpenData(ItemIde, new List<int>(), 0, false , true);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Book, AckHandBookData);
        CsharpSingleton<UIManager>.Instance.CloseUI(UIFlag.UI_Embattle);
    }
}
