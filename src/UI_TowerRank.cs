/*
 * Fills a tower ranking panel from a msgTowerRankRes. Each non-null slot takes the entry at its
 * index, or is hidden when the list is shorter. Then the player's own rank, local history max
 * floor, name and head icon are set. Closing hides the panel and destroys the avatar model that
 * each slot loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class UI_TowerRank : MonoBehaviour
{
    [SerializeField]
    private GameObject _TowerRank;
    [SerializeField]
    private UILabel _LabelRank;
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelMaxFloors;
    /// <summary>
    /// 玩家头像
    /// </summary>
    [SerializeField]
    private HeroHeadIcon _HeadIcon;

    [SerializeField]
    private List<UI_TowerRankIcon> _listRankIcons = new List<UI_TowerRankIcon>();

    public void Init(clientmsg.msgTowerRankRes msg)
    {
        IList<clientmsg.TowerRank> list = msg.tower_rank;

        for (int index = 0; index < _listRankIcons.Count; index++)
        {
            if (null == _listRankIcons[index])
                continue;
            if (list.Count > index)
            {
                _listRankIcons[index].Init(list[index]);
                _listRankIcons[index].SetActiveEx(true);
            }
            else
            {
                _listRankIcons[index].SetActiveEx(false);
            }
        }

        _LabelRank.SetTextEx(msg.self_rank.ToString());
        _LabelMaxFloors.SetTextEx(CsharpSingleton<TowerData>.Instance.TowerHistoryMaxFloor.ToString());
        _LabelName.SetTextEx(PlayerData.Instance.Name);

        // With no master ectype the method returns before _TowerRank is activated, although the
        // labels above are already filled.
        var ch = PlayerData.Instance.CloneMasterEctype();
        if (ch == null) { return; }
        _HeadIcon.Init(ch.Star, (int)ch.Level, (int)ch.Power, ch.Head, ch.JobLoaction, 0, -1f);
        _TowerRank.SetActiveEx(true);
    }

    public void OnBtnClose()
    {
        _TowerRank.SetActiveEx(false);
        this.SetActiveEx(false);
        // Each slot instantiates an avatar model in its Init, so closing destroys them all.
        for (int index = 0; index < _listRankIcons.Count; index++)
        {
            if (null == _listRankIcons[index])
                continue;
            _listRankIcons[index].DestoryAvtar();
        }
    }
}
