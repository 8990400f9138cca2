//UI_Amulet技能升级
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives a hold-to-upgrade amulet skill button: holding the button repeats an upgrade step every
/// PressTime seconds, and queued tip texts are shown one at a time as spawned label copies.
/// </summary>
public class UI_AmuletSkill : MonoBehaviour {
    /// <summary>
    /// Interval in seconds, used both between repeated upgrade steps and between tip labels.
    /// </summary>
    const float PressTime = 0.2f;

    public UILabel m_LabelName;

    public UILabel m_LabelTag;

    public UILabel m_LabelLock;

    public UILabel m_LabelLv;

    public UITexture m_SpriteIcon;

    public UISprite m_SpriteUp;

    public UIButton _ButtonSkill;

    public UISprite m_SpriteButton;

    public SkillTips m_SkillTipsPerfab;

    public GameObject _SkillLevelUpEffectGo;

    public GameObject _SkillMaxGo;

    public GameObject _SkillUnMaxGo;

    public UILabel m_LabelTips;

    protected SkillTips m_SkillTips;

    protected int m_HeroIndex;

    protected bool m_IsPress;

    protected int m_UpLv;

    protected int m_Money;

    protected int m_Matreial;

    protected bool m_IsOperate;

    protected int m_AmuletIndex;

    protected int m_AmuletStrengtIndex;

    protected int m_ItemID;

    float CurTime = 0;

    protected bool CanShowTips;

    /// <summary>
    /// Pending tip texts; while any remain, repeated upgrading is paused.
    /// </summary>
    public Queue<string> m_ShowTips = new Queue<string>();

    public List<GameObject> _listTips = new List<GameObject>();

    /// <summary>
    /// Starts at PressTime so the first queued tip appears on the next tick.
    /// </summary>
    private float TipTime = PressTime;

    public delegate void IntHandler(int money);
    public IntHandler DelegateSimulateMoney;

    /// <summary>
    /// Subscribes to the global UICamera press event; OnDisable must remove the same handler, or
    /// presses would keep reaching this disabled instance.
    /// </summary>
    public virtual void OnEnable() {
        UICamera.onPress += OnPressSkillUp;
        m_ShowTips.Clear();
    }

    /// <summary>
    /// Destroys the tip labels already spawned and drops the texts not yet shown.
    /// </summary>
    public virtual void OnDisable() {
        UICamera.onPress -= OnPressSkillUp;
        ClearShowTips();
        m_ShowTips.Clear();
        _SkillLevelUpEffectGo.SetActiveEx(false);
        m_SkillTips.SetActiveEx(false);
    }

    void FixedUpdate() {
        // Runs before UpdateTips, so a tip queued during an upgrade step can appear in the same
        // tick.
        UpgradSkillLv();
        UpdateTips();
    }

    private void UpdateTips() {
        if (m_ShowTips.Count > 0) {
            if (TipTime >= PressTime) {
                // Subtracting keeps leftover time instead of resetting it. With a 0.02 s step,
                // TipTime drops to 0 after a tip, then grows by 0.02 per tick, so the next tip
                // appears 10 ticks (0.2 s) later.
                TipTime -= PressTime;
                UILabel labelTips = Instantiate(m_LabelTips) as UILabel;
                labelTips.transform.InitParentAndTransform(this.transform);
                labelTips.SetTextEx(m_ShowTips.Dequeue());
                labelTips.SetActiveEx(true);
                _listTips.Add(labelTips.gameObject);
            }
            TipTime += Time.deltaTime;    
        } else {
            // An empty queue restores the full interval, so a fresh tip shows at once.
            TipTime = PressTime;
        }
    }

    void UpgradSkillLv() {
        // Stays true except on the tick when an upgrade step fires.
        CanShowTips = true;
        if (m_ShowTips.Count > 0)
            return; //有提示不能升级


        if (m_IsPress == false)
            return; //没有按下升级按钮

        if (m_IsOperate == false)
            return; //资源不够停止升级

        CurTime += Time.deltaTime;
        // With a 0.02 s fixed step, PrepareUpgrad fires on every 10th tick while the button is
        // held.
        if (CurTime >= PressTime) {
            CurTime = 0;
            PrepareUpgrad();
            CanShowTips = false;
        }
    }


    public void ClearShowTips() {
        // Destroys each spawned tip label, then empties the tracking list.
        for (int i = 0; i < _listTips.Count; i++) {
            if (null != _listTips[i].gameObject) {
                Destroy(_listTips[i]);
            }
        }
        _listTips.Clear();
    }

    /// <summary>
    /// The base version only re-arms repetition; it is virtual, so derived classes can add
    /// behaviour.
    /// </summary>
    public virtual void PrepareUpgrad() {
        m_IsOperate = true;
    }

