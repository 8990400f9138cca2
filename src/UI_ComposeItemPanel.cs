/*
 * Fills one compose entry: the target item, its energy progress bars, its materials and its gold
 * cost. The entry shows one of two states, chosen by whether FarmData already lists the item in
 * lstComposeItem. When the compose button is clicked, CanStar checks the requirements in a set
 * order and raises DelegateBtnComposeDown with the item id only if they all pass. CanChangeGray
 * runs the same checks silently and decides whether the button is drawn gray.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

public class UI_ComposeItemPanel : MonoBehaviour 
{
    /// <summary>
    /// Receives the item id of the panel whose compose button passed CanStar.
    /// </summary>
    public delegate void BtnClick(int id);
    [SerializeField] ItemIcon m_ComposeItem;
    [SerializeField] UILabel m_LabelNeedAction;
    [SerializeField] UISprite m_SpriteSliderMain;
    [SerializeField] UISprite m_SpriteProgress;
    [SerializeField] UILabel m_LabelComposeItemName;
    [SerializeField] List<ItemIcon> m_lstComposematerial;
    [SerializeField] List<UILabel> m_LabelNeedNum;
    [SerializeField] UILabel m_LabelNeedGold;
    [SerializeField] UISprite m_SpriteButton;
    [SerializeField] UILabel m_LabelProductSlide;
    public BtnClick DelegateBtnComposeDown;

    /// <summary>
    /// Set by Init and read later by CanStar and CanChangeGray, so Init must run before the button
    /// is used.
    /// </summary>
    private int _ItemID;


    public void Init(int id)
    {
        m_SpriteProgress.fillAmount = 0;
        m_SpriteSliderMain.fillAmount = 0;
        // Hides every material slot first, so slots left over from a previous item stay hidden.
        // m_LabelNeedNum is indexed with the same i, so it needs at least as many entries as
        // m_lstComposematerial.
        for (int i = 0; i < m_lstComposematerial.Count; i++)
        {
            m_lstComposematerial[i].SetActiveEx(false);
            m_LabelNeedNum[i].SetActiveEx(false);
        }
        _ItemID = id;
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(id);
        if (data == null)
            return;
        m_LabelComposeItemName.SetTextEx(data.Name);
        m_ComposeItem.Init(id);

        float maxAction = data.FarmProductAct;
        m_LabelNeedGold.SetTextEx(data.ComposeGold.ToString());
        // This must come after _ItemID is assigned, because CanChangeGray looks the item up by
        // that field.
        if (CanChangeGray() == true)
        {
            UIGrayController.ToGray(m_SpriteButton,false);
        }
        else
        {
            UIGrayController.ToGray(m_SpriteButton, true);
        }


        // When the item is already in progress, both bars use the stored energy. For example, with
        // maxAction 10, item.energy 4 and current energy 3, the main bar fills to 0.4 and the
        // preview bar to 0.7.
        foreach (ComposeItem item in CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem)
        {
            if(item.itemid == id)
            {
                m_SpriteSliderMain.fillAmount = item.energy / maxAction;

                // In the label text, "[rrggbb]" starts a color and "[-]" ends it. The stored
                // energy is shown in green and the target in red.
                m_LabelProductSlide.SetTextEx("[30ff00]" + item.energy + "[-]/[ff0000]" + maxAction + "[-]");

                float fProgress = item.energy + CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy;
                m_SpriteProgress.fillAmount = fProgress / maxAction;
                for (int i = 0; i < data.m_lstcComposeNeed.Count; i++)
                {
                    if( i < m_lstComposematerial.Count)
                    {
                        m_lstComposematerial[i].SetActiveEx(true);
                        m_lstComposematerial[i].Init(data.m_lstcComposeNeed[i].ItemID);

                        m_LabelNeedNum[i].SetActiveEx(true);
                        m_LabelNeedNum[i].SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel1"));
                    }          
                }
                // For an item in progress, the button is always un-grayed here, whatever
                // CanChangeGray decided above.
                UIGrayController.ToGray(m_SpriteButton, false);
                m_LabelNeedAction.SetTextEx((data.FarmProductAct - item.energy).ToString());
                return;
            }
        }


        // For an item not yet started, the preview bar shows only the current energy against the
        // full requirement.
        m_SpriteProgress.fillAmount = CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy / maxAction;
        m_LabelNeedAction.SetTextEx( data.FarmProductAct.ToString());
        m_SpriteSliderMain.fillAmount = 0;

        m_LabelProductSlide.SetTextEx("[30ff00]" + 0 + "[-]/[ff0000]" + maxAction + "[-]");

        for (int i = 0; i < data.m_lstcComposeNeed.Count;i++ )
        {
            if (i < m_lstComposematerial.Count)
            {
                m_lstComposematerial[i].SetActiveEx(true);
                m_lstComposematerial[i].Init(data.m_lstcComposeNeed[i].ItemID);

                CItem tempitem = PlayerData.Instance.GetItemFromID(data.m_lstcComposeNeed[i].ItemID);
                int num = 0;
                if (tempitem != null)
                    num = (int)tempitem.ItemNum;

                m_LabelNeedNum[i].SetActiveEx(true);
                // Each material shows owned/needed. The owned count turns red when it is below the
                // need, and a missing item counts as 0.
                if (num >= data.m_lstcComposeNeed[i].ItemNum)
                    m_LabelNeedNum[i].SetTextEx("[30ff00]" + num + "/[30ff00]" + data.m_lstcComposeNeed[i].ItemNum + "[-]");
                else
                    m_LabelNeedNum[i].SetTextEx("[ff0000]" + num + "/[30ff00]" + data.m_lstcComposeNeed[i].ItemNum + "[-]");
            }
            
        }
        
    }
    public void BtnComposeDownClick()
    {
        if (CanStar() == false)
            return;
        if (DelegateBtnComposeDown != null)
            DelegateBtnComposeDown(_ItemID);
    }
    /// <summary>
    /// Checks run in this order: materials, compose level, gold, energy. Each failing step shows
    /// its own tip or purchase prompt and stops the checks.
    /// </summary>
    bool CanStar()
    {
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(_ItemID);
        if (data == null)
            return false;

        bool bIsin = false;
        foreach (ComposeItem item in CsharpSingleton<FarmData>.Instance.m_ComposeInfo.lstComposeItem)
        {
            if (item.itemid == _ItemID)
            {
                bIsin = true;
                break;
            }
        }
        // Materials are checked only for an item not already in lstComposeItem.
        if(bIsin == false)
        {
            foreach(ItemDrop drop in data.m_lstcComposeNeed)
            {
                CItem tempItem = PlayerData.Instance.GetItemFromID(drop.ItemID);
                if(tempItem == null)
                {
                    // The method returns whatever ShowTips returns for this call.
                    return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), false);
                }
                else if((int)tempItem.ItemNum < drop.ItemNum)
                    return SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel2"), false);
            }
        }

        if(data.FarmProductLevel > (long)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level)
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ComposeItemPanel3"));
            return false;
        }

        if(data.ComposeGold > (int)PlayerData.Instance.Money)
        {
            SceneCommon.Instance.OpenMessageBoxPurchase(PurchaseType.Gold, false);
            return false;
        }

        // When no energy is left, FarmData's energy-buy prompt is opened instead of starting.
        if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy <= 0)
        {
            CsharpSingleton<FarmData>.Instance.IsBuyAction();
            return false;
        }

        if (bIsin)
        {
            return true;
        }

        return true;
    }
    /// <summary>
    /// Runs the same checks as CanStar but shows no prompts. It also always checks materials, even
    /// for an item in progress.
    /// </summary>
    bool CanChangeGray()
    {
        ItemData data = CsharpSingleton<DataLoad>.Instance.GetItemData(_ItemID);
        if (data == null)
            return false;
        foreach (ItemDrop drop in data.m_lstcComposeNeed)
        {
            CItem tempItem = PlayerData.Instance.GetItemFromID(drop.ItemID);
            if (tempItem == null)
            {
                return false;
            }
            else if ((int)tempItem.ItemNum < drop.ItemNum)
                return false;
        }

        if (data.FarmProductLevel > (long)CsharpSingleton<FarmData>.Instance.m_ComposeInfo.level)
        {
            return false;
        }

        if (data.ComposeGold > (int)PlayerData.Instance.Money)
        {
            return false;
        }

        if (CsharpSingleton<FarmData>.Instance.m_ProduceInfo.energy <= 0)
        {
            return false;
        }

        return true;
    }
}
