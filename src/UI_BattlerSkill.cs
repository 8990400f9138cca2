/*
 * Shows short-lived battle UI over the fighters: skill-name and speech bubbles, one ultra or boss
 * banner, the ultra portrait cut-in with its tip and effects, a mask, a settlement countdown and a
 * boss-team marker. Bubbles are copied from the left or right template under _SkillTipParent and
 * kept in _listSkillTip. SortTipDepth reorders that list and gives the bubbles their draw depths.
 * _isShowSkillTip, set by ShowSkillTip, blocks new skill bubbles but not speech. PlayDrawing
 * starts the cut-in tweens and StopDrawing hides them. The countdown refreshes on Start and every
 * 30th frame, and the boss-team handler is subscribed only while the component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

//战斗场景中，武将头像下的技能、名称提示系统
public class UI_BattlerSkill : MonoBehaviour
{
	#region Member Variable
	
	[SerializeField] private UI_BatterSkillTip SkillTipLeft;	//左右技能提示
	[SerializeField] private UI_BatterSkillTip SkillTipRight;	
	[SerializeField] private Transform _SkillTipParent;			//技能提示点父对象
	[SerializeField] private UI_BatterAoyiSkilTip _aoyiSkillTipUltra;//奥义技能提示
	[SerializeField] private UI_BatterAoyiSkilTip _aoyiSkillTipBoss; //boss技能
	
	[SerializeField] private GameObject _aoyiTip;				//奥义过场提示
	[SerializeField] private UISprite _aoyiTipSprite;
	[SerializeField] private UILabel _aoyiTipLabel;
	[SerializeField] private UITexture _aoyiLiHui;
	[SerializeField] private UISprite _aoyiZhezhao;
	[SerializeField] private GameObject _aoyiEffect;
	/// <summary>
	/// PlayDrawing turns on only the first child whose name equals the skill's drawingEffect, while
	/// StopDrawing turns all of them off.
	/// </summary>
	[SerializeField] private GameObject[] _drawingEffects = new GameObject[0];
	[SerializeField] private GameObject m_COCSettleCountDownGo;
	[SerializeField] private UILabel m_LabelCOCsettlementTime;
	[SerializeField] private GameObject _BossTeamTipObj;
	
	/// <summary>
	/// Only AttackType.Skill bubbles check this flag; OnShowSpeak shows speech whatever its value.
	/// </summary>
	private bool _isShowSkillTip = true;						//当前是否显示武将技能提示，大招施放期间，暂时关闭，大招结束恢复
	/// <summary>
	/// Can hold entries Unity has already destroyed, so callers prune nulls before adding and loops
	/// skip them.
	/// </summary>
	private List<UI_BatterSkillTip> _listSkillTip = new List<UI_BatterSkillTip>();
	private List<UI_BatterAoyiSkilTip> _listSkillUltra = new List<UI_BatterAoyiSkilTip>();
	private List<UI_BatterAoyiSkilTip> _listSkillBoss = new List<UI_BatterAoyiSkilTip>();
	private string _ultraName;
	#endregion

	#region Function Method
	//显示武将技能/大招
	public void OnShowSkill(int skillId, Vector3 pos, PSBattleRole role, float height, float addDepth)
	{
		Skill skillInfo = CsharpSingleton<DataLoad>.Instance.GetSkill(skillId);
		if (skillInfo == null)
		{
			return;
		}
		
		if (skillInfo.attackType == AttackType.Skill)
		{
			if (!_isShowSkillTip)
			{
				return;
			}

            // Roles that are not on the left use the right-hand template, and left roles use the
            // left one.
            UI_BatterSkillTip skillTip = Instantiate(!role.isLeftRole ? SkillTipRight : SkillTipLeft) as UI_BatterSkillTip;
			skillTip.Init(skillInfo.name, role, height, addDepth);
			skillTip.transform.parent = _SkillTipParent;
			skillTip.transform.localScale = Vector3.one;
			skillTip.transform.localPosition = pos;
			skillTip.gameObject.SetActiveEx(true);
			// Drops bubbles that have been destroyed since the last call, so the list grows only
			// with live ones.
			_listSkillTip.RemoveAll(tip => null == tip);
			_listSkillTip.Add(skillTip);
			
			SortTipDepth();
		}
		else if (skillInfo.attackType == AttackType.Ultra || skillInfo.attackType == AttackType.Boss)
		{
			// The side decides the banner, not the attack type: a left role gets the ultra banner
			// even for a Boss skill, and any other role gets the boss banner.
			if (role.isLeftRole)
			{
				if (null == _aoyiSkillTipUltra)
				{
					return;
				}
				
				UI_BatterAoyiSkilTip aoyi = Instantiate(_aoyiSkillTipUltra) as UI_BatterAoyiSkilTip;
				aoyi.Init(skillInfo.name);
				aoyi.transform.parent = _SkillTipParent;
				aoyi.transform.localScale = _aoyiSkillTipUltra.transform.localScale;
				aoyi.transform.localPosition = _aoyiSkillTipUltra.transform.localPosition;
				aoyi.gameObject.SetActiveEx(true);
				// Runs after the new copy exists but before it is added, so only older banners are
				// destroyed and at most one stays alive.
				ClearUltralSkill();
				_listSkillUltra.Add(aoyi);
			}
			else
			{
				if (null == _aoyiSkillTipBoss)
				{
					return;
				}
				
				UI_BatterAoyiSkilTip aoyi = Instantiate(_aoyiSkillTipBoss) as UI_BatterAoyiSkilTip;
				aoyi.Init(skillInfo.name);
				aoyi.transform.parent = _SkillTipParent;
				aoyi.transform.localScale = _aoyiSkillTipBoss.transform.localScale;
				aoyi.transform.localPosition = _aoyiSkillTipBoss.transform.localPosition;
				aoyi.gameObject.SetActiveEx(true);
				ClearBossSkill();
				_listSkillBoss.Add(aoyi);
			}
		}
	}
	//清除技能
	public void ClearUltralSkill()
	{
		for (int i = 0; i < _listSkillUltra.Count; i++)
		{
			if(null != _listSkillUltra[i])
				Destroy(_listSkillUltra[i].gameObject);
		}
		
		_listSkillUltra.Clear();
	}

	public void ClearBossSkill()
	{
		for (int i = 0; i < _listSkillBoss.Count; i++)
		{
			if(null != _listSkillBoss[i])
				Destroy(_listSkillBoss[i].gameObject);
		}
		
		_listSkillBoss.Clear();
	}

	//显示武将说话内容
	public void OnShowSpeak(string strSpeak, Vector3 pos, PSBattleRole role, float height, float addDepth)
	{
		if (!StringHelper.Valid(strSpeak))
		{
			return;
		}

        UI_BatterSkillTip skillTip = Instantiate(!role.isLeftRole ? SkillTipRight : SkillTipLeft) as UI_BatterSkillTip;
		skillTip.Init(strSpeak, role, height, addDepth);
		skillTip.transform.parent = _SkillTipParent;
		skillTip.transform.localScale = Vector3.one;
		skillTip.transform.localPosition = pos;
		skillTip.gameObject.SetActiveEx(true);
		_listSkillTip.RemoveAll(tip => null == tip);
		// Unlike skill bubbles, a new line of speech frees the same role's earlier bubbles; it is
		// added afterwards, so it is not freed itself.
		DestroySameRoleSkill(role);
		_listSkillTip.Add(skillTip);
		
		//排序武将说话
		SortTipDepth();
	}

	//排序技能提示控件的深度
	private void SortTipDepth()
	{
		int depth = 0;
		// Scaling by 10000 lets small fractional gaps decide the order: Depth 0.25 against 0.2
		// gives (int)(2500 - 2000) = 500, so 0.2 sorts first.
		_listSkillTip.Sort((a, b)=>(int)(a.Depth * 10000 - b.Depth * 10000));
		for (int i = 0; i < _listSkillTip.Count; i++)
		{
			if (null == _listSkillTip[i])
			{
				continue;
			}
			_listSkillTip[i].SetTipDepth(depth);
			// Lower Depth gets lower depth, three apart: three bubbles receive 0, 3 and 6.
			depth += 3;
		}
	}

	//如果存在同一个角色的技能提示，立刻结束，防止同一角色的技能重叠显示
	private void DestroySameRoleSkill(PSBattleRole battler)
	{
		if (null == battler)
		{
			return;
		}

		for (int i = 0; i < _listSkillTip.Count; i++)
		{
			if (null == _listSkillTip[i])
			{
				continue;
			}

            if (_listSkillTip[i].role == battler)
			{
				_listSkillTip[i].FreeTip();
			}
		}
	}

	//外部回调，显示或隐藏技能tip
	public void ShowSkillTip(bool isShow)
	{
		_isShowSkillTip = isShow;
		
		if (!isShow)
		{
			//奥义层上的技能tip不受影响，其余都隐藏
			int aoyiLayer = LayerMask.NameToLayer("Aoyi");
			// Bubbles whose role is on the Aoyi layer stay visible, but the list is cleared
			// anyway, so later sorting, freeing and Break no longer reach them.
			foreach (var tip in _listSkillTip)
			{
				if (null == tip)
				{
					continue;
				}
				else
				{
					if (tip.role.Valid())
					{
						if (tip.role.gameObject.layer != aoyiLayer)
						{
							tip.Show(false);
						}
					}
					else
					{
						// A bubble whose role is no longer valid is hidden whatever its layer.
						tip.Show(false);
					}
				}
			}

			_listSkillTip.Clear();
		}
	}
	
	/// <summary>
	/// Hides the given role's bubbles but leaves them in the list, so a later SortTipDepth still
	/// gives them depths.
	/// </summary>
	public void Break(PSBattleRole role)
	{
		if (null == role)
		{
			return;
		}

		foreach (var tip in _listSkillTip)
		{
			if (null == tip)
			{
				continue;
			}
			
			if (null == tip.role)
			{
				continue;
			}
			
			if (role == tip.role)
			{
				tip.Show(false);
			}
		}
	}
	#endregion

	void Start()
	{
		COC_CountDownTip();
	}

	void Update()
	{
		// Refreshing every 30th frame instead of every frame means about once a second at 30 fps.
		if (Time.frameCount % 30 == 0)
		{
			COC_CountDownTip();
		}
	}

	private void COC_CountDownTip()
	{
		if (!COCData.Instance.IsNeedShowSettlementCountDown())
		{
			m_COCSettleCountDownGo.SetActiveEx(false);
			return;
		}
		m_COCSettleCountDownGo.SetActiveEx(true);

		var timeSpan = COCData.Instance.CalculateLasteRefeshTime() - DateTimeHelper.Now;
		// Clamps a passed deadline to zero, so the label reads 00:00:00 instead of negative parts.
		if (timeSpan.TotalSeconds <= 0)
		{
			timeSpan = new System.TimeSpan(0);
		}

		// Uses only the Hours component, so whole days are dropped: 1 day 2 h 3 min 4 s shows
		// 02:03:04.
		m_LabelCOCsettlementTime.SetTextEx(StringHelper.FormatEx("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds));
	}

	void OnDisable()
	{
		_aoyiLiHui.SetTextureEx(null, true);
		ActivityData.DelegateRefreshTeamNum -= RefreshBossTeamTip;
	}

	void OnEnable()
	{
		_BossTeamTipObj.SetActiveEx(CsharpSingleton<ActivityData>.Instance.BossTeamNum != 0);
		// Subscribing here and unsubscribing in OnDisable keeps the handler from being added twice
		// across enable cycles.
		ActivityData.DelegateRefreshTeamNum += RefreshBossTeamTip;
	}

	public void PlayDrawing(Skill skill, string strUltraDrawing)
	{
		if (skill == null)
			return;

		// Kept for Exite_AoyiTipTweening, which writes it into the tip label.
		_ultraName = skill.name; 
		_aoyiLiHui.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(strUltraDrawing), false);
		UITweener[] uiTweeners = _aoyiLiHui.GetComponents<UITweener>();
		foreach(UITweener uiTweener in uiTweeners)
		{
			if(uiTweener == null)
				continue;
			// Resetting the factor to 0 makes every cut-in replay the portrait tweens from the
			// start.
			uiTweener.tweenFactor = 0f;
			uiTweener.PlayForward();
		}
		_aoyiLiHui.gameObject.SetActiveEx(true);
		_aoyiEffect.SetActiveEx(true);
		for(int i=0;i<_drawingEffects.Length;++i)
		{
			if(skill.drawingEffect == _drawingEffects[i].name)
			{	
				_drawingEffects[i].SetActiveEx(true);		
				break;
			}			
		}
		Enter_AoyiTipTweening();
	}

	public void StopDrawing()
	{
		_aoyiLiHui.gameObject.SetActiveEx(false);
		_aoyiEffect.SetActiveEx(false);
		_aoyiTip.SetActiveEx(false);
		for(int i=0;i<_drawingEffects.Length;++i)
		{
				_drawingEffects[i].SetActiveEx(false);				
		}
	}

	//进入奥义大招，提示tip
	private void Enter_AoyiTipTweening()
	{
		if (null == _aoyiTip)
		{
			return;
		}

		// The label starts empty; only Exite_AoyiTipTweening fills in the skill name.
		_aoyiTipLabel.SetTextEx(string.Empty);
		_aoyiTip.SetActiveEx(true);
		UITweener[] uiTweeners = _aoyiTip.GetComponents<UITweener>();
		foreach(UITweener uiTweener in uiTweeners)
		{
			if(uiTweener == null)
				continue;
			uiTweener.ResetToBeginning();
			uiTweener.PlayForward();
		}
	}

	//退出奥义大招提示tip
	private void Exite_AoyiTipTweening()
	{
		if (null == _aoyiTipSprite)
		{
			return;
		}

		_aoyiTipLabel.SetTextEx(_ultraName);
		_aoyiTipSprite.transform.localPosition = Vector3.zero;
		_aoyiTipSprite.transform.localRotation = Quaternion.identity;
		// A short position shake plus a quicker rotation shake, applied after the sprite is reset
		// to its zero pose.
		iTween.ShakePosition(_aoyiTip, new Vector3(0.05f,0.05f,0f), 0.15f);
		iTween.ShakeRotation(_aoyiTip, new Vector3(0f,0f,15), 0.04f);
	}

	public void OpenZheZhao()
	{
		_aoyiZhezhao.gameObject.SetActiveEx(true);
	}

	public void CloseZheZhao()
	{
		_aoyiZhezhao.gameObject.SetActiveEx(false);
	}

    private void RefreshBossTeamTip()
    {
        _BossTeamTipObj.SetActiveEx(CsharpSingleton<ActivityData>.Instance.BossTeamNum != 0);
    }


}
