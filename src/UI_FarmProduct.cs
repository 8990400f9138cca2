/*
 * Drives the farm compose screen, which shows craftable items for a level in a grid and opens a
 * compose panel for the picked icon. On enable it subscribes to compose replies, money changes and
 * energy changes, and it rotates NPC talk lines every ten seconds. Init reads the real compose
 * level from FarmData and fills the grid with that level's items, sorted so that ready items come
 * first. The panel's compose button calls StartCompose, which sends the request. ackReqProduce
 * then merges the reply into FarmData, handles completion rewards and level-ups, and refreshes the
 * grid and labels. Browsing to other levels moves only _ComposeShowLevel, never the real level.
 */
using clientmsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_FarmProduct : MonoBehaviour
{
    /// <summary>
    /// Raised from a compose reply with the stored level before the update and the new level from
    /// the reply.
    /// </summary>
    public delegate void ProduceLevelUp(int oldlevel, int nowlevel);

    [SerializeField]
    private BagGrid _Grid;
    [SerializeField]
    private UISprite m_SpriteSlider;
    [SerializeField]
    private UILabel m_LabelExp;
    [SerializeField]
    private UILabel m_LabelLevel;
    [SerializeField]
    private UITexture m_TexturePlayerIcon;
    [SerializeField]
    private UILabel m_LabelAction;
    [SerializeField]
    private UILabel m_LabelNpcTalk;
    [SerializeField]
    private UILabel m_LabelGold;

    [SerializeField]
    private UI_ComposeItemPanel _Panel;
    [SerializeField]
    private GameObject m_ThisLevelObj;
    [SerializeField]
    private GameObject m_NextLevelObj;
    [SerializeField]
    private GameObject m_SpriteNpcTalk;
    [SerializeField]
    private GameObject m_AchievementEffect;

    public ProduceLevelUp DelegateProduceLevelUp;
    /// <summary>
    /// Real compose level used for sorting and greying; _ComposeShowLevel is the level currently
    /// browsed and never drops below it.
    /// </summary>
    private int _ComposeLevel;
    private int _ComposeShowLevel;
    /// <summary>
    /// NPC talk lines shown in rotation, and _Index points at the next one to show.
    /// </summary>
    private List<string> _NacTalklst = new List<string>();
    private int _Index;
    /// <summary>
    /// Icons built by the grid callback for the current list; refreshed after compose replies.
    /// </summary>
    private List<ItemIcon> m_lstCompose = new List<ItemIcon>();
    /// <summary>
    /// Currently selected icon, or null when none is selected; cleared whenever the grid switches
    /// level.
    /// </summary>
    private ItemIcon TheLastIcon;

    private void OnEnable()
    {
        // Each subscription here is undone in OnDisable, so the static events stop calling this
        // object while it is inactive.
        MessageDispatcher.msgAckCompose += ackReqProduce;
        PlayerData.DelegateRefeshResoure += RefreshGoldTach;
        FarmData.DelegateRefreshAction += RefreshAction;

        string tk1 = CsharpSingleton<DataLoad>.Instance.GetProduceText("ComposeText1");
        string tk2 = CsharpSingleton<DataLoad>.Instance.GetProduceText("ComposeText2");
        string tk3 = CsharpSingleton<DataLoad>.Instance.GetProduceText("ComposeText3");
        // Blank texts are skipped, so the rotation holds between zero and three lines from each
        // enable.
        if (!StringHelper.IsNullOrBlank(tk1))
        {
            _NacTalklst.Add(tk1);
        }
        if (!StringHelper.IsNullOrBlank(tk2))
        {
            _NacTalklst.Add(tk2);
        }
        if (!StringHelper.IsNullOrBlank(tk3))
        {
            _NacTalklst.Add(tk3);
        }
        _Panel.DelegateBtnComposeDown += StartCompose;
        // Invoked by method name, so renaming SetNpcLabel would silently stop the rotation;
        // CancelInvoke in OnDisable uses the same name.
        this.InvokeRepeating("SetNpcLabel", 0.0f, 10.0f);
    }

    private void OnDisable()
    {
        MessageDispatcher.msgAckCompose -= ackReqProduce;
        _Panel.DelegateBtnComposeDown -= StartCompose;
        FarmData.DelegateRefreshAction -= RefreshAction;
        PlayerData.DelegateRefeshResoure -= RefreshGoldTach;
        this.CancelInvoke("SetNpcLabel");
    }

    /// <summary>
    /// Starts both levels at the stored level, shows only the next-level button, hides the panel
    /// and effect, then fills labels and grid.
    /// </summary>
    public void Init()
    {
        this._ComposeLevel = (int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level;
        this._ComposeShowLevel = (int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level;
        _Panel.SetActiveEx(false);
        m_NextLevelObj.SetActiveEx(true);
        m_AchievementEffect.SetActiveEx(false);
        m_ThisLevelObj.SetActiveEx(false);
        SetInfo();
        this.InitItem(CsharpSingleton<DataLoad>.Instance.GetCompostItem(this._ComposeLevel));
    }

    private void SetNpcLabel()
    {
        // Deactivating and then reactivating puts the talk bubble through its enable again each
        // time.
        m_SpriteNpcTalk.SetActiveEx(false);
        m_SpriteNpcTalk.SetActiveEx(true);
        if (this._Index < this._NacTalklst.Count)
        {
            m_LabelNpcTalk.SetTextEx((this._NacTalklst[this._Index]));
        }
        // Wraps after the last line: with three lines the order is 0, 1, 2, 0. With none, the
        // label is left unchanged and the index stays 0.
        if (++this._Index >= this._NacTalklst.Count)
        {
            this._Index = 0;
        }
    }

    private void SetInfo()
    {
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
        m_TexturePlayerIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(CsharpSingleton<DataLoad>.Instance.GetPlayerIcon((int)PlayerData.Instance.Head)));

        string names = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
        string[] str;
        if (names != null)
        {
            str = JsonHelper.ToStringArray(names);
            // Level names form a JSON array indexed from level 1, so level 2 shows str[1]; a level
            // outside the array leaves the label unchanged.
            if (str.Length > 0 && CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level >= 1 && CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level <= str.Length)
            {
                m_LabelLevel.SetTextEx(str[(CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level - 1)]);
            }
        }

        int maxexp = 0;
        List<int> exps = CsharpSingleton<DataLoad>.Instance.GetProduceConditionNum("ComposeLevelExp");
        // An empty experience table returns here, which also skips the energy label below.
        if (exps.IsNullOrEmpty())
        {
            return;
        }

        // For example, at level 2 with a table starting [100, 250] and exp 50, the fill is 0.2 and
        // the label reads "50/250". A level past the table shows a full bar with "Max".
        if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level <= exps.Count)
        {
            maxexp = exps[(int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level - 1];
            m_SpriteSlider.fillAmount = ((float)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.exp) / maxexp;
            m_LabelExp.SetTextEx((CsharpSingleton<FarmData>.Instance.m_ComposeInfo.exp + "/" + maxexp));
        }
        else
        {
            m_SpriteSlider.fillAmount = 1;
            m_LabelExp.SetTextEx("Max");
        }

        // Current energy over the configured maximum, each value wrapped in markup tags.
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]" + "/" + "[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
    }

    private void InitItem(List<ItemData> lst)
    {
        // The list is copied so that sorting does not reorder the list DataLoad returned.
        List<ItemData> lstProcuce = new List<ItemData>(lst);
        // Reset before the grid is rebuilt, because InitItemIcon fills it again; an empty list
        // returns before the grid is touched.
        m_lstCompose = new List<ItemIcon>();
        if (lstProcuce.IsNullOrEmpty())
        {
            return;
        }

        lstProcuce.Sort(SortItem);
        List<int> tmp = new List<int>();
        foreach (ItemData data in lstProcuce)
        {
            tmp.Add(data.ItemId);
        }
        _Grid.Init(tmp, InitItemIcon);
    }

    /// <summary>
    /// Sort key is the item id plus 100000 for each penalty. One penalty applies when the item is
    /// not in progress and a material is missing or short. Another applies when the item's level is
    /// above _ComposeLevel. For example, id 10 lacking materials gives 100010, which sorts after a
    /// ready id 20. Within one tier, ids sort in ascending order.
    /// </summary>
    private int SortItem(ItemData a, ItemData b)
    {
        int tmpaId = a.ItemId;
        int tmpbId = b.ItemId;

        bool IsModua = true;
        bool IsModub = true;

        // Items already in progress skip the material check, since StartCompose sends no materials
        // for them.
        if (!isUse(a.ItemId))
        {
            foreach (ItemDrop id in a.m_lstcComposeNeed)
            {
                if (PlayerData.Instance.GetItemFromID(id.ItemID) == null)
                {
                    tmpaId += 100000;
                    IsModua = false;
                    break;
                }
            }

            // Runs only when every material was found, so GetItemFromID does not return null
            // inside this loop.
            if (IsModua)
            {
                foreach (ItemDrop id in a.m_lstcComposeNeed)
                {
                    CItem item = PlayerData.Instance.GetItemFromID(id.ItemID);
                    if (id.ItemNum > item.ItemNum)
                    {
                        tmpaId += 100000;
                        break;
                    }
                }
            }
        }



        if (!isUse(b.ItemId))
        {
            foreach (ItemDrop id in b.m_lstcComposeNeed)
            {
                if (PlayerData.Instance.GetItemFromID(id.ItemID) == null)
                {
                    tmpbId += 100000;
                    IsModub = false;
                    break;
                }
            }

            if (IsModub)
            {
                foreach (ItemDrop id in b.m_lstcComposeNeed)
                {
                    CItem item = PlayerData.Instance.GetItemFromID(id.ItemID);
                    if (id.ItemNum > item.ItemNum)
                    {
                        tmpbId += 100000;
                        break;
                    }
                }
            }
        }


        if (a.FarmProductLevel > _ComposeLevel)
        {
            tmpaId += 100000;
        }

        if (b.FarmProductLevel > _ComposeLevel)
        {
            tmpbId += 100000;
        }

        return tmpaId - tmpbId;
    }

    /// <summary>
    /// Grid callback for each item id; the icon starts unfocused and is recorded for later
    /// refreshes.
    /// </summary>
    private void InitItemIcon(ItemIcon icon, int data)
    {
        icon.DelegateClick = ClickIcon;
        if (isUse(data))
        {

            icon.InitCompose(data, 0, isGray(data), isUse(data));
        }
        else
        {
            icon.InitCompose(data, 0, isGray(data), isUse(data));
        }

        icon.SetForcus(false);
        icon.SetCanShowTip(true);
        m_lstCompose.Add(icon);
    }

    /// <summary>
    /// Clicking the icon that is already selected does nothing, so the open panel stays as it is.
    /// </summary>
    private void ClickIcon(ItemIcon icon)
    {
        if (TheLastIcon == null)
        {
            TheLastIcon = icon;
            TheLastIcon.SetForcus(true);
            _Panel.SetActiveEx(true);
            _Panel.Init(icon.ItemId);
        }
        else if (TheLastIcon != icon)
        {
            TheLastIcon.SetForcus(false);
            icon.SetForcus(true);
            TheLastIcon = icon;
            _Panel.SetActiveEx(true);
            _Panel.Init(icon.ItemId);
        }
    }

    /// <summary>
    /// True when the item has an entry in FarmData's list of compose items in progress.
    /// </summary>
    private bool isUse(int id)
    {
        foreach (ComposeItem temp in CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem)
        {
            if (temp.itemid == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unknown items and items whose required level is above the real compose level are greyed.
    /// </summary>
    private bool isGray(int id)
    {
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(id);
        if (data == null)
        {
            return true;
        }
        if (this._ComposeLevel < data.FarmProductLevel)
        {
            return true;
        }
        return false;
    }

    private void ackReqProduce(msgAckCompose msg)
    {
        // A reply for an item with no data is ignored completely, and FarmData is left unchanged.
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData((int)msg.compose_item.itemid);
        if (data == null)
        {
            return;
        }

        // Toggling the effect off and then on makes it play again on each reply.
        m_AchievementEffect.SetActiveEx(false);
        m_AchievementEffect.SetActiveEx(true);

        CsharpSingleton<FarmData>.Instance.m_ProduceInfo = new ProduceInfo();
        CsharpSingleton<FarmData>.Instance.m_ProduceInfo = msg.cur_produce_info;
        bool isfound = false;
        // Updates the in-progress entry's energy, or adds the reply's entry when the item was not
        // in progress yet.
        for (int i = 0; i < CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem.Count; i++)
        {
            if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem[i].itemid == msg.compose_item.itemid)
            {
                CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem[i].energy = msg.compose_item.energy;
                isfound = true;
                break;
            }
        }
        if (!isfound)
        {
            CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem.Add(msg.compose_item);
        }

        // Reaching the item's FarmProductAct energy completes it. With FarmProductAct 5, a reply
        // energy of 5 removes the entry, plays the sound and shows one unit as a reward, while 3
        // keeps it in progress.
        if (data.FarmProductAct == msg.compose_item.energy)
        {
            for (int i = 0; i < CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem.Count; i++)
            {
                if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem[i].itemid == msg.compose_item.itemid)
                {
                    CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem.Remove(CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem[i]);
                    break;
                }
            }

            List<KeyValuePair<int, int>> tmpRewardlst = new List<KeyValuePair<int, int>>();
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("qianghuachenggong"));
            tmpRewardlst.Add(new KeyValuePair<int, int>((int)msg.compose_item.itemid, 1));
            SceneCommon.Instance.ShowReward(tmpRewardlst);
        }


        // Compared before the stored level is overwritten below, so the delegate receives the old
        // level.
        if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level < msg.level)
        {
            if (DelegateProduceLevelUp != null)
            {
                DelegateProduceLevelUp((int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level, (int)msg.level);
            }
            // On a level-up the grid switches to the new level's items and the selection is
            // cleared, so the old panel and effect are hidden.
            this._ComposeLevel = (int)msg.level;
            this._ComposeShowLevel = (int)msg.level;
            this.InitItem(CsharpSingleton<DataLoad>.Instance.GetCompostItem((int)msg.level));
            this.TheLastIcon = null;

            m_AchievementEffect.SetActiveEx(false);
            _Panel.SetActiveEx(false);
        }
        else
        {
            // Without a level-up, the panel is rebuilt for the composed item and every icon is
            // refreshed with its new in-progress and grey state.
            InitItemPanel((int)msg.compose_item.itemid);
            // The selection may have been cleared by browsing another level while the reply was
            // pending.
            if (null != this.TheLastIcon)
            {
                this.TheLastIcon.SetForcus(true);
            }
            foreach (ItemIcon icon in m_lstCompose)
            {
                if (null == icon)
                {
                    continue;
                }
                InitComposeIconInfo(icon);
            }
        }

        // Stored last, after the level comparison and the grid rebuild; SetInfo then reads the new
        // level and experience.
        CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level = msg.level;
        CsharpSingleton<FarmData>.Instance.m_ComposeInfo.exp = msg.exp;
        SetInfo();
    }

    private void InitItemPanel(int ID)
    {
        _Panel.SetActiveEx(true);
        _Panel.Init(ID);
    }

    private void InitComposeIconInfo(ItemIcon icon)
    {
        if (isUse(icon.ItemId))
        {
            icon.InitCompose(icon.ItemId, 0, isGray(icon.ItemId), isUse(icon.ItemId));
        }
        else
        {
            icon.InitCompose(icon.ItemId, 0, isGray(icon.ItemId), isUse(icon.ItemId));
        }
    }

    /// <summary>
    /// An item already in progress is sent with an empty material list. Otherwise the bag Index of
    /// each required item is collected. If any material is absent, nothing is sent.
    /// </summary>
    private void StartCompose(int id)
    {
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(id);
        List<uint> tmp = new List<uint>();
        foreach (ComposeItem item in CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem)
        {
            if (item.itemid == id)
            {
                //had compose,just compose
                NetMsg.Instance.SendmsgReqCompose((uint)id, tmp);
                return;
            }
        }
        foreach (ItemDrop item in data.m_lstcComposeNeed)
        {
            CItem iitem = PlayerData.Instance.GetItemFromID(item.ItemID);
            if (iitem == null)
            {
                return;
            }
            tmp.Add((uint)iitem.Index);
        }

        NetMsg.Instance.SendmsgReqCompose((uint)id, tmp);
    }

    /// <summary>
    /// The number of level names is the upper bound: browsing is refused with a tip once the shown
    /// level reaches it. Without names there is no bound.
    /// </summary>
    public void ShowNextLevelCanCopose()
    {
        string names = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
        if (names != null)
        {
            string[] str = JsonHelper.ToStringArray(names);
            if (_ComposeShowLevel >= str.Length)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_FarmProduct1"), true, TipsType.None);
                return;
            }
        }

        this._ComposeShowLevel++;
        if (null != TheLastIcon)
        {
            TheLastIcon.SetForcus(false);
        }
        TheLastIcon = null;
        m_AchievementEffect.SetActiveEx(false);
        _Panel.SetActiveEx(false);
        ShowBtn();
        this.InitItem(CsharpSingleton<DataLoad>.Instance.GetComposeItemByLevel(_ComposeShowLevel));
    }

    /// <summary>
    /// Browsing cannot go below the real level. At the real level the list comes from
    /// GetCompostItem, and other levels use GetComposeItemByLevel.
    /// </summary>
    public void ShowBeforeLevelCompose()
    {
        string names = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
        if (names != null)
        {
            if (this._ComposeShowLevel <= CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level)
            {
                SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_Farm3"), true, TipsType.None);
                return;
            }
        }

        this._ComposeShowLevel--;
        if (null != TheLastIcon)
        {
            TheLastIcon.SetForcus(false);
        }
        TheLastIcon = null;
        m_AchievementEffect.SetActiveEx(false);
        _Panel.SetActiveEx(false);
        ShowBtn();
        if (CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level == _ComposeShowLevel)
        {
            this.InitItem(CsharpSingleton<DataLoad>.Instance.GetCompostItem((int)this._ComposeLevel));
        }
        else
        {
            this.InitItem(CsharpSingleton<DataLoad>.Instance.GetComposeItemByLevel(_ComposeShowLevel));
        }
    }

    /// <summary>
    /// Jumps back to the real compose level and shows that level's list with no selection.
    /// </summary>
    public void BtnThisLevelCanCompose()
    {
        if (null != TheLastIcon)
        {
            TheLastIcon.SetForcus(false);
        }
        TheLastIcon = null;
        _Panel.SetActiveEx(false);
        m_ThisLevelObj.SetActiveEx(false);
        m_NextLevelObj.SetActiveEx(true);
        this._ComposeShowLevel = (int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level;
        this.InitItem(CsharpSingleton<DataLoad>.Instance.GetCompostItem((int)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level));
    }

    /// <summary>
    /// The this-level button shows only while browsing another level, and the next button hides at
    /// the last named level.
    /// </summary>
    private void ShowBtn()
    {
        if (_ComposeShowLevel == CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level)
        {
            m_ThisLevelObj.SetActiveEx(false);
        }
        else
        {
            m_ThisLevelObj.SetActiveEx(true);
        }


        string names = CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName");
        if (names != null)
        {
            string[] str = JsonHelper.ToStringArray(names);

            if (_ComposeShowLevel >= str.Length)
            {
                m_NextLevelObj.SetActiveEx(false);
            }
            else
            {
                m_NextLevelObj.SetActiveEx(true);
            }
        }
    }

    public void BuyGold()
    {
        SceneCommon.Instance.OpenUI(UIFlag.UI_GoldTouch, null);
    }

    /// <summary>
    /// Called on energy changes; a selected item's panel is rebuilt so it reflects the new energy.
    /// </summary>
    private void RefreshAction()
    {
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]" + "/" + "[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
        
        if (null != TheLastIcon)
        {
            InitItemPanel(TheLastIcon.ItemId);
        }
    }
    private void RefreshGoldTach()
    {
        m_LabelGold.SetTextEx(PlayerData.Instance.Money.ToString());
    }

    /// <summary>
    /// Writes the same energy text as SetInfo and RefreshAction, for outside callers.
    /// </summary>
    public void SetAction()
    {
        m_LabelAction.SetTextEx("[30ff00]" + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy + "[-]" + "/" + "[fcff00]" + CsharpSingleton<DataLoad>.Instance.GetProduceNum("Energy") + "[-]");
    }
}
