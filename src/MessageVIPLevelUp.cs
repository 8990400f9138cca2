using UnityEngine;

/// <summary>
/// VIP level-up panel: the new level and its privileges.
/// </summary>
public class MessageVIPLevelUp : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelLevel;
    [SerializeField]
    private UILabel _LabelPrivilege;

    public void Init(int level)
    {
        _LabelLevel.SetTextEx("Vip" + level);
        VIP vip = CsharpSingleton<DataLoad>.Instance.GetVIP(level);
        _LabelPrivilege.SetTextEx(null != vip ? vip.PrivilegeText.Replace("\\n", "\n") : string.Empty);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
