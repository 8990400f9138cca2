/// <summary>
/// Contract for an item description view: it is set up from an item id and count, from text or from
/// an equip id, and it handles a set-flag button.
/// </summary>
public interface IItemDescribe
{
    void InitItem(int ItemId, int num);
    void InitDes(string text);
    void InitSetFlag(int EquipId);
    void OnBtnSetFlag();
}
