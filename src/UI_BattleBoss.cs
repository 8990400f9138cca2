/*
 * Shows a boss HP bar. `Init` keeps either the raid or the normal widgets, destroys the others and
 * starts a 0.8 s entry animation in `Update`. When it ends, `ExiteTween` sets the name and calls
 * `RefreshHp`. Outside callers call `RefreshHp` when HP changes, and `Update` eases the follow bar
 * toward it. In raid mode HP is drawn as stacked bars of 100000 each, with cycling colours and an
 * eased damage counter.
 */
using UnityEngine;

public class UI_BattleBoss : PauseObject
{
	private const int SINGLE_HP_BAR_NUM = 100000;			// 血条单数字血量

	private const float ENTER_DURATION = 0.8f;				// 入场特效持续时间
	private const float HP_BEGAN_RATIO = 0.27f;				// 入场特效血条起始比例 
	private const float HP_ENDED_RATIO = 1f;				// 入场特效血条结束比例
	private const int BACKGROUND_BEGAN_WIDTH = 206;			// 入场特效背景条起始宽度
	private const int BACKGROUND_ENDED_WIDTH = 492;			// 入场特效背景条结束宽度

	private const string SPRITE_BOSS_GLOD = "BOSSHPtiao";	// Boss黄条
	private const string SPRITE_BOSS_SILVER = "BOSSHPtiaoyin";// Boss银条

	[SerializeField] UISprite _sprBase;						// 底影
	[SerializeField] UISprite _sprBG;						// 背景条
	[SerializeField] UISprite _sprCurHp;					// 血条
	[SerializeField] UISprite _sprFollowHp;					// 跟随血条

	[Space(10)]

	[SerializeField] UISprite _sprRaidHpBarUp;				// 团队boss战血条上条
	[SerializeField] UISprite _sprRaidHpBarDown;			// 团队boss战血条下条
	[SerializeField] UISprite _sprRaidFollowHp;				// 团队boss战跟随血条
	[SerializeField] UISprite _sprRaidDamage;				// 团队boss战伤害
	[SerializeField] UILabel _lblRaidDamage;				// 团队boss战伤害标签

	[Space(10)]

	[SerializeField] UILabel _lblBossName;					// Boss名称
	[SerializeField] UILabel _lblHpInfo;					// 血量信息
	[SerializeField] UI_BatterBossBuffIcon _buffIcon;		// 战斗Boss的buff图标

	private PSBattleRole _role;								// 角色
	private bool _isRaid;									// 是否团队boss
	private readonly Color[] SPRITE_HP_COLORS = new Color[]	// 血条颜色
	{
		new Color(1f, 0f, 0f),
		new Color(245/255f, 1f, 0f),
		new Color(1f, 126/255f, 0f),
		new Color(144/255f, 1f, 0f),
		new Color(0f, 1f, 240/255f),
		new Color(252/255f, 0f, 1f), 
	};
	private int _colorIndex;								// 使用到的颜色编号
	private int _curHp;										// 当前血量
	private int _maxHp;										// 最大血量
	private float _curHpBarValue;							// 血条显示值
	private float _lastHpBarValue;							// 血条上次值（显示用）
	private int _damageTargetValue;							// 伤害实际值
	private int _damageShowValue;							// 伤害显示值
	private string _bossName;								// boss姓名
	private string _bossTitle;								// boss称号
	private bool _isEntering;								// 是否正在播放入场特效
	private float _enterExpendTime;							// 入场特效已用时间

	public UI_BatterBossBuffIcon buffIcon 
	{
		get { return _buffIcon; } 
	}

