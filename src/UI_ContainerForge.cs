/*
 * Runs a forging panel. On enable it subscribes to resource-refresh and forging-result messages,
 * then builds a grid from every item-data entry whose forge list is not empty. The grid is sorted
 * so that recipes the player can already make come first. Clicking an icon calls InitForge, which
 * stores the choice in _SelectItem and fills the target, the gold cost and up to three material
 * slots. OnBtnForge checks materials and gold on the client before sending the request, and a
 * forging result shows a tip, replays the success effect and rebuilds the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ContainerForge : MonoBehaviour {

    [SerializeField]
    private BagGrid _bagGrid;
    [SerializeField]
    private ItemIcon _ForgeTarget;
    [SerializeField]
    private UILabel _LabelCost;
    [SerializeField]
    private UILabel _LabelMoney;
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private GameObject _EffectSuccess;
    [SerializeField]
    private List<ItemIcon> _ForgetMaterial = new List<ItemIcon>();
    [SerializeField]
    private List<UILabel> _ForgetNum = new List<UILabel>();

    /// <summary>
    /// Item id of the recipe shown in the detail area. While it is 0, InitBag selects the first
    /// entry of the sorted grid; otherwise the earlier choice is kept across rebuilds.
    /// </summary>
    private int _SelectItem;

    /// <summary>
    /// Owned/required text in colour markup: the owned count is red when short and green when
    /// enough, and the required count is always green.
    /// </summary>
    private static string formatStrLess = "[ff0000]{0}[-]/[00ff00]{1}";
    private static string formatStrEnough = "[00ff00]{0}[-]/[00ff00]{1}";

    void OnEnable()
    {
        // These handlers are added here and removed in OnDisable, so they run only while the panel
        // is active and each enable adds them once.
        MessageDispatcher.msgRefreshResource += OnMsgProcess;
        MessageDispatcher.msgUserForgingRes += OnMsgProcess;

        Init();
    }
    void OnDisable()
    {
        MessageDispatcher.msgRefreshResource -= OnMsgProcess;
        MessageDispatcher.msgUserForgingRes -= OnMsgProcess;

        // Hidden so the effect is not still showing when the panel opens again.
        _EffectSuccess.SetActiveEx(false);
    }

    #region user
    /// <summary>
    /// Sends nothing unless every forge material is in the inventory with at least the required
    /// count and gold covers ComposeGold. A missing or short material shows a tip, and short gold
    /// opens the gold purchase box.
    /// </summary>
    public void OnBtnForge()
    {
        ItemData ED_CompetionItem = CsharpSingleton<DataLoad>.Instance.GetItemData(_SelectItem);

        if (ED_CompetionItem == null)
            return;
        if (ListHelper.IsNullOrEmpty(ED_CompetionItem.ForgeList))
            return;

        List<uint> ListGridPosID = new List<uint>(ED_CompetionItem.ForgeList.Count);
        for (int nIndex = 0; nIndex < ED_CompetionItem.ForgeList.Count; nIndex++)
        {
            CItem item = PlayerData.Instance.GetItemFromID(ED_CompetionItem.ForgeList[nIndex].ItemID);
            if (item == null)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerForge1"), true, TipsType.None);
                return;
            }
            if (item.ItemNum < ED_CompetionItem.ForgeList[nIndex].ItemNum)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerForge1"), true, TipsType.None);
                return;
            }

            // Inventory indexes are collected in ForgeList order, one per material, and sent with
            // the selected id.
            ListGridPosID.Add((uint)item.Index);
        }
        // Gold is checked only after all materials pass, so a material shortfall is reported
        // first.
        if (PlayerData.Instance.Money < ED_CompetionItem.ComposeGold)
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, true);
            return;
        }

        NetMsg.Instance.SendForge(_SelectItem, ListGridPosID);
    }
    #endregion

    #region Init
    void Init()
    {
        InitBag();
        _LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());
    }
    private void InitBag()
    {
        List<ItemData> tmp_List = new List<ItemData>();
        // Only entries with a non-empty ForgeList are treated as forgeable and listed.
        foreach (KeyValuePair<int, ItemData> kv_Pair in CsharpSingleton<DataLoad>.Instance.m_Item)
        {
            if (ListHelper.IsNullOrEmpty(kv_Pair.Value.ForgeList))
                continue;

            tmp_List.Add(kv_Pair.Value);
        }

        // Sort key is the item id, plus 1,000,000 for each short main material, plus 10,000,000
        // once if any material is short. For example, a craftable id 900 keys as 900, while id 500
        // with one short main material keys as 11,000,500 and so sorts after it.
        tmp_List.Sort((x, y) =>
        {
            int xid = x.ItemId;
            int yid = y.ItemId;
            bool xEnough = true;
            
            for (int i = 0; i < x.ForgeList.Count; i++)
            {
                if (PlayerData.Instance.GetItemNumFromID(x.ForgeList[i].ItemID) < x.ForgeList[i].ItemNum)
                {
                    xEnough = false;
                    if (x.ForgeList[i].MainItem) {
                        xid += 1000000;
                    }
                }
            }

            if (!xEnough)
            {
                xid += 10000000;
            }

            bool yEnough = true;

            for (int i = 0; i < y.ForgeList.Count; i++)
            {
                if (PlayerData.Instance.GetItemNumFromID(y.ForgeList[i].ItemID) < y.ForgeList[i].ItemNum)
                {
                    yEnough = false;
                    if (y.ForgeList[i].MainItem) {
                        yid += 1000000;
                    }
                }
            }

            if (!yEnough)
            {
                yid += 10000000;
            }
            return xid - yid;
        });

        
        List<int> tmp_IconList = new List<int>(tmp_List.Count);

        for (int i = 0; i < tmp_List.Count; i++)
        {
            tmp_IconList.Add(tmp_List[i].ItemId);
        }

        // The first sorted recipe is selected only when nothing has been chosen yet.
        if (tmp_IconList.Count > 0 && _SelectItem == 0)
        {
            InitForge(tmp_IconList[0]);
        }
        else
        {
            // InitForge clears the detail area before it looks up the id, so an id without data or
            // recipe leaves that area empty.
            InitForge(_SelectItem);
        }


        // The grid calls OnItemInit for each id to fill its icon.
        _bagGrid.Init(tmp_IconList, OnItemInit);
    }
    private void OnItemInit(ItemIcon icon, int itemId)
    {
        ItemData ED_CompetionItem = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);

        if (ED_CompetionItem == null)
            return;

        // isEnough covers all materials and isMainEnough covers only main ones. A recipe that is
        // short only on non-main materials loses the forge flag but stays in colour; it is greyed
        // only when a main material is short.
        bool isEnough = true;
        bool isMainEnough = true;
        for (int i = 0; i < ED_CompetionItem.ForgeList.Count; i++)
        {
            if (PlayerData.Instance.GetItemNumFromID(ED_CompetionItem.ForgeList[i].ItemID) < ED_CompetionItem.ForgeList[i].ItemNum)
            {
                isEnough = false;
                if (ED_CompetionItem.ForgeList[i].MainItem)
                {
                    isMainEnough = false;
                }
            }
        }

        icon.Init(itemId, 0, 0);
        icon.SetForcus(itemId == _SelectItem);

        if (isEnough)
        {
            icon.SetForge(true);
            icon.SetIconToGray(false);
        }         
        else
        {
            icon.SetForge(false);
            icon.SetIconToGray(!isMainEnough);
        }

        // Clicks go to OnItemSelect, which changes the selection without rebuilding the grid.
        icon.DelegateClick = OnItemSelect;
    }
    private void OnItemSelect(ItemIcon icon)
    {
        InitForge(icon.ItemId);
        // Moves the focus highlight onto the newly selected id across the icons already in the
        // grid.
        for (int i = 0; i < _bagGrid.itemList.Count; i++)
        {
            _bagGrid.itemList[i].Value.SetForcus(_bagGrid.itemList[i].Value.ItemId == _SelectItem);
        }
    }
    /// <summary>
    /// Resets the target, the labels and every material slot first, so nothing from the previous
    /// selection remains when the lookup fails or the forge list is empty.
    /// </summary>
    private void InitForge(int itemId)
    {
        _SelectItem = itemId;
        _LabelCost.SetTextEx(string.Empty);
        _LabelName.SetTextEx(string.Empty);
        _ForgeTarget.Empty();
        int i;
        for (i = 0; i < _ForgetMaterial.Count; i++)
        {
            _ForgetMaterial[i].SetActiveEx(false);
        }

        ItemData ED_CompetionItem = CsharpSingleton<DataLoad>.Instance.GetItemData(_SelectItem);

        if (ED_CompetionItem == null)
            return;
        if (ListHelper.IsNullOrEmpty(ED_CompetionItem.ForgeList))
            return;

        _ForgeTarget.Init(itemId, 0, 0);
        _LabelCost.SetTextEx(ED_CompetionItem.ComposeGold.ToString());
        _LabelName.SetTextEx(ED_CompetionItem.Name);
        _LabelName.SetColorEx(ED_CompetionItem.QualityColor);
        // Cost turns red when gold is short. OnMsgProcess for resources repeats this check when
        // money changes.
        if (PlayerData.Instance.Money < ED_CompetionItem.ComposeGold)
        {
            _LabelCost.SetColorEx(Color.red);
        }
        else
        {
            _LabelCost.SetColorEx(Color.white);
        }

        // Only the first three forge entries are shown, and _ForgetMaterial and _ForgetNum are
        // indexed directly, so both lists need a slot for each entry shown. Owning 2 of a required
        // 5 gives "[ff0000]2[-]/[00ff00]5".
        if (ED_CompetionItem.ForgeList.Count > 0)
        {
            int num = PlayerData.Instance.GetItemNumFromID(ED_CompetionItem.ForgeList[0].ItemID);
            _ForgetMaterial[0].Init(ED_CompetionItem.ForgeList[0].ItemID, 0, 0);
            _ForgetNum[0].SetTextEx(string.Format(num < ED_CompetionItem.ForgeList[0].ItemNum ? formatStrLess : formatStrEnough, num, ED_CompetionItem.ForgeList[0].ItemNum));
            _ForgetMaterial[0].SetActiveEx(true);
        }
        if (ED_CompetionItem.ForgeList.Count > 1)
        {
            int num = PlayerData.Instance.GetItemNumFromID(ED_CompetionItem.ForgeList[1].ItemID);
            _ForgetMaterial[1].Init(ED_CompetionItem.ForgeList[1].ItemID, 0, 0);
            _ForgetNum[1].SetTextEx(string.Format(num < ED_CompetionItem.ForgeList[1].ItemNum ? formatStrLess : formatStrEnough, num, ED_CompetionItem.ForgeList[1].ItemNum));
            _ForgetMaterial[1].SetActiveEx(true);
        }
        if (ED_CompetionItem.ForgeList.Count > 2)
        {
            int num = PlayerData.Instance.GetItemNumFromID(ED_CompetionItem.ForgeList[2].ItemID);
            _ForgetMaterial[2].Init(ED_CompetionItem.ForgeList[2].ItemID, 0, 0);
            _ForgetNum[2].SetTextEx(string.Format(num < ED_CompetionItem.ForgeList[2].ItemNum ? formatStrLess : formatStrEnough, num, ED_CompetionItem.ForgeList[2].ItemNum));
            _ForgetMaterial[2].SetActiveEx(true);
        }
    }
    #endregion

    #region msg
    /// <summary>
    /// Updates only the money label and the cost colour. Material counts and the grid are left
    /// unchanged.
    /// </summary>
    private void OnMsgProcess(clientmsg.msgRefreshResource msg)
    {
        _LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());

        ItemData ED_CompetionItem = CsharpSingleton<DataLoad>.Instance.GetItemData(_SelectItem);

        if (ED_CompetionItem == null)
            return;
        if (PlayerData.Instance.Money < ED_CompetionItem.ComposeGold)
        {
            _LabelCost.SetColorEx(Color.red);
        }
        else
        {
            _LabelCost.SetColorEx(Color.white);
        }
    }

    private void OnMsgProcess(clientmsg.msgUserForgingRes msg)
    {
        // The tip uses the item id from the message, not _SelectItem.
        ItemData ED_CompetionItem = CsharpSingleton<DataLoad>.Instance.GetItemData((int)msg.item_id);

        if (ED_CompetionItem == null)
        {
            return;
        }
        SceneCommon.Instance.ShowTips(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerForge2"), ED_CompetionItem.ColorString, ED_CompetionItem.Name), true, TipsType.None);

        // Turning the effect off and then on restarts it even if it is still playing from a
        // previous forge.
        _EffectSuccess.SetActiveEx(false);
        _EffectSuccess.SetActiveEx(true);

        // Rebuilds and re-sorts the grid with the new material counts, keeping the current
        // selection.
        InitBag();
    }
    #endregion
}
