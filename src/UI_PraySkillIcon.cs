/*
 * Displays one buyable prayer buff: its skill icon and name, current level, levels left to the cap
 * and the diamond price of the next prayer. While enabled it listens to SiegeData prayer notices
 * and to resource refreshes. A refresh redraws the price colours. A prayer for this skill redraws
 * the icon with the new count as its level, replays the effect and queues the skill's learn tips.
 * Update spawns tips from that queue, one about every 0.2 seconds, and disabling the icon destroys
 * the spawned ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_PraySkillIcon : MonoBehaviour
{
    #region UnityEditor Property
    [SerializeField] UILabel _LabelLv;
    [SerializeField] SkillIcon _SkillIcon;
    [SerializeField] UILabel _LabelSkillName;
    [SerializeField] UILabel _LabelLeftParyNum;
 
    [SerializeField] UILabel _LabelDiamond;

    [SerializeField] GameObject _MaxSign;

    [SerializeField] UILabel m_LabelTips;

    [SerializeField]
    private GameObject _EffectGo;

    #endregion

    private int _skillId;
    private int _lv;

    /// <summary>
    /// Texts waiting to be shown; ClearShowTips destroys spawned tips but leaves these queued.
    /// </summary>
    public Queue<string> m_ShowTips = new Queue<string>();
    //提示列表
    private List<GameObject> _listTips = new List<GameObject>();

    /// <summary>
    /// Seconds gathered toward the next tip; starting at 0.2 lets the first queued tip appear at
    /// once.
    /// </summary>
    float TipTime = 0.2f;

    private void OnEnable()
    {
        CsharpSingleton<SiegeData>.Instance.DelagatePraySkill += OnMsgPraySkill;
        MessageDispatcher.msgRefreshResource += OnResource;
    }

    private void OnDisable()
    {
        CsharpSingleton<SiegeData>.Instance.DelagatePraySkill -= OnMsgPraySkill;  
        MessageDispatcher.msgRefreshResource -= OnResource;
        ClearShowTips();
    }

    public void Init(int skillId,int lv)
    {
        // Stored before the lookups, so OnBtnPray and later redraws use these values even when a
        // lookup below fails and the view is left unchanged.
        _skillId = skillId;
        _lv = lv;
        PraySkill praySkill = DataLoad.Instance.GetPraySkill(_skillId);
        if (praySkill == null) return;
        Skill skill = DataLoad.Instance.GetSkill(_skillId);
        if (skill == null) return;
        _LabelLv.SetTextEx(_lv.ToString());
        _SkillIcon.Init(_skillId, lv);
        _SkillIcon.IsShowLevel = true;
        _LabelSkillName.SetTextEx(skill.name);

        // E.g. an upper limit of 10 at level 3 gives 7 in green; exactly 0 counts as max and hides
        // the count and price, while a negative remainder stays visible in red.
        int lefNum = praySkill.LevelUpperLimit - _lv;
        bool isMax = lefNum == 0;

        int prayPrice = praySkill.GetPrayLvUpDiamond(_lv);
        
        if (lefNum > 0)
            _LabelLeftParyNum.SetTextEx("[00ff00]" + lefNum + "[-]");
        else
            _LabelLeftParyNum.SetTextEx("[ff0000]" + lefNum + "[-]");

        // The price turns red when the player can't afford it; OnResource reruns Init, so the
        // colour follows diamond changes.
        if (PlayerData.Instance.Diamond < prayPrice)
            _LabelDiamond.SetTextEx("[ff0000]" + prayPrice.ToString() + "[-]");
        else
            _LabelDiamond.SetTextEx("[00F8F8]" + prayPrice.ToString() + "[-]");

        _LabelLeftParyNum.SetActiveEx(!isMax);
        _LabelDiamond.SetActiveEx(!isMax);
        _MaxSign.SetActiveEx(isMax);
        _EffectGo.SetActiveEx(false);
    }

    public void OnBtnPray()
    {
        PraySkill praySkill = DataLoad.Instance.GetPraySkill(_skillId);
        if (praySkill == null) return;
        int prayPrice = praySkill.GetPrayLvUpDiamond(_lv);
        // An unaffordable prayer opens the diamond purchase box instead of sending a request; the
        // level only changes when the prayer notice comes back through SiegeData.
        if (PlayerData.Instance.Diamond < prayPrice)
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Diamond);
            return;
        }
        NetMsg.Instance.SendWorldBossBuff(_skillId);
        
    }

    private void OnResource(clientmsg.msgRefreshResource msg)
    {
        Init(_skillId, _lv);
    }

    private void OnMsgPraySkill(int skillId)
    {
        if (skillId == _skillId)
        {
            PrayData prayData = CsharpSingleton<SiegeData>.Instance.GetPrayData(_skillId);
            if (prayData == null) return;
            // The prayer count kept in SiegeData is used as the new level.
            Init(_skillId, prayData.PrayNum);
            ShowSkillUpgrade();
            // Deactivating before activating makes the effect object go through activation again
            // even when it was still active.
            _EffectGo.SetActiveEx(false);
            _EffectGo.SetActiveEx(true);
        }
    }

    #region 消息队列
    /// <summary>
    /// 清理提示信息
    /// </summary>
    public void ClearShowTips()
    {

        for (int i = 0; i < _listTips.Count; i++)
        {
            if (null != _listTips[i].gameObject)
            {
                Destroy(_listTips[i]);
            }
        }
        _listTips.Clear();
    }

    void Update()
    {
        UpdateTips();
    }

    /// <summary>
    /// 刷新提示信息
    /// </summary>
    void UpdateTips()
    {
        if (m_ShowTips.Count > 0)
        {
            if (TipTime >= 0.2f)
            {
                // Subtracting 0.2 instead of zeroing keeps leftover time; with 0.1 s frames a tip
                // spawns on every second frame.
                TipTime -= 0.2f;

                UILabel tip = Instantiate(m_LabelTips) as UILabel;
                tip.transform.InitParentAndTransform(transform);
                tip.SetTextEx(m_ShowTips.Dequeue());
                tip.SetActiveEx(true);
                _listTips.Add(tip.gameObject);
            }
            TipTime += Time.deltaTime;
        }
        else
        {
            // Resetting when the queue empties lets the next burst start on its first frame.
            TipTime = 0.2f;
        }
    }

    public bool ShowSkillTips(string text, bool ret = true)
    {
        // Rejected text is not queued and false is returned; otherwise the caller's ret value is
        // passed back.
        if (!StringHelper.Valid(text))
        {
            return false;
        }
        m_ShowTips.Enqueue(text); //压入列队

        return ret;
    }

    private void ShowSkillUpgrade()
    {
        Skill skill = DataLoad.Instance.GetSkill(_skillId);
        if (skill == null) return;
   
        // Each '|'-separated part of learnTip becomes its own floating tip.
        string[] strarry = skill.learnTip.Split('|');
        for (int i = 0;i < strarry.Length;i++)
        {
            ShowSkillTips(strarry[i]);
        }
    }
    #endregion
}
