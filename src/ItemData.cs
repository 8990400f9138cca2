/*
 * Record of one item table row, plus properties computed from its fields: the quality colour and
 * its NGUI colour tag, the forge entry flagged as main, and whether either drop-path list has any
 * entry. QualityColors is one static array shared by every instance and is indexed by Quality
 * minus one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemData
{
    public static readonly Color White = Color.white;
    // White, green, blue, purple and orange, by Quality 1 to 5.
    static readonly Color[] QualityColors = { White, new Color(0f, 1f, 0f), new Color(0f, 0.6f, 1f), new Color(0.8f, 0f, 1f), new Color(1f, 0.475f, 0f) };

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
    public List<ForgeData> ForgeList = new List<ForgeData>();

    public ForgeData MainForgeMaterial
    {
        // Find returns the first entry with MainItem set, or null when no entry has it, so callers
        // must handle null.
        get { return ForgeList.Find(f => f.MainItem); }
    }

    public Color QualityColor
    {
        // Quality 0, negative, or 6 and up falls back to white; Quality 3 reads index 2, the blue
        // (0, 0.6, 1).
        get { return Quality >= 1 && Quality <= QualityColors.Length ? QualityColors[Quality - 1] : White; }
    }

    public string ColorString
    {
        // Each channel is scaled to 0..255, truncated and written as two lowercase hex digits;
        // blue gives 0.6*255 = 153 = 0x99, so "[0099ff]".
        get { Color c = QualityColor; return string.Format("[{0:x2}{1:x2}{2:x2}]", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255)); }
    }

    public bool IsLMCanObtain
    {
        get { return ListLMDropPath.Count > 0; }
    }

    public bool IsBLCanObtain
    {
        get { return ListBLDropPath.Count > 0; }
    }
}
