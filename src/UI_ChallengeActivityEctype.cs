using UnityEngine;

/// <summary>
/// 挑战副本【活动】: the hub behind the activity dungeon building. It leads to the challenge and to
/// the activity dungeons, whose close buttons bring it back; its own close returns to the city.
/// </summary>
public class UI_ChallengeActivityEctype : UIForm
{
    public void OnBtnChallenge()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_Challenge);
    }

    public void OnBtnActivityEctype()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
        SceneCommon.Instance.OpenUI(UIFlag.UI_ActivityEctype);
    }

    public void OnBtnClose()
    {
        CsharpSingleton<UIManager>.Instance.CloseUI(UIID);
    }
}
