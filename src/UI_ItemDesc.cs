/*
 * Item detail panel that shows an item's name, icon, description, set name, attached skill and
 * obtain path. It configures its action buttons for the context it is opened in: a bag item by
 * index, a bag item viewed for a formation's hero, an item by data ID, or a recommended item. Each
 * Init overload fills the same widgets and wires buttons through SetUseBtn, whose click handlers
 * forward to public delegates that the owner assigns. m_ItemIndex, m_ItemId and RecommendItemID
 * record what is shown, so later clicks and server messages act on it. While enabled, the panel
 * listens for item-use and box-open messages and re-runs the bag Init to refresh the view.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_ItemDesc : ItemDes, IItemDescribe
{
    [SerializeField]
    private ItemIcon m_ItemIcon;

    [SerializeField]
    private UILabel m_LabelPrice;

    [SerializeField]
    private UIButton m_Btnleft;

    [SerializeField]
    private UIButton m_BtnRight;

    [SerializeField]
    private UIButton m_BtnUseFast;

    [SerializeField]
    private UIButton m_BtnUse;

    [SerializeField]
    private UISprite m_SpriteLeft;

    [SerializeField]
    private UISprite m_SpriteRight;

    [SerializeField]
    private UILabel m_LabelSetName;

    [SerializeField]
    private GameObject m_ExceptItemIConGo;

    [SerializeField]
    private GameObject m_BtnObtainGo;

    [SerializeField]
    private SkillIcon m_SkillIcon;

    [SerializeField]
    private UISprite m_SpriteBack;

    [SerializeField]
    private UIWidget m_WidgetText;

    [SerializeField]
    private GameObject m_ProIcon;

    /// <summary>
    /// Callbacks set by the owning UI; a button whose delegate is null does nothing when clicked.
    /// </summary>
    public UI_ItemDesc.VoidHandler OnDelegateTakeOff;

    public UI_ItemDesc.VoidHandler OnDelegateTakeOn;

    public UI_ItemDesc.VoidHandler OnDelegateUse;

    public UI_ItemDesc.IntHandler OnDelegateCompose;

    public UI_ItemDesc.VoidHandler OnDelegateUseFast;

    public UI_ItemDesc.VoidHandler OnDelegateExit;

    public UI_ItemDesc.VoidHandler OnDelagateClose;

    public UI_ItemDesc.IntHandler OnDelegateFuse;

    /// <summary>
    /// Bag index of the shown item, or -1 when the panel shows an item by ID without a bag slot.
    /// </summary>
    private int m_ItemIndex;

    private int m_ItemId;

    /// <summary>
    /// Item ID that OnBtnObtain uses when no bag item is found at m_ItemIndex; 0 means none. Only
    /// the by-ID Init and RecommendInit set it.
    /// </summary>
    private int RecommendItemID;

    /// <summary>
    /// Drops from the last box-open message, kept so that OnOpenTreasureConfirm shows the same list
    /// after the dialog is answered.
    /// </summary>
    private List<KeyValuePair<int, int>> ListRewards = new List<KeyValuePair<int, int>>();

    public int ItemIndex
    {
        get
        {
            return this.m_ItemIndex;
        }
    }

    private void OnEnable()
    {
        // Each subscription is paired with a removal in OnDisable. Removing with a new delegate
        // instance works because delegates compare equal by target and method.
        MessageDispatcher.msgUserOperateItemRes += new MessageHandler<msgUserOperateItemRes>.DelegateProcess(this.OnMsgItemOperate);
        MessageDispatcher.msgNotifyOpenBox += new MessageHandler<msgNotifyOpenBox>.DelegateProcess(this.OnMsgNotifyOpenBox);
    }

    private void OnDisable()
    {
        MessageDispatcher.msgUserOperateItemRes -= new MessageHandler<msgUserOperateItemRes>.DelegateProcess(this.OnMsgItemOperate);
        MessageDispatcher.msgNotifyOpenBox -= new MessageHandler<msgNotifyOpenBox>.DelegateProcess(this.OnMsgNotifyOpenBox);
    }

    public void Init(int itemIndex)
    {
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(itemIndex);
        bool flag = null == itemFromIndex;
        // A missing item hides the whole panel and leaves the previously stored index and ID
        // unchanged.
        this.SetActiveEx(!flag);
        if (flag)
        {
            return;
        }
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData((int)itemFromIndex.ItemID);
        if (itemData == null)
        {
            // With no item data the panel stays active but keeps whatever it showed before.
            return;
        }
        this.m_ItemIndex = itemIndex;
        this.m_ItemId = itemData.ItemId;
        this.m_LabelPrice.SetTextEx(itemData.Price.ToString());
        // The price row is only visible for tradeable items.
        this.m_LabelPrice.transform.parent.SetActiveEx(itemData.Tradeble);
        base.SetName(this.m_ItemId);
        base.SetProIcon(this.m_ItemId);
        this.SetProIconActivity(this.m_ItemId);
        this.InitItem(this.m_ItemId, (int)itemFromIndex.ItemNum);
        this.InitSetFlag(itemData.ItemId);
        this.InitDes(ItemDes.GetBagItemDes(itemFromIndex, 0));
        this.InitSkillIcon(this.m_ItemId);
        this.m_Btnleft.SetActiveEx(true);
        // The left button depends on the item kind. Equipment and amulets, and Exp, ChangeName and
        // JewelWash items, get OnUse with different sprites. Box-like kinds, tested on the bag
        // item's Kind, switch to the separate Use and UseFast buttons. Fragments get OnUse with
        // the compose sprite, jewels get OnFuse, and anything else hides the left button.
        if (itemData.Kind == ItemType.Equip || itemData.Kind == ItemType.Amulet)
        {
            this.m_BtnUse.SetActiveEx(false);
            this.m_BtnUseFast.SetActiveEx(false);
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-10", new UIEventListener.VoidDelegate(this.OnUse));
        }
        else if (itemData.Kind == ItemType.Exp || itemData.Kind == ItemType.ChangeName || itemData.Kind == ItemType.JewelWash)
        {
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-11", new UIEventListener.VoidDelegate(this.OnUse));
            this.m_BtnUse.SetActiveEx(false);
            this.m_BtnUseFast.SetActiveEx(false);
        }
        else if (itemFromIndex.Kind == ItemType.BoxTreasure || itemFromIndex.Kind == ItemType.ActionItem || itemFromIndex.Kind == ItemType.ProduceActionPackage || itemFromIndex.Kind == ItemType.COCActionPackage)
        {
            this.m_Btnleft.SetActiveEx(false);
            // The right button is set again after this chain, where its visibility follows
            // Tradeble for every kind, this one included.
            this.m_BtnRight.SetActiveEx(false);
            this.m_BtnUse.SetActiveEx(true);
            this.m_BtnUseFast.SetActiveEx(true);
        }
        else if (itemData.Kind == ItemType.Fragment || itemData.Kind == ItemType.HeroFragment)
        {
            this.m_BtnUse.SetActiveEx(false);
            this.m_BtnUseFast.SetActiveEx(false);
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-7", new UIEventListener.VoidDelegate(this.OnUse));
        }
        else if (itemData.Kind == ItemType.Jewel)
        {
            this.m_BtnUse.SetActiveEx(false);
            this.m_BtnUseFast.SetActiveEx(false);
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-145", new UIEventListener.VoidDelegate(this.OnFuse));
        }
        else
        {
            this.m_BtnUse.SetActiveEx(false);
            this.m_BtnUseFast.SetActiveEx(false);
            this.m_Btnleft.SetActiveEx(false);
        }
        // In the bag context the right button always sells. SetUseBtn replaces the previous
        // onClick, so repeated Init calls do not stack handlers.
        this.SetUseBtn(this.m_BtnRight, this.m_SpriteRight, "tx-8", new UIEventListener.VoidDelegate(this.OnSell));
        this.m_BtnRight.SetActiveEx(itemData.Tradeble);
        // Any camp other than BL reads the LM flag.
        bool active = (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL) ? itemData.IsBLCanObtain : itemData.IsLMCanObtain;
        this.m_BtnObtainGo.SetActiveEx(active);
        this.m_ExceptItemIConGo.SetActiveEx(true);
        // The panel starts with the obtain view closed, whatever was open before.
        base.SetObtainActive(false);
    }

    public void Init(int itemIndex, CFormation formation, bool showObtain = true)
    {
        // Because of this early return, the next line always activates the panel.
        if (formation == null)
        {
            return;
        }
        this.SetActiveEx(null != formation);
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(itemIndex);
        if (itemFromIndex == null)
        {
            return;
        }
        this.m_ItemIndex = itemIndex;
        this.m_ItemId = (int)itemFromIndex.ItemID;
        base.SetName(this.m_ItemId);
        base.SetProIcon(this.m_ItemId);
        this.SetProIconActivity(this.m_ItemId);
        this.m_Btnleft.SetActiveEx(true);
        this.m_BtnUse.SetActiveEx(false);
        this.m_BtnUseFast.SetActiveEx(false);
        // The price is never shown in the formation context.
        this.m_LabelPrice.transform.parent.SetActiveEx(false);
        this.InitItem(this.m_ItemId, (int)itemFromIndex.ItemNum);
        this.InitSetFlag(this.m_ItemId);
        // The description is built with the formation's HeroIndex, where the plain bag view passes
        // 0.
        this.InitDes(ItemDes.GetBagItemDes(itemFromIndex, formation.HeroIndex));
        this.InitSkillIcon(this.m_ItemId);
        if (itemFromIndex.Kind == ItemType.Equip)
        {
            // Equipment already assigned to one of the formation's parts, found as a value in
            // PartEquip, offers take-off; otherwise it offers take-on.
            if (!formation.PartEquip.ContainsValue(itemIndex))
            {
                this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-10", new UIEventListener.VoidDelegate(this.OnTakeOn));
            }
            else
            {
                this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-9", new UIEventListener.VoidDelegate(this.OnTakeOff));
            }
        }
        else if (itemFromIndex.Kind == ItemType.Fragment)
        {
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-7", new UIEventListener.VoidDelegate(this.OnCompose));
        }
        else if (itemFromIndex.Kind == ItemType.Amulet)
        {
            this.SetUseBtn(this.m_Btnleft, this.m_SpriteLeft, "tx-10", new UIEventListener.VoidDelegate(this.OnTakeOn));
        }
        // The right button closes through OnDelegateExit instead of selling; its visibility is
        // left as it was.
        this.SetUseBtn(this.m_BtnRight, this.m_SpriteRight, "tx-43", new UIEventListener.VoidDelegate(this.OnExit));
        bool active = (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL) ? itemFromIndex.ItemData.IsBLCanObtain : itemFromIndex.ItemData.IsLMCanObtain;
        // showObtain lets the caller suppress the obtain button even when the camp flag allows it.
        this.m_BtnObtainGo.SetActiveEx(active && showObtain);
        this.m_ExceptItemIConGo.SetActiveEx(true);
        base.SetObtainActive(false);
    }

    public void Init(int ItemId, int ItemNum)
    {
        // -1 records that no bag slot is shown; RecommendItemID holds the ID for OnBtnObtain's
        // fallback.
        this.m_ItemIndex = -1;
        this.m_ItemId = ItemId;
        this.RecommendItemID = ItemId;
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(this.m_ItemId);
        // The index and IDs are stored before this check, so they change even when the data lookup
        // fails.
        if (itemData == null)
        {
            return;
        }
        base.SetName(this.m_ItemId);
        base.SetProIcon(this.m_ItemId);
        this.SetProIconActivity(this.m_ItemId);
        this.InitItem(this.m_ItemId, ItemNum);
        this.InitSetFlag(this.m_ItemId);
        this.InitDes(ItemDes.GetNonBagItemDes(ItemId));
        this.InitSkillIcon(this.m_ItemId);
        // All action buttons and the price are hidden, so an item shown by ID can only be
        // inspected or traced to its obtain path.
        this.m_Btnleft.SetActiveEx(false);
        this.m_BtnUse.SetActiveEx(false);
        this.m_BtnUseFast.SetActiveEx(false);
        this.m_BtnRight.SetActiveEx(false);
        this.m_LabelPrice.transform.parent.SetActiveEx(false);
        bool active;
        if (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL)
        {
            active = itemData.IsBLCanObtain;
        }
        else
        {
            active = itemData.IsLMCanObtain;
        }
        this.m_BtnObtainGo.SetActiveEx(active);
        this.m_ExceptItemIConGo.SetActiveEx(true);
        base.SetObtainActive(false);
    }

    public void InitItem(int ItemId, int num)
    {
        if (null == this.m_ItemIcon)
        {
            return;
        }
        // Turns off the icon's own tooltip, then initializes the icon with the item and its count.
        this.m_ItemIcon.ToolTipSwitch = false;
        this.m_ItemIcon.Init(ItemId, num, 0);
    }

    public void InitDes(string text)
    {
        base.PadDes(text);
    }

    public void InitSetFlag(int EquipId)
    {
        // The item ID is used as the equipment ID. Items without equipment data, or without a set,
        // hide the set name label.
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(EquipId);
        if (equipData != null && equipData.SetAttr != null)
        {
            this.m_LabelSetName.SetTextEx(equipData.SetAttr.SetName);
            this.m_LabelSetName.SetActiveEx(true);
        }
        else
        {
            this.m_LabelSetName.SetActiveEx(false);
        }
    }

    public void OnBtnSetFlag()
    {
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(this.m_ItemId);
        if (itemData == null)
        {
            return;
        }
        // Stores 1 in EmbattleData.ComfromAvtarOrItemDes before opening the handbook UI on the
        // current item.
        CsharpSingleton<EmbattleData>.Instance.ComfromAvtarOrItemDes = 1;
        HandBookOpenData HandBookData = new HandBookOpenData(this.m_ItemId, new List<int>(), 0, true, false);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Book, HandBookData);
    }

    private void InitSkillIcon(int EquipeID)
    {
        // Hidden first, so items without equipment data or attached skills leave no stale skill
        // icon. Only the first attached skill is shown.
        this.m_SkillIcon.SetActiveEx(false);
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(EquipeID);
        if (equipData == null)
        {
            return;
        }
        if (equipData.ListAttachSkillId.Count == 0)
        {
            return;
        }
        this.m_SkillIcon.Init(equipData.ListAttachSkillId[0], 0, 0, 0);
        this.m_SkillIcon.SetActiveEx(true);
    }

    private void SetProIconActivity(int itemId)
    {
        // The layout depends on whether the pro icon shows. With it, the background and text area
        // are 150 high and the text sits at y 19. Without it, they are 200 high and the text sits
        // at y 70.
        bool flag = base.ProIconActivity(itemId);
        this.m_ProIcon.SetActiveEx(flag);
        if (flag)
        {
            this.m_SpriteBack.width = 327;
            this.m_SpriteBack.height = 150;
            this.m_WidgetText.width = 319;
            this.m_WidgetText.height = 150;
            this.m_WidgetText.gameObject.transform.localPosition = new Vector3(-160f, 19f, 0f);
            return;
        }
        this.m_SpriteBack.width = 327;
        this.m_SpriteBack.height = 200;
        this.m_WidgetText.width = 319;
        this.m_WidgetText.height = 200;
        this.m_WidgetText.gameObject.transform.localPosition = new Vector3(-160f, 70f, 0f);
    }

    private void SetUseBtn(UIButton btn, UISprite sptite, string strSprite, UIEventListener.VoidDelegate delegateHandler)
    {
        // A null or empty sprite name leaves the button untouched.
        if (string.IsNullOrEmpty(strSprite))
        {
            return;
        }
        sptite.SetSpriteEx(strSprite, true);
        // Plain assignment, not +=, so the new handler replaces any earlier one on this button.
        UIEventListener.Get(btn.gameObject).onClick = delegateHandler;
    }

    private void OnTakeOff(GameObject go)
    {
        if (this.OnDelegateTakeOff != null)
        {
            this.OnDelegateTakeOff();
        }
    }

    private void OnTakeOn(GameObject go)
    {
        if (this.OnDelegateTakeOn != null)
        {
            this.OnDelegateTakeOn();
        }
    }

    private void OnCompose(GameObject go)
    {
        if (this.OnDelegateCompose != null)
        {
            // Compose passes the bag index, while OnFuse passes the item ID.
            this.OnDelegateCompose(this.m_ItemIndex);
        }
    }

    private void OnUse(GameObject go)
    {
        if (this.OnDelegateUse != null)
        {
            this.OnDelegateUse();
        }
    }

    private void OnFuse(GameObject go)
    {
        if (this.OnDelegateFuse != null)
        {
            this.OnDelegateFuse(this.m_ItemId);
        }
    }

    private void OnExit(GameObject go)
    {
        if (this.OnDelegateExit != null)
        {
            this.OnDelegateExit();
        }
    }

    public void OnBtnObtain()
    {
        // Prefers the bag item at m_ItemIndex. Otherwise it uses RecommendItemID, and it does
        // nothing if that is 0.
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(this.m_ItemIndex);
        int itemID = -1;
        if (itemFromIndex == null)
        {
            if (this.RecommendItemID == 0)
            {
                return;
            }
            itemID = this.RecommendItemID;
        }
        else
        {
            itemID = (int)itemFromIndex.ItemID;
        }
        this.InitObtain(itemID);
        // OnReturnBack is registered here with true and unregisters itself with false when the
        // obtain view is left.
        base.SetObtainDelegate(new ItemObtainPath.voidHandler(this.OnReturnBack), true);
    }

    public void HideButtons()
    {
        this.m_Btnleft.SetActiveEx(false);
        this.m_BtnRight.SetActiveEx(false);
        this.m_BtnUse.SetActiveEx(false);
        this.m_BtnUseFast.SetActiveEx(false);
    }

    public void OnSell(GameObject go)
    {
        // Ends the bag sell guide step on any click, even when the sale is refused below.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Sell");
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(this.m_ItemIndex);
        if (itemFromIndex == null)
        {
            return;
        }
        // Non-tradeable items only show a tip.
        if (!itemFromIndex.Tradeble)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ItemDesc1"), true, TipsType.None);
            return;
        }
        // The confirmation text is a client tip formatted with the item's color string and name;
        // the answer arrives in OnSellConfirm.
        string text = StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ItemDesc2"), new object[]
        {
            itemFromIndex.ColorString,
            itemFromIndex.Name
        });
        SceneCommon.Instance.OpenMessageBoxItemYesNo(text, itemFromIndex, new MessageBox.DelegateObject(this.OnSellConfirm));
    }

    public void OnUseOne()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Use");
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(this.m_ItemIndex);
        if (itemFromIndex == null)
        {
            return;
        }
        // Hero fragments and items with a non-zero compose target open the compose view. If
        // IsRetinuFull reports true, the method returns here and OnDelegateUse is not called
        // either.
        if (itemFromIndex.Kind == ItemType.HeroFragment || itemFromIndex.ComposeTarget != 0)
        {
            if (CsharpSingleton<UICommom>.Instance.IsRetinuFull())
            {
                return;
            }
            SceneCommon.Instance.OpenItemCompose(this.m_ItemIndex);
            SceneCommon.Instance.SetItemComposeObtainPos(1);
        }
        // Reached for every other item, and also after the compose view has been opened.
        if (this.OnDelegateUse != null)
        {
            this.OnDelegateUse();
        }
    }

    public void OnUseFast()
    {
        if (this.OnDelegateUseFast != null)
        {
            this.OnDelegateUseFast();
        }
    }

    private void OnReturnBack()
    {
        // Undoes OnBtnObtain: unregisters this handler, closes the obtain view and shows the icon
        // area again.
        base.SetObtainDelegate(new ItemObtainPath.voidHandler(this.OnReturnBack), false);
        base.SetObtainActive(false);
        this.m_ExceptItemIConGo.SetActiveEx(true);
    }

    private void OnSellConfirm(bool yesNo, object param)
    {
        if (!yesNo)
        {
            return;
        }
        // The slot is read again after the dialog is answered; if it is empty by then, nothing is
        // sent.
        CItem itemFromIndex = PlayerData.Instance.GetItemFromIndex(this.m_ItemIndex);
        if (itemFromIndex == null)
        {
            return;
        }
        // The panel hides right after sending, without waiting for the server reply, and the owner
        // is told through OnDelagateClose.
        NetMsg.Instance.SendItemSell(this.m_ItemIndex);
        this.SetActiveEx(false);
        if (this.OnDelagateClose != null)
        {
            this.OnDelagateClose();
        }
    }

    public override void InitObtain(int itemId)
    {
        // The icon area is hidden before the base class shows the obtain path; OnReturnBack shows
        // it again.
        this.m_ExceptItemIConGo.SetActiveEx(false);
        base.InitObtain(itemId);
    }

    public void SetActiveReturn(bool value)
    {
        base.SetObtainReturnBtnActive(value);
    }

    private void OnMsgNotifyOpenBox(msgNotifyOpenBox msg)
    {
        if (msg == null)
        {
            return;
        }
        if (msg.drop == null)
        {
            return;
        }
        // Cleared for each message, so only the latest drops are listed. IDs and counts are cast
        // to int.
        this.ListRewards.Clear();
        for (int i = 0; i < msg.drop.Count; i++)
        {
            KeyValuePair<int, int> item = new KeyValuePair<int, int>((int)msg.drop[i].id, (int)msg.drop[i].num);
            this.ListRewards.Add(item);
        }
        // The confirm callback shows rewards from this same list, so the list must stay unchanged
        // until the dialog is answered.
        SceneCommon.Instance.OpenMessageDeCompose(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ItemDesc3"), this.ListRewards, false, new MessageDecomposeHerosYseNo.DelegateObject(this.OnOpenTreasureConfirm), null);
        // Refreshes the panel for the same slot. If the box is gone, the bag Init finds no item
        // and hides the panel.
        this.Init(this.m_ItemIndex);
    }

    private void OnMsgItemOperate(msgUserOperateItemRes msg)
    {
        if (msg == null)
        {
            return;
        }
        // Only use results refresh the panel, and the refresh switches to the slot index carried
        // by the message.
        if (msg.type == ItemUseType.ItemUseType_USE)
        {
            this.Init((int)msg.item_index);
        }
    }

    public void OnOpenTreasureConfirm(bool value, object param)
    {
        if (!value)
        {
            return;
        }
        SceneCommon.Instance.ShowReward(this.ListRewards, 0, 0, 0, 0, 0);
    }

    public void RecommendInit(int itemID, CFormation formation, bool showObtain = true)
    {
        if (formation == null)
        {
            return;
        }
        this.SetActiveEx(null != formation);
        // The owned item, if any, only changes the description; everything else comes from item
        // data.
        CItem itemFromID = PlayerData.Instance.GetItemFromID(itemID);
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemID);
        if (itemData == null)
        {
            return;
        }
        this.RecommendItemID = itemID;
        this.m_ItemId = itemID;
        this.m_Btnleft.SetActiveEx(false);
        base.SetName(itemID);
        base.SetProIcon(itemID);
        this.SetRecommendProIconActivity(itemID);
        // Like the by-ID Init, no bag slot is recorded, and OnBtnObtain can fall back to
        // RecommendItemID.
        this.m_ItemIndex = -1;
        this.m_LabelPrice.transform.parent.SetActiveEx(false);
        // The icon always shows a count of 1.
        this.InitItem(itemData.ItemId, 1);
        this.InitSetFlag(itemData.ItemId);
        if (itemFromID == null)
        {
            this.InitDes(ItemDes.GetNonBagItemDes(itemData.ItemId));
        }
        else
        {
            this.InitDes(ItemDes.GetBagItemDes(itemFromID, formation.HeroIndex));
        }
        this.InitRecommendSkillIcon(itemID);
        this.SetUseBtn(this.m_BtnRight, this.m_SpriteRight, "tx-43", new UIEventListener.VoidDelegate(this.OnExit));
        this.m_BtnUse.SetActiveEx(false);
        this.m_BtnUseFast.SetActiveEx(false);
        bool active = (PlayerData.Instance.Camp == enumCampType.ENUM_CAMPTYPE_BL) ? itemData.IsBLCanObtain : itemData.IsLMCanObtain;
        this.m_BtnObtainGo.SetActiveEx(active && showObtain);
        this.m_ExceptItemIConGo.SetActiveEx(true);
        base.SetObtainActive(false);
    }

    /// <summary>
    /// Same layout rules as SetProIconActivity, but a missing item data entry leaves the layout
    /// unchanged.
    /// </summary>
    private void SetRecommendProIconActivity(int itemID)
    {
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(itemID);
        if (itemData == null)
        {
            return;
        }
        bool flag = base.ProIconActivity(itemData.ItemId);
        this.m_ProIcon.SetActiveEx(flag);
        if (flag)
        {
            this.m_SpriteBack.width = 327;
            this.m_SpriteBack.height = 150;
            this.m_WidgetText.width = 319;
            this.m_WidgetText.height = 150;
            this.m_WidgetText.gameObject.transform.localPosition = new Vector3(-160f, 19f, 0f);
            return;
        }
        this.m_SpriteBack.width = 327;
        this.m_SpriteBack.height = 200;
        this.m_WidgetText.width = 319;
        this.m_WidgetText.height = 200;
        this.m_WidgetText.gameObject.transform.localPosition = new Vector3(-160f, 70f, 0f);
    }

    /// <summary>
    /// Same as InitSkillIcon: the item ID is used as the equipment ID, and only the first attached
    /// skill is shown.
    /// </summary>
    private void InitRecommendSkillIcon(int itemid)
    {
        this.m_SkillIcon.SetActiveEx(false);
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(itemid);
        if (equipData == null)
        {
            return;
        }
        if (equipData.ListAttachSkillId.Count == 0)
        {
            return;
        }
        this.m_SkillIcon.Init(equipData.ListAttachSkillId[0], 0, 0, 0);
        this.m_SkillIcon.SetActiveEx(true);
    }

    /// <summary>
    /// Delegate types for the callbacks above. IntHandler's argument is a bag index or an item ID,
    /// depending on the button.
    /// </summary>
    public delegate void VoidHandler();

    public delegate void IntHandler(int Index);
}
