/*
 * Serves as an abstract base for item description panels: derived panels call SetName, PadDes,
 * SetProIcon and the obtain-path helpers to fill the shared widgets. Names and descriptions come
 * from DataLoad item data. Recommended-profession icons come from equip data mapped through
 * m_DicLogoName. The static GetNonBagItemDes and GetBagItemDes build description strings with
 * newline separators and NGUI closing tags, the first for items looked up by id and the second for
 * CItem instances.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ItemDes : MonoBehaviour
{
    [SerializeField] private UILabel m_LabelName;
	[SerializeField] private MonoBehaviour	_DesTextList;
    [SerializeField] private ItemObtainPath m_ItemObtainPath;
    [SerializeField] private List<UISprite> m_SpriteProIcon;
    private Dictionary<int, string> m_DicLogoName;

	/// <summary>
	/// Maps recommendation codes 1 to 4 to the sprite names that SetProIcon puts on its icons. Code
	/// 0 has no entry and is skipped there.
	/// </summary>
	protected ItemDes()
	{
	    m_SpriteProIcon = new List<UISprite>();
        Dictionary<int, string> dic = new Dictionary<int, string>();
        dic.Add(4, "nai");
        dic.Add(3, "mo");
        dic.Add(2, "gong");
        dic.Add(1, "dun");
        m_DicLogoName = dic;
	}

	protected void PadDes( string text )
    {
		if (null == _DesTextList) {
			return;
		}

		// The description target is handled either as a UITextList or as a UILabel. In both cases,
		// literal backslash-n sequences in the data become real line breaks.
		UITextList	textlist	= this._DesTextList as UITextList;
		if(textlist != null)
		{
		    // Clearing first keeps lines from a previous item out. Each line is then added as its
		    // own entry, and the scroll is reset to the top.
		    textlist.Clear();
		    string[] desTextline = text.Replace("\\n", "\n").Split('\n');
		    for (var i = 0; i < desTextline.Length; i++)
		    {
		        textlist.Add(desTextline[i]);
		    }
		    textlist.scrollValue = 0f;
		}
		else 
		{
			UILabel	label	= this._DesTextList as UILabel;
			label.SetTextEx(text.Replace("\\n", "\n"));
		}

        
    }

    protected void SetName(int itemId)
    {
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(itemId);
        if (null == data)
            return;
        m_LabelName.SetColorEx(data.QualityColor);
        m_LabelName.SetTextEx(data.Name);
    }

    protected void SetObtainActive(bool value)
    {
        m_ItemObtainPath.SetActiveEx(value);
    }
    public virtual void InitObtain(int ItemId)
    {
        if (null == m_ItemObtainPath)
            return;
        m_ItemObtainPath.Init(ItemId);
        SetObtainActive(true);
    }
    protected void SetObtainReturnBtnActive(bool value)
    {
        m_ItemObtainPath.SetActiveReturn(value);
    }
    protected void SetObtainDelegate(ItemObtainPath.voidHandler delegateExite, bool IsAdd)
    {
        if (null == m_ItemObtainPath)
            return;
        if (IsAdd)
        {
            m_ItemObtainPath.OnDelegateExite += delegateExite;
        }
        else
        {
            m_ItemObtainPath.OnDelegateExite -= delegateExite;
        }
    }
    protected void SetProIcon(int ItemId)
    {
        // All icons are hidden first, so icons from a previously shown item do not remain when the
        // new item recommends fewer.
        for (int i = 0; i < m_SpriteProIcon.Count;i++ )
            m_SpriteProIcon[i].gameObject.SetActiveEx(false);
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(ItemId);
        if (null == equipData)
            return;

        if (equipData.ListProRecommend.Count>0)
        {
            // Icon slots follow list positions, e.g. codes [2, 0, 4] show slot 0 and slot 2 and
            // leave slot 1 hidden. Entries past the icon count are dropped, and each nonzero code
            // must be a key of m_DicLogoName.
            for (int i = 0; i < equipData.ListProRecommend.Count;i++ )
            {
                if (equipData.ListProRecommend[i] == 0)
                    continue;
                if(i<m_SpriteProIcon.Count)
                {
                    m_SpriteProIcon[i].SetSpriteEx(m_DicLogoName[equipData.ListProRecommend[i]],false);
                    m_SpriteProIcon[i].SetActiveEx(true);
                }
            }
        }
       
    }
    protected bool ProIconActivity(int ItemId)
    {
        EquipData equipData = CsharpSingleton<DataLoad>.Instance.GetEquipData(ItemId);
        if (null == equipData)
            return false;
        // A 0 anywhere in the list makes this false even when IsHaveProrecommend is set.
        if (equipData.ListProRecommend.Count > 0 && equipData.ListProRecommend.Contains(0))
            return false;
        return equipData.IsHaveProrecommend;
    }
    public static string GetNonBagItemDes(int ItemId)
    {
        string result = string.Empty;
        ItemData itemData = CsharpSingleton<DataLoad>.Instance.GetItemData(ItemId);
        if (null == itemData)
            return string.Empty;

        // heroId 0 is passed here, while GetBagItemDes forwards the caller's hero.
        string Enchanting = ItemHelper.GetItemEquipLevelNeed(ItemId,0);

        if (!StringHelper.IsNullOrBlank(Enchanting))
        {
            result += Enchanting + "\n";
        }
        result += itemData.Description.Replace("\\n", "\n");
        string AttrDes = ItemHelper.GetItemEquipAttrDes(itemData.ItemId);
        if (!StringHelper.IsNullOrBlank(AttrDes))
        {
            // The [-] suffix closes an NGUI color tag for the attribute text.
            result += "\n" + AttrDes + "[-]";
        }
	   return result;
    }

    public static string GetBagItemDes(CItem item,int heroId = 0)
    {
        if (null == item)
            return string.Empty;

        string result = string.Empty;
        string Enchanting = ItemHelper.GetItemEquipLevelNeed((int)item.ItemID,heroId);
        // Each part is prefixed with a newline only when present, and the final Trim drops the
        // leading one. For example, a description plus a strength line gives those two lines with
        // no blank line above.
        if (!string.IsNullOrEmpty(Enchanting))
            result += "\n" + Enchanting;



        string Description = item.Description.Replace("\\n", "\n").Trim();
        if (!string.IsNullOrEmpty(Description))
            result += "\n" + Description;


        string StrengthDescription = ItemHelper.GetItemEquipStrenthDes(item);
        string EnchantDescription = ItemHelper.GetItemEquipEnchantDes(item);
        if (!string.IsNullOrEmpty(StrengthDescription))
            result += "\n" +StrengthDescription + "[-]";

        if (!string.IsNullOrEmpty(EnchantDescription))
            result += "\n" + EnchantDescription + "[-]";

        return result.Trim();
    }
}
