/*
 * Panel for combining a stack of bag items into a target item or hero. InitComp is keyed by a bag
 * index and shows the source item, stock against the required count, gold cost and the target. The
 * target is a hero head for hero fragments and an item icon otherwise. The confirm and fast
 * buttons check the requirements and send the request by bag index. The server reply arrives
 * through msgUserOperateItemRes and runs the ComposeHero coroutine, which refreshes the panel or
 * closes it when the stack is used up. Resource refreshes rebuild the panel while it is enabled.
 * The guide calls tie the panel to the tutorial flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using clientmsg;

public class UI_Compose : MonoBehaviour, IItemDescribe
{
    [SerializeField]
    private ItemIcon m_ItemIcon;
    [SerializeField]
    private ItemIcon m_TargetItem;
    [SerializeField]
    private HeroHeadIcon m_TargetHero;
    [SerializeField]
    private UILabel m_ComposeCost;
    [SerializeField]
    private UITextList _DesTextList;
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelNum;
    [SerializeField]
    private UITweener m_TweenOpen;
    [SerializeField]
    private GameObject m_SucccesEffect;
    [SerializeField]
    private UILabel m_LabelSetName;
    [SerializeField]
    private GameObject m_ComposeFast;

    private int m_ItemIndex;

    public delegate void DelegateVoid();
    public DelegateVoid DelagateClose;

    void OnEnable()
    {
        // Handlers are added on enable and removed on disable in matching pairs, so a panel shown
        // several times holds each handler only once. A hidden panel ignores replies and
        // refreshes.
        MessageDispatcher.msgUserOperateItemRes += OnMsgItemOperate;
        // Both handlers run on each refresh; ReFreshCompose already calls InitMoney through
        // InitComp, so the cost is updated twice.
        PlayerData.DelegateRefeshResoure += ReFreshCompose;
        PlayerData.DelegateRefeshResoure += OnResourceRefresh;

    }

    void OnDisable()
    {
        MessageDispatcher.msgUserOperateItemRes -= OnMsgItemOperate;
        PlayerData.DelegateRefeshResoure -= ReFreshCompose;
        PlayerData.DelegateRefeshResoure -= OnResourceRefresh;
    }

    public void Open()
    {
        if (null != m_TweenOpen)
        {
            m_TweenOpen.PlayForward();
        }

        MTExtensions.SetActiveEx(this, true);
        MTExtensions.SetActiveEx(m_SucccesEffect, false);
    }

    public void SetSuccessEffect(bool value)
    {
        MTExtensions.SetActiveEx(m_SucccesEffect, value);
    }

    public void InitComp(int itemIndex)
    {
        CItem citem = PlayerData.Instance.GetItemFromIndex(itemIndex);
        if (citem == null)
        {
            return;
        }

        // The index is stored only after the lookup succeeds, so an invalid index leaves the panel
        // showing its previous item.
        m_ItemIndex = itemIndex;
        InitItem(citem.ItemID, 0);
        // The source item's id is looked up as equipment, so the set name appears only for items
        // with equipment data that has a set.
        InitSetFlag(citem.ItemID);
        InitMoney();

        if (citem == null || citem.ItemNum < citem.ComposeNum)
        {
            // Stock below the required count is shown in red, as 7/10 for example; 10/10 or more
            // is shown in green.
            NGUIExtensions.SetTextEx(m_LabelNum, "[ff2400]" + citem.ItemNum.ToString() + "[-]" + "/" + citem.ComposeNum.ToString());
        }
        else
        {
            NGUIExtensions.SetTextEx(m_LabelNum, "[4eff00]" + citem.ItemNum.ToString() + "[-]" + "/" + citem.ComposeNum.ToString());
        }

        MTExtensions.SetActiveEx(m_TargetHero, false);
        MTExtensions.SetActiveEx(m_TargetItem, false);
        if (citem.Kind == ItemType.HeroFragment)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(citem.ComposeTarget);
            if (job == null)
            {
                return;
            }

            m_TargetHero.Init(job.Star, 1, 0, job.Head, job.JobLoaction, 0);
            MTExtensions.SetActiveEx(m_TargetHero, true);
            m_TargetHero.ShowTag(false, false, false);

            NGUIExtensions.SetTextEx(m_LabelName, job.Name);
            InitDes(GetJobDes(job));
            // Fast composing is offered only for item targets, not for hero fragments.
            MTExtensions.SetActiveEx(m_ComposeFast, false);
        }
        else
        {
            ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(citem.ComposeTarget);
            if (itemData == null)
            {
                return;
            }

            m_TargetItem.Init(itemData.ItemId, 0, 0);
            MTExtensions.SetActiveEx(m_TargetItem, true);

            NGUIExtensions.SetTextEx(m_LabelName, itemData.Name);
            InitDes(GetItemDes(itemData));
            MTExtensions.SetActiveEx(m_ComposeFast, true);
        }
    }

    public void InitItem(int ItemId, int num)
    {
        if (null == m_ItemIcon)
        {
            return;
        }
        m_ItemIcon.ToolTipSwitch = false;
        m_ItemIcon.Init(ItemId, num, 0);
    }

    public void InitDes(string text)
    {
        _DesTextList.Clear();

        // The data holds literal backslash-n pairs, which become real line breaks here; "a\\nb"
        // becomes the two entries a and b.
        text = text.Replace("\\n", "\n");
        string[] split = text.Split('\n');
        for (int i = 0; i < split.Length; i++)
        {
            _DesTextList.Add(split[i]);
        }
        // This scrolls the list back to the top for the new text.
        _DesTextList.scrollValue = 0;
    }

    public void InitSetFlag(int EquipId)
    {
        EquipData data = CsharpSingleton<DataLoad>.Instance.GetEquipData(EquipId);
        if (data != null && data.SetAttr != null)
        {
            NGUIExtensions.SetTextEx(m_LabelSetName, data.SetAttr.SetName);
            MTExtensions.SetActiveEx(m_LabelSetName, true);
        }
        else
        {
            MTExtensions.SetActiveEx(m_LabelSetName, false);
        }
    }

    public void OnBtnSetFlag()
    {

    }

    private void InitMoney()
    {
        CItem citem = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (citem == null)
        {
            return;
        }

        NGUIExtensions.SetTextEx(m_ComposeCost, citem.ComposeGold.ToString());
        // The cost turns red when the player's gold is below it, and PlayerData refreshes repaint
        // it.
        if (PlayerData.Instance.Money < citem.ComposeGold)
        {
            NGUIExtensions.SetColorEx(m_ComposeCost, Color.red);
        }
        else
        {
            NGUIExtensions.SetColorEx(m_ComposeCost, Color.white);
        }
    }

    private string GetJobDes(Job job)
    {
        if (job == null)
        {
            return string.Empty;
        }

        string des = string.Empty;
        string descrip = job.Description.Replace("\\n", "\n").Trim();
        if (!string.IsNullOrEmpty(descrip))
        {
            // The result keeps its leading line break, so InitDes adds an empty first line before
            // a job description.
            des += "\n" + descrip;
        }

        return des;
    }

    private string GetItemDes(ItemData Item)
    {
        if (Item == null)
        {
            return string.Empty;
        }

        string des = string.Empty;

        string levelNeed = ItemHelper.GetItemEquipLevelNeed(Item.ItemId);
        if (!string.IsNullOrEmpty(levelNeed))
        {
            des += "\n" + levelNeed;
        }

        string descrip = Item.Description.Replace("\\n", "\n").Trim();
        if (!string.IsNullOrEmpty(descrip))
        {
            des += "\n" + descrip;
        }

        string strenth = ItemHelper.GetItemEquipStrenthDes(new CItem(Item.ItemId, 0));
        if (!string.IsNullOrEmpty(strenth))
        {
            // An NGUI colour-end tag is added after the strength text.
            des += "\n" + strenth + "[-]";
        }

        // Trim removes the line break placed before the first part.
        return des.Trim();
    }

    public void OnBtnCompConfirm()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Compose");
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Star", "Compose");

        if (!CompVerify())
        {
            return;
        }

        CItem citem = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (citem == null)
        {
            return;
        }

        // The success effect plays as soon as the request is sent, before any server reply.
        MTExtensions.SetActiveEx(m_SucccesEffect, false);
        MTExtensions.SetActiveEx(m_SucccesEffect, true);

        // The request identifies the stack by its bag index, not by item id.
        NetMsg.Instance.SendItemCompose(citem.Index);
    }

    public void OnBtnCompFast()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Bag", "Compose");

        if (!CompVerify())
        {
            return;
        }

        CItem citem = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (citem == null)
        {
            return;
        }

        MTExtensions.SetActiveEx(m_SucccesEffect, false);
        MTExtensions.SetActiveEx(m_SucccesEffect, true);

        NetMsg.Instance.SendItemComposeFast(citem.Index);
    }

    private bool CompVerify()
    {
        CItem citem = PlayerData.Instance.GetItemFromIndex(m_ItemIndex);
        if (citem == null)
        {
            return false;
        }

        if (citem.ItemNum < citem.ComposeNum)
        {
            // When stock is short, the result of ShowTips becomes the verify result rather than a
            // fixed false.
            return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Compose1"), false, TipsType.None);
        }

        if (PlayerData.Instance.Money < citem.ComposeGold)
        {
            // Likewise, the purchase box's return value decides whether the compose goes ahead
            // when gold is short.
            return SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
        }

        if (CsharpSingleton<UICommom>.Instance.IsBagFull())
        {
            return false;
        }

        return true;
    }

    public void OnResourceRefresh()
    {
        InitMoney();
    }

    private void OnMsgItemOperate(msgUserOperateItemRes msg)
    {
        if (msg == null)
        {
            return;
        }

        //合成
        if (msg.type == ItemUseType.ItemUseType_SYNTHETIC || msg.type == ItemUseType.ItemUseType_SYNTHETIC_OneKey)
        {
            // The ids in the reply are cast to int before the coroutine is started.
            StartCoroutine(ComposeHero((int)msg.item_index, (int)msg.item_id));
        }
    }

    IEnumerator ComposeHero(int itemIndex, int itemId)
    {
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Compose2"), true, TipsType.None);
        NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("qianghuachenggong"));

        CItem item = PlayerData.Instance.GetItemFromIndex(itemIndex);
        // A missing stack means it was used up, so the owner is told to close; otherwise the panel
        // is rebuilt from the reply's index.
        if (item == null)
        {
            if (DelagateClose!=null)
            {
                DelagateClose();
            }
        }
        else
        {
            InitComp(item.Index);
        }

        ItemData itemD = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (itemD == null)
        {
            yield break;
        }

        if (itemD.Kind == ItemType.HeroFragment)
        {
            Job job = CsharpSingleton<DataLoad>.Instance.GetJob(itemD.ComposeTarget);
            if (job==null)
            {
                yield break;
            }

            ShowHero hero = SceneCommon.Instance.OpenHeroShow(job.Profession);
            if (null == hero)
            {
                yield break;
            }
            // The coroutine waits one frame at a time until the hero show reports it is free.
            while (!hero.IsFree)
            {
                yield return null;
            }
            // The guide step below runs only while the retinue list holds four or fewer entries.
            if (PlayerData.Instance.RetinueList.Count > 4)
            {
                yield break;
            }

            //hack:注意表的配置变了的话，需要相应的修改这里
            if (itemId == 6024)
            {
                CsharpSingleton<GuideAgent>.Instance.StartGuide(37000);
            }
            else
            {
                CsharpSingleton<GuideAgent>.Instance.RecordGuide(37000);
            }
        }

        if (item == null)
        {
            // The panel is switched off at the end of the coroutine only when the stack no longer
            // exists.
            MTExtensions.SetActiveEx(this, false);
        }
    }

    public void BtnClose()
    {
        MTExtensions.SetActiveEx(gameObject, false);
    }

    private void ReFreshCompose()
    {
        // This rebuilds everything from the stored index, including the item counts after a reply
        // changes the bag.
        InitComp(m_ItemIndex);
    }

}
