/*
 * Entrant and betting page: Init copies the entrant list, fills one icon per entrant position,
 * focuses the first icon and shows its detail panel with a 3D model. Clicking an icon moves the
 * focus and rebuilds the panel. The bet button passes the selected entrant to DelegateBtnChoosePet
 * unless that entrant is already the player's bet. Two indices drive this: IconIndex is the list
 * position of the selection, and _Index is that entrant's raceIndex, which is compared with
 * todayData.betMineIndex. A bet acknowledgment stores the new bet index and moves the mark to the
 * selected icon.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;
using System;

public class UI_HandbookingerEnter : MonoBehaviour
{
    /// <summary>
    /// 宠物头像数组
    /// </summary>
    [SerializeField]
    private List<HandbookingerIcon> m_lstIcon = null;
    /// <summary>
    /// 名字
    /// </summary>
    [SerializeField]
    private UILabel m_LabelPetName = null;
    /// <summary>
    /// 胜率
    /// </summary>
    [SerializeField]
    private UILabel m_LabelRate = null;
    /// <summary>
    /// 奖励
    /// </summary>
    [SerializeField]
    private UILabel m_LabelAward = null;
    /// <summary>
    /// 宠物主人名字
    /// </summary>
    [SerializeField]
    private UILabel m_LabelTittle = null;
    /// <summary>
    /// 按钮
    /// </summary>
    [SerializeField]
    private UISprite m_Buttonsprite = null;
    /// <summary>
    /// 宠物根节点
    /// </summary>
    [SerializeField]
    private GameObject m_PetRoot = null;
    /// <summary>
    /// 下注按钮
    /// </summary>
    [SerializeField]
    private GameObject m_ButtonObj = null;
    /// <summary>
    /// 查看玩家接口
    /// </summary>
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerControl = null;
    /// <summary>
    /// 单个宠物的面板
    /// </summary>
    [SerializeField]
    private GameObject m_PanelInfo = null;
    /// <summary>
    /// 记录的
    /// </summary>
    private int _Index = 0;
    /// <summary>
    /// 选中宠物委托
    /// </summary>
    public DelegateBtnChoose DelegateBtnChoosePet;
    /// <summary>
    /// 参赛列表
    /// </summary>
    private List<RacePet> m_lstRacePetInfo = new List<RacePet>();
    /// <summary>
    /// 上次选中的头像
    /// </summary>
    private HandbookingerIcon TheLastSelectIcon = null;
    /// <summary>
    /// 记录上次下注的
    /// </summary>
    private HandbookingerIcon TheLastBetIcon = null;
    /// <summary>
    /// 选择的icon所在index
    /// </summary>
    private int IconIndex = 0;

    void OnEnable()
    {
        // Bet acknowledgments are handled only while this page is enabled.
        MessageDispatcher.msgAckBetRace += msgAckBetRace;
    }

    void OnDisable()
    {
        MessageDispatcher.msgAckBetRace -= msgAckBetRace;
    }

    public void Init(List<RacePet> m_lstInfo)
    {
        // Both the entrant list and the icon list need at least five entries. InitPetIcon indexes
        // the icons by entrant position, so entrants beyond the icon count are not shown.
        if (m_lstInfo.Count < 5)
        {
            return;
        }
        // Keeps its own copy, so later changes to the caller's list do not affect the selection
        // data.
        m_lstRacePetInfo = new List<RacePet>();
        m_lstRacePetInfo.AddRange(m_lstInfo);
        InitPetIcon(m_lstInfo);
        // The bet button is hidden inside the race window, boundaries included, and shown outside
        // it.
        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            m_ButtonObj.SetActiveEx(false);
        }
        else
        {
            m_ButtonObj.SetActiveEx(true);
        }
    }

    void InitPetIcon(List<RacePet> m_lstInfo)
    {
        // With fewer than five icons nothing is set up and no detail panel is shown.
        if (m_lstIcon.Count < 5)
        {
            return;
        }
        for (int i = 0; i < m_lstInfo.Count && i < m_lstIcon.Count; i++)
        {
            // DelegateClick is assigned rather than added to, so calling Init again does not stack
            // click handlers.
            m_lstIcon[i].Init((int)m_lstInfo[i].petTableID, (int)m_lstInfo[i].winRate, (int)m_lstInfo[i].winDiamond, (int)m_lstInfo[i].raceIndex);
            m_lstIcon[i].DelegateClick = BtnIconClick;
            if (i == 0)
            {
                m_lstIcon[i].SetFocus(true);
                TheLastSelectIcon = m_lstIcon[i];
                InitPanelInfo(0);
            }
            // Remembers the icon of the current bet so that msgAckBetRace can clear its mark when
            // the bet moves.
            if (m_lstInfo[i].raceIndex == HandbookingerData.Instance.todayData.betMineIndex)
            {
                TheLastBetIcon = m_lstIcon[i];
            }
        }
    }

    /// <summary>
    /// 按钮点击选中回调
    /// </summary>
    /// <param name="icon"></param>
    void BtnIconClick(HandbookingerIcon icon)
    {
        // The focused icon ignores clicks on itself. The panel is hidden before it is rebuilt, so
        // it stays hidden if InitPanelInfo returns early on an unknown pet.
        if (null == TheLastSelectIcon)
        {
            TheLastSelectIcon = icon;
            icon.SetFocus(true);
            // IndexOf gives the icon's list position. This equals the entrant position because
            // InitPetIcon filled icons and entrants by the same index.
            InitPanelInfo(m_lstIcon.IndexOf(icon));
        }
        else if (icon != TheLastSelectIcon)
        {
            m_PanelInfo.SetActiveEx(false);
            TheLastSelectIcon.SetFocus(false);
            icon.SetFocus(true);
            TheLastSelectIcon = icon;
            InitPanelInfo(m_lstIcon.IndexOf(icon));
        }
    }

    /// <summary>
    /// 选中宠物交互
    /// </summary>
    /// <param name="index"></param>
    private void InitPanelInfo(int index)
    {
       
        // Catches -1 from IndexOf and positions that have an icon but no entrant.
        if (index < 0 || index >= m_lstRacePetInfo.Count)
        {
            return;
        }
        IconIndex = index;

        if (DateTimeHelper.Now.TimeOfDay >= GlobalValue.TimePetRaceStartTime && DateTimeHelper.Now.TimeOfDay <= GlobalValue.TimePetRaceEndTime)
        {
            m_Buttonsprite.SetParentActiveEx(false);
        }
        else
        {
            m_Buttonsprite.SetParentActiveEx(true);
        }

        // The first returns below skip IconIndex and _Index, so they and the title and rate labels
        // already change before the pet table lookup.
        _Index = (int)m_lstRacePetInfo[index].raceIndex;
        m_LabelTittle.SetTextEx(m_lstRacePetInfo[index].petMasterName);
        // The stored rate is divided by 100 and given a percent sign; for example, 5000 shows as
        // 50%.
        m_LabelRate.SetTextEx(m_lstRacePetInfo[index].winRate / 100 + "%");
        Pet tempData = DataLoad.Instance.GetPet((int)m_lstRacePetInfo[index].petTableID);
        // For an unknown pet table id the name, award, model, button sprite and panel visibility
        // keep their previous state.
        if (tempData == null)
        {
            return;
        }
        InitAvactar(tempData);
        m_LabelPetName.SetTextEx(tempData.Name);
        m_LabelAward.SetTextEx(m_lstRacePetInfo[index].winDiamond.ToString());
        string tempString = string.Empty;
        // The button uses one sprite when this entrant is the current bet and another when it is
        // not.
        if (_Index == HandbookingerData.Instance.todayData.betMineIndex)
        {
            tempString = "tx-134";
        }
        else
        {
            tempString = "tx-135";
        }
        m_Buttonsprite.SetSpriteEx(tempString, false);
        m_Buttonsprite.MakePixelPerfect();
        m_PanelInfo.SetActiveEx(true);
    }
    /// <summary>
    /// 选中宠物按钮调用
    /// </summary>
    public void BtnChoosePetDown()
    {
        // Choosing the entrant that is already the bet shows a tip. Any other choice sends the
        // entry at IconIndex to the parent window.
        if (_Index == HandbookingerData.Instance.todayData.betMineIndex)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_HandbookingerEnter1"), true, TipsType.None);
            return;
        }
        if (DelegateBtnChoosePet != null)
        {
            DelegateBtnChoosePet(m_lstRacePetInfo[IconIndex]);
        }
    }
    /// <summary>
    /// 选择宠物委托
    /// </summary>
    /// <param name="data"></param>
    public delegate void DelegateBtnChoose(RacePet data);

    private void InitAvactar(Pet data)
    {
        // The children are copied first so that destroying them does not alter the collection
        // being walked.
        List<Transform> tList = new List<Transform>(m_PetRoot.transform.GetSelfChildren());
        foreach (Transform t in tList)
        {
            Destroy(t.gameObject);
        }
        // The new model sits at the root's origin with no rotation and a uniform scale of
        // data.Scale, and it is handed to the inspection control.
        GameObject tempModel = PSLoadPrefab.Instance.InstantiateModel(data.Model);
        tempModel.transform.parent = m_PetRoot.transform;
        tempModel.transform.localPosition = new Vector3(0, 0, 0);
        tempModel.transform.localEulerAngles = new Vector3(0, 0, 0);
        tempModel.transform.localScale = new Vector3(data.Scale, data.Scale, data.Scale);
        m_PlayerControl.InitScrutinize(tempModel.transform);
    }

    /// <summary>
    /// 投注返回
    /// </summary>
    /// <param name="msg"></param>
    public void msgAckBetRace(msgAckBetRace msg)
    {
        // The server's raceIndex becomes the stored bet. The mark goes on the icon at IconIndex,
        // the current selection, rather than being looked up by raceIndex.
        HandbookingerData.Instance.todayData.betMineIndex = (int)msg.raceIndex;
        if (IconIndex >= 0 && IconIndex < m_lstIcon.Count)
        {
            m_lstIcon[IconIndex].SetMark(true);
            if (null!=TheLastBetIcon)
            {
                TheLastBetIcon.SetMark(false);
            }
            TheLastBetIcon = m_lstIcon[IconIndex];
        }
        if (IconIndex >= 0 && IconIndex < m_lstRacePetInfo.Count)
        {
            // Refreshes the panel so the button sprite switches to the bet state for the selected
            // entrant.
            if (m_lstRacePetInfo[IconIndex].raceIndex==_Index)
            {
                InitPanelInfo(IconIndex);
            }
        }
    }
}
