/*
 * Shows the level-up popup by turning the old and new levels into names from the "ProLevelName"
 * text array. Levels are 1-based, so level 1 maps to index 0.
 */
using UnityEngine;

public class ProduceLevelUp : MonoBehaviour {

    [SerializeField] UILabel m_LabelOldLevel;
    [SerializeField] UILabel m_LabelNowLevel;
    [SerializeField] UILabel m_LabelOldDes;
    [SerializeField] UILabel m_NowDes;

    public void Init(int oldLevel , int NowLevel)
    {
        string[] szText = JsonHelper.ToStringArray(CsharpSingleton<DataLoad>.Instance.GetProduceText("ProLevelName"));
        if (szText != null)
        {
            m_LabelOldLevel.SetTextEx(szText[oldLevel-1]);
            m_LabelNowLevel.SetTextEx(szText[NowLevel-1]);
        }
    }

    public void Close()
    {
        this.gameObject.SetActiveEx(false);
    }
}
