/*
 * Level icon of a team challenge ectype. It shows the name and the passes left today for its
 * subtype, and hands taps to DelegateTap. Unlike the solo icon, it draws no boss model and no
 * stars.
 */
using UnityEngine;

public class UI_ChallengeTeamLevelIcon : MonoBehaviour
{
    public EctypeSubType Subtype;

    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelCount;

    /// <summary>
    /// OnBtnLevel invokes this with only the icon, so from takes its Challenge default.
    /// </summary>
    public delegate void TapHandler(UI_ChallengeTeamLevelIcon icon, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.Challenge);
    public TapHandler DelegateTap;

    public int EctypeID { get; private set; }

    public void Init(Ectype ectype)
    {
        EctypeID = ectype.ectypeId;
        _LabelName.SetTextEx(ectype.mapDispName);
        ChallengeData data = CsharpSingleton<ChallengeData>.Instance;
        // Shows the subtype's limit minus today's passes: a limit of 3 with 1 pass shows 2.
        _LabelCount.SetTextEx((data.GetEctypeSubTypePassLimit(ectype.subType) - data.GetDailyPassCount(ectype.subType)).ToString());
    }

    public void OnBtnLevel()
    {
        if (DelegateTap != null)
        {
            DelegateTap(this);
        }
    }
}
