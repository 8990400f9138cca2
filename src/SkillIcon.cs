/*
 * Shows one skill as an icon with a lit or locked look, an optional name, focus and selection
 * markers, and a tooltip shown while the icon is pressed. Each initialiser stores the skill id and
 * level, reads the Skill record for its icon file, and sets the look through SetLearn or
 * SetAmuletOpen. While enabled, each icon subscribes to the global UICamera press and drag events.
 * onTooltip creates a SkillTips copy when this icon is pressed and destroys it on release, on a
 * press elsewhere or on any drag. A static four-slot table shared by all icons assigns trail
 * styles to set ids for amulet set effects.
 */
using UnityEngine;
using System;
using LanteDex;

/// <summary>
/// 技能展示
/// </summary>
public class SkillIcon:MonoBehaviour
{
	public delegate void DelegateIcon(SkillIcon icon);
	[SerializeField]
	private UITexture m_Icon;
	[SerializeField]
	private SkillTips m_skilltip;
	[SerializeField]
	private UILabel m_LabelLock;
	[SerializeField]
	private UISprite m_SpriteSelect;
	[SerializeField]
	private UILabel m_SkillName;
    [SerializeField]
    private UISprite m_spriteIconBack;
    [SerializeField]
    private UISprite m_SpriteFoucs;
    [SerializeField]
    private GameObject _Effect;
    [SerializeField]
    private GameObject _AmuletSpecialEffect;

	private int m_SkillId;
	private int m_level;
    /// <summary>
    /// Bonus added to the tooltip level, and only when a level is being shown.
    /// </summary>
    private int m_extraLevel;
	private bool m_isShowLevel;               //是否允许显示等级
    /// <summary>
    /// Clone of _Effect made by SetEquipeSetEffect; it is reused until DestorySetEffect destroys
    /// it.
    /// </summary>
    private GameObject _objSetEffect = null;        // 特效层
    /// <summary>
    /// Slot index stored by AmuletInit; not read anywhere in this class.
    /// </summary>
    public Int32 _AmuletIndex;




	public bool IsShowLevel {
		get { return  m_isShowLevel;}
		set { m_isShowLevel = value;}
	}    
	
	public int SkillId {//技能id
		get { return m_SkillId; }
	}
    public int SkillLevel
    {//技能等级
        get { return m_level; }
    }

    void OnEnable()
    {
		// UICamera events are static and fire for every object, so each handler checks which
		// object was hit; unsubscribing in OnDisable stops hidden icons from reacting.
		UICamera.onPress += onTooltip;
        UICamera.onDrag += onDrag;
    }

	void OnDisable(){
		UICamera.onPress -= onTooltip;
        UICamera.onDrag -= onDrag;
        M_skilltip.SetActiveEx(false);
	}

    /// <summary>
    /// Live tooltip instance: null until the first press, created on demand and destroyed on
    /// release, on drag or on a press elsewhere.
    /// </summary>
    SkillTips M_skilltip;
    /// <summary> 技能图标
    /// 
    /// </summary>
    /// <param name="skillId">技能id</param>
    /// <param name="level">技能等级</param>
    /// <param name="learnLv">解锁等级</param>
    /// <param name="extraLevel">技能附加等级（由魂协羁绊引起）</param>   
    public void Init(int skillId, int level,int learnLv, int extraLevel = 0)
    {
        m_SkillId = skillId;
        m_level = level;
        m_extraLevel = extraLevel;
        m_SpriteFoucs.SetActiveEx(false);
        // Any positive level counts as learned; level 0 shows the lock label with learnLv unless
        // learnLv is 0.
        this.SetLearn(level > 0, learnLv);
        _Effect.SetActiveEx(false);
        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { m_Icon.SetActiveEx(false); }
        else
        {
            m_Icon.SetActiveEx(true);
            m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        }
        _AmuletSpecialEffect.SetActiveEx(false);
    }


    /// <summary>
    /// Shared by all SkillIcon instances: _setIds remembers up to four set ids, and _setIdCount is
    /// the next slot to overwrite.
    /// </summary>
    private static int _setIdCount = 0;
    private static int[] _setIds = new int[4];
    /// <summary>
    /// Unlike Init, this leaves m_extraLevel and m_isShowLevel unchanged. Any earlier set effect is
    /// destroyed, and unless FirstCompose is true a new one starts with count 1 and set id 1.
    /// </summary>
    public void AmuletInit(int skillId, int level,int learnLv, int index, bool FirstCompose = false)
    {
        m_SkillId = skillId;
        m_level = level;
        this.m_SpriteFoucs.SetActiveEx(false);
        this._AmuletIndex = index;
        this.SetLearn(level > 0, learnLv);
        this.setFoucs(false);
        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { m_Icon.SetActiveEx(false); }
        else
        {
            m_Icon.SetActiveEx(true);
            m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        }
        _AmuletSpecialEffect.SetActiveEx(false);

        //套装特效
        DestorySetEffect();
        if(!FirstCompose)
            SetEquipeSetEffect(1, 1);
    }

