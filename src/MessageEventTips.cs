/*
 * Switches a tip popup between three variants. Each Init method turns on its own panel object,
 * turns off the other two and fills the shared label with text from the client tips table.
 * OnShowFinished hides this component's object when the display is done.
 */
using UnityEngine;
public class MessageEventTips : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelTips;
    [SerializeField]
    private GameObject _RandomTips;
    [SerializeField]
    private GameObject _ShopTips;
    [SerializeField]
    private GameObject _EncounterTips;

    public void InitRandomBossTip()
    {
        // If no ectype exists for the player's random boss ID, the method returns before touching
        // any panel, so the previous panel and label stay as they were.
        Ectype randomEctype = CsharpSingleton<DataLoad>.Instance.GetEctype((int)PlayerData.Instance.RandomBossID);

        if (null == randomEctype)
        {
            return;
        }

        _EncounterTips.SetActiveEx(false);
        _ShopTips.SetActiveEx(false);
        _RandomTips.SetActiveEx(true);
        if (null == randomEctype.GetBoss())
        {
            Debug.LogError("There is no Boss Info");
        }
        else
        {
            _LabelTips.SetTextEx("[ff0000]" + randomEctype.GetBoss().name + "[-]" + CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageEventTips1"));
        }
    }

    public void InitSecretShop()
    {
        _EncounterTips.SetActiveEx(false);
        _ShopTips.SetActiveEx(true);
        _RandomTips.SetActiveEx(false);
        _LabelTips.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageEventTips2"));
    }

    public void InitEncounter()
    {
        _EncounterTips.SetActiveEx(true);
        _ShopTips.SetActiveEx(false);
        _RandomTips.SetActiveEx(false);
        _LabelTips.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageEventTips3"));
    }

    public void OnShowFinished()
    {
        this.SetActiveEx(false);
    }
}
