/*
 * Shows an item's name on its label, taken from DataLoad's item data, when an entry exists for
 * ItemId.
 */
using UnityEngine;

public class UI_BatterItemIcon : ItemIcon {

    [SerializeField]UILabel m_LabelName = null;
    public void SetItemName()
    {
        var Data = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (Data == null)
            return;
        m_LabelName.SetActiveEx(true);
        m_LabelName.SetTextEx(Data.Name);
    }

}
