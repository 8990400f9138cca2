/*
 * Star reward box. Init shows the star count needed from the StarAward row and the can-get mark
 * from ChallengeData's VeryFyStarBox. A tap hands the box to OnDetailClik.
 */
using UnityEngine;

public class UI_ChallengeStarBox : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelStarNum;
    [SerializeField]
    private GameObject _GameObjectCanGet;

    public delegate void DetailHandler(UI_ChallengeStarBox icon);
    public DetailHandler OnDetailClik;

    public int StartAwardIndex { get; private set; }

    public void Init(int index)
    {
        StartAwardIndex = index;
        StarAward award = CsharpSingleton<DataLoad>.Instance.GetStarAward(index);
        // A missing row shows an empty count.
        _LabelStarNum.SetTextEx(award == null ? string.Empty : award.ReachStarNum.ToString());
        // The can-get mark is set only at Init, so it changes only when Init runs again.
        _GameObjectCanGet.SetActiveEx(CsharpSingleton<ChallengeData>.Instance.VeryFyStarBox(index));
    }

    public void OnBtnBox()
    {
        if (OnDetailClik != null)
        {
            OnDetailClik(this);
        }
    }
}
