/*
 * Keeps the selection state shared by the formation and equipment screens in one singleton: which
 * formation type is open (main or PvP), which slot in it is selected, which equipment page is
 * showing, and a flag for item display. Its properties turn that state into data read from
 * PlayerData: the formation index, a copied list of formations, and the currently selected
 * formation. EquipMgr writes ArrayPos and ETogglePage and reads Formation, FormationIndex and
 * SortArrayList to move between heroes and refresh its pages.
 */
using System.Collections.Generic;

/// <summary>
/// 阵容UI中用到的数据类.
/// </summary>
public class EmbattleData : CsharpSingleton<EmbattleData>
{
   //主阵容或竞技场阵容
    public enumArray ArrayType = enumArray.MainArray;
    //装备栏第几项
    public int ArrayPos = -1;
    /// <summary>
    /// Stored as is; nothing here reads it.
    /// </summary>
    public int ComfromAvtarOrItemDes;
    public EmbattleData.EquipPage ETogglePage;
    public clientmsg.EFormationType MyFormationType;
    /// <summary>
    /// EquipMgr sets this to true in Init and when the equip page is on, and to false on every
    /// other toggle change.
    /// </summary>
    public bool CanShowItem;
    public clientmsg.enumPartsType m_Part = clientmsg.enumPartsType.enumParts_Helmet;

    /// <summary>
    /// Maps ArrayType to PlayerData's stored PvE or PvP formation index; any other formation type
    /// gives 0.
    /// </summary>
    public int FormationIndex
    {
        get
        {
            if (this.ArrayType == enumArray.MainArray)
                return PlayerData.Instance.PvEArray;
            if (this.ArrayType == enumArray.PVPFiveArray)
                return PlayerData.Instance.PvPArray;
            return 0;
        }
    }

    /// <summary>
    /// 获取我们的阵容数据(列表).
    /// </summary>
    /// <value> The array. </value>
    public List<CFormation> Array
    {
        get
        {
            // Both branches build a new List from the dictionary values at FormationIndex, so
            // callers can sort or change the list without touching PlayerData's collection.
            if (this.ArrayType == enumArray.MainArray)
                return new List<CFormation>(PlayerData.Instance.m_ArrayList[this.FormationIndex].Values);
            return new List<CFormation>(PlayerData.Instance.m_ArrayList[this.FormationIndex].Values);
        }
    }

    /// <summary>
    /// 获取我们当前选中的阵容数据(单个).
    /// </summary>
    /// <value> The formation. </value>
    public CFormation Formation
    {
        get
        {
            // MainArray reads EctypeArray and every other type reads ArenaArray; with no entry for
            // ArrayPos (for example the starting value -1 when no such key exists) the result is
            // null, which callers check before using it.
            if (this.ArrayType == enumArray.MainArray)
            {
                if (PlayerData.Instance.EctypeArray.ContainsKey(ArrayPos))
                    return PlayerData.Instance.EctypeArray[ArrayPos];
            }
            else
            {
                if (PlayerData.Instance.ArenaArray.ContainsKey(ArrayPos))
                    return PlayerData.Instance.ArenaArray[ArrayPos];
            }
            return null;
        }
    }

    /// <summary>
    /// Returns -1 when the role is not found. The second argument is fixed at 0, while other
    /// lookups in this file pass FormationIndex.
    /// </summary>
    public int GetCurHerLevel(int HeroIndex = 0)
    {
        var roleAttribute = PlayerData.Instance.GetRoleAttribute(HeroIndex, 0);
        if(roleAttribute == null)
        {
            return -1;
        }

        return (int)roleAttribute.Level;
    }

    /// <summary>
    /// 排序.
    /// </summary>
    /// <returns> The array list. </returns>
    public List<CFormation> SortArrayList()
    {
        // Each read of Array builds a fresh copy, so the list sorted below is separate from the
        // one checked here.
        if(ListHelper.IsNullOrEmpty(Array))
        {
            return null;
        }
        var lst = new List<CFormation>(Array);
        // Orders units by role Position, ascending. If either role cannot be found the pair counts
        // as equal, so that unit keeps no set place.
        lst.Sort((CFormation a /** 参数a 我们第一个要阵容单位 */, CFormation b /** 参数b 我们第二个要比较的阵容单位 */)=>
        {
            var roleA = PlayerData.Instance.GetRoleAttribute(a.HeroIndex, 0);
            if(roleA == null)
            {
                return 0;
            }

            var aPos = roleA.Position;
            var roleB = PlayerData.Instance.GetRoleAttribute(b.HeroIndex, 0);
            if(roleB == null)
            {
                return 0;
            }

            var bPos = roleB.Position;
            // On equal Position, the unit with the smaller UpTime gets its position lowered by one
            // so it sorts first. Example: both at Position 3, a.UpTime 10 and b.UpTime 20 gives
            // aPos 2 and a result of -1, so a comes before b. Equal UpTime leaves them tied.
            if( aPos == bPos) //位置相同
            {
                if (a.UpTime < b.UpTime)
                    aPos--;
                else if (a.UpTime > b.UpTime)
                    bPos--;
            }
            return aPos - bPos;
        });
        return lst;
    }

    /// <summary>
    /// 一键穿戴时用到的代码.
    /// </summary>
    /// <param name="Part"> The part. </param>
    /// <returns> The one key part item index. </returns>
    public int GetOnekeyPartItemIndex(clientmsg.enumPartsType Part)
    {
        // Returns 0 when there is no selected formation, no hero, or no suggested item, so 0
        // stands for "nothing to wear". Otherwise it returns the Index of the item that
        // GetOneKeyChangeEquip picks for this part, given the item worn now.
        if (Formation == null)
        {
            return 0;
        }
        var hero = PlayerData.Instance.GetRoleAttribute(Formation.HeroIndex, FormationIndex);
        if(hero == null)
        {
            return 0;
        }
        var equip = PlayerData.Instance.GetItemFromIndex(Formation.GetEquipFromPart(Part));
        var changeEquip = PlayerData.Instance.GetOneKeyChangeEquip(Part, ArrayType, equip, hero);
        if (changeEquip == null)
        {
            return 0;
        }
        return (int)changeEquip.Index;
    }

    /// <summary>
    /// 检测合成碎片.
    /// </summary>
    /// <returns> The compose tip. </returns>
    public bool ShowComposeTip()
    {
        // The fragment list is fetched once for the count check and again for the loop. The result
        // is true as soon as any fragment with PieceKind 1 has at least ComposeNum pieces.
        if(PlayerData.Instance.GetItemListFromType(ItemType.Fragment).Values.Count ==0)
        {
            return false;
        }
        foreach (var item in PlayerData.Instance.GetItemListFromType(ItemType.Fragment).Values)
        {
            if ((int)item.ItemNum >= item.ComposeNum && item.PieceKind == 1) return true;
        }
        return false;
    }

    /// <summary>
    /// 装备界面的页签.
    /// </summary>
    public enum EquipPage
    {
        /// <summary>
        /// The none page.
        /// </summary>
        None = 0,
        /// <summary>
        /// The fragment page.
        /// </summary>
        Fragment = 1,
        /// <summary>
        /// The equip page.
        /// </summary>
        Equip = 2,
        /// <summary>
        /// The disposal page.
        /// </summary>
        Disposal = 3,
    }
}
