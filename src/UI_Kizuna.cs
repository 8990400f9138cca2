/*
 * Fills the kizuna panel for the hero selected in the current formation. It shows the hero's
 * attribute value and power after client tip prefixes, then loads the kizuna entries for the
 * hero's profession group into the loop grid, hiding the grid when there are none.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Kizuna : MonoBehaviour
{
    [SerializeField] private UILabel m_LabelPower;

    [SerializeField] private UILabel m_LabelHp;

    [SerializeField] private UI_KizunaGrid _Grid;

    public void Init()
    {
        if(CsharpSingleton<EmbattleData>.Instance.Formation==null)
        {
            return;
        }
        CHero hero = PlayerData.Instance.GetRoleAttribute(CsharpSingleton<EmbattleData>.Instance.Formation.HeroIndex, CsharpSingleton<EmbattleData>.Instance.FormationIndex);
        if (hero == null)
            return;
        // The HP label shows the offset value at attribute index 13, truncated to int.
        m_LabelHp.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerAttribute1") + ((int)hero.heroAttribute[13].offsetValue).ToString());
        m_LabelPower.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ContainerAttribute2") + ((int)hero.Power).ToString());
        Job job = CsharpSingleton<DataLoad>.Instance.GetJob((int)hero.Profession);
        if (job == null)
            return;
        int proindex;
        // ProIndex values above 100 are folded onto the base group, e.g. 103 becomes 3, because
        // kizuna entries are fetched by that base value.
        if (job.ProIndex > 100)
        {
            proindex = job.ProIndex - 100;
        }
        else
        {
            proindex = job.ProIndex;
        }  
        List< KizunaData > KizunaList = new List<KizunaData> (CsharpSingleton<DataLoad>.Instance.GetKizunaDataByProindex(proindex));
        if(ListHelper.IsNullOrEmpty(KizunaList))
        {
            _Grid.SetActiveEx(false);
            return;
        }
        _Grid.SetActiveEx(true);
        _Grid.Init(KizunaList, InitItem);        
    }

    private void InitItem(UI_KizunaCell icon, KizunaData data)
    {
        icon.Init(data);
    }

}
