/*
 * One boss marker on the nest map. Init looks up the stage's boss model and instantiates it under
 * bossRoot, placed at m_BossPos by OverlayPosition. It then positions and initializes a progress
 * icon under the icon camera, creating that icon on first use. A repeated Init destroys the
 * previous model before making a new one but reuses the icon, and clicking the marker passes this
 * component to DelegateMapLevel.
 */
using UnityEngine;

public class UI_GuildNestBoss : MonoBehaviour 
{
    public delegate void MapLevelHandle(UI_GuildNestBoss icon);

    [SerializeField]
    private Transform m_BossPos;
    [SerializeField]
    private UI_GuildNestBossIcon m_BossIcon;

    private int _EctypeID;

    /// <summary>
    /// Set by the owner; OnBtnLevelMap calls it with this marker, and nothing happens when it is
    /// null.
    /// </summary>
    public MapLevelHandle DelegateMapLevel;

    private GameObject BossModel;
    private UI_GuildNestBossIcon BossIcon;

    #region Properties
    public int EctypeID
    {
        get { return _EctypeID; }
        set { _EctypeID = value; }
    }

    #endregion

    #region 成员方法

    public void Init(int ectypeId, Vector3 iconPos, Transform bossRoot, Camera bossCamera,Camera ectypeCamera, Camera iconCamera, float progress, bool locked = false)
    {
        _EctypeID = ectypeId;
        Ectype ectype = CsharpSingleton<DataLoad>.Instance.GetEctype(_EctypeID);
        if (ectype == null)
        {
            return;
        }
        // With no stage or no boss model name, Init returns before touching the model or icon, so
        // anything from an earlier Init stays as it was.
        string bossent = GetEctypeBoss(ectype);
        if (StringHelper.IsNullOrBlank(bossent))
        {
            return;
        }
        SetBossModel(bossent, bossRoot, bossCamera, ectypeCamera);
        SetBossIcon(ectypeId, iconPos, iconCamera.transform, progress, locked);
    }

    void SetBossModel(string monsterModel, Transform bossRoot, Camera bossCamera, Camera uiCamera)
    {
        if (StringHelper.IsNullOrBlank(monsterModel))
        {
            return;
        }
        
        DestroyBoss();
        GameObject go = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(monsterModel);
        if (null == go)
        {
            return;
        }
        if (null != bossRoot)
        {
            go.transform.parent = bossRoot;
        }
        go.transform.localScale = Vector3.one;
        // The model is reset to unit scale and a fixed 150-degree turn about the Y axis, whatever
        // the root's setup.
        go.transform.localRotation = Quaternion.Euler(new Vector3(0, 150, 0));

        // uiCamera here is the ectypeCamera passed to Init.
        go.transform.OverlayPosition(m_BossPos.position, uiCamera, bossCamera);
        BossModel = go;
    }

    void SetBossIcon(int ectypeId, Vector3 iconPos, Transform uiCamera, float progress, bool locked)
    {
        if (null == BossIcon)
        {
            // The icon is created once and parented to the icon camera's transform; later calls
            // only move it and re-run its Init.
            BossIcon = Instantiate(m_BossIcon) as UI_GuildNestBossIcon;
            BossIcon.transform.parent = uiCamera;
            BossIcon.transform.localScale = Vector3.one;
        }
        BossIcon.transform.localPosition = iconPos;
        BossIcon.Init(ectypeId, progress, locked);
    }

    #endregion

    #region Callback

    public void OnBtnLevelMap()
    {
        if (DelegateMapLevel != null)
        {
            DelegateMapLevel(this);
        }
    }

    #endregion

    #region 成员方法
    string GetEctypeBoss(Ectype ectype)
    {
        Monster monster = ectype.GetBoss();
        if (monster == null)
        {
            return string.Empty;
        }
        return monster.model;
    }

    void DestroyBoss()
    {
        if (null != BossModel)
        {
            // Detaching first matters because Unity's Destroy takes effect only at the end of the
            // frame, so the old model would otherwise remain under bossRoot for the rest of that
            // frame.
            BossModel.transform.parent = null;
            Destroy(BossModel);
        }
    }

    #endregion
}
