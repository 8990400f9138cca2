using System.Collections.Generic;

public class ItemData
{
    public int ItemId;
    public string Name;
    public ItemType Kind;
    public string Description;
    public int Quality;
    public string Icon;
    public bool Tradeble;
    public int Price;
    public int FirstPrice;
    public int ComposeNum;
    public int ComposeTarget;
    public int ComposeGold;
    public int SpecialValue;
    public string ObtainDes;
    public int PieceKind;
    public int FarmProductAct;
    public int FarmProductLevel;
    public List<int> ListLMDropPath = new List<int>();
    public List<int> ListBLDropPath = new List<int>();
    public List<ItemDrop> m_lstcComposeNeed = new List<ItemDrop>();

    public bool IsLMCanObtain
    {
        get { return ListLMDropPath.Count > 0; }
    }

    public bool IsBLCanObtain
    {
        get { return ListBLDropPath.Count > 0; }
    }
}
