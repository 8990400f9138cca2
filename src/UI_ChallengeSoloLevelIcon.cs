/*
 * Level icon of a solo challenge ectype. Init shows the name, the passes left today and the earned
 * stars. It also places the boss model under a given root, lined up with the icon's marker across
 * two cameras. The model is destroyed when the icon is set up again or disabled, and a tap hands
 * the icon to DelegateTap.
 */
using UnityEngine;

public class UI_ChallengeSoloLevelIcon : MonoBehaviour
{
    [SerializeField]
    private UILabel _LabelName;
    [SerializeField]
    private UILabel _LabelCount;
    [SerializeField]
    private Transform _BossPos;
    [SerializeField]
    private GameObject[] _Stars = new GameObject[0];

    /// <summary>
    /// The default for from applies whenever the delegate is invoked with only the icon, as
    /// OnBtnLevel does.
    /// </summary>
    public delegate void TapHandler(UI_ChallengeSoloLevelIcon icon, EctypeParam.enumComeFrom from = EctypeParam.enumComeFrom.Challenge);
    public TapHandler DelegateTap;

    public int EctypeID { get; private set; }

    private GameObject _Boss;

    void OnDisable()
    {
        DestroyBoss();
    }

    public void Init(Ectype ectype, Transform bossRoot, Camera bossCamera, Camera ectypeCamera)
    {
        EctypeID = ectype.ectypeId;
        _LabelName.SetTextEx(ectype.mapDispName);
        ChallengeData data = CsharpSingleton<ChallengeData>.Instance;
        // Shows the subtype's limit minus today's passes: a limit of 5 with 2 passes shows 3.
        _LabelCount.SetTextEx((data.GetEctypeSubTypePassLimit(ectype.subType) - data.GetDailyPassCount(ectype.subType)).ToString());
        int stars = PlayerData.Instance.GetLevelStars(ectype.ectypeId);
        for (int i = 0; i < _Stars.Length; i++)
        {
            // Star i is lit when i is below stars, so 2 stars light the first two; a count beyond
            // the array lights them all.
            _Stars[i].SetActiveEx(i < stars);
        }

        // The old boss is removed before the checks, so an icon that fails a check shows no model.
        DestroyBoss();
        Monster boss = ectype.GetBoss();
        // No boss, a blank model name, or a missing root or camera leaves the icon without a
        // model.
        if (boss == null || StringHelper.IsNullOrBlank(boss.model) || bossRoot == null || bossCamera == null || ectypeCamera == null)
        {
            return;
        }
        _Boss = CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(boss.model);
        if (_Boss == null)
        {
            return;
        }
        _Boss.transform.parent = bossRoot;
        _Boss.transform.localScale = Vector3.one;
        _Boss.transform.localRotation = Quaternion.Euler(new Vector3(0f, 150f, 0f));
        // The marker goes to the viewport through ectypeCamera and back to the world through
        // bossCamera, and its depth is reused as the distance from bossCamera.
        _Boss.transform.position = bossCamera.ViewportToWorldPoint(ectypeCamera.WorldToViewportPoint(_BossPos.position));
    }

    private void DestroyBoss()
    {
        if (_Boss != null)
        {
            // Detached first, because Destroy takes effect only at the end of the frame and the
            // model would otherwise stay under the root until then.
            _Boss.transform.parent = null;
            GameObject.Destroy(_Boss);
            _Boss = null;
        }
    }

    public void OnBtnLevel()
    {
        if (DelegateTap != null)
        {
            DelegateTap(this);
        }
    }
}