    /// <summary>
    /// Clearing the flag halts repetition until the next press calls StartUpgrad.
    /// </summary>
    public virtual void StopUpgrad() {
        m_IsOperate = false;
    }


    void OnDrag(GameObject go, Vector2 delta) {
        // Any non-zero drag ends the repeated upgrade.
        if (delta != Vector2.zero) {
            StopUpgrad();
        }
    }

    protected void StartUpgrad() {
        // Resets m_UpLv and runs one step immediately, so a press acts at once rather than after
        // the first interval.
        m_UpLv = 0;
        PrepareUpgrad();
    }

    protected void OverUpgrad() {
        StopUpgrad();
    }

    protected virtual void OnPressSkillUp(bool value) {
        m_IsPress = value;
        // Each press or release restarts the repeat timer from zero.
        CurTime = 0.0f;

        if (m_IsPress) {
            StartUpgrad();
        } else {
            OverUpgrad();
        }
    }

    public virtual void OnMoneyUpdate(int Money, int material) {
    }

    public void OnPressSkillUp(GameObject obj, bool value) {
        // Ignores global press events from every object except this skill button.
        if (obj != _ButtonSkill.gameObject)
            return;
        OnPressSkillUp(value);
    }
    /// <summary>
    /// 显示技能升级提示信息.返回ret值
    /// 在调用的函数中有相关的逻辑判断
    /// </summary>
    public bool ShowSkillTips(string text, bool ret = true) {
        // Invalid text is not queued and always returns false. Otherwise the text is queued and
        // ret is passed back, so callers can return the call directly.
        if (!text.Valid())
            return false;

        m_ShowTips.Enqueue(text);
        return ret;
    }


    protected List<int> GetSkillCost(int amuletstrengthindex) {
        // Holds CostNum1 then CostNum2, or stays empty when the strength index is unknown.
        List<int> lst = new List<int>();
        AmuletStrength amuletstrengthdata = DataLoad.Instance.GetAmuletStrengthByIndex(amuletstrengthindex);
        if (amuletstrengthdata == null)
            return lst;
        lst.Add(amuletstrengthdata.CostNum1);
        lst.Add(amuletstrengthdata.CostNum2);
        return lst;
    }

    protected int GetSkillLvMax(int AmuletIndex) {
        AmuletData amuletdata = DataLoad.Instance.GetAmuletDataByIndex(AmuletIndex);
        // -1 marks an unknown amulet index.
        if (amuletdata == null)
            return -1;
        return amuletdata.StrengthMax;
    }

    protected bool IsSkillLvMax(int AumletStrengthIndex, int AmulectIndex) {
        // A missing strength row gives false, while a missing amulet gives a max of -1, so any
        // level counts as maxed.
        AmuletStrength amuletstrengthdata = DataLoad.Instance.GetAmuletStrengthByIndex(AumletStrengthIndex);
        if (amuletstrengthdata == null)
            return false;
        return amuletstrengthdata.StrengthLv >= GetSkillLvMax(AmulectIndex);
    }

    /// <summary>
    /// 技能升级成功
    /// </summary>
    public void PlaySkillUpeffect() {
        // Deactivating before activating restarts the effect even if it is still active.
        _SkillLevelUpEffectGo.SetActiveEx(false);
        _SkillLevelUpEffectGo.SetActiveEx(true);
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("daojuchuxian"));
    }

    public void OnTooltip(GameObject obj, bool value) {
        if (value == true) {
            // Any earlier tip is destroyed first, so at most one exists.
            if (null != m_SkillTips) {
                Destroy(m_SkillTips.gameObject);
                m_SkillTips = null;
            }

            if (obj == m_SpriteIcon.gameObject) {
                // The tip needs a Camera among the parents; without one, nothing is shown.
                Camera cam = gameObject.GetComponentInParent<Camera>();
                if (null == cam) return;

                m_SkillTips = Instantiate(m_SkillTipsPerfab) as SkillTips;
                m_SkillTips.transform.parent = m_SpriteIcon.transform;
                m_SkillTips.transform.localPosition = Vector3.zero;
                m_SkillTips.transform.localScale = Vector3.one;
                AmuletStrength amuletstrengthdata = DataLoad.Instance.GetAmuletStrengthByIndex(m_AmuletStrengtIndex);
                if (amuletstrengthdata == null)
                    return;
                m_SkillTips.AmuletInit(m_AmuletStrengtIndex, m_SpriteIcon, cam);
            }
        } else {
            // Hiding only reacts to the icon, matching where tips are created.
            if (obj != m_SpriteIcon.gameObject)
                return;

            if (null != m_SkillTips) {
                Destroy(m_SkillTips.gameObject);
                m_SkillTips = null;
            }
        }// end if
    }
}
