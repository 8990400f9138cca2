/*
 * Entry window leading to the clash (COC) and siege screens: a required-level label sits over each
 * entry the player has not reached, and the matching button shows the same text as a tip instead
 * of opening. Guide steps for both run under the "WarSword" module.
 */
using UnityEngine;

public class UI_SiegeCOC : UIForm {

    [SerializeField]
    private UILabel _LableUnlockCOC;
    [SerializeField]
    private UILabel _LableUnlockSiege;

	void Start () 
    {
      
	}

    void OnEnable()
    {
        CsharpSingleton<GuideAgent>.Instance.EnterModule("WarSword");
       // Recomputed on each enable so that the labels follow level-ups made while the window was
       // hidden.
       InitUnLock();
    }


    void OnDisable()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("WarSword");
    }

    void OnDestroy()
    {
      
    }

    private void InitUnLock()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock"))
        {
            // The lock text is the required level wrapped in NGUI colour tags, followed by a
            // client tip. The label hides once the player reaches that level.
            _LableUnlockCOC.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock").ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SiegeCOC2"));
            _LableUnlockCOC.SetActiveEx(true);
        }
        else
        {
            _LableUnlockCOC.SetActiveEx(false);
        }

        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock"))
        {
            _LableUnlockSiege.SetTextEx("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock").ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SiegeCOC1"));
            _LableUnlockSiege.SetActiveEx(true);
        }
        else
        {
            _LableUnlockSiege.SetActiveEx(false);
        }
    }

    public void OnBtnCOC()
    {
        // Uses the same level check as the label, so a locked entry shows a tip instead of
        // opening.
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock"))
        {
            SceneCommon.Instance.ShowTips("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("ClashUnlock").ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SiegeCOC2"), true, TipsType.None);
            return;
        }

        // The guide step ends only when the screen actually opens.
        CsharpSingleton<GuideAgent>.Instance.EndGuide("WarSword", "Clash");
        SceneCommon.Instance.OpenUI(UIFlag.UI_COC);
    }

    public void OnBtnSiege()
    {
        if (PlayerData.Instance.Level < CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock"))
        {
            SceneCommon.Instance.ShowTips("[ffd800]Lv[-][ff0000]" + CsharpSingleton<DataLoad>.Instance.enumValue("SiegeUnlock").ToString() + CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_SiegeCOC1"), true, TipsType.None);
            return;
        }

        CsharpSingleton<GuideAgent>.Instance.EndGuide("WarSword", "Siege");
        SceneCommon.Instance.OpenUI(UIFlag.UI_Siege);
    }
    
    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }

    private void OnOpenUI(UIForm ui)
    {
        // Hides this window while the clash or siege screen is open. OnCloseUI shows it again when
        // either one closes.
        if (ui.UIID == UIFlag.UI_COC|| ui.UIID== UIFlag.UI_Siege)
        {
            this.SetActiveEx(false);
        }
    }

    private void OnCloseUI(UIFlag flag)
    {
        if (flag == UIFlag.UI_COC ||flag==UIFlag.UI_Siege)
        {
            this.SetActiveEx(true);
        }
    }
}
