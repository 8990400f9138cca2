/*
 * Wrestle version of the result panel. InitWrestle runs the base sequence without stars, then
 * plays the win or loss sound and fills either the two player names or the failure text. On the
 * first wrestle against the current friend, it also shows the fixed item list from the BattleAward
 * global. The return button reports the stored outcome to the exit callback.
 */
using System.Collections.Generic;
using clientmsg;
using UnityEngine;

public class UI_BattleSettlementWrestle : UI_BattleSettlement
{

    [SerializeField]
    private UILabel _LabelSelfName;

    [SerializeField]
    private UILabel _LabelDenderName;

    [SerializeField]
    private UILabel _LabelLostWords;

    [SerializeField]
    private GameObject _LostButtonGo;

    [SerializeField]
    private GameObject _WinButtonGo;

    public BoolHandler DelegateExtitWrestle;

    public void InitWrestle(EctypeType type,bool IsWin = true)
    {
        // The base call runs first, so the timed reveal is already scheduled when the labels and
        // sounds are set.
        base.InitSettment(type, IsWin);

        if (IsWin)
        {
            NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("zhandoushengli"));
            _LabelSelfName.SetTextEx(PlayerData.Instance.Name);
            _LabelDenderName.SetTextEx(GlobalSet.Instance.FriendName);
        }
        else
        {
            NGUITools.PlaySound(PSLoadPrefab.Instance.GetAudioClip("zhandoushibai"));
            _LabelLostWords.SetTextEx(DataLoad.Instance.GetText("BattleFailure"));
        }

        if (FriendData.Instance.IsWrestleFirst(GlobalSet.Instance.FriendId))
        {
            InitAwardItem();
        }
        
        AodienceShowWin(IsWin);
    }

    /// <summary>
    /// Copies each WrestleDropList entry into a DropItemInfo. InitDrop starts spawning at once
    /// rather than waiting for Show4, and the guild-kill flag is false here, so no credit item is
    /// added.
    /// </summary>
    private void InitAwardItem()
    {
        enumGlobal _Global = DataLoad.Instance.GetEnumGlobal("BattleAward");

        if (_Global == null)
        {
            return;
        }

        List<DropItemInfo> Ilist = new List<DropItemInfo>();
        for(int i = 0 ;i < _Global.WrestleDropList.Count;i++ )
        {
            var dii = new DropItemInfo();
            dii.id =(uint) _Global.WrestleDropList[i].ItemID;
            dii.num = (uint)_Global.WrestleDropList[i].ItemNum;
            Ilist.Add(dii);
        }
        InitDrop(Ilist);
    }

    public void OnBtnReturn()
    {
        // Passes the outcome stored by InitSettment. Nothing happens if no handler is attached.
        if (null != DelegateExtitWrestle) DelegateExtitWrestle(_iswin);
    }

    public void OnBtnTweenFinish()
    {
        _WinButtonGo.SetActiveEx(true);
    }
}
