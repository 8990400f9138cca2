/*
 * Shows the first-clear reward of a tower floor. Init maps the floor to an ectype, reads its
 * FirstReward drop list and fills one icon slot per drop. SortPos then centres the shown slots and
 * widens the background to fit them.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_TowerFirstThough : MonoBehaviour
{

    [SerializeField]
    private UISprite _FirstThroughBack;
    [SerializeField]
    private List<ItemIcon> _ListItemIcons = new List<ItemIcon>();
    public int FirstThroughBackBaseWith = 100;
    public void Init(int floor)
    {
        var ectypeid = CsharpSingleton<TowerData>.Instance.GetTowerEctypeIdFromFloor(floor);
        // A missing floor mapping, ectype, reward or drop list returns before any slot is touched,
        // so icons from an earlier Init stay as they were.
        if (ectypeid == null)
        {
            return;
        }
        Ectype ect = CsharpSingleton<DataLoad>.Instance.GetEctype(ectypeid.Value);
        if (ect == null) { return; }
        EctypeAward rewardData = ect.FirstReward;
        if (rewardData == null) { return; }
        if (ListHelper.IsNullOrEmpty(rewardData.WillDropList)) { return; }

        for (int i = 0; i < _ListItemIcons.Count; i++)
        {
            _ListItemIcons[i].SetActiveEx(false);
        }

        List<Transform> listtrans = new List<Transform>();
        for (int index = 0; index < _ListItemIcons.Count; index++)
        {
            // Drops beyond the slot count are not shown. Only the filled slots are passed to
            // SortPos.
            if (rewardData.WillDropList.Count > index)
            {
                int itmeId = rewardData.WillDropList[index].ItemID;
                _ListItemIcons[index].Init(itmeId, 0, 0);
                _ListItemIcons[index].SetName(itmeId);
                _ListItemIcons[index].SetIconNameColor(Color.white);
                listtrans.Add(_ListItemIcons[index].transform);
                _ListItemIcons[index].SetActiveEx(true);
            }
        }
        SortPos(listtrans);
    }

    private void SortPos(List<Transform> _listrans)
    {
        if (_listrans == null) { return; }
        // Places slots 130 apart, alternating right and left of centre. With 3 slots: 0, -130,
        // 130. With 4 slots (half 0.5): 65, -65, 195, -195.
        float _setwith = 130;
        int count = _listrans.Count;
        float half = count % 2 != 0 ? 0 : 0.5f;
        for (int index = 0; index < count; index++)
        {
            int dirctin = index % 2 != 0 ? -1 : 1;
            int ismod = count % 2 != 0 ? index % 2 : 0;
            _listrans[index].localPosition = new Vector3(dirctin * (index / 2 + half + ismod) * _setwith, 0, 0);
        }
        // The background grows by 130 per shown slot; for example, 100 + 3 * 130 = 490 with the
        // default base.
        _FirstThroughBack.width = FirstThroughBackBaseWith + count * (int)_setwith;
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