	public void Init(PSBattleRole role, BossType bossType)
	{
		_isRaid = PSBattleCommon.ectypeType == EctypeType.Raid;
		ActiveOrDestroyWidget(_sprCurHp, !_isRaid);
		ActiveOrDestroyWidget(_sprFollowHp, !_isRaid);
		ActiveOrDestroyWidget(_lblHpInfo, !_isRaid);
		ActiveOrDestroyWidget(_sprRaidHpBarUp, _isRaid);
		ActiveOrDestroyWidget(_sprRaidHpBarDown, _isRaid);
		ActiveOrDestroyWidget(_sprRaidFollowHp, _isRaid);
		ActiveOrDestroyWidget(_sprRaidDamage, _isRaid);

		_role = role;
		// In raid mode the value counts bars: a max HP of 250000 gives 2.5.
		_curHpBarValue = _isRaid ? ((float)_role.baseAttribute.GetClampValue(AttrType.MaxHp) / SINGLE_HP_BAR_NUM) : 1;
		_lastHpBarValue = _curHpBarValue;
		if (bossType == BossType.Glod)
		{
			if (null != _sprBG)
			{
				_sprBG.SetSpriteEx(SPRITE_BOSS_GLOD);
			}
		}
		else if (bossType == BossType.Silver)
		{
			if (null != _sprBG)
			{
				_sprBG.SetSpriteEx(SPRITE_BOSS_SILVER);
			}
		}
		if (_isRaid)
		{
			if (null != _sprRaidHpBarUp)
			{
				_sprRaidHpBarUp.color = GetHpBarColor();
			}
			if (null != _sprRaidHpBarDown)
			{
				_sprRaidHpBarDown.color = GetHpBarColor();
			}
		}

		GenerateBossInfo();

		this.gameObject.SetActiveEx(true);

		EnterTween();
	}

	public void Hide()
	{
		if (null != _sprCurHp)
		{
			_sprCurHp.fillAmount = 0;
		}
		if (null != _sprFollowHp)
		{
			_sprFollowHp.fillAmount = 0;
		}
		this.gameObject.SetActiveEx(false);
		// With `_role` cleared, `RefreshHp` does nothing until the next `Init`.
		_role = null;
	}

	public void RefreshHp()
	{
		if (null == _role) return;

		_curHp = _role.curHp;
		// Raid uses the base MaxHp attribute rather than `maxHp`.
		_maxHp = _isRaid ? (int)_role.baseAttribute.GetClampValue(AttrType.MaxHp) : _role.maxHp;

		if (_isRaid)
		{
			_damageTargetValue = _maxHp - _curHp;
			_curHpBarValue = _curHp / (float)SINGLE_HP_BAR_NUM;
			// At 250000 HP the value is 2.5, giving bar 3 with fill 0.5. At 180000 it is 1.8,
			// giving bar 2 with fill 0.8. Since the bar index changed, the lower colour moves up,
			// a new colour goes below, and the follow bar restarts full with a half-dim copy of
			// the old colour.
			int curIndex = Mathf.Max(Mathf.CeilToInt(_curHpBarValue), 1);
			int lastIndex = Mathf.Max(Mathf.CeilToInt(_lastHpBarValue), 1);
			float curValue = _curHpBarValue - (int)_curHpBarValue;
			if (curIndex != lastIndex)
			{
				Color halfColor = _sprRaidHpBarDown.color;
				_sprRaidHpBarUp.color = halfColor;
				_sprRaidHpBarDown.color = GetHpBarColor();
				halfColor *= 0.5f;
				halfColor.a = 0.5f;
				_sprRaidFollowHp.color = halfColor;
				_sprRaidFollowHp.fillAmount = 1;
			}

			_sprRaidHpBarUp.fillAmount = Mathf.Clamp01(curValue);
			_lastHpBarValue = _curHpBarValue;
		}	
		else
		{
			if (null != _lblHpInfo)
			{
				_lblHpInfo.text = _curHp.ToString() + '/' + _maxHp.ToString();
			}
			if (null != _sprCurHp)
			{
				// Fill is cur/max clamped to 0–1.
				_sprCurHp.fillAmount = Mathf.Clamp01((float)_curHp / (float)_maxHp);
			}
		}
	}

