/*
 * Shows the result of an encounter fight. Init sets the win or loss text and sound, keeps drops
 * only on a win, and passes the outcome to the base settlement as EctypeType.Encounter.
 * OnBtnReturn sends the stored outcome to DelegateExtitEncounter, and OnBtnTweenFinish shows the
 * lost button only after a loss.
 */
using UnityEngine;

public class UI_BatteSettlementEncounter : UI_BattleSettlement 
{
    [SerializeField] private UILabel _LabelLostWords;
    [SerializeField] private UILabel _LabelWinWords;
    [SerializeField] private GameObject _LostButtonGo;

    public UI_BattleSettlement.BoolHandler DelegateExtitEncounter;

    public void Init(clientmsg.msgAckEngagementFightEnd msg)
    {
        bool IsWin = msg.win;
        if (IsWin == true)
        {
            _LabelWinWords.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterWinWord"));
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
            // Drops are stored only for a win, so a loss leaves _dropList as it was.
            _dropList = msg.drop;
        }
        else
        {
            _LabelLostWords.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("EncounterFailWord"));//挑战失败
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushibai"));
        }
        AodienceShowWin(IsWin);
        InitSettment(EctypeType.Encounter, IsWin, 0, false);
    }
    public void OnBtnReturn()
    {
        if (DelegateExtitEncounter != null)
        {
            DelegateExtitEncounter(_iswin);
        }
    }

    public void OnBtnTweenFinish()
    {
        if (_iswin == false)
        {
            _LostButtonGo.SetActiveEx(true);
        }
    }
}
