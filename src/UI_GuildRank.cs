/*
 * Shows the guild instance damage ranking and the reward for the player's own rank.
 * InintEctypeRank copies each guild_rank row into a BossRank for SiegeRankGrid and finds the
 * player's row by name. It then sorts the rows by rank and fills in the reward labels and icons.
 * InitAward fills the reward the same way from the raid award tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildRank : MonoBehaviour
{
    [SerializeField]
    private SiegeRankGrid _grad;

    [SerializeField]
    private UILabel _LabelSelfRank;

    [SerializeField]
    private UILabel _LabelSelfHurt;
    [SerializeField]
    private UILabel m_LabelHonour;                      //荣耀
    [SerializeField]
    private UILabel m_LabelGold;                        //金币

    [SerializeField]
    private List<ItemIcon> m_lstItem;
    public void InintEctypeRank(clientmsg.msgGuildEctypeRankRes msg)
    {
        List<clientmsg.BossRank> list = new List<clientmsg.BossRank>();
        // Both values stay 0 when no row carries the player's name, and the reward lookup then
        // runs for rank 0.
        uint selfrank = 0, selfhurt = 0;
        foreach (var item in msg.guild_rank)
        {
            clientmsg.BossRank boss = new clientmsg.BossRank();
            boss.rank = item.rank;
            boss.char_name = item.char_name;
            boss.char_lv = item.char_lv;
            boss.char_head = item.char_head;
            // The guild damage is stored in the world_boss_damage field of BossRank.
            boss.world_boss_damage = item.guild_nest_damage;
            boss.vip = item.vip;
            list.Add(boss);

            if (item.char_name == PlayerData.Instance.Name)
            {

                selfrank = item.rank;
                selfhurt = item.guild_nest_damage;
            }
        }
        list.Sort(delegate(clientmsg.BossRank a, clientmsg.BossRank b)
        {
            // Sorts by ascending rank. The uint difference cast to int keeps the right sign while
            // ranks differ by less than 2^31.
            return (int)(a.rank - b.rank);
        });
        InintEctypeAward((int)selfrank);
        _grad.Init(list, OnItemInit);
        _LabelSelfRank.SetTextEx(selfrank.ToString());
        _LabelSelfHurt.SetTextEx(selfhurt.ToString());

    }
    private void OnItemInit(SiegeRankIcon icon, clientmsg.BossRank data)
    {
        icon.Init(data);
    }

    private void InitAward(int rank)
    {
        int iIndex = 0;

        for (int i = 0; i < m_lstItem.Count; i ++)
        {
            m_lstItem[i].SetActiveEx(false);
        }
        m_LabelGold.SetActiveEx(false);
        m_LabelHonour.SetActiveEx(false);

        RaidAward raidAward = null;
        foreach (var item in CsharpSingleton<DataLoad>.Instance.m_DicRaidAward)
        {
            // A tier matches when rank lies between RankMax and RankMin inclusive, so RankMax is
            // the smaller number: 1 and 10 cover ranks 1 to 10. With no match, iIndex stays 0.
            if (rank >= item.Value.RankMax && rank <= item.Value.RankMin)
            {
                iIndex = item.Value.Index;
                break;
            }
        }
        raidAward = CsharpSingleton<DataLoad>.Instance.GetRaidAward(iIndex);
        if (raidAward == null)
            return;
        if (raidAward.HonourNum > 0)
        {
            m_LabelHonour.SetActiveEx(true);
        }
        // The text is set even when the label stays hidden because the amount is 0.
        m_LabelHonour.SetTextEx(raidAward.HonourNum.ToString());

        if (raidAward.GoldNum > 0)
        {
            m_LabelGold.SetActiveEx(true);
        }
        m_LabelGold.SetTextEx(raidAward.GoldNum.ToString());
        if (raidAward.ListRewards.Count == 0)
            return;
        // m_lstItem needs at least as many entries as there are rewards; icons beyond the reward
        // count stay hidden.
        for (int i = 0; i < raidAward.ListRewards.Count; i++)
        {
            m_lstItem[i].SetActiveEx(true);
            m_lstItem[i].Init(raidAward.ListRewards[i].Key, raidAward.ListRewards[i].Value);
        }
    }
    private void InintEctypeAward(int rank)
    {
        int iIndex = 0;
        // Every icon and both labels are hidden first, so a missing award leaves nothing shown.
        for (int i = 0; i < m_lstItem.Count; i++)
        {
            m_lstItem[i].SetActiveEx(false);
        }
        m_LabelGold.SetActiveEx(false);
        m_LabelHonour.SetActiveEx(false);
        RaidAwardEctype raidAward = null;
        foreach (var item in CsharpSingleton<DataLoad>.Instance.m_DicRaidAwardEctype)
        {
            // Uses the same tier rule as InitAward, read from the instance award table.
            if (rank >= item.Value.RankMax && rank <= item.Value.RankMin)
            {
                iIndex = item.Value.Index;
                break;
            }
        }
        raidAward = CsharpSingleton<DataLoad>.Instance.GetRaidAwardEctype(iIndex);
        if (raidAward == null)
            return;

        if (raidAward.HonourNum > 0)
        {
            m_LabelHonour.SetActiveEx(true);
        }
        m_LabelHonour.SetTextEx(raidAward.HonourNum.ToString());

        if (raidAward.GoldNum > 0)
        {
            m_LabelGold.SetActiveEx(true);
        }
        m_LabelGold.SetTextEx(raidAward.GoldNum.ToString());
 
        
      
    if(raidAward.ListRewards.Count==0)
        return;
        for (int i = 0; i < raidAward.ListRewards.Count; i++)
        {
            m_lstItem[i].SetActiveEx(true);
            m_lstItem[i].Init(raidAward.ListRewards[i].Key, raidAward.ListRewards[i].Value);
        }
    }
    public void OnHideTouch()
    {
        this.SetActiveEx(false);
    }
}
