using UnityEngine;

/// <summary>
/// Team level-up panel. OldLevel is the level last shown, so the panel opens only after a new
/// level-up.
/// </summary>
public class MessageTeamLevelUp : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelOldLevel;
    [SerializeField]
    private UILabel _LabelNewLevel;
    [SerializeField]
    private UILabel _LabelText;
    [SerializeField]
    private GameObject _Girl;

    public int OldLevel { get; set; }

    public void Init(int oldLevel)
    {
        OldLevel = oldLevel;
        _LabelOldLevel.SetTextEx(oldLevel.ToString());
        _LabelNewLevel.SetTextEx(PlayerData.Instance.Level.ToString());
        LevelUpText text = CsharpSingleton<DataLoad>.Instance.GetLevelUpText(PlayerData.Instance.Level);
        _LabelText.SetTextEx(null != text ? text.Text : string.Empty);
        _Girl.SetActiveEx(null != text && text.IsShowGirl);
    }

    public void OnBtnClose()
    {
        OldLevel = PlayerData.Instance.Level;
        this.SetActiveEx(false);
    }
}
