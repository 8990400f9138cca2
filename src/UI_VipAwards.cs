/*
 * Fills a looping grid with VIP award ids for one VIP level, in one of two modes. Price-drop mode
 * gathers awards that are not type 3 from that level and the next two; box mode takes the level's
 * own type-3 awards. Both lists are sorted so multi-purchase awards lead and fully gained ones
 * trail. Each cell is then told whether its award belongs to any level from 0 up to the shown one.
 */
using UnityEngine;
using System.Collections.Generic;
using NetMessage = clientmsg;

public class UI_VipAwards : MonoBehaviour
{
    [SerializeField]
    VipAwardGrid _Grid = null;
    int _Viplv = 0;
    /// <summary>
    /// Init the specified VipLv and ShowBox.
    /// VipLv:
    /// The level of the vip.
    /// ShowBox:
    /// Whether this UI shows the box awards of the given level.
    /// </summary>
    public void Init(int VipLv, bool ShowBox = false)
    {
        // Stored first because both list builders and IsCanGain read _Viplv.
        _Viplv = VipLv;
        if (false == ShowBox)
        {
            _Grid.Init(GetPriceDrop(), OnAwardIconInit);
        }
        else
        {
            _Grid.Init(GetVipBox(), OnAwardIconInit);
        }
    }

    List<int> GetPriceDrop()
    {
        List<int> PriceDropList = new List<int>();
        List<int> Viplist = new List<int>();
        List<int> Viplist1 = new List<int>();
        List<int> Viplist2 = new List<int>();

        // Lists come from this level and the two above it; a level without a VIP row yields null
        // and is skipped.
        List<int> Vip_Lv = GetPriceDropFromLevel(_Viplv);
        List<int> Vip_Lv1 = GetPriceDropFromLevel(_Viplv + 1);
        List<int> Vip_Lv2 = GetPriceDropFromLevel(_Viplv + 2);
        if (!ListHelper.IsNullOrEmpty(Vip_Lv))
        {
            Viplist.AddRange(Vip_Lv);
        }
        if (!ListHelper.IsNullOrEmpty(Vip_Lv1))
        {
            Viplist1.AddRange(Vip_Lv1);
        }
        if (!ListHelper.IsNullOrEmpty(Vip_Lv2))
        {
            Viplist2.AddRange(Vip_Lv2);
        }
        // Entries are appended highest level first, so level+2 ids precede level+1 ids, which
        // precede this level's. An id listed at several levels appears once per level.
        if (!ListHelper.IsNullOrEmpty(Viplist2))
        {
            // Level+2 entries survive only if neither the player's current VIP list nor the next
            // one holds them. A missing or empty list at either level removes them all, as do
            // missing award rows and type 3.
            Viplist2.RemoveAll(NextMatch1);
            Viplist2.RemoveAll(NextMatch2);
            PriceDropList.AddRange(Viplist2);
        }
        if (!ListHelper.IsNullOrEmpty(Viplist1))
        {
            // Level+1 entries are filtered against the player's current VIP list only.
            Viplist1.RemoveAll(NextMatch1);
            PriceDropList.AddRange(Viplist1);
        }
        if (!ListHelper.IsNullOrEmpty(Viplist))
        {
            PriceDropList.AddRange(Viplist);
        }
        List<int> DelList = new List<int>();
        // DelList collects the ids that are kept: those with an award row whose Type is not 3.
        for (var i = 0; i < PriceDropList.Count; ++i)
        {
            var data = DataLoad.Instance.GetVIPAward(PriceDropList[i]);
            if (null == data)
                continue;

            if (data.Type != 3)
            {
                DelList.Add(PriceDropList[i]);
            }
        }

        // The sort is ascending by score, starting from the id. A fully gained award adds 10000000
        // to its own score, and a multi-purchase award adds 100000000 to the other side, so
        // multi-purchase awards come first and gained ones later. Example: unclaimed
        // multi-purchase 101 against gained single-purchase 102 scores 10101 against 110010102, so
        // 101 leads.
        DelList.Sort((a, b) =>
        {
            var awardAHaveGained = PlayerData.Instance.IsVipAwardAllGained(a);
            var awardBHaveGained = PlayerData.Instance.IsVipAwardAllGained(b);

            var awardInfoA = DataLoad.Instance.GetVIPAward(a);
            if (null == awardInfoA)
                return 0;

            var awardInfoB = DataLoad.Instance.GetVIPAward(b);
            if (null == awardInfoB)
                return 0;

            var awardACanGain = PriceDropList.Contains(a);
            var awardBCanGain = PriceDropList.Contains(b);

            var scoreA = a;
            var scoreB = b;

            if (awardAHaveGained)
            {
                scoreA += 10000000;
            }
            if (awardBHaveGained)
            {
                scoreB += 10000000;
            }
            if (awardInfoA.IsMutiPurchase)
            {
                scoreB += 100000000;
            }
            if (awardInfoB.IsMutiPurchase)
            {
                scoreA += 100000000;
            }

            if (awardACanGain)
            {
                scoreA += 10000;
            }
            if (awardBCanGain)
            {
                scoreB += 10000;
            }
            return scoreA - scoreB;

        });
        return DelList;

    }

