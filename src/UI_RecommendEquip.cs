/*
 * Shows the recommended equipment for eight body parts of the hero selected in the current
 * formation and lets the player focus one of them. Init asks GetOnekeyPartItemIndex for each part;
 * that method filters and ranks candidates in GetRecommendEquip and returns an item id, or 0 when
 * there is none. Icons whose id is not in the acquired-equipment history are greyed. Clicks keep a
 * single focused icon and are passed on to RecommendEquipBtnClick.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class UI_RecommendEquip : MonoBehaviour
{
    [SerializeField] private List<ItemIcon> m_lstRecommend;
    public RecommendEquipClick RecommendEquipBtnClick;
    private ItemIcon TheLastSelectIcon;
    public void Init()
    {
        // Slots 0 to 7 map to helmet, armor, shoulder, shoes, necklace, weapon, ring and amulet;
        // each recommendation is computed twice, once for the icon and once for the grey check.
        m_lstRecommend[0].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Helmet));
        m_lstRecommend[0].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Helmet)));
        m_lstRecommend[1].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Armor));
        m_lstRecommend[1].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Armor)));
        m_lstRecommend[2].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Shoulder));
        m_lstRecommend[2].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Shoulder)));
        m_lstRecommend[3].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Shoes));
        m_lstRecommend[3].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Shoes)));
        m_lstRecommend[4].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Necklace));
        m_lstRecommend[4].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Necklace)));
        m_lstRecommend[5].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Weapon));
        m_lstRecommend[5].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Weapon)));
        m_lstRecommend[6].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Ring));
        m_lstRecommend[6].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Ring)));
        m_lstRecommend[7].Init(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Amulet));
        m_lstRecommend[7].SetIconToGray(!PlayerData.Instance.m_HistoryRecord.AcquireItemEquipeData.Contains(SendOnekeyEquipOn(clientmsg.enumPartsType.enumParts_Amulet)));
        // Assigned with =, so each icon holds only BtnClick afterwards.
        for (int i=0;i< m_lstRecommend.Count;i++)
        {
            m_lstRecommend[i].DelegateClick = BtnClick;
        }
    }

    void BtnClick(ItemIcon icon)
    {
        // Only one icon holds focus: the first click focuses it, a click on another icon moves the
        // focus, and a repeat click on the current one changes nothing; the click is forwarded in
        // all three cases.
        if (TheLastSelectIcon == null)
        {
            TheLastSelectIcon = icon;
            icon.SetForcus(true);
        }
        else if (TheLastSelectIcon != icon)
        {
            icon.SetForcus(true);
            TheLastSelectIcon.SetForcus(false);
            TheLastSelectIcon = icon;
        }
        if (RecommendEquipBtnClick != null)
        {
            RecommendEquipBtnClick(icon);
        }
    }

    public int GetOnekeyPartItemIndex(clientmsg.enumPartsType Part)     //按部位 一键穿戴
    {           
        // 0 is returned when there is no formation, no hero or no candidate, so callers read 0 as
        // no recommendation.
        if (CsharpSingleton<EmbattleData>.Instance.Formation == null)
        {
            return 0;
        }
        CHero hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return 0;
        
        CItem itemself = PlayerData.Instance.GetItemFromIndex(CsharpSingleton<EmbattleData>.Instance.Formation.GetEquipFromPart(Part));
        CItem item = GetRecommendEquip(Part, CsharpSingleton<EmbattleData>.Instance.ArrayType, itemself, hero);
        if (item == null)
        {
            return 0;
        }
        return (int)item.ItemID;
    }

    private CItem GetRecommendEquip(clientmsg.enumPartsType Part,enumArray arryType, CItem itemself,CHero hero )
    {
        List<CItem> equipList = PlayerData.Instance.GetRecommendEquipFromData(Part, arryType);
        if(ListHelper.IsNullOrEmpty(equipList))
        {
            return null;
        }
        //等级不够的去掉
        equipList.RemoveAll((item) => { return item.EquipData.LevelNeed > hero.Level; });
        //符合科技的
        List<CItem> resultList = new List<CItem>();
        // Items with LevelNeed above hero.Level are already removed from the fetched list; this
        // loop keeps those whose job list holds the hero's JobLoaction.
        foreach (CItem item in equipList)
        {
            if (item.IsContainProJob(hero.Job.JobLoaction))
            {
                resultList.Add(item);
            }
        }
        //有科技有符合 用符合的排序 否则用全排序
        if (resultList.Count != 0)
        {
            // The list narrows to job matches only when there is at least one; otherwise all
            // level-suitable items stay in play.
            equipList.Clear();
            equipList.AddRange(resultList);
        }

        //排序战力 
        equipList.Sort((CItem A, CItem B) =>
        {
            // Sorts by descending score: Index, plus Quality times 100000, plus 10000 when
            // recommended for the hero's job, plus 1000 for whichever of the pair has the higher
            // BasePower. Example: A (quality 3, Index 5, recommended) scores 310005 and B (quality
            // 3, Index 9, not recommended) scores 300009, or 301009 with more power; b - a is
            // negative, so A comes first.
            int a = (int)A.Index;
            int b = (int)B.Index;
            a += A.ItemData.Quality * 100000;
            b += B.ItemData.Quality * 100000;
            a += A.EquipData.ListProRecommend.Contains((int)hero.Job.JobLoaction) ? 10000 : 0;       //因为战力没科技的基础大 所以加法
            b += B.EquipData.ListProRecommend.Contains((int)hero.Job.JobLoaction) ? 10000 : 0;
            int powerA = A.BasePower();
            int powerB = B.BasePower();
            if (powerA > powerB)
            {
                a += 1000;
            }
            else if (powerB > powerA)
            {
                b += 1000;
            }
            return (b - a);
        });
        // Still empty when the level filter removed everything, since the job step then keeps the
        // empty list.
        if(ListHelper.IsNullOrEmpty(equipList))
        {
            return null;
        }
        return equipList[0];
    }

    private int SendOnekeyEquipOn(clientmsg.enumPartsType Part)
    {
        int Index = 0;
        Index = GetOnekeyPartItemIndex(Part);
        return Index;
    }

    public delegate void RecommendEquipClick(ItemIcon icon);
}
