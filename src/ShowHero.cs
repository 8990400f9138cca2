/*
 * Displays a hero profession in a UI panel by spawning its 3D model under a root, revealing its
 * star sprites one by one, filling three stat bars and setting up five skill icons. Init(JobId) is
 * the first-time view, where the bars grow from empty. Init(oldJobId, newJobId) animates each bar
 * from the old profession's value to the new one's. Both paths look up the job, then call
 * LoadAvtar, SetSpriteAnimation and SetSkills, and clear IsFree. Free reverses this: it notifies
 * DelegateFree, destroys the model and hides the panel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShowHero : MonoBehaviour
{
    [SerializeField]
    private SkillIcon _Skill1;
    [SerializeField]
    private SkillIcon _Skill2;
    [SerializeField]
    private SkillIcon _Skill3;
    [SerializeField]
    private SkillIcon _UltraSkill;
    [SerializeField]
    private SkillIcon _BornSkill;
    [SerializeField]    
    private GameObject _AvtarRoot;
    [SerializeField]
    private GameObject _EffectGo;
    [SerializeField]
    private UISprite _SpriteAttackPower;
    [SerializeField]
    private UISprite _SpriteAttackGrey;
    [SerializeField]
    private UISprite _SpriteAttackGreyBack;

    [SerializeField]
    private UISprite _SpriteLivePower;
    [SerializeField]
    private UISprite _SpriteLiveGrey;
    [SerializeField]
    private UISprite _SpriteLiveGreyBack;

    [SerializeField]
    private UISprite _SpriteHealPower;
    [SerializeField]
    private UISprite _SpriteHealGrey;
    [SerializeField]
    private UISprite _SpriteHealGreyBack;    
    [SerializeField]
    private GameObject _AttrGo;
    [SerializeField]
    private UITexture _TextureBg;  
    [SerializeField]
    private Transform _ShadowGo;
    [SerializeField]
    private UILabel _LabelHeroName;
    [SerializeField]
    private UILabel _LabelHeroDes;
    /// <summary>
    /// Star objects in display order; only the first Job.Star entries are shown and the rest stay
    /// hidden.
    /// </summary>
    [SerializeField]
    private List<GameObject> _ListSprite = new List<GameObject>();
    /// <summary>
    /// Delay step between stars: star i appears StarTime * i seconds after the layout call.
    /// </summary>
    public float StarTime;
    /// <summary>
    /// Horizontal distance between neighbouring star centres, in local units.
    /// </summary>
    public float StarCellWith;
    /// <summary>
    /// False while a hero is on display and true after Free; exposed through IsFree.
    /// </summary>
    private bool _IsFree;

    public bool IsFree
    {
        get { return _IsFree; }
		set { _IsFree = value; }
    }

    protected UITexture TextureBg
    {
        get { return _TextureBg; }
    }

    protected virtual void OnEnable()
    {
        // The background texture is applied again every time the panel is enabled.
        _TextureBg.SetTextureEx(PSLoadPrefab.Instance.GetTexture("gh-fbbg"));
    }

	protected virtual void OnDisable ()
	{
		
	}

    /// <summary>
    /// 首次展示
    /// </summary>
    /// <param name="JobId"></param>
    public virtual void Init(Int32 JobId)
    {
        gameObject.SetActiveEx(true);
        // All stars are hidden first so a previous, higher star count leaves no extra stars
        // visible; SetSpriteAnimation re-enables only the needed ones.
        for (int i = 0; i < _ListSprite.Count; i++)
        {
            _ListSprite[i].SetActiveEx(false);
        }
        Job job = DataLoad.Instance.GetJob(JobId);
        // On an unknown id the method returns with the panel active and the stars hidden, leaving
        // the model, labels and bars as they were.
        if (job == null) { return; }
        LoadAvtar(job.Model);
		SetSpriteAnimation (job.Star, _ListSprite);

        _LabelHeroName.SetTextEx(job.Name);
        string des = job.Description;
        // The description data holds line breaks as a literal backslash-n pair, which is turned
        // into a real newline here.
        _LabelHeroDes.SetTextEx(des.Replace("\\n", "\n"));

        //属性
        _SpriteAttackGreyBack.SetActiveEx(false);
        _SpriteLiveGreyBack.SetActiveEx(false);
        _SpriteHealGreyBack.SetActiveEx(false);
        _SpriteAttackGrey.SetActiveEx(false);
        _SpriteLiveGrey.SetActiveEx(false);
        _SpriteHealGrey.SetActiveEx(false);
        // Stats use a 0..10000 scale mapped to a fill of 0..1; for example, AttackPower 6500
        // tweens the bar from 0 to 0.65.
        StartCoroutine(UICommom.Instance.TweenSpriteFillamount(_SpriteAttackPower, 0f, job.AttackPower * 1f / 10000));
        StartCoroutine(UICommom.Instance.TweenSpriteFillamount(_SpriteLivePower, 0f, job.LivePower * 1f / 10000));
        StartCoroutine(UICommom.Instance.TweenSpriteFillamount(_SpriteHealPower, 0f, job.HealPower * 1f / 10000));
        _AttrGo.SetActiveEx(true);
        _IsFree = false;

        //技能
        SetSkills(JobId);
    }

    //设置技能
    protected void SetSkills(int jobId)
    {
        // Skill levels come from the player's own hero of this profession in the PvE list. If
        // there is none, a default CHero is used and born stays 0.
        Job job = DataLoad.Instance.GetJob(jobId);
        if (job == null) { return; }
        int born = 0;
        CHero hero = PlayerData.Instance.GetMasterFromProfession(jobId, PlayerData.Instance.PvEArray);
        if (hero == null)
            hero = new CHero();
        else
            born = 1;
        // These bonus levels go only to skills the hero actually has, so an unowned skill is never
        // shown with a bonus.
        int extraLv = (int)hero.heroAttribute.GetClampValue(AttrType.LearnSkillLv);
		int extraBornLv = (int)hero.heroAttribute.GetClampValue(AttrType.SwitchSkillLv);
        // A skill missing from SkillDict is passed level 0, which SkillIcon.InitProfession shows
        // lit but without a level in its tooltip.
        if (hero.SkillDict.ContainsKey(job.TalentID1))
            _Skill1.InitProfession(job.TalentID1, (int)hero.SkillDict[job.TalentID1], 1, extraLv);
        else
            _Skill1.InitProfession(job.TalentID1, 0, 1, 0);

        if (hero.SkillDict.ContainsKey(job.TalentID2))
            _Skill2.InitProfession(job.TalentID2, (int)hero.SkillDict[job.TalentID2], 1, extraLv);
        else
            _Skill2.InitProfession(job.TalentID2, 0, 1, 0);

        if (hero.SkillDict.ContainsKey(job.TalentID3))
            _Skill3.InitProfession(job.TalentID3, (int)hero.SkillDict[job.TalentID3], 1, extraLv);
        else
            _Skill3.InitProfession(job.TalentID3, 0, 1, 0);

        if (hero.SkillDict.ContainsKey(job.UltraSkill))
            _UltraSkill.InitProfession(job.UltraSkill, (int)hero.SkillDict[job.UltraSkill], 1, extraLv);
        else
            _UltraSkill.InitProfession(job.UltraSkill, 0, 1, 0);

		// The born skill is not looked up in SkillDict; its level is 1 when the player owns this
		// profession and 0 otherwise.
		_BornSkill.InitProfession(job.BornSkill, born, 1, extraBornLv);
        _Skill1.gameObject.SetActive(true);
        _Skill2.gameObject.SetActiveEx(true);
        _Skill3.gameObject.SetActiveEx(true);
        _UltraSkill.gameObject.SetActiveEx(true);
        _BornSkill.gameObject.SetActiveEx(true);
    }

    /// <summary>
    /// 转职展现
    /// </summary>
    /// <param name="oldJobId"></param>
    /// <param name="newJobId"></param>
    public void Init(Int32 oldJobId, Int32 newJobId)
    {
        gameObject.SetActiveEx(true);
        for (int i = 0; i < _ListSprite.Count; i++)
        {
            _ListSprite[i].SetActiveEx(false);
        }
        Job oldJob = DataLoad.Instance.GetJob(oldJobId);
        // Both jobs must exist; if either id is unknown the method stops before touching the
        // model, bars or skills.
        if (oldJob == null) { return; }
        Job newJob = DataLoad.Instance.GetJob(newJobId);
        if (newJob == null) { return; }
        LoadAvtar(newJob.Model);

        _AttrGo.SetActiveEx(true);
        _LabelHeroName.SetTextEx(newJob.Name);
        _LabelHeroDes.SetTextEx(newJob.Description.Replace("\\n", "\n"));
        // Each bar animates over 0.4 s from the old stat to the new one while its grey twin jumps
        // straight to the new value; AttackPower 5000 to 7000 moves the coloured fill from 0.5 to
        // 0.7.
        StartCoroutine(TweeenSprite(_SpriteAttackPower, _SpriteAttackGrey, oldJob.AttackPower * 1f / 10000, newJob.AttackPower * 1f / 10000, 0.4f));
        StartCoroutine(TweeenSprite(_SpriteLivePower, _SpriteLiveGrey, oldJob.LivePower * 1f / 10000, newJob.LivePower * 1f / 10000, 0.4f));
        StartCoroutine(TweeenSprite(_SpriteHealPower, _SpriteHealGrey, oldJob.HealPower * 1f / 10000, newJob.HealPower * 1f / 10000, 0.4f));

        // The grey back layers take the new values with no animation; the null checks let a prefab
        // leave them unassigned.
        if (null != _SpriteAttackGreyBack) { _SpriteAttackGreyBack.fillAmount = (newJob.AttackPower * 1f / 10000); }
        if (null != _SpriteLiveGreyBack) { _SpriteLiveGreyBack.fillAmount = (newJob.LivePower * 1f / 10000); }
        if (null != _SpriteHealGreyBack) { _SpriteHealGreyBack.fillAmount = (newJob.HealPower * 1f / 10000); }
		SetSpriteAnimation (newJob.Star, _ListSprite);
        _IsFree = false;

        SetSkills(newJobId);
    }

    #region << - Load - >>    
    /// <summary>
    /// Replaces the displayed model and returns the length of its "Win" animation plus 0.3 s, or 0
    /// if no model could be created.
    /// </summary>
    protected float LoadAvtar(string name)
    {
        if (null != _Avtar)
        {
            // The shadow is detached first because destroying the old model would also destroy it
            // as a child.
            if (null != _ShadowGo)
            {
                _ShadowGo.parent = null;
            }
            UnityEngine.GameObject.Destroy(_Avtar);
        }
        // Switching the effect object off and on again re-runs its enable handlers, so the effect
        // restarts for every new model.
        _EffectGo.SetActiveEx(false);
        _EffectGo.SetActiveEx(true);
        _Avtar = PSLoadPrefab.Instance.InstantiateModel(name);
        if (null == _Avtar)
        {
            return 0f;
        }
        _roleAnim = _Avtar.GetComponent<PSRoleAnim>();
        _Avtar.transform.parent = _AvtarRoot.transform;
        _Avtar.transform.localPosition = Vector3.zero;
        _Avtar.transform.localScale = Vector3.one;
        _Avtar.transform.localEulerAngles = new Vector3(0, 145, 0);

        float animLen = 0.3f + _roleAnim.GetAnimLength("Win");
        if (null != _ShadowGo)
        {
            // The shadow is parented to the new model so it follows it.
            _ShadowGo.InitParentAndTransform(_Avtar.transform);
        }        
        // Called by name, so renaming PlayAnimation silently stops the animation; it starts 0.2 s
        // after loading.
        Invoke("PlayAnimation", 0.2f);

		PSVoiceManager.Instance.PlayVoice(_Avtar.transform, name, VoiceType.Born);

        return animLen;
    }
    #endregion

    #region  << - private - >> 
    private PSRoleAnim _roleAnim;
    private GameObject _Avtar;
    /// <summary>
    /// Places the first nums stars centred on zero and reveals them in turn; nothing happens if
    /// nums exceeds the list size. With w = StarCellWith, 3 stars give adjust 0 and positions -w,
    /// 0, +w, while 4 stars give adjust 0.5 and positions -1.5w, -0.5w, 0.5w, 1.5w.
    /// </summary>
    protected void SetSpriteAnimation(int nums, List<GameObject> _List)
    {
        if (ListHelper.IsNullOrEmpty(_List))
        {
            return;
        }
        if (nums > _List.Count)
        {
            return;
        }
        var adjust = nums % 2 != 0 ? 0f : 0.5f;
        for (int i = 0; i < nums; i++)
        {
            _List[i].transform.localPosition = new Vector3(-(nums / 2 - i - adjust) * StarCellWith, 0, 0);
            // The coroutines run on SceneCommon rather than on this component, so they keep going
            // even if this panel is deactivated before every star appears.
            SceneCommon.Instance.StartCoroutine(SetStar(_List[i], StarTime * i));
        }
    }
    protected virtual IEnumerator SetStar(GameObject star, float time)
    {
        yield return new WaitForSeconds(time);
        star.SetActiveEx(true);
    }
    private void PlayAnimation()
    {
        // A model destroyed during the 0.2 s delay, for example by Free, compares equal to null
        // under Unity's equality, so the call is skipped.
        if (null == _Avtar || null == _roleAnim)
        {
            return;
        }
        _roleAnim.Play("Win");
    }
    /// <summary>
    /// Plays a sound, sets the grey sprite to the target at once, then moves the coloured fill from
    /// "from" to "to" over totaleTime, one step per frame. Mathf.Lerp clamps its factor, so the
    /// last frame lands exactly on "to"; going from 0.5 to 0.8 over 0.4 s gives 0.65 after 0.2 s.
    /// </summary>
    private IEnumerator TweeenSprite(UISprite _Sprite, UISprite _SpriteGrey, float from, float to, float totaleTime = 0.4f)
    {
        NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("shuxingtiaozhang"));
        if (null == _Sprite) { yield break; }
        _SpriteGrey.fillAmount = to;
        float Curtime = 0f;
        _Sprite.fillAmount = from;
        while (Curtime < totaleTime)
        {
            Curtime += Time.deltaTime;
            _Sprite.fillAmount = Mathf.Lerp(from, to, Curtime / totaleTime);
            yield return null;
        }
    }

    protected virtual void Free()
    {
        // DelegateFree runs before the model is destroyed and the panel hidden, so a handler still
        // finds the model present and IsFree already true.
        _IsFree = true;
        if (null != DelegateFree)
        {
            DelegateFree();
        }
        if (null != _Avtar)
        {
            if (null != _ShadowGo)
            {
                _ShadowGo.parent = null;
            }            
            GameObject.Destroy(_Avtar);
        }
        gameObject.SetActiveEx(false);
    }

    public delegate void voidHandler();
    public voidHandler DelegateFree;

    /// <summary>
    /// Button entry point that closes the hero view through Free.
    /// </summary>
    public void OnBtnDestroyHeroShow()
    {
        Free();
    }
    #endregion
}