	// 帧更新
	protected override void Update()
	{
		base.Update();

		if (_isPaused) return;

		if (_isEntering)
		{
			// Lerp clamps t, so once more than 0.8 s has passed the bars sit at the full ratio and
			// the background at 492 wide.
			float curHpRatio = Mathf.Lerp(HP_BEGAN_RATIO, HP_ENDED_RATIO, _enterExpendTime / ENTER_DURATION);
			int curBGWidth = (int)Mathf.Lerp(BACKGROUND_BEGAN_WIDTH, BACKGROUND_ENDED_WIDTH, _enterExpendTime / ENTER_DURATION);
			if (null != _sprCurHp)
			{
				_sprCurHp.fillAmount = curHpRatio;
			}
			if (null != _sprFollowHp)
			{
				_sprFollowHp.fillAmount = curHpRatio;
			}
			if (null != _sprRaidHpBarUp)
			{
				_sprRaidHpBarUp.fillAmount = curHpRatio;
			}
			if (null != _sprRaidHpBarDown)
			{
				_sprRaidHpBarDown.fillAmount = curHpRatio;
			}
			if (null != _sprRaidFollowHp)
			{
				_sprRaidFollowHp.fillAmount = curHpRatio;
			}
			if (null != _sprBase)
			{
				_sprBase.fillAmount = curHpRatio;
			}
			if (null != _sprBG)
			{
				_sprBG.width = curBGWidth;
			}
			if (_enterExpendTime > ENTER_DURATION)
			{
				// Time still advances this frame; from the next frame on, `_isEntering` is false.
				ExiteTween();
			}

			_enterExpendTime += GameTime.deltaTime;
			return;
		}

		if (_isRaid)
		{
			// Each frame the counter moves a 4·deltaTime share of the way to the real damage, and
			// the result is truncated to int.
			_damageShowValue = (int)Mathf.Lerp(_damageShowValue, _damageTargetValue, 4f * GameTime.deltaTime);
			_lblRaidDamage.text = ProcessNums(_damageShowValue.ToString(), "left");

			if (_sprRaidHpBarUp.fillAmount != _sprRaidFollowHp.fillAmount)
			{
				// The follow bar drains at 0.25 fill per second, so emptying a full bar takes 4 s.
				_sprRaidFollowHp.fillAmount = Mathf.MoveTowards(_sprRaidFollowHp.fillAmount, _sprRaidHpBarUp.fillAmount, GameTime.deltaTime / 4);
			}

			// Hides only once the role is gone and the trailing bar has fully drained.
			if (!_role.Valid() && Mathf.Approximately(_sprRaidFollowHp.fillAmount, 0))
			{
				Hide();
			}
		}
		else
		{
			if (_sprCurHp.fillAmount != _sprFollowHp.fillAmount)
			{
				_sprFollowHp.fillAmount = Mathf.MoveTowards(_sprFollowHp.fillAmount, _sprCurHp.fillAmount, GameTime.deltaTime / 4);
			}

			if (!_role.Valid() && Mathf.Approximately(_sprFollowHp.fillAmount, 0))
			{
				Hide();
			}
		}
	}

	// 生成boss信息
	private void GenerateBossInfo()
	{
		Monster monster = DataLoad.Instance.GetMonster(_role.fightInfo.id);
		if (null != monster)
		{
			_bossName = monster.name;
			_bossTitle = monster.monsterTitle;
		}
		else
		{
			_bossName = string.Empty;
			_bossTitle = string.Empty;
		}
	}

	// 激活或销毁控件
	private void ActiveOrDestroyWidget(UIWidget widget, bool isActive)
	{
		if (null == widget) return;

		if (isActive)
		{
			widget.gameObject.SetActive(true);
		}
		else
		{
			widget.gameObject.SetActive(false);
			// The widget is deactivated first because Destroy takes effect only at the end of the
			// frame.
			Destroy(widget.gameObject);
		}

	}

	private Color GetHpBarColor()
	{
		// The six colours wrap around, so the seventh bar reuses the first colour.
		if (_colorIndex >= SPRITE_HP_COLORS.Length)
		{
			_colorIndex = 0;
		}
		return SPRITE_HP_COLORS[_colorIndex++];
	}
	
	private string ProcessNums(string text, string Add)
    {
        string Sotrings = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            // Puts `Add` before each character: "12" with "left" gives "left1left2".
            Sotrings += Add + text[i].ToString();
        }
        return Sotrings;
    }

	private void EnterTween()
	{
        _isEntering = true;
        _enterExpendTime = 0;

		// The labels stay empty during the entry; `ExiteTween` fills them in and calls `RefreshHp`
		// to replace the fills the animation set.
		_lblBossName.SetTextEx(string.Empty);
		_lblHpInfo.SetTextEx(string.Empty);
		_lblRaidDamage.SetTextEx(string.Empty);
	}

	private void ExiteTween()
	{
		_isEntering = false;

		if (_isRaid)
		{
			_lblBossName.SetActiveEx(false);
		}
		else
		{
			if (StringHelper.IsNullOrBlank(_bossTitle))
			{
				_lblBossName.SetTextEx(_bossName);
			}
			else
			{
				// Name and title are joined with '·' only when a title exists.
				_lblBossName.SetTextEx(_bossName + '·' + _bossTitle);
			}
		}

		RefreshHp();
	}
}
