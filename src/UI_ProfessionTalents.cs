/*
 * Drives the talent panel, which has two modes. The series view lists professions on the left, and
 * the right side shows the selected series' talent skill plus its advanced skill. The slot view
 * lets the player pick owned common skills for up to three slots. _CurSeriesIndex decides which
 * series the right side and the left highlight show. _selcetArray holds the pending slot choices
 * in slot order, capped by SlotUnlockNum. Confirming sends them to the server. The server's
 * replies arrive through MessageDispatcher handlers, which are subscribed only while the component
 * is enabled, and they redraw the slots, the right side and the money.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using clientmsg;

public class UI_ProfessionTalents : MonoBehaviour
{
    [SerializeField]
    private ProfessionGridIcon _GridProfession; //左边的列表

    [SerializeField]
    private UI_TalentSkill _IconCurTanlentSkill; //当前选中的职业的技能

    [SerializeField]
    private UI_TalentSkill _IconNextTanlentSkill; //当前职业的进阶职业技能

    [SerializeField]
    private SkillIcon _IconSlot1; //第一个插槽

    [SerializeField]
    private SkillIcon _IconSlot2; //第二个插槽

    [SerializeField]
    private SkillIcon _IconSlot3; //第三个插槽

    [SerializeField]
    private UILabel _labelUnlockTip1;

    [SerializeField]
    private UILabel _labelUnlockTip2;

    [SerializeField]
    private UILabel _labelUnlockTip3;

    [SerializeField]
    private UI_SkillIconGrid _GridSlote; //插槽的列表

    [SerializeField]
    private GameObject _SeriesGo; //系列物体

    [SerializeField]
    private GameObject _SlotesGo; //插槽物体

    [SerializeField]
    private GameObject _EffectSucGo;            //升级成功的特效

    public delegate void IntHandler(int type);

    public IntHandler DelegateUnLockJob;      //解锁系列

    public IntHandler DelegateLevelLack;        //等级不够

    [SerializeField]
    private List<TweenPosition> m_lstIconTween;

    [SerializeField]
    private UITextList m_LabelText;   //技能介绍。

    [SerializeField]
    private UILabel _LabelMoney;      //资源

    private int _CurSeriesIndex = 0;    //当前索引


    [SerializeField]
    private UI_RuleTip _TalentRuleTip; //规则提示


    private List<int> _selcetArray = new List<int>();

    /// <summary>
    /// Counts how many of the three slot level thresholds the player has reached, so the result is
    /// 0 to 3. For example, with thresholds 10, 20 and 30 and level 25, the result is 2.
    /// OnSelectSloteIcon uses this as the selection cap.
    /// </summary>
    private int SlotUnlockNum
    {
        get
        {
            int num = 0;

            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"))
            {
                ++num;
            }

            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"))
            {
                ++num;
            }

            if (PlayerData.Instance.Level >= CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3"))
            {
                ++num;
            }

            return num;
        }
    }

    /// <summary>
    /// The subscriptions here are paired one-for-one with the removals in OnDisable, so any new
    /// handler must be added in both places.
    /// </summary>
    void OnEnable()
    {
        MessageDispatcher.msgUnlockSkillRes += OnUnlockSkillRes;


        MessageDispatcher.msgSetSkillRes += OnSetSkillRes;

        //天赋技能升级
        MessageDispatcher.msgUserTalentSkillUpRes += OnTalentSkillUp;

        MessageDispatcher.msgRefreshResource += OnMsgRefreshResource;
        MessageDispatcher.msgSpotGoldRes += OnMsgProcess;

        CHero master = PlayerData.Instance.GetMasterEctype();

        // Without a master hero the handlers stay subscribed, but no init, tween reset or icon
        // delegate hookup happens.
        if (master == null)
        {
            return;
        }

        Init(master.Type);

        InitUnlockSlot();
        //强制关闭动画效果，然后重新开启。
        for (int i = 0; i < m_lstIconTween.Count; i++)
        {
            m_lstIconTween[i].ResetToBeginning();
            m_lstIconTween[i].enabled = false;
        }
        StartCoroutine(wait(0.3f));

        if (null == _IconCurTanlentSkill || null == _IconNextTanlentSkill)
        {
            return;
        }

        // Both skill icons report level shortages and unlock requests through this panel, which
        // re-raises them on its own public delegates.
        _IconCurTanlentSkill.DelegateLevelLack = OnLevelLack;

        _IconCurTanlentSkill.DelegateUnLockJob = OnUnLockJob;

        _IconNextTanlentSkill.DelegateLevelLack = OnLevelLack;

        _IconNextTanlentSkill.DelegateUnLockJob = OnUnLockJob;
    }

    /// <summary>
    /// Runs as a coroutine on this component, so deactivating the panel before the delay ends
    /// leaves the tweens disabled until the next enable or series click.
    /// </summary>
    IEnumerator wait(float time) { 
        yield return new WaitForSeconds(time);
        for (int i = 0; i < m_lstIconTween.Count; i++)
        {
            m_lstIconTween[i].enabled = true;
        }
    }

    void OnDisable()
    {
        MessageDispatcher.msgUnlockSkillRes -= OnUnlockSkillRes;

        MessageDispatcher.msgSetSkillRes -= OnSetSkillRes;

        MessageDispatcher.msgUserTalentSkillUpRes -= OnTalentSkillUp;
        MessageDispatcher.msgRefreshResource -= OnMsgRefreshResource;
        MessageDispatcher.msgSpotGoldRes -= OnMsgProcess;

        if (null == _IconCurTanlentSkill || null == _IconNextTanlentSkill)
        {
            return;
        }

        _IconCurTanlentSkill.DelegateLevelLack = null;

        _IconCurTanlentSkill.DelegateUnLockJob = null;

        _IconNextTanlentSkill.DelegateLevelLack = null;

        _IconNextTanlentSkill.DelegateUnLockJob = null;
    }

    /// <summary>
    /// 初始化插槽解锁提示。
    /// </summary>
    private void InitUnlockSlot()
    {
        // Each tip shows the formatted message with that slot's required level, and it is visible
        // only while the player is below that level. The visible tips are therefore the slots not
        // counted by SlotUnlockNum.
        _labelUnlockTip1.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ProfessionTalents1"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1")));
        _labelUnlockTip1.gameObject.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"));

        _labelUnlockTip2.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ProfessionTalents1"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2")));
        _labelUnlockTip2.gameObject.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"));

        _labelUnlockTip3.SetTextEx(StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ProfessionTalents1"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3")));
        _labelUnlockTip3.gameObject.SetActiveEx(PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3"));
    }

    /// <summary>
    /// 初始化天赋面板
    /// </summary>
    private void Init(int index)
    {
        // This must be set before the grid init, because OnElementInit compares each element
        // against it to mark the selected series.
        _CurSeriesIndex = index;
        List<int> professions = CsharpSingleton<ProfessionDate>.Instance.GetProfessions();
        // With no professions the method stops here, leaving the slots, the right side and the
        // money label as they were.
        if (ListHelper.IsNullOrEmpty(professions))
        {
            return;
        }
        // OnElementInit is passed as the per-element callback, receiving each icon with its
        // profession type.
        _GridProfession.Init(professions, OnElementInit);

        InitSlotes();

        CHero master = PlayerData.Instance.GetMasterEctype();

        if (master == null)
        {
            return;
        }
        int jobType = master.Type;


        InitRight(jobType);
        SetMoneyResource();

    }

    private void OnElementInit(UI_ProfessionTalentIcon icon, int data)
    {
        InitSeries(data, icon);
        icon.SetSelect(data == _CurSeriesIndex);
    }

    /// <summary>
    /// 初始化系列头像，职业头像  index是职业类型。
    /// </summary>
    /// <param name="index"></param>
    private void InitSeries(int index, UI_ProfessionTalentIcon icon)
    {
        if (null == icon)
        {
            return;
        }
        // The base job of the series type; if there is none, the icon is left uninitialised and
        // gets no click handler.
        Job job = CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType(index);

        if (job == null)
        {
            return;
        }

        int skillId;
        int level;
        bool unLock;
        CommonSkillInfo info = PlayerData.Instance.GetCommonskillFromJobType(job.Type);

        // An unlocked series shows the owned skill and level, and its portrait switches to the
        // player's job at the base job's ProIndex. A locked series shows TalentID4 at level 1 with
        // the base job's portrait.
        if (info != null) //该系列已解锁。
        {
            skillId = (int)info.skillid;
            level = (int)info.level;
            unLock = true;
            int proIndex = PlayerData.Instance.GetMasterJobIdFromProIndex(job.ProIndex);  //Profession的ID
            job = CsharpSingleton<DataLoad>.Instance.GetJob(proIndex);     //最后显示的那个头像。
        }
        else
        {
            skillId = job.TalentID4;
            level = 1;
            unLock = false;
        }

        icon.Init(index, skillId, level, unLock, job.Profession);    //profession是职业头像，index是系列头像

        // Clicking a series icon routes to OnBtnSeriesClick, which redraws the right side for that
        // series.
        icon.DelegateClick = OnBtnSeriesClick;
    }

    /// <summary>
    /// 初始化右侧界面
    /// </summary>
    private void InitRight(int index)
    {
        if (null == _IconCurTanlentSkill || null == _IconNextTanlentSkill)
        {
            return;
        }
        Job job = CsharpSingleton<ProfessionDate>.Instance.GetBaseJobFromType(index);
        
        if (job == null)
        {
            return;
        }

        // Every refresh hides the success effect. OnUnlockSkillRes relies on this order, turning
        // the effect on only after calling here.
        _EffectSucGo.SetActiveEx(false);

        CommonSkillInfo info = PlayerData.Instance.GetCommonskillFromJobType(job.Type);
        if (info != null) //该系列已解锁。
        {
            int skillLevel = (int)info.level;
            ItemData wing;
            // An equipped wing raises only the displayed level. For example, skill level 3 with a
            // wing SpecialValue of 2 shows 5.
            if (PlayerData.Instance.WingID != 0)
            {
                wing = CsharpSingleton<DataLoad>.Instance.GetItemData(PlayerData.Instance.WingID);
                skillLevel += wing.SpecialValue;
            }
            _IconCurTanlentSkill.SetTalentSkill((int)info.skillid, skillLevel, job.Profession, index);
            _IconCurTanlentSkill.OnMoneyUpdate((int)PlayerData.Instance.Money);
            Skill curTalentSkill = CsharpSingleton<DataLoad>.Instance.GetSkill((int)info.skillid); //当前解锁的天赋技能。
            if (curTalentSkill == null)
            {
                // Returning here leaves the next-skill icon as the previous call set it.
                return;
            }

            Skill nextTalentSkill = CsharpSingleton<DataLoad>.Instance.GetSkill(curTalentSkill.advancedSkillId);//进阶技能。
            // The advanced skill appears only if it exists, points to a different id than the
            // current skill, and unlock_num is below 3. It is shown at level 0.
            if (nextTalentSkill != null && curTalentSkill.advancedSkillId != curTalentSkill.id && info.unlock_num < 3)
            {
                _IconNextTanlentSkill.SetTalentSkill(nextTalentSkill.id, 0, job.Profession, index);
                _IconNextTanlentSkill.OnMoneyUpdate((int)PlayerData.Instance.Money);
                _IconNextTanlentSkill.SetActiveEx(true);
            }
            else
            {
                _IconNextTanlentSkill.SetActiveEx(false);
            }
            
        }
        else //系列未解锁。
        {
            // A locked series previews its TalentID4 skill at level 0 and never shows an advanced
            // skill.
            _IconCurTanlentSkill.SetTalentSkill(job.TalentID4, 0, job.Profession, index);
            _IconCurTanlentSkill.OnMoneyUpdate((int)PlayerData.Instance.Money);

            _IconNextTanlentSkill.SetActiveEx(false);
        }
    }

    /// <summary>
    /// 设置资源
    /// </summary>
    private void SetMoneyResource()
    {
        _LabelMoney.SetTextEx(PlayerData.Instance.Money.ToString());
    }

    /// <summary>
    /// 设置左边选中。
    /// </summary>
    private void SetLeftSelect()
    {
        // Highlights every element whose SeriesIndex matches _CurSeriesIndex and clears the
        // highlight on all others.
        foreach (var element in _GridProfession.itemList)
        {
            if (element.Value.SeriesIndex == _CurSeriesIndex)
            {
                element.Value.SetSelect(true);
            }
            else
            {
                element.Value.SetSelect(false);
            }
        }
    }

    /// <summary>
    /// 初始化天赋插槽。
    /// </summary>
    private void InitSlotes()
    {
        if (null == _IconSlot1 || null == _IconSlot2 || null == _IconSlot3)
        {
            return;
        }
        // Clearing all three slots first makes a slot that the server no longer fills appear
        // empty. After that, entries with slot_pos 1 to 3 are drawn, using the dictionary key as
        // the skill id. Any other slot_pos is ignored.
        _IconSlot1.InitSlote(0, 0);
        _IconSlot2.InitSlote(0, 0);
        _IconSlot3.InitSlote(0, 0);

        foreach (KeyValuePair<int, CommonSkillInfo> pair in PlayerData.Instance.UsedCommSkillInfo)
        {
            if (pair.Value.slot_pos == 1)
            {
                _IconSlot1.InitSlote(pair.Key, (int)pair.Value.level);
            }
            else if (pair.Value.slot_pos == 2)
            {
                _IconSlot2.InitSlote(pair.Key, (int)pair.Value.level);
            }
            else if (pair.Value.slot_pos == 3)
            {
                _IconSlot3.InitSlote(pair.Key, (int)pair.Value.level);
            }
        }
    }

    /// <summary>
    /// Draws the pending choice instead of the server state. Entry i of _selcetArray fills slot
    /// i+1, only the first three entries are read, and an id without skill info leaves its slot
    /// empty.
    /// </summary>
    private void InitSlotesSelected()
    {
        if (null == _IconSlot1 || null == _IconSlot2 || null == _IconSlot3)
        {
            return;
        }
        _IconSlot1.InitSlote(0, 0);
        _IconSlot2.InitSlote(0, 0);
        _IconSlot3.InitSlote(0, 0);

        for (int i = 0; i < _selcetArray.Count; i++)
        {
            if (i == 0)
            {
                CommonSkillInfo info = PlayerData.Instance.GetCommonskillFromSkillId(_selcetArray[0]);
                if (info != null)
                {
                    _IconSlot1.InitSlote((int)info.skillid, (int)info.level);
                }
            }
            else if (i == 1)
            {
                CommonSkillInfo info = PlayerData.Instance.GetCommonskillFromSkillId(_selcetArray[1]);
                if (info != null)
                {
                    _IconSlot2.InitSlote((int)info.skillid, (int)info.level);
                }
            }
            else if (i == 2)
            {
                CommonSkillInfo info = PlayerData.Instance.GetCommonskillFromSkillId(_selcetArray[2]);
                if (info != null)
                {
                    _IconSlot3.InitSlote((int)info.skillid, (int)info.level);
                }
            }
        }
    }

    /// <summary>
    /// 点击插槽移除技能的回调
    /// </summary>
    /// <param name="icon"></param>
    public void OnBtnSloteRemove(SkillIcon Icon)
    {
        // This acts only in slot-editing mode, and an empty slot (SkillId 0 or less) is ignored.
        if (!_SlotesGo.activeInHierarchy)
        {
            return;
        }

        //点击清空插槽。

        if (null == Icon)
        {
            return;
        }
        if (Icon.SkillId <= 0)
        {
            return;
        }
        // If the list holds no icon for this skill, nothing is removed. Removal shifts later
        // choices forward: for example, [5, 8, 9] minus 8 becomes [5, 9], so slot 2 then shows 9
        // and slot 3 is empty.
        SkillIcon item = _GridSlote.GetItem(Icon.SkillId);

        if (null == item)
        {
            return;
        }
        item.SetSelect(false);
        _selcetArray.Remove(Icon.SkillId);
        InitSlotesSelected();

    }

    /// <summary>
    /// The list icon that currently has focus; only one icon is focused at a time.
    /// </summary>
    private SkillIcon _TheLastSelectIcon; //最后一个

    /// <summary>
    /// 点击列表中技能图标的回调
    /// </summary>
    /// <param name="icon"></param>
    public void OnSelectSloteIcon(SkillIcon Icon)
    {
        if (null == Icon)
        {
            return;
        }


        // The guide step ends for any non-null icon click, including on empty cells, before the
        // empty-cell check.
        GuideAgent.Instance.EndGuide("SwitchJob", "Talent1");

        if (Icon.SkillId == 0)
        {
            return;
        }

        // Focus moves to the clicked icon even when the selection below does not change.
        if (null == _TheLastSelectIcon)
        {
            _TheLastSelectIcon = Icon;
            Icon.setFoucs(true);
        }
        else if (Icon != _TheLastSelectIcon)
        {
            _TheLastSelectIcon.setFoucs(false);
            _TheLastSelectIcon = Icon;
            Icon.setFoucs(true);
        }


        int selectId = Icon.SkillId;

        // Clicking toggles the selection: a chosen skill is dropped, and a new one is added only
        // while fewer than SlotUnlockNum are chosen. For example, with a cap of 2 and [5, 8]
        // chosen, clicking 9 only moves focus and shows its description.
        if (_selcetArray.Contains(selectId))
        {
            Icon.SetSelect(false);
            _selcetArray.Remove(selectId);
        }
        else if (_selcetArray.Count < SlotUnlockNum)
        {
            _selcetArray.Add(selectId);
            Icon.SetSelect(true);
        }

        InitSlotesSelected();

        InitSkillDes(Icon.SkillId, Icon.SkillLevel);

    }

    private void InitSloteUsedCommonSkill()
    {
        // Resetting index makes OnItemInit treat the next callback as the first cell. _selcetArray
        // is cleared because OnItemInit refills it with the skills already in use, in the order
        // its callbacks run.
        index = 0;
        _selcetArray.Clear();
        List<int> commonSkillList = new List<int>();
        foreach (var pair in PlayerData.Instance.CommSkillInfo)
        {
            commonSkillList.Add(pair.Key);
        }
        // The description box is shown only when the player owns at least one common skill.
        m_LabelText.SetActiveEx(PlayerData.Instance.CommSkillInfo.Count > 0);

        // The list is padded with 0 ids up to ten cells; for example, 3 owned skills gives 3 ids
        // plus 7 empty cells. Longer lists are not padded.
        int count = 10;
        if (commonSkillList.Count < count)
        {
            for (int i = commonSkillList.Count; i < count; i++)
            {
                commonSkillList.Add(0);
            }
        }
        _GridSlote.Init(commonSkillList, OnItemInit);
    }
    /// <summary>
    /// Counts OnItemInit calls since InitSloteUsedCommonSkill last reset it; only call 0 gets the
    /// first-cell handling.
    /// </summary>
    private int index = 0;
    private void OnItemInit(SkillIcon icon, int data)
    {
        if (null == icon)
        {
            return;
        }

        // An owned skill takes its level from the in-use record when equipped (and is preselected)
        // and from the owned record otherwise. Unowned or padding ids become empty cells with no
        // click handler.
        if (PlayerData.Instance.CommSkillInfo.ContainsKey(data))
        {
            if (PlayerData.Instance.UsedCommSkillInfo.ContainsKey(data))
            {
                icon.Init(data, (int)PlayerData.Instance.UsedCommSkillInfo[data].level, 1, 0);
                _selcetArray.Add(data);
                icon.SetSelect(true);
            }
            else
            {
                icon.Init(data, (int)PlayerData.Instance.CommSkillInfo[data].level, 1, 0);
                icon.SetSelect(false);
            }
            icon.TipSwitch = false;
            icon.DelegateClick = OnSelectSloteIcon;
        }
        else
        {
            icon.Init(0, 0, 0, 0);
        }
        // The first cell gets focus if any skill is in use, fills the description, and becomes
        // _TheLastSelectIcon, so the next click on another icon unfocuses it.
        if (index == 0)
        {
            if (PlayerData.Instance.UsedCommSkillInfo.Count > 0)
            {
                icon.setFoucs(true);
            }
            if (null != icon)
            {
                InitSkillDes(icon.SkillId, icon.SkillLevel);
            }
            _TheLastSelectIcon = icon;
        }
        index++;
        // Each cell's local position and scale are reset after init.
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// 点击插槽选择Button回调
    /// </summary>
    public void OnBtnSlotesSelect()
    {
        if (null == _IconSlot1 || null == _IconSlot2 || null == _IconSlot3)
        {
            return;
        }
        GuideAgent.Instance.EndGuide("SwitchJob", "TalentSlot1");

        // _SlotesGo is activated before the slot handlers are attached, and OnBtnSloteRemove
        // checks that it is active. While editing, slot clicks remove choices instead of showing
        // tips.
        _SeriesGo.SetActiveEx(false);

        _SlotesGo.SetActiveEx(true);

        InitSloteUsedCommonSkill();

        _IconSlot1.DelegateClick = OnBtnSloteRemove;
        _IconSlot2.DelegateClick = OnBtnSloteRemove;
        _IconSlot3.DelegateClick = OnBtnSloteRemove;

        _IconSlot1.TipSwitch = false;
        _IconSlot2.TipSwitch = false;
        _IconSlot3.TipSwitch = false;
    }

    private void InitSkillDes(int skillID, int level)
    {
        Skill skill = CsharpSingleton<DataLoad>.Instance.GetSkill(skillID);
        if (skill != null)
        {
            // The text is the name, then the description with literal backslash-n pairs turned
            // into newlines, split on CR and LF; a CRLF pair yields an extra blank line.
            string s = skill.name;
            s += "\n" + StringHelper.FormatEx(skill.skillDesc.Replace("\\n", "\n"));
            string[] ss = s.Split('\r', '\n');
            m_LabelText.Clear();
            foreach (string each in ss)
            {
                char[] ch = each.ToCharArray();

                // Lines over 30 characters are cut into 35-character pieces, so a 40-character
                // line becomes 35 plus 5. Lines of 30 or fewer are added whole. An unknown skill
                // id leaves the previous text in place.
                if (ch.Length > 30)
                {
                    string[] suijia = new string[ch.Length / 35 + 1];

                    for (int i = 0; i < ch.Length; ++i)
                    {
                        suijia[i / 35] += ch[i];
                    }
                    foreach (string a in suijia)
                    {
                        m_LabelText.Add(a);
                    }
                }
                else
                {
                    m_LabelText.Add(each);
                }
            }

        }
    }

    /// <summary>
    /// 确定选择，发送设置技能消息，添加插槽功能
    /// </summary>
    public void OnBtnSlotesConfirm()
    {
        if (null == _IconSlot1 || null == _IconSlot2 || null == _IconSlot3)
        {
            return;
        }

        GuideAgent.Instance.EndGuide("SwitchJob", "TalentConfirm");
        _SeriesGo.SetActiveEx(true);

        _SlotesGo.SetActiveEx(false);


        // Missing choices are sent as 0; for example, [5, 9] sends (5, 9, 0). The slots are
        // redrawn from server state when OnSetSkillRes arrives, not here.
        int id1 = _selcetArray.Count <= 0 ? 0 : _selcetArray[0];
        int id2 = _selcetArray.Count <= 1 ? 0 : _selcetArray[1];
        int id3 = _selcetArray.Count <= 2 ? 0 : _selcetArray[2];

        NetMsg.Instance.SendSetSkill(id1, id2, id3);
        // Leaving editing mode detaches the remove handler and turns the slot tips back on.
        _IconSlot1.DelegateClick = null;
        _IconSlot2.DelegateClick = null;
        _IconSlot3.DelegateClick = null;

        _IconSlot1.TipSwitch = true;
        _IconSlot2.TipSwitch = true;
        _IconSlot3.TipSwitch = true;
    }

    public void OnBtnRuleTip()
    {
        _TalentRuleTip.SetActiveEx(true);
    }


    /// <summary>
    /// Re-raised only if a listener has subscribed; otherwise the event is dropped.
    /// </summary>
    private void OnUnLockJob(int type)
    {
        if (null != DelegateUnLockJob)
        {
            DelegateUnLockJob(type);
        }
    }

    private void OnLevelLack(int type)
    {
        if (null != DelegateLevelLack)
        {
            DelegateLevelLack(type);
        }
    }

    /// <summary>
    /// 职业类型类型被点击的回调方法。 
    /// </summary>
    /// <param name="icon"></param>
    public void OnBtnSeriesClick(UI_ProfessionTalentIcon icon)
    {
        // Unlike OnEnable, the tweens restart immediately here, and null entries in the list are
        // skipped.
        _CurSeriesIndex = icon.SeriesIndex;

        InitRight(_CurSeriesIndex);
        SetLeftSelect();
        //重置动画效果，然后重新开启。
        for (int i = 0; i < m_lstIconTween.Count; i++)
        {
            if (null == m_lstIconTween[i])
            {
                continue;
            }
            m_lstIconTween[i].ResetToBeginning();
            m_lstIconTween[i].enabled = true;
        }

    }

    #region 技能升级回调

    //解锁天赋技能回调
    public void OnUnlockSkillRes(msgUnlockSkillRes msg)
    {
        // The right side is redrawn for the message's job type, while _CurSeriesIndex and the left
        // highlight stay unchanged.
        InitRight((int)msg.job_type);

        _EffectSucGo.SetActiveEx(true);

    }

    //主职业插槽技能更换、添加技能、升级回调
    public void OnSetSkillRes(msgSetSkillRes msg)
    {
        // The slots are redrawn from UsedCommSkillInfo as the server now reports it.
        InitSlotes();
    }

    //天赋技能升级
    void OnTalentSkillUp(msgUserTalentSkillUpRes msg)
    {
        InitSlotes();
    }

    void OnMsgRefreshResource(msgRefreshResource msg)
    {
        // Besides the label, both talent icons receive the new money value through OnMoneyUpdate.
        // A gold response below updates only the label.
        SetMoneyResource();
        if (null != _IconCurTanlentSkill)
        {
            _IconCurTanlentSkill.OnMoneyUpdate((int)PlayerData.Instance.Money);
        }
        if (null != _IconNextTanlentSkill)
        {
            _IconNextTanlentSkill.OnMoneyUpdate((int)PlayerData.Instance.Money);
        }
    }

    void OnMsgProcess(msgSpotGoldRes msg)
    {
        SetMoneyResource();
    }
    #endregion
}