    void SetEquipeSetEffect(int Num, int SetId)
    {
        if (Num <= 0)
            return;
        // The clone is made once and then only repositioned on later calls until DestorySetEffect
        // clears it.
        if (null == _objSetEffect)
            _objSetEffect = Instantiate(_Effect) as GameObject;
        _objSetEffect.transform.parent = this.transform;
        _objSetEffect.transform.localPosition = new Vector3(0, 0.4f, -10f);
        _objSetEffect.transform.MulLocalScale(transform.localScale);
        LanteDex.FxQuadTrail _FxQuadTrail = _objSetEffect.GetComponent<LanteDex.FxQuadTrail>();
        if (null != _FxQuadTrail)
        {
            // The style index comes from the shared table, so icons with the same set id get the
            // same style.
            _FxQuadTrail.Play(Num, 2f, 0.3f * Vector2.one, GetStyleFromSetId(SetId));
        }
    }

    public void setFoucs(bool value)
    {
        this.m_SpriteFoucs.SetActiveEx(value);
    }

    /// <summary>
    /// 职业技能展示
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="level"></param>
    /// <param name="learnLv"></param>
    /// <param name="extraLevel"></param>
    public void InitProfession(int skillId, int level, int learnLv, int extraLevel = 0)
    {
        // A level of 0 or below still initialises the icon as level 1, so it is drawn lit, but it
        // hides the level in the tooltip; InitProfession(id, 0, 1) gives m_level 1 and a tooltip
        // level of 0.
        m_isShowLevel = level > 0;
        this.Init(skillId, level <= 0 ? 1 : level, learnLv, extraLevel);
    }

    public void InitSlote(int skillId, int level)
    {
        // Skill id 0 hides the whole icon. Without a Skill record the method returns early and the
        // previous texture stays.
        this.SetActiveEx(skillId != 0);
        m_SkillId = skillId;
        m_level = level;
        this.SetLearn(true, 0);

        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { return; }
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        _AmuletSpecialEffect.SetActiveEx(false);
    }

    /// <summary>
    /// Always shows the locked look with Activelevel in the label, unless Activelevel is 0, which
    /// leaves the icon lit.
    /// </summary>
    public void Init(int skillId, int Activelevel)
    {
        m_SkillId = skillId;
        m_level = 1;
        this.SetLearn(false, Activelevel);

        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { return; }
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        _AmuletSpecialEffect.SetActiveEx(false);
    }

	public void SetShowTips(bool value){
		m_isShowLevel = value;
	}

    public void AmuletInitLock(int skillid, int rank, bool open)
    {
        m_SkillId = skillid;
        m_level = 1;
        this.setFoucs(false);
        this.SetAmuletOpen(rank, open);
        Skill sk = DataLoad.Instance.GetSkill(skillid);
        // Without a Skill record the method returns before the set effect is removed or the
        // texture changed.
        if (sk == null) { return; }
        DestorySetEffect();
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        _AmuletSpecialEffect.SetActiveEx(false);
    }

    /// <summary>
    /// 展示技能的大图标+名称
    /// </summary>
    /// <param name="skillId"></param>
    public void Init(int skillId)
    {
        m_SkillId = skillId;
        m_level = 1;
        this.SetLearn(true, 0);

        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { return; }        
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        this.SetName(sk.name);
        _AmuletSpecialEffect.SetActiveEx(false);
        m_spriteIconBack.SetActiveEx(false);
    }

