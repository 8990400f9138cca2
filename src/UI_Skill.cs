/*
 * Base behaviour for a skill slot widget. Its inspector fields hold the labels, icon, button,
 * tooltip prefab and effects, and its methods compute upgrade costs from a tiered gold table and
 * level caps from the study table. OnEnable hooks the global UICamera press and drag events, and
 * OnDisable unhooks them. Pressing the skill button calls PrepareUpgrad at once, Update repeats it
 * every PressTime while the button is held, and release or any drag calls StopUpgrad. Subclasses
 * override those two methods to check, simulate and send the upgrade. Update also turns the queued
 * tip strings into floating labels, one per PressTime, and the hold loop pauses while any tip is
 * waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using clientmsg;

/// <summary>
/// 技能石
/// </summary>
public class UI_Skill : MonoBehaviour
{
    /// <summary>
    /// 技能等级名字栏
    /// </summary>
    public UILabel m_LabelName;

    /// <summary>
    /// 技能升级消耗金钱
    /// </summary>
    public UILabel m_LabelCost;

    /// <summary>
    /// 技能升级tag
    /// </summary>
    public UILabel m_LabelTag;

    /// <summary>
    /// 技能锁
    /// </summary>
    public UILabel m_LabelLock;

    /// <summary>
    /// 技能等级
    /// </summary>
    public UILabel m_LabelLv;

    /// <summary>
    /// 技能图片
    /// </summary>
    public UITexture m_SpriteIcon;

    /// <summary>
    /// 箭头
    /// </summary>
    public UISprite m_SpriteUp;

    /// <summary>
    /// 技能按钮
    /// </summary>
    public UIButton _ButtonSkill;

    /// <summary>
    /// 长按时间间隔
    /// </summary>
    const float PressTime = 0.2f;

    /// <summary>
    /// 技能tips
    /// </summary>
    protected SkillTips m_SkillTips;
    /// <summary>
    /// Prefab that OnTooltip clones into m_SkillTips.
    /// </summary>
    public SkillTips m_SkillTipsPerfab;

    /// <summary>
    /// 升级特效
    /// </summary>
    public GameObject _SkillLevelUpEffectGo;
    /// <summary>
    /// Shown when IsSkillLvMax holds; _SkillUnMaxGo is shown otherwise.
    /// </summary>
    public GameObject _SkillMaxGo;
    public GameObject _SkillUnMaxGo;
    

    /// <summary>
    /// Subclasses use a negative value to mean the upgrade is sent by profession instead of by
    /// hero.
    /// </summary>
    protected int m_HeroIndex;
    protected int m_SkillID;
    protected int m_SkillLv;
    protected int m_ExtraSkillLv;
    protected bool m_IsPress;
    /// <summary>
    /// Levels gained during the current hold and not yet sent. StartUpgrad sets it to zero, and
    /// subclass StopUpgrad methods send it and reset it.
    /// </summary>
    protected int m_UpLv;
    /// <summary>
    /// 要显示的tips
    /// </summary>
    public Queue<string> m_ShowTips = new Queue<string>();
    /// <summary>
    /// tips预制
    /// </summary>
    public UILabel m_LabelTips;
    /// <summary>
    /// 记录当前存在的tips
    /// </summary>
    public List<GameObject> _listTips = new List<GameObject>();

    /// <summary>
    /// Working balance. Subclasses reduce it on each simulated upgrade, and OnMoneyUpdate
    /// overwrites it with the real value.
    /// </summary>
    protected int m_Money;  // 金钱

    /// <summary>
    /// True between PrepareUpgrad and StopUpgrad. The hold loop runs only while it and m_IsPress
    /// are both set.
    /// </summary>
    protected bool m_IsOperate;

    private float CurTime;
    /// <summary>
    /// Starts at PressTime so the first tip of a batch appears in the same frame.
    /// </summary>
    private float TipTime = PressTime;

    public virtual void OnEnable()
    {
        // onPress fires for every pressed object, so each handler filters by the object it is
        // given.
        UICamera.onPress += OnTooltip;
        UICamera.onPress += OnPressSkillUp;

        UICamera.onDrag += OnDrag;
        m_ShowTips.Clear();
    }
	
	public virtual void OnDisable()
    {
        UICamera.onPress -= OnTooltip;
        UICamera.onPress -= OnPressSkillUp;
        UICamera.onDrag -= OnDrag;
        m_ShowTips.Clear();
        ClearShowTips();
        _SkillLevelUpEffectGo.SetActiveEx(false);
        m_SkillTips.SetActiveEx(false);
    }

    /// <summary>
    /// Destroys every tip label spawned by UpdateTips and forgets them.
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
        UpgradSkillLv();
        UpdateTips();
    }

    void UpdateTips()
    {
        if (m_ShowTips.Count > 0)
        {
            // Subtracting, rather than zeroing, keeps the leftover time. With a frame time of 0.15
            // the tips appear in frames 1, 3 and 5 (TipTime 0.2, then 0.30, then 0.25).
            if (TipTime >= PressTime)
            {
                TipTime -= PressTime;
                UILabel label = Instantiate(m_LabelTips) as UILabel;
                label.transform.InitParentAndTransform(transform);
                label.SetTextEx(m_ShowTips.Dequeue());
                label.SetActiveEx(true);
                _listTips.Add(label.gameObject);
            }
            TipTime += Time.deltaTime;
        }
        else
        {
            // With nothing queued the timer is held at PressTime, so the next tip shows without
            // delay.
            TipTime = PressTime;
        }
    }

    void UpgradSkillLv()
    {
        // tips 显示时，提升等级会导致不同步也提示
        if (m_ShowTips.Count > 0)
        {
            return;
        }
        if (!m_IsPress)
        {
            return;
        }

        if (!m_IsOperate)
        {
            return;
        }

        CurTime += Time.deltaTime;
        // The timer is reset to zero, not reduced, so one long frame gives only one upgrade step.
        if (CurTime >= PressTime)
        {
            CurTime = 0.0f;
            PrepareUpgrad();
        }
    }

    public void OnPressSkillUp(GameObject obj, bool value)
    {
        // Presses on anything other than this slot's button are ignored.
        if (obj != _ButtonSkill.gameObject)
        {
            return;
        }
        OnPressSkillUp(value);
    }

    protected virtual void OnPressSkillUp(bool value)
    {
        // The timer restarts on both press and release, so the first repeat comes a full PressTime
        // after the immediate step.
        m_IsPress = value;
        CurTime = 0.0f;
        if (m_IsPress)
        {
            StartUpgrad();
        }
        else
        {
            OverUpgrad();
        }
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        // The drag event is not filtered by object, so a drag anywhere stops the upgrade.
        // m_IsPress stays set, but the cleared m_IsOperate halts the loop.
        if (delta != Vector2.zero)
        {
            StopUpgrad();
        }
    }

    protected void StartUpgrad()
    {
        // Clears the counter before the first step, so each hold sends only the levels it gained
        // itself.
        m_UpLv = 0;
        PrepareUpgrad();
    }

    protected void OverUpgrad()
    {
        StopUpgrad();
    }

    public virtual void PrepareUpgrad()
    {
        m_IsOperate = true;
    }

    public virtual void StopUpgrad()
    {
        m_IsOperate = false;
    }

    /// <summary>
    /// 技能tips
    /// </summary>
    public bool ShowSkillTips(string text, bool ret = true)
    {
        // Returns false for text that StringHelper.Valid rejects; otherwise queues the text and
        // returns ret.
        if (!StringHelper.Valid(text))
        {
            return false;
        }
        m_ShowTips.Enqueue(text);
        return ret;
    }

    public virtual void OnMoneyUpdate(int Money) { }

    /// <summary>
    /// 获取技能消耗金币
    /// </summary>
    protected int GetSkillCost(int jobId, int skillId, int lv)
    {
        // Picks the gold table by the slot the skill fills in the job: table 7 for the ultra skill
        // and tables 1 to 4 for the talents. A missing job or a skill outside these slots costs 0.
        Job jobInfo = DataLoad.Instance.GetJob(jobId);
        if (jobInfo == null)
        {
            return 0;
        }
        if (jobInfo.UltraSkill == skillId)
        {
            return SkillCost(lv, 7);
        }
        else if (jobInfo.TalentID1 == skillId)
        {
            return SkillCost(lv, 1);
        }
        else if (jobInfo.TalentID2 == skillId)
        {
            return SkillCost(lv, 2);
        }
        else if (jobInfo.TalentID3 == skillId)
        {
            return SkillCost(lv, 3);
        }
        else if (jobInfo.TalentID4 == skillId)
        {
            return SkillCost(lv, 4);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The table rows act as level segments, each with a per-level price. The count of caps at or
    /// above lv picks the segment. With BaseGold 100, caps 10 and 20 and prices 5 and 8, lv 15
    /// gives Number 1: 100 + (15-10)*8 + 10*5 = 190. lv 5 gives Number 0: 100 + 5*5 = 125.
    /// </summary>
    protected int SkillCost(int lv, int skillindex)
    {
        int num = 0;
        SkillMoney sMoeny = DataLoad.Instance.GetSkillMoney(skillindex);
        if (sMoeny == null)
        {
            return 0;
        }
        int count = 0;
        if (sMoeny.m_lstSkillMoneyDrop.Count == 0)
        {
            return 0;
        }
        foreach (SkillMoneyDrop smD in sMoeny.m_lstSkillMoneyDrop)
        {
            if (lv <= smD.level)
            {
                count++;
            }
        }
        // If lv is above every cap, Number equals the list length and the cost falls back to 0.
        int Number = sMoeny.m_lstSkillMoneyDrop.Count - count;
        if (Number>=0 && Number < sMoeny.m_lstSkillMoneyDrop.Count)
        {
            int i;
            if (Number < 1) //如果数值在第一个段中
            {
                num = sMoeny.BaseGold + (lv) * sMoeny.m_lstSkillMoneyDrop[Number].cost;
            }
            else
            {
                num = sMoeny.BaseGold + (lv - sMoeny.m_lstSkillMoneyDrop[Number - 1].level) * sMoeny.m_lstSkillMoneyDrop[Number].cost;

                // Adds the full price of every segment below the current one: the first segment
                // from level 0, and each later one from the cap before it.
                for (i = 0; i < Number; i++)
                {
                    if (i >= 1)
                    {
                        num += (sMoeny.m_lstSkillMoneyDrop[i].level - sMoeny.m_lstSkillMoneyDrop[i - 1].level) * sMoeny.m_lstSkillMoneyDrop[i].cost;
                    }
                    else
                    {
                        num += (sMoeny.m_lstSkillMoneyDrop[i].level) * sMoeny.m_lstSkillMoneyDrop[i].cost;
                    }
                }
            }
            return num;
        }
        return 0;
    }

    /// <summary>
    /// 获取技能最大等级
    /// </summary>
    protected int GetSkillLvMax(CHero role, int skillId)
    {
        // The caps come from the study row for the role's profession and current level. This
        // overload returns -1 when nothing matches, while the one below returns 0.
        SkillStudy study = DataLoad.Instance.GetSkillStudy(role.ProIndex, (int)role.Level);
        if (study == null)
        {
            return -1;
        }
        if (study.UltraSkill == skillId)
        {
            return study.UltraSkillLv;
        }
        if (study.Skill1 == skillId)
        {
            return study.SkillLv1;
        }
        if (study.Skill2 == skillId)
        {
            return study.SkillLv2;
        }
        if (study.Skill3 == skillId)
        {
            return study.SkillLv3;
        }
        if (study.Skill4 == skillId)
        {
            return study.SkillLv4;
        }
        if (study.Skill5 == skillId)
        {
            return study.SkillLv5;
        }
        if (study.Skill6 == skillId)
        {
            return study.SkillLv6;
        }
        return -1;
    }

    protected int GetSkillLvMax(int ProIndex, int skillId, int RoleLv)
    {
        SkillStudy study = DataLoad.Instance.GetSkillStudy(ProIndex, RoleLv);
        if (study == null)
        {
            return 0;
        }
        if (study.UltraSkill == skillId)
        {
            return study.UltraSkillLv;
        }
        if (study.Skill1 == skillId)
        {
            return study.SkillLv1;
        }
        if (study.Skill2 == skillId)
        {
            return study.SkillLv2;
        }
        if (study.Skill3 == skillId)
        {
            return study.SkillLv3;
        }
        if (study.Skill4 == skillId)
        {
            return study.SkillLv4;
        }
        if (study.Skill5 == skillId)
        {
            return study.SkillLv5;
        }
        if (study.Skill6 == skillId)
        {
            return study.SkillLv6;
        }
        return 0;
    }

    protected bool IsSkillLvMax(CHero role, int skillId, int skillLv)
    {
        // A skill counts as maxed only when the role is at the last level GetLevelCount reports
        // and the skill has reached its cap there. Below that level the result is always false.
        if (DataLoad.Instance.GetLevelCount() != (int)role.Level)
        {
            return false;
        }
        int maxLv = GetSkillLvMax(role, skillId);
        if (skillLv < maxLv)
        {
            return false;
        }
        return true;
    }

    protected bool IsSkillLvMax(int ProIndex, int skillId, int RoleLv, int skillLv)
    {
        if (DataLoad.Instance.GetLevelCount() != RoleLv)
        {
            return false;
        }
        int maxLv = GetSkillLvMax(ProIndex, skillId, RoleLv);
        if (skillLv < maxLv)
        {
            return false;
        }
        return true;
    }

    public void PlaySkillUpeffect()
    {
        // Turning the effect off and then on again restarts it even while it is still playing.
        _SkillLevelUpEffectGo.SetActiveEx(false);
        _SkillLevelUpEffectGo.SetActiveEx(true);
        
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("daojuchuxian"));
    }

    /// <summary>
    /// 触发显示技能描述
    /// </summary>
    public void OnTooltip(GameObject obj, bool value)
    {
        //按下
        if (value)
        {
            // Any press anywhere removes the open tooltip first. Only a press on the icon then
            // opens a new one.
            if (null != m_SkillTips)
            {
                Destroy(m_SkillTips.gameObject);
                m_SkillTips = null;
            }

            if (obj == m_SpriteIcon.gameObject)
            {
                // The tooltip needs a Camera among the parents; without one, no tooltip is made.
                Camera camera = gameObject.GetComponentInParent<Camera>();
                if (null == camera)
                {
                    return;
                }
                m_SkillTips = Instantiate(m_SkillTipsPerfab) as SkillTips;
                m_SkillTips.transform.parent = m_SpriteIcon.transform;
                m_SkillTips.transform.localPosition = Vector3.zero;
                m_SkillTips.transform.localScale = Vector3.one;
                int lv = m_SkillLv;
                // Bonus levels count only once the skill has been learned, so level 0 shows as 0.
                if (m_SkillLv > 0)
                {
                    lv += m_ExtraSkillLv;
                }
                m_SkillTips.Init(m_SkillID, lv, m_SpriteIcon, camera);
            }
        }
        else//松开
        {
            // Only the icon's own release closes the tooltip. A release elsewhere leaves it open
            // until the next press.
            if (obj != m_SpriteIcon.gameObject)
            {
                return;
            }
            if (null != m_SkillTips)
            {
                Destroy(m_SkillTips.gameObject);
                m_SkillTips = null;
            }
        }
    }

    public delegate void IntHandler(int money);
    /// <summary>
    /// UI_HeroSkill calls it with the simulated balance after each step it takes from the hold.
    /// </summary>
    public IntHandler DelegateSimulateMoney;
}
