/*
 * Sign-in reward popup built on MessageBox that shows the reward icon and picks one of three
 * status texts. In SetLabel, cansigntwo takes precedence over doubel. Only the double case shows
 * the VIP label with the player's VIP level, and it shifts the status label to x 161.6 instead of
 * 172.6.
 */
using UnityEngine;

public class MessageBoxSign : MessageBox
{
    [SerializeField]
    private ItemIcon m_ItemIcon = null;
    [SerializeField]
    private UILabel m_LabelDoubel = null;
    [SerializeField]
    private UILabel m_LabelVip = null;

    public void SetItem(int itemID, int num)
    {
        m_ItemIcon.Init(itemID, num, 0);
    }

    public void SetItem(CItem item)
    {
        m_ItemIcon.Init(item, false, false, 0, 0);
    }
    public void close()
    {
        // This only hides the popup; unlike the yes and no handlers, it never calls the callback.
        gameObject.SetActiveEx(false);
    }
    public void SetLabel(bool doubel,bool cansigntwo)
    {
        if (cansigntwo)
        {
            m_LabelDoubel.transform.localPosition = new Vector3(172.6f,87.9f,0);
            m_LabelDoubel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageBoxSign1"));
            m_LabelVip.SetActiveEx(false);
        }
        else if (doubel)
        {
            m_LabelDoubel.transform.localPosition = new Vector3(161.6f,87.9f,0);
            m_LabelDoubel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageBoxSign2"));
            m_LabelVip.SetActiveEx(true);
            m_LabelVip.SetTextEx("Vip" + PlayerData.Instance.Vip.ToString());
        }
        else
        {
            m_LabelDoubel.transform.localPosition = new Vector3(172.6f,87.9f,0);
            m_LabelDoubel.SetTextEx(CsharpSingleton<DataLoad>.Instance.GetClientTips("MessageBoxSign3"));
            m_LabelVip.SetActiveEx(false);
        }
    }
}
