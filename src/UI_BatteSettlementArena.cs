/*
 * Fills in the arena result panel from a PVP fight-end message and routes its buttons. InitArena
 * plays the win or loss sound. On a win it also writes both names, the best-ever rank, any diamond
 * reward and the rank change. It then passes the outcome to the base class through AodienceShowWin
 * and InitSettment. OnBtnTweenFinish later shows the win or loss buttons, and OnBtnReturn passes
 * the stored outcome to DelegateExtitArena.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_BatteSettlementArena : UI_BattleSettlement
{
    [SerializeField] private GameObject _RanRiseGo;
    [SerializeField] private UILabel _LabelRankTieGo;
    [SerializeField] private GameObject m_TweenEffects;
    [SerializeField] private UILabel _LabelSelfName;
    [SerializeField] private UILabel _LabelDenderName;
    [SerializeField] private UILabel _LabelDifrank;
    [SerializeField] private UILabel _LabelNewRank;
    [SerializeField] private UILabel _LabelHisrtoryMasterRank;
    [SerializeField] private UILabel _LabelLostWords;
    [SerializeField] private UILabel _labelDiamond;
    [SerializeField] private GameObject m_SpriteBg;
    [SerializeField] private UILabel m_LabelTittle;//标题
    [SerializeField] private GameObject _LostButtonGo;
    [SerializeField] private GameObject _WinButtonGo;
    /// <summary>
    /// Called by OnBtnReturn with the stored outcome; while it is null, the return button does
    /// nothing.
    /// </summary>
    public UI_BattleSettlement.BoolHandler DelegateExtitArena;
    public void InitArena(EctypeType type, List<int> listCurBatters, clientmsg.msgPVPFightEndRes msg)
    {
        m_TweenEffects.SetActiveEx(false);
        gameObject.SetActive(true);
        bool IsWin = msg.atk_win;
        //胜利
        if (IsWin == true)
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushengli"));
            _LabelSelfName.SetTextEx(PlayerData.Instance.Name);
            _LabelDenderName.SetTextEx(msg.def_name);
            m_SpriteBg.SetActiveEx(true);
            // Lower rank numbers are better, so a max_rank below the stored best is a new record.
            // Example: a stored 120 and a max_rank of 85 store 85 and set the record title;
            // otherwise the title is left as it was.
            if (CsharpSingleton<ArenaData>.Instance.m_HistoryMasterRank > (int)msg.max_rank)
            {
                CsharpSingleton<ArenaData>.Instance.m_HistoryMasterRank = (int)msg.max_rank;
                m_LabelTittle.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementArena1"));
            }
            _LabelHisrtoryMasterRank.SetTextEx(((int)msg.max_rank).ToString());
            // The diamond label and the background take turns. A reward above zero shows the label
            // and hides the background; a zero reward does the reverse, overriding the background
            // set above.
            _labelDiamond.SetActiveEx((int)msg.max_rank_reward > 0);
            if ((int)msg.max_rank_reward > 0)
            {
                m_SpriteBg.SetActiveEx(false);
            }
            else
            {
                m_SpriteBg.SetActiveEx(true);
            }
            _labelDiamond.SetTextEx(((int)msg.max_rank_reward).ToString());
            // A new_rank equal to or above old_rank is no gain and shows the tie text. Otherwise
            // the gain is old minus new: going from 50 to 30 shows 20 and a new rank of 30.
            if (msg.old_rank <= msg.new_rank)
            {
                _RanRiseGo.SetActiveEx(false);
                _LabelRankTieGo.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_BatteSettlementArena2"));
                _LabelRankTieGo.SetActiveEx(true);
            }
            else
            {
                _LabelRankTieGo.SetActiveEx(false);
                _RanRiseGo.SetActiveEx(true);
                _LabelDifrank.SetTextEx(((int)(msg.old_rank - msg.new_rank)).ToString());
                _LabelNewRank.SetTextEx(msg.new_rank.ToString());
            }

        }
        else
        {
            NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("zhandoushibai"));
            _LabelLostWords.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetText("BattleFailure"));
        }
        AodienceShowWin(IsWin);
        InitSettment(type, IsWin, 0, false);
    }
    public void OnBtnReturn()
    {
        if (DelegateExtitArena != null)
        {
            DelegateExtitArena(_iswin);
        }
    }
    public void OnBtnTweenFinish()
    {
        if (_iswin == true)
        {
            _WinButtonGo.SetActiveEx(true);
        }
        else
        {
            _LostButtonGo.SetActiveEx(true);
        }
    }
}
