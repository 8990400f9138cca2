/*
 * Drives one battler's portrait in the battle HUD. Init binds it to a role and its job data, and
 * UpdateBlood and UpdateEneger then map the role's hp and mp ratios onto partial-fill bars.
 * Ultimate (aoyi) readiness is kept in _canUseAoyi and per-job switch availability in
 * _canChangeJobs, while _isDisable lets DisableIcon hide both without losing them so EnableIcon
 * can restore them. Portrait clicks go out through On_ClickIcon, and job-switch clicks from the
 * UI_BattlerJob child are relayed through On_ChangeJobClick. When hp reaches zero on an invalid
 * role, Epilogue drops the role, after which the update and click methods return early.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UI_BattlerIcon : MonoBehaviour
{
    public delegate void ClickHandler(UI_BattlerIcon icon);

    /// <summary>
    /// Raised from OnIconClick only while the ultimate is ready and the icon is neither disabled
    /// nor dead.
    /// </summary>
    public ClickHandler On_ClickIcon;

    public delegate void ChangeJobHandler(int index);

    /// <summary>
    /// Receives the job slot index forwarded from the UI_BattlerJob child through On_ClickChangJob.
    /// </summary>
    public ChangeJobHandler On_ChangeJobClick;

    #region 序列化参数
    [SerializeField]
    private UILabel m_LevelLabel;                   //等级标签
    [SerializeField]
    private UISprite m_HpBar;                       //血量进度条
    [SerializeField]
    private UISprite m_EngerBar;                    //能量进度条
    [SerializeField]
    private UISprite m_HpWarning;                   //低血量警告
    [SerializeField]
    private UITexture m_HeadIcon;                   //头像
    [SerializeField]
    private UISprite m_DisconnectIcon;              //掉线标识
    /// <summary>
    /// Glow shown while the ultimate is usable; InitAoyi, EnableAoyi, DisableAoyi, EnableIcon and
    /// DisableIcon toggle it.
    /// </summary>
    [SerializeField]
    private GameObject UI_tubiaoguang1;//第一层
    /// <summary>
    /// Effect re-triggered on each ultimate use by deactivating and then reactivating it.
    /// </summary>
    [SerializeField]
    private GameObject UI_tubiaochufa;//第二层
    [SerializeField]
    private UI_BattlerJob m_ChangeJob;      //切换职业按钮
    [SerializeField]
    private UITexture m_headVeil;                   //头像（幕）
    [SerializeField]
    private UISprite m_SpriteCategoryLogo;//pve职业标志
    [SerializeField]
    private UISprite m_SpriteCategoryLogoVeil;//pve职业标志
    /// <summary>
    /// Covers drawn over the portrait after death: Init hides them and Epilogue shows them.
    /// </summary>
    [SerializeField]
    private List<UIWidget> _listSpriteViels = new List<UIWidget>();
    /// <summary>
    /// Shapes the looping low-hp alpha pulse in SetAlphaEffect.
    /// </summary>
    [SerializeField]
    private AnimationCurve _SampleAnimation;
    /// <summary>
    /// The first three icons take the player's common skills; in siege battles, leftover icons can
    /// take pray skills.
    /// </summary>
    [SerializeField]
    private List<SkillIcon> m_lstSkillIcon = new List<SkillIcon>();
    #endregion

    #region 其他参数
    /// <summary>
    /// These are fill amounts, not percentages: the bar is only visible between its zero and full
    /// values, so a ratio r maps to zero + (full - zero) * r.
    /// </summary>
    public float m_ZeroBlood = 0.52f;               //0%血量位
    public float m_ZeroEnerger = 0.525f;            //0%能量位
    public float m_FullBlood = 0.796f;              //100%血量位
    public float m_FullEnerger = 0.795f;            //100%能量位

    /// <summary>
    /// When false, UpdateBlood never switches the bar to the red warning look.
    /// </summary>
    public bool IsShowWarning = false;

    //某个角色的所有可以切换的职业状态
    private bool[] _canChangeJobs = new bool[] { };
    #endregion

    #region 属性
    private PSBattleRole _role;
    public PSBattleRole role
    {
        get { return _role; }
    }
    int _roleIndex;//role在battlerControllers中的位置
    public int index
    {
        get { return _roleIndex; }
    }

    public UITexture HeadIcon
    {
        get { return m_HeadIcon; }
    }
    #endregion

    #region 初始化
    /// <summary>
    /// 初始化，角色准备就绪
    /// </summary>
    /// <param name="battler">角色数据</param>
    public void Init(int index, PSBattleRole battler)
    {
        // A null role leaves the previous binding untouched.
        if (null == battler)
        {
            return;
        }
        _roleIndex = index;
        _role = battler;
        InitAoyi();
        // If the job is unknown, the role and index stay bound and aoyi is reset, but portrait,
        // level and logos keep what they showed before.
        var jobData = CsharpSingleton<DataLoad>.Instance.GetJob(_role.fightInfo.jobId);
        if (jobData == null)
        {
            return;
        }
        m_HeadIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(jobData.BattleHead), true);
        m_headVeil.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(jobData.BattleHead), true);
        m_LevelLabel.SetTextEx(_role.fightInfo.level.ToString());
        m_SpriteCategoryLogo.SetSpriteEx(CsharpSingleton<UICommom>.Instance.GetHeroJobLogo((JobLocationType)jobData.JobLoaction), true);
        m_SpriteCategoryLogoVeil.SetSpriteEx(CsharpSingleton<UICommom>.Instance.GetHeroJobLogo((JobLocationType)jobData.JobLoaction), true);
        for (int i = 0; i < _listSpriteViels.Count; i++)
        {
            _listSpriteViels[i].SetActiveEx(false);
        }
        // Only the leader gets the job-switch button wired and skill icons filled; other roles
        // keep an empty _canChangeJobs, so the per-index job methods stop at their bounds check.
        if (_role.fightInfo.roleType == RoleType.Leader)
        {
            m_ChangeJob.SetActiveEx(true);
            if (null == m_ChangeJob)
            {
                return;
            }
            // The handler is removed before it is added, so calling Init again keeps a single
            // subscription.
            m_ChangeJob.On_ClickChangeJob -= new UI_BattlerJob.ChangeJobHandler(On_ClickChangJob);
            m_ChangeJob.On_ClickChangeJob += new UI_BattlerJob.ChangeJobHandler(On_ClickChangJob);
            // One flag per switchable job, all false until EnableChangeJob or EnableAllChangeJob
            // sets them; calling Init again resets them.
            _canChangeJobs = new bool[m_ChangeJob.changeJobNum];
            InitSkillIcon();
        }
    }
    private void InitSkillIcon()
    {
        for (int i = 0; i < m_lstSkillIcon.Count; i++)
        {
            m_lstSkillIcon[i].SetActiveEx(false);
        }
        // Slot positions passed to the first three skill icons.
        int[] positions = new int[] { CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot1"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot2"), CsharpSingleton<DataLoad>.Instance.enumValue("GiftSlot3") };
        var skillList = new List<clientmsg.CommonSkillInfo>(PlayerData.Instance.UsedCommSkillInfo.Values);
        int index = 0;
        for (int i = 0; i < m_lstSkillIcon.Count; i++)
        {
            // Icons past the third get no common skill, since there are only three slot positions.
            if (i >= positions.Length)
            {
                continue;
            }
            if (i < skillList.Count)
            {
                m_lstSkillIcon[i].Init((int)skillList[i].skillid, (int)skillList[i].level, positions[i], 0);
                // Inside this branch index equals i because filled icons always form a prefix, so
                // after the loop index counts them; for example, two common skills and five icons
                // leave index at 2.
                m_lstSkillIcon[index].IsShowLevel = true;
                m_lstSkillIcon[i].SetActiveEx(true);
                index++;
            }
        }
        // In siege battles, pray skills fill the icons after the common skills with slot position
        // 0, until the icons run out.
        if (PSBattleCommon.ectypeType == EctypeType.Siege)
        {
            var pray = CsharpSingleton<SiegeData>.Instance.mDicPray;
            foreach (var item in pray.Values)
            {
                if (item == null)
                    continue;
                if (index < m_lstSkillIcon.Count)
                {
                    m_lstSkillIcon[index].Init(item.PraySkillId, item.PrayNum, 0, 0);
                    m_lstSkillIcon[index].IsShowLevel = true;
                    m_lstSkillIcon[index].SetActiveEx(true);
                    index++;
                }
            }
        }
    }
    #endregion

    #region 帧更新
    /// <summary>
    /// 角色图标点击
    /// </summary>
    public void OnIconClick()
    {
        // Clicks are ignored while disabled or after death, and do nothing unless the ultimate is
        // ready and a listener is attached.
        if (_isDisable || null == _role)
        {
            return;
        }
        if (_canUseAoyi)
        {
            if (On_ClickIcon == null)
            {
                return;
            }
            On_ClickIcon(this);
            // Deactivating then reactivating gives the effect object a fresh activation on every
            // click.
            UI_tubiaochufa.SetActiveEx(false);
            UI_tubiaochufa.SetActiveEx(true);
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("dianjiaoyi"));
        }
    }
    /// <summary>
    /// Plays the same trigger effect as a click, without raising On_ClickIcon or playing the sound.
    /// </summary>
    public void EnterAutoAoyi()
    {
        if (_isDisable || null == _role)
        {
            return;
        }
        if (_canUseAoyi)
        {
            UI_tubiaochufa.SetActiveEx(false);
            UI_tubiaochufa.SetActiveEx(true);
        }

    }
    /// <summary>
    /// 更新血量
    /// </summary>
    public void UpdateBlood()
    {
        if (null == _role)
        {
            return;
        }
        var fillAmout = _role.curHpRatio;
        // Death is handled only when the ratio is non-positive and the role reports itself
        // invalid; a zero ratio on a valid role just draws an empty bar.
        if (fillAmout <= 0f && !_role.Valid())
        {
            Epilogue();
        }
        else
        {
            // Example: a ratio of 0.5 gives 0.52 + 0.276 * 0.5 = 0.658.
            m_HpBar.fillAmount = m_ZeroBlood + (m_FullBlood - m_ZeroBlood) * fillAmout;
        }
        if (IsShowWarning)
        {
            // At 30% or less the bar turns red and pulses.
            if (fillAmout <= 0.3f)
            {
                BloodToWarning();
                m_HpWarning.SetActiveEx(true);
            }
            else
            {
                BloodToNomal();
                m_HpWarning.SetActiveEx(false);
            }
            // At exactly zero the warning is hidden again, while the red sprite and pulse from
            // BloodToWarning stay.
            if (fillAmout == 0 || fillAmout > 0.3f)
            {
                m_HpWarning.SetActiveEx(false);
            }
        }
    }
    /// <summary>
    /// 血量切换到普通状态
    /// </summary>
    public void BloodToNomal()
    {
        m_HpBar.SetSpriteEx("zd-xuetiao", true);
        SetAlphaEffect(false);
    }

    /// <summary>
    /// 血量切换到警告状态
    /// </summary>
    public void BloodToWarning()
    {
        m_HpBar.SetSpriteEx("zd-red", true);
        SetAlphaEffect(true);
    }
    public void SetAlphaEffect(bool Value)
    {
        if (Value == true)
        {
            TweenAlpha temp_Alpha = m_HpBar.gameObject.GetOrAddComponent<TweenAlpha>();
            temp_Alpha.duration = 1f;
            // The pulse loops between 45% and full opacity once per second, shaped by
            // _SampleAnimation.
            temp_Alpha.from = 0.45f;
            temp_Alpha.to = 1f;
            temp_Alpha.animationCurve = _SampleAnimation;
            temp_Alpha.style = UITweener.Style.Loop;
            temp_Alpha.PlayForward();
        }
        else
        {
            // Every tween is removed and alpha is reset to 1, because the loop may have stopped
            // mid-fade.
            TweenAlpha[] temp_Alphas = m_HpBar.gameObject.GetComponents<TweenAlpha>();
            if (ArrayHelper.IsNullOrEmpty(temp_Alphas)) return;
            for (int i = 0; i < temp_Alphas.Length; i++)
            {
                if (null != temp_Alphas[i]) GameObject.Destroy(temp_Alphas[i]);
            }
            m_HpBar.alpha = 1f;
        }
    }

    /// <summary>
    /// 更新能量
    /// </summary>
    public void UpdateEneger()
    {
        if (null == _role)
        {
            return;
        }
        var fillAmout = _role.curMpRatio;
        // Below full, the ratio is scaled by 0.9, so the bar reaches its end only at exactly full
        // energy: 0.5 becomes 0.45 and fills to 0.525 + 0.27 * 0.45 = 0.6465, while 1 fills to
        // 0.795.
        if (fillAmout < 1f)
        {
            fillAmout = fillAmout * 0.9f;
        }
        m_EngerBar.fillAmount = m_ZeroEnerger + (m_FullEnerger - m_ZeroEnerger) * fillAmout;
    }

    public void UpdateJobEneger()
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        m_ChangeJob.OnUpdateEnerge();
    }

    #region 奥义
    private void InitAoyi()
    {
        // Resets ultimate readiness, glow and energy bar for a newly bound role.
        _canUseAoyi = false;
        UI_tubiaoguang1.SetActiveEx(false);
        if (null != m_EngerBar)
        {
            m_EngerBar.fillAmount = m_ZeroEnerger;
        }
    }

    /// <summary>
    /// 角色掉线
    /// </summary>
    public void Disconnect()
    {
        m_DisconnectIcon.SetActiveEx(true);
    }

    /// <summary>
    /// 激活奥义
    /// </summary>
    public void EnableAoyi()
    {
        // Readiness is not recorded while the icon is disabled, so EnableIcon cannot restore an
        // ultimate that became ready during that time.
        if (_isDisable)
        {
            return;
        }
        _canUseAoyi = true;
        UI_tubiaoguang1.SetActiveEx(true);
    }

    /// <summary>
    /// 屏蔽奥义
    /// </summary>
    public void DisableAoyi()
    {
        _canUseAoyi = false;
        UI_tubiaoguang1.SetActiveEx(false);
    }

    public void ShowChangeJobIcon()
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        m_ChangeJob.ShowChangeJobIcon();
    }

    public void HideChangeJobIcon()
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        m_ChangeJob.HideChangeJobIcon();

    }

    public void EnableChangeJob(int index)
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        // Out-of-range indexes are ignored, including every index for a non-leader, whose array is
        // empty.
        if (index >= _canChangeJobs.Length)
        {
            return;
        }
        // The flag is recorded even while disabled, so EnableIcon can apply it later; the child is
        // only told when the icon is enabled.
        _canChangeJobs[index] = true;
        if (!_isDisable)
        {
            m_ChangeJob.EnableChangeJob(index);
        }
    }

    public void DisableChangeJob(int index)
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        if (index >= _canChangeJobs.Length)
        {
            return;
        }
        _canChangeJobs[index] = false;
        // Disabling is forwarded regardless of _isDisable.
        m_ChangeJob.DisableChangeJob(index);
    }

    public void EnableAllChangeJob()
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        for (int i = 0; i < _canChangeJobs.Length; i++)
        {
            _canChangeJobs[i] = true;
        }
        if (!_isDisable)
        {
            m_ChangeJob.EnableAllChangeJob();
        }
    }

    public void DisableAllChangeJob()
    {
        if (null == m_ChangeJob)
        {
            return;
        }
        for (int i = 0; i < _canChangeJobs.Length; i++)
        {
            _canChangeJobs[i] = false;
        }
        m_ChangeJob.DisableAllChangeJob();
    }
    /// <summary>
    /// 角色图标开放，包括奥义和切换职业
    /// </summary>
    public void EnableIcon()
    {
        // The flag is cleared before the role check, so a dead icon becomes enabled in state but
        // shows nothing.
        _isDisable = false;
        if (null == _role)
        {
            return;
        }
        //激活奥义
        if (_canUseAoyi)
        {
            UI_tubiaoguang1.SetActiveEx(true);
        }
        //激活切换职业
        if (null != m_ChangeJob)
        {
            for (int i = 0; i < _canChangeJobs.Length; i++)
            {
                if (_canChangeJobs[i])
                {
                    m_ChangeJob.EnableChangeJob(i);
                }
            }
        }
    }

    /// <summary>
    /// Set by EnableAoyi and cleared by DisableAoyi and InitAoyi; DisableIcon leaves it untouched.
    /// </summary>
    private bool _canUseAoyi;
    /// <summary>
    /// While true, clicks, EnableAoyi and the enable-job calls stop short of showing anything.
    /// </summary>
    private bool _isDisable;

    /// <summary>
    /// 角色图标屏蔽，包括奥义和切换职业
    /// </summary>
    public void DisableIcon()
    {
        // Only the visuals are turned off; _canUseAoyi and _canChangeJobs are kept for EnableIcon.
        _isDisable = true;
        //关闭奥义
        UI_tubiaoguang1.SetActiveEx(false);
        //关闭切换职业
        if (null != m_ChangeJob)
        {
            for (int i = 0; i < _canChangeJobs.Length; i++)
            {
                if (_canChangeJobs[i])
                {
                    m_ChangeJob.DisableChangeJob(i);
                }
            }
        }
    }

    public void SetJobEffect(bool value)
    {
        if(m_ChangeJob != null)
        {
            m_ChangeJob.SetJobTubiaoGuang(value);
        }
    }
    #endregion
    #endregion

    #region 其他函数

    /// <summary>
    /// 切换职业
    /// </summary>
    /// <param name="index"></param>
    private void On_ClickChangJob(int index)
    {
        if (On_ChangeJobClick != null)
        {
            On_ChangeJobClick(index);
        }
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    private void Epilogue()
    {
        // DisableIcon sets _isDisable, so ultimate and job enables arriving after death are not
        // shown.
        DisableIcon();
        if (null != m_EngerBar)
        {
            m_EngerBar.fillAmount = m_ZeroEnerger;
        }
        if (null != m_HpBar)
        {
            m_HpBar.fillAmount = m_ZeroBlood;
        }
        if (null != _role)
        {
            // Clearing the role makes UpdateBlood, UpdateEneger, OnIconClick and EnterAutoAoyi
            // return early until Init is called again.
            _role = null;
        }
        if (null != m_ChangeJob)
        {
            m_ChangeJob.Epilogue();
        }
        for (int i = 0; i < _listSpriteViels.Count; i++)
        {
            _listSpriteViels[i].SetActiveEx(true);
        }
        m_HpWarning.SetActiveEx(false);
    }
    #endregion
}
