/*
 * Hosts the level-detail form. OnShowForm unboxes an EctypeParam and initialises the
 * UI_LevelLookUp child, while Start and OnDestroy add and remove handlers for UI open and close
 * events and the secret-shop message. While UI_FastSetArry is open, this form hides itself; when
 * it closes, the form reappears and refreshes the fight value and the challenge team bonus.
 * UI_Bread, UI_GoldTouch and UI_Pay toggle the lookup's diamond title.
 */
using clientmsg;
using UnityEngine;

/// <summary>
/// Passed as exData to OnShowForm; _Comefrom records where the form was opened from and defaults to
/// None.
/// </summary>
public struct EctypeParam
{
    public enum enumComeFrom
    {
        None,
        RandomBoss,
        ItemIndex,
        WorldMap,
        Tower,
        Challenge,
    }

    public int EctypeID;
    public int Star;
    public enumComeFrom _Comefrom;


    public EctypeParam(int ectypeId, int star = 0, enumComeFrom from = enumComeFrom.None)
    {
        EctypeID = ectypeId;
        Star = star;
        _Comefrom = from;
    }
}

public class UI_Ectype : UIForm
{
    [SerializeField]
    UI_LevelLookUp m_Lookup;

    [SerializeField]
    UI_SwipeRewards m_SwipeRewards;

    EctypeParam param;
    // Use this for initialization
    void Start()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("WorldMap");
        CsharpSingleton<UIManager>.Instance.OnOpenUI += OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI += OnCloseUI;
        MessageDispatcher.msgSecretShopNotyfy += OnMsgSecretShopNotyfy;
    }

    /// <summary>
    /// Removes each handler added in Start, so the singletons stop calling into this destroyed
    /// form.
    /// </summary>
    void OnDestroy()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("WorldMap");
        CsharpSingleton<UIManager>.Instance.OnOpenUI -= OnOpenUI;
        CsharpSingleton<UIManager>.Instance.OnCloseUI -= OnCloseUI;
        MessageDispatcher.msgSecretShopNotyfy -= OnMsgSecretShopNotyfy;
    }

    void OnOpenUI(UIForm ui)
    {
        if (ui.UIID == UIFlag.UI_FastSetArry)
        {
            this.SetActiveEx(false);
        }
        else if (ui.UIID == UIFlag.UI_Bread || ui.UIID == UIFlag.UI_GoldTouch || ui.UIID == UIFlag.UI_Pay)
        {
            m_Lookup.SetDiamondTitle(true);
        }
    }

    void OnCloseUI(UIFlag ui)
    {
        if (ui == UIFlag.UI_FastSetArry)
        {
            this.SetActiveEx(true);
            m_Lookup.InitFightValue();
            m_Lookup.InitChallengeTeamAdd();
        }
        else if (ui == UIFlag.UI_Bread || ui == UIFlag.UI_GoldTouch || ui == UIFlag.UI_Pay)
        {
            m_Lookup.SetDiamondTitle(false);
        }
    }

	public override void OnShowForm( object exData )
	{
        if (exData == null)
        {
            return;
        }

        // The cast unboxes the value, so exData must be an EctypeParam; any other type throws
        // InvalidCastException.
        param = (EctypeParam) exData;
		m_Lookup.Init(param.EctypeID, param.Star);
        m_Lookup.SetActiveEx(false);
        m_Lookup.SetActiveEx(true);
	}

    public void OnBtnClose()
    {
        // Only forms opened from an item index report the level id back on close.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WorldMap", "LevelReturn");
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);

        // 关闭ectype界面时通知界面
        if (param._Comefrom == EctypeParam.enumComeFrom.ItemIndex && null != m_Lookup)
            UICommom.Instance.EctypeLookUpReturn(m_Lookup.EctypeID);
    }

    public void OnBtnReturnToMaincity()
    {
        SceneCommon.Instance.LoadMainCity();
    }

    void OnMsgSecretShopNotyfy(clientmsg.msgSecretShopNotyfy msg)
    {
        m_SwipeRewards.ShowShopBtn();
    }
}
