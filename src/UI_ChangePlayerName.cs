/*
 * Checks a typed name and uses the first rename card in the bag to request the change.
 */
using UnityEngine;

/// <summary>
/// Renames the player with a rename card from the bag.
/// </summary>
public class UI_ChangePlayerName : MonoBehaviour
{
    [SerializeField]
    private UIInput _InputName;

    public void Init()
    {
        _InputName.value = string.Empty;
    }

    public void OnBtnOk()
    {
        // Trimmed first, so spaces around the name are never sent or checked.
        string name = _InputName.value.Trim();
        if (name.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChangePlayerName1"));
            return;
        }
        // Any non-blank result from MatchWordBlock refuses the name.
        if (!CsharpSingleton<DataLoad>.Instance.MatchWordBlock(name).IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChangePlayerName2"));
            return;
        }
        // Only the first card is used, since the loop sends and returns on its first key; the tip
        // after the loop shows only when there is no card.
        foreach (int itemIndex in PlayerData.Instance.GetItemListFromType(ItemType.ChangeName).Keys)
        {
            NetMsg.Instance.SendmsgChangeName(itemIndex, name);
            this.SetActiveEx(false);
            return;
        }
        SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ChangePlayerName3"));
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