    /// <summary>
    /// 展示魂协技能的大图标+等级
    /// </summary>
    /// <param name="skillId"></param>
    /// <param name="level"></param>
    public void InitKizunaSkill(int skillId, int level)
    {
        m_SkillId = skillId;
        m_level = level;
        this.SetLearn(true, 0);

        Skill sk = DataLoad.Instance.GetSkill(skillId);
        if (sk == null) { return; }        
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(sk.iconFile));
        this.SetName(sk.name);
        _AmuletSpecialEffect.SetActiveEx(false);
        m_spriteIconBack.SetActiveEx(false);
    }

    /// <summary>
    /// 设置是否获得，获得时点亮图标
    /// </summary>
    /// <param name="IsLearned"></param>
    /// <param name="Activelevel">感应主将等级</param>
    public void SetLearn(bool IsLearned, int Activelevel)
    {
        // Activelevel 0 means there is no unlock requirement, so the icon is lit even when not
        // learned.
        if (IsLearned || Activelevel == 0)
        {
            m_Icon.SetColorEx(Color.white);
            m_LabelLock.SetActiveEx(false);
        }
        else
        {
            m_Icon.SetColorEx(Color.gray);
            // The lock text comes from a client tip template filled in with the required level.
            m_LabelLock.SetTextEx(DataLoad.Instance.GetClientTips("UI_ActivityDifficulty2").FormatEx(Activelevel));
            m_LabelLock.SetActiveEx(true);
        }
    }
    private void SetAmuletOpen(int rank, bool open)
    {
        if (open)
        {
            m_Icon.SetColorEx(Color.white);
            m_LabelLock.SetActiveEx(false);
        }
        else
        {
            m_Icon.SetColorEx(Color.gray);
            // Works like SetLearn, but only the open flag decides the look and the label uses a
            // rank-based template.
            m_LabelLock.SetTextEx(DataLoad.Instance.GetClientTips("UI_Amulet5").FormatEx(rank));
            m_LabelLock.SetActiveEx(true);
        }
    }

    public void SetSelect(bool value)
    {
        m_SpriteSelect.SetActiveEx(value);
    }

    public void Seticon(string icon) {
        m_Icon.SetTextureEx(PSLoadPrefab.Instance.GetIcon(icon));
    }

    public DelegateIcon DelegateClick;
    public void OnIconClik()
    {       
        // Ends a tutorial guide step before passing the click on; the delegate receives this icon.
        GuideAgent.Instance.EndGuide("Embattle", "RelicSkill1");
        if (null != DelegateClick) { DelegateClick(this); }
    }
	
	/// <summary>
	/// When false, onTooltip ignores every press and release.
	/// </summary>
	public bool TipSwitch = true;
    public void SetName(string Name)
    {
        m_SkillName.SetTextEx(Name);
        m_SkillName.SetActiveEx(true);
    }
    public void SetAmuletSpecialEffect()
    {
        // Switching the effect off and on restarts it even if it is already active.
        _AmuletSpecialEffect.SetActiveEx(false);
        _AmuletSpecialEffect.SetActiveEx(true);
    }	
	
	//显示技能buff提示
	public void onTooltip(GameObject obj, bool value){
		if (!TipSwitch)
			return;
		if(value){
			if(obj == gameObject){
				// The tooltip is positioned with a camera found among this icon's parents; without
				// one, no tooltip appears.
				var cam = gameObject.GetComponentInParent<Camera>();
				if(null == cam){return;}
				Skill skill = DataLoad.Instance.GetSkill(m_SkillId);
				if(skill == null){return;}
				// Each icon creates one tooltip from the template on demand and reuses it until it
				// is destroyed.
				if(null == M_skilltip){
                    M_skilltip = Instantiate(m_skilltip) as SkillTips;
                } 
                
				UIWidget widget = obj.GetComponent("UIWidget") as UIWidget;
				//是否显示等级
				int skillLv = 0;

                // Tooltip level example: m_level 3 with m_extraLevel 2 shows 5; with m_isShowLevel
                // false it shows 0 and the bonus is not added.
                if (!m_isShowLevel)
                    skillLv = 0;
                else
                    skillLv = m_level;

                if (skillLv > 0)
                    skillLv += m_extraLevel;

				// Skill id 10 takes a separate buff tooltip path that ignores the level.
				if(m_SkillId == 10){
					M_skilltip.InitCOC_buff(10,widget, cam);
				}else{
					M_skilltip.Init(m_SkillId,skillLv, widget, cam);
				}

				M_skilltip.transform.localScale = Vector3.one;
				M_skilltip.SetActiveEx(true);
			}else if(null != M_skilltip){
                Destroy(M_skilltip.gameObject);
			}			
		}else{
			// A release closes the tooltip only when this icon is the one released.
			if(obj == gameObject && null != M_skilltip){
                Destroy(M_skilltip.gameObject);
			}
		}
	}

    /// <summary>
    /// Any drag, on any object, closes an open tooltip.
    /// </summary>
    void onDrag(GameObject go, Vector2 delta)
    {
        if (null != M_skilltip)
        {
            Destroy(M_skilltip.gameObject);
        }
    }

    /// <summary>
    /// Empties the shared style table, so the next new set id gets style 0 again.
    /// </summary>
    public static void ClearSetStyle()
    {
        _setIdCount = 0;
        for(Int32 i=0;i< 4; ++i)
        {
            _setIds[i] = 0;
        }
    }

    /// <summary>
    /// Returns the slot already holding setId, or otherwise stores it in the next slot in
    /// round-robin order. After ClearSetStyle, ids 5 and 7 get styles 0 and 1, and 5 again gets 0.
    /// After four new ids _setIdCount wraps to 0, so a fifth new id overwrites slot 0 and takes
    /// style 0.
    /// </summary>
    static Int32 GetStyleFromSetId(Int32 setId)
    {
        for (Int32 i = 0; i < 4; ++i)
        {
            if (_setIds[i] == setId)//找到了返回相应的样式
            {
                return i;
            }
        }
        //没找到则占用下一个样式位置
        _setIds[_setIdCount] = setId;
        Int32 pos = _setIdCount;
        if (++_setIdCount > 3)
            _setIdCount = 0;
        return pos;
    }

    void DestorySetEffect()
    {
        if(null != _objSetEffect)
        {
            Destroy(_objSetEffect);
            // Clearing the reference makes the next SetEquipeSetEffect create a fresh clone.
            _objSetEffect = null;
        }
    }
}
