/*
 * Draws one nest ectype on the chapter map: either a boss model placed over the icon or a level
 * sprite, plus name, progress bar, fighting, finished and lock markers, and for the guild's
 * current raid boss the start time of the next window. The chapter form calls Init for each icon
 * it shows and sets DelegateMapLevel, which OnBtnLevelMap invokes on click. The boss model is
 * created under the given root by GetBossModles and removed by DestroyBoss on each rebuild and
 * when the icon is disabled.
 */
using clientmsg;
using UnityEngine;

public class UI_GuildNestIcon : MonoBehaviour
{
    [SerializeField]
    private UISprite m_ProgressBar;
	[SerializeField]
	private UILabel	m_LabelName;
	[SerializeField]
	private UILabel m_LabelTime;
	[SerializeField]
	private UISprite	m_LevelIcon;
	[SerializeField]
    private GameObject m_Fighting;
	[SerializeField]
    private GameObject m_Finish;
    [SerializeField]
    private GameObject m_ModelRoot;
    [SerializeField]
    private Transform m_BossPos;
    [SerializeField]
    private GameObject m_Lock;

	/// <summary>
	/// Set by the owning form; OnBtnLevelMap does nothing while it is null.
	/// </summary>
	public MapLevelHandle DelegateMapLevel;

    private int _EctypeID;
    private GameObject _Boss;
    /// <summary>
    /// World position of m_BossPos, read on the first Init while still zero and reused afterwards,
    /// so later moves of that transform do not shift the model.
    /// </summary>
    private Vector3 _bossPos;
    public int EctypeID
    {
        get { return _EctypeID; }
        set { _EctypeID = value; }
    }


    void OnDisable()
    {
        // Disabling a pooled icon also removes its model from the shared boss root.
        DestroyBoss();
    }

    /// <summary>
    /// 初始化gh UI
    /// </summary>
    public void Init(int ectypeId, bool inBattle, Transform bossRoot, Camera bossCamera, Camera ectypeCamera, float progress, bool locked = false)
    {
        if (_bossPos == Vector3.zero)
        {
            _bossPos = m_BossPos.position;
        }
        _EctypeID = ectypeId;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
        {
            return;
        }
        
        string bossPath = GetEctypeBoss(ectype);
        // Raid ectypes whose boss has a model get the 3D model; every other ectype, including a
        // raid with no boss model, gets the sprite.
        if (ectype.ectypeType == EctypeType.Raid && !StringHelper.IsNullOrBlank(bossPath))
        {
            SetBossLevel(bossPath, bossRoot, bossCamera, ectypeCamera);
        }
        else
        {
            SetGenaralLevel(ectype);
        }
        
        m_ProgressBar.fillAmount = progress;
        NGUIExtensions.SetTextEx(m_LabelName, ectype.mapDispName);
        m_Fighting.SetActiveEx(inBattle);
        // Finished shows only at full progress on an unlocked icon, and at full progress the bar's
        // parent is hidden.
        m_Finish.SetActiveEx(progress >= 1f && !locked);
        m_ProgressBar.SetParentActiveEx((progress < 1f));
        m_Lock.SetActiveEx(locked);

        if (ectype.ectypeType == EctypeType.Raid && CsharpSingleton<GuildData>.Instance.Boss.ectype_id == (uint) ectypeId)
        {
            var now = DateTimeHelper.Now.TimeOfDay;
            // Before the lunch start the label shows that start, between lunch end and dinner
            // start the dinner start, after dinner end the next lunch start; inside a window, or
            // exactly on a boundary, it is hidden.
            if (now < GlobalValue.LuanchGuildBossStart)
            {
                m_LabelTime.SetActiveEx(true);
                NGUIExtensions.SetTextEx(m_LabelTime, StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") +
                    "\n{0:D2}:{1:D2}", new object[] { GlobalValue.LuanchGuildBossStart.Hours, GlobalValue.LuanchGuildBossStart.Minutes }));
            }
            else if (now > GlobalValue.LuanchGuildBossEnd && now < GlobalValue.DinnerGuildBossStart)
            {
                m_LabelTime.SetActiveEx(true);
                NGUIExtensions.SetTextEx(m_LabelTime, StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") +
                    "\n{0:D2}:{1:D2}", new object[] { GlobalValue.DinnerGuildBossStart.Hours, GlobalValue.DinnerGuildBossStart.Minutes }));
            }
            else if (now > GlobalValue.DinnerGuildBossEnd)
            {
                m_LabelTime.SetActiveEx(true);
                NGUIExtensions.SetTextEx(m_LabelTime, StringHelper.FormatEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_GuildNestBossIcon2") +
                    "\n{0:D2}:{1:D2}", new object[] { GlobalValue.LuanchGuildBossStart.Hours, GlobalValue.LuanchGuildBossStart.Minutes }));
            }
            else
            {
                m_LabelTime.SetActiveEx(false);
            }
        }
        else
        {
            m_LabelTime.SetActiveEx(false);
        }
    }

    private void SetBossLevel(string mosterPath, Transform bossRoot, Camera bossCamera, Camera uiCamera)
    {
        m_LevelIcon.SetActiveEx(false);
        m_ModelRoot.SetActiveEx(true);
        GetBossModles(mosterPath, bossRoot, bossCamera, uiCamera);
    }

    private void SetGenaralLevel(Ectype ectype)
    {
        NGUIExtensions.SetSpriteEx(m_LevelIcon, ectype.IconResourse, true);
        m_LevelIcon.SetActiveEx(true);
        m_ModelRoot.SetActiveEx(false);
    }

    public void OnBtnLevelMap()
    {
        if (DelegateMapLevel != null)
        {
            DelegateMapLevel(this);
        }
    }

    private string GetEctypeBoss(Ectype ectype)
    {
        Monster monster = ectype.GetBoss();
        if (monster == null)
        {
            return string.Empty;
        }
        return monster.model;
    }

    private void GetBossModles(string monsterPath, Transform bossRoot, Camera bossCamera, Camera ectypeCamera)
    {
        if (StringHelper.IsNullOrBlank(monsterPath))
        {
            return;
        }
        
        DestroyBoss();
        var role = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(monsterPath);
        if (null == role)
        {
            return;
        }
      
        if (null != bossRoot)
        {
            role.transform.parent = bossRoot;
        }

        // The model is shrunk to one fifth and turned 150 degrees about Y, then moved so it
        // overlays _bossPos as seen by ectypeCamera, in bossCamera's view.
        role.transform.localScale = Vector3.one / 5f;
        role.transform.localRotation = Quaternion.Euler(new Vector3(0f, 150f, 0f));
        NGUIMath.OverlayPosition(role.transform, _bossPos, ectypeCamera, bossCamera);


        _Boss = role;
    }

    private void DestroyBoss()
    {
        if (null != _Boss)
        {
            // Detached first because Object.Destroy takes effect at the end of the frame, and
            // until then the model would still be a child of the shared boss root.
            _Boss.transform.parent = null;
            Object.Destroy(_Boss);
        }
    }

    public delegate void MapLevelHandle(UI_GuildNestIcon icon);
}
