/*
 * A single job-switch portrait that shows a leader's head and job logo, an energy bar, and a
 * cooldown veil, and decides whether a click may trigger a switch. Two flags gate clicks:
 * _isCooling is set by EnterCD and cleared by ExitCD once Update's pausable GameTime timer passes
 * PSBattleSetting.changeJobCd, and _isDisable is toggled by Enable/DisableChangeJob. The veil
 * widgets come off only when neither flag is set, and a permitted click reports the icon through
 * DelegateChangeJob.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 职业头像
/// </summary>
public class UI_BattlerJobIcon : PauseObject
{
    public delegate void ChangeJobHandler(UI_BattlerJobIcon icon);

    public ChangeJobHandler DelegateChangeJob;

    [SerializeField]
    private UITexture _headSprite;


    [SerializeField]
    private List<UIWidget> _listSpriteViels = new List<UIWidget>();

    [SerializeField]
    private UITexture _HeadVeilSprite;

    [SerializeField]
    private UISprite m_EngerBar;

    [SerializeField]
    private GameObject _EffectSign;

    public EnumIconDerection _IconDerection;

    private int _index;

    private int _jobId;

    private bool _isCooling;

    private bool _isDisable;

    private float _startCdTimePoint;

    private PSBattleRole _role;

    [SerializeField]
    private UISprite m_SpriteCategoryLogo;

    [SerializeField]
    private UISprite m_SpriteCategoryLogoVeil;


    //策划需求---将参数改为策划配置
    public float m_ZeroEnerger = 0.525f;

    public float m_FullEnerger = 0.795f;

    public float m_HeadIconScale = 0.5030442f;

    public int index
    {
        get
        {
            return _index;
        }
    }

    public int jobId
    {
        get
        {
            return _jobId;
        }
    }

    public UITexture headSprite
    {
        get
        {
            return _headSprite;
        }
    }



    public void Init(int index, PSBattleRole role)
    {
        WardIcon(true);

        bool isRoleNull = null == role;

        // A null role hides the icon and leaves the old index, role and textures in place.
        this.SetActiveEx(!isRoleNull);
        if (isRoleNull)
            return;

        _index = index;

        _role = role;

        _jobId = role.fightInfo.jobId;

        var job = CsharpSingleton<DataLoad>.Instance.GetJob(_jobId);

        // If the job has no data entry, the index, role and jobId are updated but the textures and
        // logos are not.
        if (job == null)
            return;

        _headSprite.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(job.BattleHead));

        _HeadVeilSprite.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(job.BattleHead));

        m_SpriteCategoryLogo.SetSpriteEx(CsharpSingleton<UICommom>.Instance.GetHeroJobLogo(job.JobLoaction));
        m_SpriteCategoryLogoVeil.SetSpriteEx(CsharpSingleton<UICommom>.Instance.GetHeroJobLogo(job.JobLoaction));

    }

    protected override void Update()
    {
        base.Update();

        // Cooldown timing uses GameTime and skips paused frames. For example, with a 10 s cooldown
        // and 4 s elapsed, a = 0.4 and the veil fill is 0.6.
        if (_isPaused)
            return;

        if (_isCooling)
        {
            float a = (GameTime.time - _startCdTimePoint) / PSBattleSetting.changeJobCd;

            _HeadVeilSprite.fillAmount = 1 - a;

            if (a >= 1)
            {
                ExitCD();
            }
        }
    }

    public void UpdateEneger()
    {
        if (null == _role)
            return;

        // Energy is mapped into the bar's visible band: a ratio of 0.5 gives 0.525 + 0.27 × 0.5 =
        // 0.66.
        m_EngerBar.fillAmount = m_ZeroEnerger + (m_FullEnerger - m_ZeroEnerger) * _role.curMpRatio;

    }

    void SetIcon(UISprite sprite, string spriteName, float scale = 0.7f)
    {
        if (!StringHelper.Valid(spriteName))
            return;

        sprite.SetSpriteEx(spriteName);

        sprite.transform.localScale = Vector3.one * scale;
    }

    public void EnterCD()
    {
        WardIcon(true);
        _isCooling = true;
        _startCdTimePoint = GameTime.time;

        // Cooling icons go back to normal scale. ExitCD enlarges them to 1.02 to mark them as
        // ready.
        gameObject.transform.localScale = Vector3.one;
    }

    public void ExitCD()
    {
        // A disabled icon keeps its veils after cooldown ends, until EnableChangeJob removes them.
        if (!_isDisable)
            WardIcon(false);

        if (null == _HeadVeilSprite)
            return;
        _isCooling = false;
        gameObject.transform.localScale = Vector3.one * 1.02f;
    }

    public void OnIconClick()
    {
        if (_isDisable)
            return;

        if (_isCooling)
            return;

        if (null != DelegateChangeJob)
            DelegateChangeJob(this);
    }

    public void DisableChangeJob()
    {
        WardIcon(true);
        _isDisable = true;
    }

    public void EnableChangeJob()
    {
        _isDisable = false;


        // An icon still cooling keeps its veil. ExitCD removes it later.
        if (!_isCooling)
            WardIcon(false);
    }

    /// <summary>
    /// 设置职业转职按钮光效
    /// </summary>
    /// <param name="value"></param>
    public void SetEffecSign(bool value)
    {
        _EffectSign.SetActiveEx(value);
    }

    public void Epilogue()
    {
        _EffectSign.SetActiveEx(false);
        if (null != m_EngerBar)
            m_EngerBar.fillAmount = 0;
        WardIcon(true);
    }

    /// <summary>
    /// Shows or hides every veil widget and resets the head veil to full fill, ready for the next
    /// cooldown countdown.
    /// </summary>
    void WardIcon(bool value)
    {
        for (int i = 0; i < _listSpriteViels.Count; ++i)
        {
            _listSpriteViels[i].SetActiveEx(value);
            //全部换成纹理后填充度设置
            _HeadVeilSprite.fillAmount = 1;
        }

        if (null != _HeadVeilSprite)
            _HeadVeilSprite.fillAmount = 1;
    }
}
