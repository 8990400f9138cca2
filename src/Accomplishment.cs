using UnityEngine;

/// <summary>
/// Pop-up of a reached achievement: its icon, name and description.
/// </summary>
public class Accomplishment : MonoBehaviour
{
    [SerializeField]
    private UITexture _TextureIcon;
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelDes;

    /// <summary>
    /// No table ties an accomplishment to a guide step, so a guide step has nothing to show.
    /// </summary>
    public bool Init(int guideIndex, bool isStartTrigger)
    {
        return false;
    }

    public void InitAchievement(int achievementIndex)
    {
        Achievement data = CsharpSingleton<DataLoad>.Instance.GetAchievent(achievementIndex);
        if (null == data)
            return;

        _TextureIcon.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetIcon(data.IconName));
        _LabelName.SetTextEx(data.Name);
        _LabelDes.SetTextEx(data.Des);
    }

    public void OnBtnClose()
    {
        this.SetActiveEx(false);
    }
}
