/*
 * Builds a mining panel from FarmData.Instance.m_MineInfo: one spawned icon per mine cell, the
 * distinct rewards already dug, and level, experience, energy and remaining-dig labels read from
 * DataLoad config tables. Init must be called to fill the panel. OnEnable subscribes AckMine and
 * RefreshAction to FarmData delegates, and OnDisable removes them and destroys the spawned cell
 * icons. Each icon gets callbacks into this class for the hammer effect, the single arrow tip and
 * the count-limit message. When a dig is acknowledged, AckMine refreshes the labels and rewards
 * and has the NPC bubble hint toward the best-quality undug neighbour of that cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

public class UI_FarmField : MonoBehaviour
{
    [SerializeField]
    private UITexture m_TexturePlayerIcon;
    [SerializeField]
    private UISprite m_SpriteSlider;
    [SerializeField]
    private UILabel m_LabelExp;
    [SerializeField]
    private UILabel m_LabelLevel;
    [SerializeField]
    private UIGrid _Grid;
    [SerializeField]
    private BagGrid _GridAward;

    [SerializeField]
    private UILabel m_LabelAction;//自有体力
    [SerializeField]
    private UILabel m_LabelCanActnum;//可进行次数
    [SerializeField]
    private UILabel m_LabelUseAction;//需要消耗体力

    [SerializeField]
    private FarmFieldBoxIcon icon;
    [SerializeField]
    private GameObject m_HammerObj;

    [SerializeField]
    private UILabel m_NpcLabelTalk;
    [SerializeField]
    private GameObject m_ColiderObj;
    [SerializeField]
    private GameObject m_SpriteNpcTalk;

    /// <summary>
    /// Created lazily from m_HammerObj on first use, then reused and moved under whichever icon is
    /// struck.
    /// </summary>
    private GameObject Hammer;

    /// <summary>
    /// The icon whose arrow tip is showing, so HideAllTip can hide it when a different icon is
    /// touched.
    /// </summary>
    private FarmFieldBoxIcon TheLastSelectIcon = null;

    /// <summary>
    /// Non-blank ExMineText lines, used as random fallback hints in SetNpcTalk. Init rebuilds this
    /// list.
    /// </summary>
    List<string> _NpcTalk = new List<string>();


    void OnEnable()
    {
        GuideAgent.Instance.EnterModule("Mine");
        // Subscribing here and unsubscribing in OnDisable means a hidden panel gets no refreshes,
        // and re-enabling does not add the handlers twice.
        FarmData.DelegateRefreshMine += AckMine;
        FarmData.DelegateRefreshAction += RefreshAction;
    }

    void OnDisable()
    {
        GuideAgent.Instance.ExitModule("Mine");
        FarmData.DelegateRefreshMine -= AckMine;
        FarmData.DelegateRefreshAction -= RefreshAction;
        // Init instantiates a new icon per cell each time it runs, so the old icons are destroyed
        // here to stop them piling up under _Grid.
        List<Transform> a = _Grid.GetChildList();
        for (int i = 0; i < a.Count; i++)
        {
            if (_Grid != a[i])
            {
                Destroy(a[i].gameObject);
            }
        }
    }

    public void Init()
    {
        _NpcTalk = new List<string>();
        m_NpcLabelTalk.SetTextEx(string.Empty);
        m_HammerObj.SetActiveEx(false);
        string a = DataLoad.Instance.GetProduceText("ExMineText1");
        string b = DataLoad.Instance.GetProduceText("ExMineText2");
        string c = DataLoad.Instance.GetProduceText("ExMineText3");
        if (!StringHelper.IsNullOrBlank(a)) { _NpcTalk.Add(a); }
        if (!StringHelper.IsNullOrBlank(b)) { _NpcTalk.Add(b); }
        if (!StringHelper.IsNullOrBlank(c)) { _NpcTalk.Add(c); }
        // Finds the cell being explored. If it is not yet dug, the StartMineText bubble is shown;
        // if it is dug, the bubble is hidden. If no cell matches, the bubble is left as it was.
        foreach (MineGrid item in FarmData.Instance.m_MineInfo.lstMineGrid)
        {
            if (item.gridNum == FarmData.Instance.m_MineInfo.exploreGridNum)
            {
                if (item.exploit)
                {
                    m_SpriteNpcTalk.SetActiveEx(false);
                }
                else
                {
                    // The off-then-on toggle re-activates the bubble even when it is already
                    // showing. The same pattern is used for the bubble and the hammer below.
                    m_SpriteNpcTalk.SetActiveEx(false);
                    m_SpriteNpcTalk.SetActiveEx(true);
                    m_NpcLabelTalk.SetTextEx(DataLoad.Instance.GetProduceText("StartMineText"));
                }
                break;
            }
        }
        // The reward list is built first, then the cell icons, then the labels, slider and energy
        // text.
        InitAwardIcon();
        InitFieldIcon();
        SetInfo();
        m_ColiderObj.SetActiveEx(false);
        // The object starts hidden and is shown for two seconds only when the explored cell is
        // still undug.
        foreach (MineGrid item in FarmData.Instance.m_MineInfo.lstMineGrid)
        {
            if (item.gridNum == FarmData.Instance.m_MineInfo.exploreGridNum && !item.exploit)
            {
                StartCoroutine(ShowColider(2));
                break;
            }
        }
    }
    /// <summary>
    /// 初始化动态生成的 挖取Item
    /// </summary>
    private void InitFieldIcon()
    {
        if (!ListHelper.IsNullOrEmpty<MineGrid>(FarmData.Instance.m_MineInfo.lstMineGrid))
        {
            for (int i = 0; i < FarmData.Instance.m_MineInfo.lstMineGrid.Count; i++)
            {
                // Local position is zeroed because _Grid.Reposition lays out all children after
                // the loop.
                FarmFieldBoxIcon a = Instantiate(icon) as FarmFieldBoxIcon;
                if (null == a)
                {
                    continue;
                }
                a.SetActiveEx(true);
                a.transform.parent = _Grid.transform;
                a.transform.localPosition = new Vector3(0, 0, 0);
                a.transform.localScale = Vector3.one;
                a.DelegateCountLimit = SetNpcCountLimitTalk;
                a.CanShowHammer = ShowHammer;
                a.HideAllIconTip = HideAllTip;
                a.Init(FarmData.Instance.m_MineInfo.lstMineGrid[i]);
                // The arrow tip appears only on first open, and only on the last dug cell. That
                // icon is recorded so the next touched icon can hide its arrow.
                if (FarmData.Instance.IsFirstOpen() && FarmData.Instance.m_MineInfo.lastExploitGridNum == FarmData.Instance.m_MineInfo.lstMineGrid[i].gridNum)
                {
                    a.ShowArrTip((int)FarmData.Instance.m_MineInfo.lastExploitGridNum);
                    TheLastSelectIcon = a;
                }
            }
        }
        _Grid.Reposition();
    }

    /// <summary>
    /// 初始化矿场奖励道具
    /// </summary>
    private void InitAwardIcon()
    {
        // Collects distinct drop item ids from dug cells in first-seen order; for example, drops
        // 101, 205, 101 give [101, 205].
        List<int> lst = new List<int>();
        foreach (MineGrid item in FarmData.Instance.m_MineInfo.lstMineGrid)
        {
            if (item.exploit && item.dropItem != null)
            {
                if (lst.Contains((int)item.dropItem.id)) { continue; }
                lst.Add((int)item.dropItem.id);
            }
        }
        _GridAward.Init(lst, InitAwardItem);
    }

    /// <summary>
    /// Called by _GridAward for each id. Ids with no item data are skipped, and the count shown
    /// comes from GetMineAwardItemByID.
    /// </summary>
    void InitAwardItem(ItemIcon icon, int id)
    {
        ItemData a = DataLoad.Instance.GetItemData(id);
        if (a == null) { return; }
        icon.Init(a.ItemId, FarmData.Instance.GetMineAwardItemByID(a.ItemId), 0);
    }

    void SetInfo()
    {
        m_TexturePlayerIcon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(DataLoad.Instance.GetPlayerIcon(PlayerData.Instance.Head)));
        string levelname = DataLoad.Instance.GetProduceText("ProLevelName");
        string[] levelNameArry = null;
        if (null != levelname)
        {
            levelNameArry = JsonHelper.ToStringArray(levelname);
            // The level is 1-based against the name array: level 3 with five names shows
            // levelNameArry[2]. A level past the array leaves the label unchanged.
            if (levelNameArry.Length > 0 && FarmData.Instance.m_MineInfo.level <= levelNameArry.Length)
            {
                m_LabelLevel.SetTextEx(levelNameArry[FarmData.Instance.m_MineInfo.level - 1]);
            }
        }
        int total_count = 0;
        int everytime_action = 0;
        // MineCount maps level (ItemID) to total digs, and the label shows total minus
        // exploitCount: 10 total with 3 used shows 7. If the table is empty, the method returns
        // before the energy cost, slider and energy labels are updated.
        List<ItemDrop> lst = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineCount"));
        if (ListHelper.IsNullOrEmpty<ItemDrop>(lst))
        {
            return;
        }
        foreach (ItemDrop item in lst)
        {
            if (item.ItemID == FarmData.Instance.m_MineInfo.level)
            {
                total_count = item.ItemNum;
                break;
            }
        }
        m_LabelCanActnum.SetTextEx((total_count - FarmData.Instance.m_MineInfo.exploitCount).ToString());
        // MineEnergy maps level to the energy cost of one dig, shown as-is. If the level is not
        // listed, the cost shows 0.
        List<ItemDrop> lst1 = new List<ItemDrop>(DataLoad.Instance.GetProduceCondition("MineEnergy"));
        if (ListHelper.IsNullOrEmpty<ItemDrop>(lst1))
        {
            return;
        }
        foreach (ItemDrop item in lst1)
        {
            if (item.ItemID == FarmData.Instance.m_MineInfo.level)
            {
                everytime_action = item.ItemNum;
                break;
            }
        }
        m_LabelUseAction.SetTextEx(everytime_action.ToString());
        SetSlider();
    }

    void SetSlider()
    {
        uint level = FarmData.Instance.m_MineInfo.level;
        float total_exp = 0;
        // MineLevelExp holds the experience needed for each level, indexed by level - 1. A level
        // beyond the list is treated as maxed: the bar is full and the label shows "Max".
        List<int> levelexp = DataLoad.Instance.GetProduceConditionNum("MineLevelExp");
        if (ListHelper.IsNullOrEmpty(levelexp))
        {
            return;
        }
        if (level <= levelexp.Count)
        {
            total_exp = levelexp[(int)level - 1];
            // total_exp is a float, so this divides as float: exp 30 with 120 needed fills 0.25.
            m_SpriteSlider.fillAmount = FarmData.Instance.m_MineInfo.exp / total_exp;
            m_LabelExp.SetTextEx(FarmData.Instance.m_MineInfo.exp + "/" + total_exp);
        }
        else
        {
            m_SpriteSlider.fillAmount = 1f;
            m_LabelExp.SetTextEx("Max");
        }
        // NGUI colour tags show current energy in green and the cap from GetProduceNum("Energy")
        // in yellow; [-] closes each colour.
        m_LabelAction.SetTextEx("[30ff00]" + FarmData.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + DataLoad.Instance.GetProduceNum("Energy") + "[-]");
    }


    /// <summary>
    /// Called by icons. It always shows m_ColiderObj for 0.4 seconds. With value true it plays the
    /// strike sound and places the shared hammer at offset (47, 20) on the struck icon; with false
    /// it only hides the hammer.
    /// </summary>
    void ShowHammer(bool value, FarmFieldBoxIcon icon)
    {
        StartCoroutine(ShowColider(0.4f));
        if (value)
        {
            if (Hammer == null)
            {
                Hammer = Instantiate(m_HammerObj) as GameObject;
            }
            if (null == Hammer)
            {
                return;
            }
            NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("wk-qiao"));
            Hammer.SetActiveEx(false);
            Hammer.transform.parent = icon.transform;
            Hammer.transform.localPosition = new Vector3(47, 20, 0);
            Hammer.transform.localScale = Vector3.one;
            Hammer.SetActiveEx(true);
        }
        else
        {
            Hammer.SetActiveEx(false);
        }
    }
    /// <summary>
    /// 隐藏所有的Item 上的 '！' 只保留当前触碰的
    /// </summary>
    void HideAllTip(FarmFieldBoxIcon icon)
    {
        // Keeps at most one arrow visible. The first call only records the icon, and touching the
        // same icon again changes nothing.
        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
        }
        else
        {
            if (TheLastSelectIcon != icon)
            {
                TheLastSelectIcon.HideArr();
                TheLastSelectIcon = icon;
            }
        }
    }

    /// <summary>
    /// Runs through FarmData.DelegateRefreshMine with the number of the cell just dug.
    /// </summary>
    void AckMine(int index)
    {
        SetInfo();
        InitAwardIcon();
        SetNpcTalk(index);
    }

    //Npc 二级页面 文字 超出体力上限
    void SetNpcCountLimitTalk()
    {
        m_SpriteNpcTalk.SetActiveEx(false);
        m_SpriteNpcTalk.SetActiveEx(true);
        m_NpcLabelTalk.SetTextEx(DataLoad.Instance.GetProduceText("MineCountText"));
    }

    /// <summary>
    /// Treats the cells as a 5×5 board numbered 1–25 row by row. Left, right, up and down
    /// neighbours are candidates only if they are undug and not cut off by an edge. Index 7 can use
    /// 6, 8, 2 and 12; index 5 can use only 4 and 10.
    /// </summary>
    void SetNpcTalk(int index)
    {
        m_SpriteNpcTalk.SetActiveEx(false);
        m_SpriteNpcTalk.SetActiveEx(true);
        int max = 0;
        int quality = 0;
        int awardID = 0;
        List<int> lstGridNum = new List<int>();
        List<int> statingPoint = new List<int>();
        foreach (MineGrid item in FarmData.Instance.m_MineInfo.lstMineGrid)
        {
            if (!item.exploit)
            {
                lstGridNum.Add((int)item.gridNum);
            }
        }
        if (lstGridNum.Contains(index - 1) && index != 1 && index != 6 && index != 11 && index != 16 && index != 21)
        {
            statingPoint.Add(index - 1);
        }
        if (lstGridNum.Contains(index + 1) && index != 5 && index != 10 && index != 15 && index != 20 && index != 25)
        {
            statingPoint.Add(index + 1);
        }
        if (lstGridNum.Contains(index - 5) && index != 1 && index != 2 && index != 3 && index != 4 && index != 5)
        {
            statingPoint.Add(index - 5);
        }
        if (lstGridNum.Contains(index + 5) && index != 21 && index != 22 && index != 23 && index != 24 && index != 25)
        {
            statingPoint.Add(index + 5);
        }
        // Keeps the neighbour with the highest award quality, checked left, right, up, down.
        // Because the test is strict, a tie keeps the earlier neighbour. Awards of quality 0 or
        // missing awards never win, which leaves awardID at 0.
        foreach (int item in statingPoint)
        {
            foreach (MineGrid i in FarmData.Instance.m_MineInfo.lstMineGrid)
            {
                if (i.gridNum == item)
                {
                    FieldAward fieldAward = DataLoad.Instance.GetMineAward((int)i.awardIndex);
                    if (fieldAward == null)
                    {
                        continue;
                    }
                    if (fieldAward.Quality > quality)
                    {
                        quality = fieldAward.Quality;
                        max = item;
                        awardID = (int)i.awardIndex;
                        break;
                    }
                }
            }
        }
        if (awardID == 0)
        {
            // Random.Range with int arguments excludes the upper bound, so this picks an index
            // among the non-blank ExMineText entries added in Init.
            int a = UnityEngine.Random.Range(0, _NpcTalk.Count);
            m_SpriteNpcTalk.SetActiveEx(false);
            m_SpriteNpcTalk.SetActiveEx(true);
            // With _NpcTalk empty, Range(0, 0) returns 0; this check then stops the list from
            // being indexed.
            if (a < _NpcTalk.Count)
            {
                m_NpcLabelTalk.SetTextEx(_NpcTalk[a]);
            }
        }
        else
        {
            string text = string.Empty;
            // The direction text follows where max lies from index: index 7 with max 12 gives
            // DownMineText. Blank text leaves the previous bubble text.
            if (max == index - 1)
            {
                text = DataLoad.Instance.GetProduceText("LeftMineText");
            }
            else if (max == index + 1)
            {
                text = DataLoad.Instance.GetProduceText("RightMineText");
            }
            else if (max == index + 5)
            {
                text = DataLoad.Instance.GetProduceText("DownMineText");
            }
            else if (max == index - 5)
            {
                text = DataLoad.Instance.GetProduceText("UpMineText");
            }
            if (!StringHelper.IsNullOrBlank(text))
            {
                m_NpcLabelTalk.SetTextEx(text);
            }
        }
        // Finally shows a tip made of the UI_FarmField1 text plus the dug cell's award name. It
        // returns with no tip if that award is missing.
        foreach (var item in FarmData.Instance.m_MineInfo.lstMineGrid)
        {
            if (item.gridNum == index)
            {
                FieldAward aw = DataLoad.Instance.GetMineAward((int)item.awardIndex);
                if (aw == null) { return; }
                SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_FarmField1") + aw.Name, true, TipsType.None);
                break;
            }
        }


    }

    /// <summary>
    /// Each call runs on its own, so with overlapping calls the first to finish hides the object
    /// while later ones are still waiting.
    /// </summary>
    IEnumerator ShowColider(float time)
    {
        m_ColiderObj.SetActiveEx(true);
        yield return new WaitForSeconds(time);
        m_ColiderObj.SetActiveEx(false);
    }

    /// <summary>
    /// Handler for FarmData.DelegateRefreshAction; it only redraws the energy label. SetAction
    /// below does the same for outside callers.
    /// </summary>
    void RefreshAction()
    {
        m_LabelAction.SetTextEx("[30ff00]" + FarmData.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + DataLoad.Instance.GetProduceNum("Energy") + "[-]");
    }

    public void SetAction()
    {
        m_LabelAction.SetTextEx("[30ff00]" + FarmData.Instance.m_ProduceInfo.energy + "[-]/[fcff00]" + DataLoad.Instance.GetProduceNum("Energy") + "[-]");
    }
}
