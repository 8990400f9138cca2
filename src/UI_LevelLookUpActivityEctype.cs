/*
 * Shows sweep details for an activity dungeon. Init returns early unless the id resolves to an
 * activity-type entry. It then shows the sweep row only at three or more stars and fills the count
 * and item labels.
 */
using UnityEngine;

public class UI_LevelLookUpActivityEctype : MonoBehaviour
{
    [SerializeField]
    GameObject _SwipesGo;

    [SerializeField]
    UILabel _LableSwipes;
    [SerializeField]
    UILabel _SaodangquanNum;

    public void Init(int num, int StarsNum, int ectypeId)
    {
        Ectype elli = DataLoad.Instance.GetEctype(ectypeId);
        if (elli == null)
        {
            return;
        }

        if (elli.ectypeType != EctypeType.Activity)
        {
            return;
        }
        _SwipesGo.SetActiveEx(StarsNum >= 3);
        _SaodangquanNum.SetActiveEx(true);
        // A positive num uses one tip text and zero or a negative num uses the other. Both have
        // num formatted into them.
        if (num > 0)
        {
            _LableSwipes.SetTextEx(DataLoad.Instance.GetClientTips("UI_LevelLookUp2").FormatEx(num));
        }
        else
        {
            _LableSwipes.SetTextEx(DataLoad.Instance.GetClientTips("UI_LevelLookUp3").FormatEx(num));
        }

        CItem TupoItem = PlayerData.Instance.GetItemFromID(11);
        if (null != TupoItem)
        {
            _SaodangquanNum.SetTextEx("[00ff00]" + TupoItem.ItemNum.ToString() + "[-]");
        }
        else
        {
            // When item 11 isn't held, a literal 0 is shown under the second color tag.
            _SaodangquanNum.SetTextEx("[ff0000]" + 0 + "[-]");
        }
    }
}
