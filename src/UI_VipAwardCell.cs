/*
 * Shows one VIP award package and lets the player claim it. Init stores the award id and the VIP
 * flag, then fills the prices, the purchase-count text through InitPurchse and the claim button
 * through InitButton. It then shows either a grid of item icons or, for award type 3, a single
 * icon plus a box sprite. While enabled, the cell listens for award acknowledgements. Any
 * acknowledged award in the same Group refreshes the button, count text and box, and an
 * acknowledgement of this cell's own id also shows the reward popup. OnBtnObtain sends the claim
 * request only after Veryfy passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_VipAwardCell : MonoBehaviour
{
    [SerializeField]
    UILabel _LableName;

    [SerializeField]
    UILabel _LabelRegularPrice;
    [SerializeField]
    UILabel _LabelCurrentPrice;
    [SerializeField]
    UILabel _LabelDes;
    [SerializeField]
    UISprite _SpriteGained;
    [SerializeField]
    UIButton _ButtonGain;
    [SerializeField]
    ItemIcon _ItemIcon;
    [SerializeField]
    UIGrid _grid;

    [SerializeField]
    UILabel _labelUnReward;
    [SerializeField]
    GameObject _CanReward;

    [SerializeField]
    UISprite _SpriteBack;

    [SerializeField]
    UISprite m_SpriteBox;
    [SerializeField]
    ItemIcon icon;
    [SerializeField]
    UILabel m_LabelDes;
    /// <summary>
    /// Components are given on the 0 to 255 scale and divided into Unity's 0 to 1 range; used as
    /// the outline of item names.
    /// </summary>
    Color _outlineColor = new Color(0xE6 / 255.0f, 0xD7 / 255.0f, 0xB7 / 255.0f, 1.0f);
    /// <summary>
    /// Name tint for icons built by InitVipAward; SetColor resets it and must be called before Init
    /// to take effect.
    /// </summary>
    Color m_ItemColor = new Color(0f, 0f, 0f);
    /// <summary>
    /// Set by Init; the helper methods look the award row up again by this id.
    /// </summary>
    int _AwardID;
    bool _IsEnableVip;
    int ItemID;
    /// <summary>
    /// Base width of the background; when above zero, Init widens the background by the width of
    /// the grid's contents.
    /// </summary>
    public int SpriteBackBaseWith;
    void OnEnable()
    {
        PlayerData.DelegateGetVIPlvAward += OnAckGetVipAward;
    }

    void OnDisable()
    {
        PlayerData.DelegateGetVIPlvAward -= OnAckGetVipAward;
    }

   public void SetColor()
    {
        m_ItemColor = new Color(0f, 0f, 0f);
    }

    /// <summary>
    /// GetComponentsInChildren includes the grid's own Transform, which is skipped by name so only
    /// its descendants are destroyed. A descendant sharing the grid's name also survives.
    /// </summary>
    public void DestroyItem()
    {
        List<Transform> ChildList = new List<Transform>(_grid.gameObject.GetComponentsInChildren<Transform>());
        if (ListHelper.IsNullOrEmpty(ChildList))
        {
            return;
        }
        foreach (Transform child in ChildList)
        {
            if (child.name == _grid.name)
            {
              continue;
            }
            Destroy(child.gameObject);
        }
        
    }

    /// <summary>
    /// A missing award row logs an error and hides the whole cell.
    /// </summary>
    public void Init(int AwardID, bool IsEnableVip)
    {
        _AwardID = AwardID;
        _IsEnableVip = IsEnableVip;

        VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(AwardID);
        if (award == null)
        {
            Debug.LogError("Error Vip AwardId :" + AwardID);
            this.SetActiveEx(false);
            return;
        }

        _labelUnReward.SetActiveEx(false);
        _CanReward.SetActiveEx(true);

        // A price of zero or less hides its label.
        _LabelRegularPrice.SetActiveEx(award.RegularPrice > 0);
        _LabelCurrentPrice.SetActiveEx(award.CurrentPrice > 0);

        _LabelRegularPrice.SetTextEx(award.RegularPrice.ToString());
        _LabelCurrentPrice.SetTextEx(award.CurrentPrice.ToString());

        string subText = award.SubText;
        m_LabelDes.SetActiveEx(!subText.IsNullOrBlank());
        m_LabelDes.SetTextEx(subText);

        InitPurchse(award.Type);
        InitButton();
        // For types other than 3, the name is wrapped in red markup when the VIP level is not
        // reached, and every item is listed in the grid. Type 3 shows only the first award item in
        // the single icon, so its item list must not be empty.
        if (award.Type != 3)
        {
        if (IsEnableVip)
        {
                _LableName.SetTextEx(award.Name);
        }
        else
        {
                _LableName.SetTextEx("[ff0000]" + award.Name + "[-]");
        }
 
        InitVipAward(award);
        }
        else
        {
            if (null != icon)
            {
            icon.Init(award.listAwardItems[0].VipIndex, award.listAwardItems[0].VipNum);
            }
            SetBoxSprite(award.SubType, award.AwardID);
            _LableName.SetTextEx(award.Name);
        }

        if (SpriteBackBaseWith > 0)
            CacultBackWith();
    }

    /// <summary>
    /// Shows the no-reward tip and fixes the background at 518 wide instead of computing it from
    /// the grid.
    /// </summary>
    public void Empty()
    {
        _labelUnReward.SetActiveEx(true);
        _CanReward.SetActiveEx(false);

        if (null != _SpriteBack)
        {
            _SpriteBack.width = 518;
        }
        _labelUnReward.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell1"));
    }

    /// <summary>
    /// Multi-purchase awards show remaining/limit in green, e.g. 2 left of a limit of 5 reads 2/5.
    /// For type 3 the count is wrapped with a tip text and shows 0 when exhausted; other types hide
    /// the label at zero. Single-purchase awards show the award description. The label colour is
    /// then set from the VIP flag.
    /// </summary>
    void InitPurchse(int type)
    {
        VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(_AwardID);
        if (award == null)
        {
            return;
        }

        if (award.IsMutiPurchase)
        {
            int count = PlayerData.Instance.GetVipPurchaseLeftTimes(_AwardID);

            if (type != 3)
            {
                if (count > 0)
                {
                    _LabelDes.SetTextEx(StringHelper.FormatEx("[00ff00]" + count + "/", new object[] { award.PurchaseLimit + "[-]" }));
                }
                else
                {
                    _LabelDes.SetActiveEx(false);
                }
            }
            else
            {
                if (count > 0)
                {
                    _LabelDes.SetTextEx("[00ff00]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell2") + "(" + count + "/" + award.PurchaseLimit + ")" + "[-]");                 
                              
                }
                else
                {
                    _LabelDes.SetTextEx("[00ff00]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell2") + "(0" + "/" + award.PurchaseLimit + ")" + "[-]");
                }
            }
        }
        else
        {
            _LabelDes.SetTextEx(award.AwardDes);
        }

        if (!_IsEnableVip)
        {
            _LabelDes.SetColorEx(Color.red);
        }
        else
        {
            _LabelDes.SetColorEx(Color.white);
        }
    }

    /// <summary>
    /// Either the gained marker or the claim button is visible, never both. The button is disabled,
    /// and its sprites (inactive ones included) are grayed, when the VIP level is not reached.
    /// </summary>
    void InitButton()
    {
        VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(_AwardID);
        if (award == null)
        {
            return;
        }

        bool isAllGained = PlayerData.Instance.IsVipAwardAllGained(award.AwardID);

        _SpriteGained.SetActiveEx(isAllGained);
        _ButtonGain.SetActiveEx(!isAllGained);
        _ButtonGain.isEnabled = _IsEnableVip;
        foreach (UISprite sprite in _ButtonGain.GetComponentsInChildren<UISprite>(true))
        {
            sprite.ToGray(!_IsEnableVip);
        }
    }

    void InitVipAward(VipPackageAward award)
    {
        if (null == _grid)
        {
            return;
        }

        if (award == null)
        {
            return;
        }

        // Old icons are detached from the grid before Destroy, which only takes effect at the end
        // of the frame, so the grid no longer lists them when it repositions.
        List<Transform> ChildList = _grid.GetChildList();
        if (null == _grid)
        {
            return;
        }

        foreach (Transform child in ChildList)
        {
            _grid.RemoveChild(child);
            child.transform.parent = null;
            Destroy(child.gameObject);
        }

        for (int i = 0; i < award.listAwardItems.Count; i++)
        {
            // Each icon is cloned from the _ItemIcon template and parented to the grid at zero
            // position and unit scale; Reposition then lays it out.
            ItemIcon go = Instantiate(_ItemIcon) as ItemIcon;
            CItem item = new CItem();
            item.ItemID = (int)award.listAwardItems[i].VipIndex;
            item.ItemNum = (int)award.listAwardItems[i].VipNum;
            go.SetName((int)item.ItemID);
            go.SetIconNameColor(m_ItemColor);
            go.SetNameEffect(UILabel.Effect.Outline8, _outlineColor);
            go.Init(item, false);
            go.SetActiveEx(true);

            go.transform.parent = _grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            _grid.Reposition();
        }

        _grid.Reposition();
    }

    /// <summary>
    /// 领取
    /// </summary>
    public void OnBtnObtain()
    {
        bool isAllGained = PlayerData.Instance.IsVipAwardAllGained(_AwardID);
        if (!isAllGained)
        {
            if (Veryfy())
            {
                NetMsg.Instance.SendReqVipLvAward(_AwardID);
            }
        }
        else
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell3"), true, TipsType.None);
        }
    }

    /// <summary>
    /// temp counts award items the player does not yet hold, which would become new inventory
    /// entries. Example: 98 items, an ItemLimit of 100 and 3 new items give 101, so the claim is
    /// refused with a tip.
    /// </summary>
    bool Veryfy()
    {
        VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(_AwardID);
        if (award == null)
        {
            return false;
        }
        int temp = 0;
        foreach (VipDrop drop in award.listAwardItems)
        {
            CItem item = PlayerData.Instance.GetItemFromID(drop.VipIndex);
            if (item == null)
            {
                temp++;
            }
        }
        if (PlayerData.Instance.ItemList.Count + temp > CsharpSingleton<DataLoad>.Instance.enumValue("ItemLimit"))
        { 
         SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell5"), true, TipsType.None);
         return false;
        }

        // When everything is already gained, the result is whatever ShowTips returns.
        bool isAllGained = PlayerData.Instance.IsVipAwardAllGained(award.AwardID);
        if (isAllGained)
        {
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_VipAwardCell4"), false, TipsType.None);
        }

        // Proceeds when diamonds cover the current price; otherwise the result of the purchase
        // message box decides.
        if (PlayerData.Instance.Diamond >= award.CurrentPrice || SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Several cells can be enabled at once, so each compares the acknowledged award's group with
    /// its own. Cells in the same group refresh their button, count text and box. Only the cell
    /// whose id matches shows the rewards: hero items through the hero show and the rest through
    /// the reward popup.
    /// </summary>
    void OnAckGetVipAward(int AwardId)
    {
        VipPackageAward gotten = CsharpSingleton<DataLoad>.Instance.GetVIPAward(AwardId);
        if (gotten == null)
        {
            return;
        }
        VipPackageAward award = CsharpSingleton<DataLoad>.Instance.GetVIPAward(_AwardID);
        if (award == null)
        {
            return;
        }

        if (gotten.Group == award.Group)
        {
            InitButton();
            InitPurchse(gotten.Type);
            SetBoxSprite(gotten.SubType, gotten.AwardID);
        }

        if (AwardId == _AwardID)
        {
            List<KeyValuePair<int, int>> listresult = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < award.listAwardItems.Count; i++)
            {
                ItemData myitem = CsharpSingleton<DataLoad>.Instance.GetItemData(award.listAwardItems[i].VipIndex);
                if (myitem == null) continue;
                if (myitem.Kind == ItemType.Hero)
                {
                    Job HeroData = CsharpSingleton<DataLoad>.Instance.GetJob(myitem.ComposeTarget);
                    if (HeroData == null)
                    {
                        continue;
                    }
                    ShowHero hero = SceneCommon.Instance.OpenHeroShow(HeroData.Profession);
                    if (null == hero)
                    {
                        continue;
                    }
                    continue;
                }
                listresult.Add(new KeyValuePair<int, int>(award.listAwardItems[i].VipIndex, award.listAwardItems[i].VipNum));
            }
            int Gold = ItemHelper.GetActivityResource(EitemType.GOLD, ref listresult);
            int StarStone = ItemHelper.GetActivityResource(EitemType.STARSTONE, ref listresult);
            int Exp = ItemHelper.GetActivityResource(EitemType.HERO_EXPERIENCE, ref listresult);
            int goldgem = ItemHelper.GetActivityResource(EitemType.GOLD_GEM, ref listresult);
            int reputation = ItemHelper.GetActivityResource(EitemType.REPUTATION, ref listresult);
            SceneCommon.Instance.ShowReward(listresult, Gold, StarStone, Exp, goldgem, reputation);
        }
    }

    /// <summary>
    /// Width is the base plus cellWidth times the child count times the grid's X scale. Example:
    /// base 200, cellWidth 100, three icons and scale 1 give 500.
    /// </summary>
    void CacultBackWith()
    {
        if((null!=_SpriteBack)&& (null!=_grid))
        {
            _SpriteBack.width = SpriteBackBaseWith + (int)(_grid.cellWidth * _grid.GetChildList().Count * _grid.transform.GetLocalScaleX());
        }

    }

    /// <summary>
    /// Subtypes 1 to 5 each have an unclaimed and a gained sprite; any other subtype leaves the box
    /// sprite unchanged.
    /// </summary>
    void SetBoxSprite(int type,int ID)
    {
        bool isAllGained = PlayerData.Instance.IsVipAwardAllGained(ID);
        switch(type)
        {
            case 1:
                if (!isAllGained)
                    m_SpriteBox.SetSpriteEx("6.6bk22", false);
                else
                    m_SpriteBox.SetSpriteEx("6.6bk2-2", false);
                break;
            case 2:
                if (!isAllGained)
                    m_SpriteBox.SetSpriteEx("6.6bk33", false);
                else
                    m_SpriteBox.SetSpriteEx("6.6bk3-2", false);
                break;
            case 3:
                if (!isAllGained)
                    m_SpriteBox.SetSpriteEx("6.6bk6", false);
                else
                    m_SpriteBox.SetSpriteEx("6.6bk6-2", false);
                break;
            case 4:
                if (!isAllGained)
                    m_SpriteBox.SetSpriteEx("6.6bk5", false);
                else
                    m_SpriteBox.SetSpriteEx("6.6bk5-2", false);
                break;
            case 5:
                if (!isAllGained)
                    m_SpriteBox.SetSpriteEx("baoxiang6", false);
                else
                    m_SpriteBox.SetSpriteEx("baoxiang6-2", false);
                break;
            default:
                break;

        }
      

    }
}
