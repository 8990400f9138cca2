/*
 * World boss settlement screen. InitSiege stores the fight result, compares the boss damage with
 * the player's stored best, and starts the base settlement flow. The base then calls Show2 and
 * Show3, which display either the normal ending or a damage-up banner, along with the gain, the
 * total damage and the rank.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_BatteSettlemenWorldboss : UI_BattleSettlement {

    [SerializeField]
    private GameObject _WinArea;
    [SerializeField]
    private GameObject _LostArea;
    [SerializeField]
    private UILabel _LableRank;
    [SerializeField]
    private UILabel _LableDamege;

    [SerializeField]
    private UILabel _LabelDamegaUp;

    [SerializeField]
    private GameObject _OverGo;
    [SerializeField]
    private GameObject _UpDamegaGo;

    public BoolHandler DelegateExtitSiege;

    private msgWorldBossFightEndRes _msg;


    private bool _IsUp;
    private int _UpDamegae;

    public void InitSiege(EctypeType type, List<int> listCurBatters,msgWorldBossFightEndRes msg)
    {
        _listCurBatters = listCurBatters;
        _msg = msg;
        SetArea(true);
        // A fight counts as an improvement only if a stored value exists (non-zero) and is below
        // this fight's damage. In that case the difference is kept for display and the stored
        // value is raised. Example: stored 5000 and damage 8000 give a gain of 3000 and store
        // 8000. A first fight, with 0 stored, is never an improvement.
        _IsUp = CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt < (int)msg.boss_damage && CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt != 0;
        if (_IsUp)
        {
            _UpDamegae = (int)msg.boss_damage - (int)CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt;
            CsharpSingleton<SiegeData>.Instance.SiegeSelfHurt = (int)msg.boss_damage; 
        }
        InitSettment(type, true, 0, false);
    }

    protected override void Show2()
    {
        _OverGo.SetActiveEx(!_IsUp);
        _UpDamegaGo.SetActiveEx(_IsUp);
        base.Show2();
    }

    /// <summary>
    /// Reads _msg, so InitSiege must run before the base reaches this step.
    /// </summary>
    protected override void Show3()
    {
        _LabelDamegaUp.SetActiveEx(_IsUp);
        _LabelDamegaUp.SetTextEx(_UpDamegae.ToString());
        _LableDamege.SetTextEx(_msg.boss_damage.ToString());
        _LableRank.SetTextEx(_msg.cur_rank.ToString());
        base.Show3();
    }

    private void SetArea(bool Iswin)
    {
        _WinArea.SetActiveEx(Iswin);
        _LostArea.SetActiveEx(!Iswin);
    }



    /// <summary>
    /// Passes the base class win flag to the exit handler, if one has been assigned.
    /// </summary>
    public void OnBtnReturn()
    {
        if (DelegateExtitSiege != null)
        {
            DelegateExtitSiege(_iswin);
        }
    }
}