    List<int> GetVipBox()
    {
        List<int> TempList = new List<int>();
        List<int> Viplist = new List<int>();
        List<int> Vip_Lv = GetPriceDropFromLevel(_Viplv);
        if (!ListHelper.IsNullOrEmpty(Vip_Lv))
        {
            Viplist.AddRange(Vip_Lv);
        }
        if (!ListHelper.IsNullOrEmpty(Viplist))
        {
            TempList.AddRange(Viplist);
        }
        List<int> DelList = new List<int>();
        for (var i = 0; i < TempList.Count; ++i)
        {
            var data = DataLoad.Instance.GetVIPAward(TempList[i]);
            if (null == data)
                continue;

            // Box mode keeps only type-3 awards from this single level and sorts them with the
            // same scoring.
            if (data.Type == 3)
            {
                DelList.Add(TempList[i]);
            }
        }

        DelList.Sort((a, b) =>
        {
            var awardAHaveGained = PlayerData.Instance.IsVipAwardAllGained(a);
            var awardBHaveGained = PlayerData.Instance.IsVipAwardAllGained(b);
            var awardInfoA = DataLoad.Instance.GetVIPAward(a);
            if (null == awardInfoA)
                return 0;

            var awardInfoB = DataLoad.Instance.GetVIPAward(b);
            if (null == awardInfoB)
                return 0;

            var awardACanGain = TempList.Contains(a);
            var awardBCanGain = TempList.Contains(b);

            var scoreA = a;
            var scoreB = b;

            if (awardAHaveGained)
            {
                scoreA += 10000000;
            }
            if (awardBHaveGained)
            {
                scoreB += 10000000;
            }
            if (awardInfoA.IsMutiPurchase)
            {
                scoreB += 100000000;
            }
            if (awardInfoB.IsMutiPurchase)
            {
                scoreA += 100000000;
            }

            if (awardACanGain)
            {
                scoreA += 10000;
            }
            if (awardBCanGain)
            {
                scoreB += 10000;
            }
            return scoreA - scoreB;

        });
        return DelList;
    }

    /// <summary>
    /// Returns the level's price-drop id list from the VIP table, or null when the level has no
    /// row; callers copy it before removing entries.
    /// </summary>
    List<int> GetPriceDropFromLevel(int Vip)
    {
        var PriceDrop = DataLoad.Instance.GetVIP(Vip);
        if (null == PriceDrop)
            return null;

        return PriceDrop.listPriceDrop;
    }

    /// <summary>
    /// Returns true, meaning remove, for a missing row or a type-3 award. It also returns true when
    /// the player's current VIP list is missing, empty or already holds the id.
    /// </summary>
    bool NextMatch1(int awardId)
    {
        var curVIPAward = DataLoad.Instance.GetVIPAward(awardId);
        if (null == curVIPAward)
            return true;

        var curPriceDrop = GetPriceDropFromLevel(PlayerData.Instance.Vip);
        if (curVIPAward.Type == VipPackageAward.Type_3)
        {
            return true;
        }
        if (ListHelper.IsNullOrEmpty(curPriceDrop))
        {
            return true;
        }
        if (curPriceDrop.Contains(awardId))
        {
            return true;
        }


        return false;

    }
    /// <summary>
    /// Same test as NextMatch1, made against the player's next VIP level.
    /// </summary>
    bool NextMatch2(int awardId)
    {
        var curVIPAward = DataLoad.Instance.GetVIPAward(awardId);
        if (null == curVIPAward)
            return true;

        var curPriceDrop = GetPriceDropFromLevel(PlayerData.Instance.Vip + 1);
        if (curVIPAward.Type == VipPackageAward.Type_3)
        {
            return true;
        }
        if (ListHelper.IsNullOrEmpty(curPriceDrop))
        {
            return true;
        }
        if (curPriceDrop.Contains(awardId))
        {
            return true;
        }

        return false;
    }

    void OnAwardIconInit(UI_VipAwardCell cell, int AwardID)
    {
        if (null == cell)
        {
            return;
        }

        cell.Init(AwardID, IsCanGain(AwardID));
    }

    bool IsCanGain(int AwardID)
    {
        bool ret = false;
        // Example: with _Viplv 2, levels 0, 1 and 2 are checked, and the first match returns true.
        for (var i = 0; i <= _Viplv; ++i)
        {
            ret = IsBlongToVip(i, AwardID);
            if (ret)
            {
                return true;
            }
        }
        return ret;
    }

    bool IsBlongToVip(int Vip, int AwardID)
    {
        var PriceDropList = GetPriceDropFromLevel(Vip);
        VipPackageAward award = DataLoad.Instance.GetVIPAward(AwardID);
        // A missing award row or a type-3 award counts as belonging to every level, so IsCanGain
        // returns true for it.
        if (award == null) return true;
        if (award.Type == VipPackageAward.Type_3)
        {
            return true;
        }
        // A level with no VIP row or no list does not contain the award.
        return null != PriceDropList && PriceDropList.Contains(AwardID);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
