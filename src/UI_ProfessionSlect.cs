/*
 * Drives the create-role screen. Init builds one toggle per open profession, and choosing a toggle
 * swaps the job name, description and model. The create button checks the name and sends the
 * request. A ClientInit handler, subscribed for the object's lifetime, finishes the flow, while
 * _CurType and _Camp carry the choice from Init to the send.
 */
using UnityEngine;
using System.Collections.Generic;
using clientmsg;

/// <summary>
/// Profession and name choice of a new role, with the chosen hero shown on the model point.
/// Creating sends the request; the ClientInit of the new role then takes the game to the main city.
/// </summary>
public class UI_ProfessionSlect : MonoBehaviour
{
    [SerializeField]
    private ProfessionToggleGrid _GridToggles;
    [SerializeField]
    private UILabel _LabelProName;
    [SerializeField]
    private UILabel _LabelProDes;
    [SerializeField]
    private UIInput _InputName;
    [SerializeField]
    private CreateRoleAvtarControl _Avtar;
    [SerializeField]
    private Transform _ModelPoint;

    private enumCampType _Camp;
    private int _CurType;
    private GameObject _objModel;

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so a destroyed screen stops receiving
        // ClientInit.
        MessageDispatcher.ClientInit += OnMsgClientInit;
    }

    void OnDestroy()
    {
        MessageDispatcher.ClientInit -= OnMsgClientInit;
    }

    /// <summary>
    /// Lists the open profession types; the given type is chosen first.
    /// </summary>
    public void Init(enumCampType camp, int type)
    {
        _Camp = camp;
        _CurType = type;
        List<int> types = new List<int>();
        foreach (KeyValuePair<int, ProfessionInfo> pair in CsharpSingleton<CreateRoleDate>.Instance.dicProfessionInfo)
        {
            // Professions whose base job id is on the unopened list are skipped; the keys that
            // remain are the types offered.
            if (!CsharpSingleton<CreateRoleDate>.Instance.unOpenId.Contains(pair.Value.baseJobId))
                types.Add(pair.Key);
        }
        _GridToggles.Init(types, OnToggleIconInit);
    }

    private void OnToggleIconInit(ProfessionToggleIcon icon, int type)
    {
        icon.Init(type);
        icon.DelegateTooggle = OnProToggle;
        // Only the icon of the type given to Init starts switched on.
        icon.SetToggle(type == _CurType);
    }

    private void OnProToggle(int type)
    {
        ProfessionInfo info = CsharpSingleton<CreateRoleDate>.Instance.GetProfession(type);
        Job job = null != info ? CsharpSingleton<DataLoad>.Instance.GetJob(info.baseJobId) : null;
        // A type with no profession or job row is ignored, and the previous choice and model stay.
        if (null == job)
            return;

        _CurType = type;
        _LabelProName.SetTextEx(job.Name);
        _LabelProDes.SetTextEx(job.JobDescription);

        // The old model is destroyed first, so only one hero stands on the point.
        if (null != _objModel)
            Destroy(_objModel);
        CsharpSingleton<PSArenaCommon>.Instance.ClearAllData();
        // GetPlayer receives the new model and the point's world position; its result is kept so
        // the next swap can destroy it.
        _objModel = _Avtar.GetPlayer(type, CsharpSingleton<PSLoadPrefab>.Instance.InstantiateModel(job.Model), _ModelPoint.position);
    }

    public void OnBtnCreate()
    {
        // Same checks as renaming: trimmed, not blank, and no MatchWordBlock hit.
        string name = _InputName.value.Trim();
        if (name.IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ProfessionSlect1"));
            return;
        }
        if (!CsharpSingleton<DataLoad>.Instance.MatchWordBlock(name).IsNullOrBlank())
        {
            SceneCommon.Instance.ShowTips(CsharpSingleton<DataLoad>.Instance.GetClientTips("UI_ProfessionSlect2"));
            return;
        }
        // Sends the type currently chosen and the camp from Init; nothing changes on screen until
        // the server answers.
        NetMsg.Instance.SendCreateRole(_CurType, name, _Camp);
    }

    private void OnMsgClientInit(ClientInit msg)
    {
        // A Response_NewChar result returns early and leaves the screen as it is. Any other result
        // reports the new role to analytics and the platform, then loads the main city.
        if (msg.result == enumGetCharResult.Response_NewChar)
            return;

        PlatformFactory.Analytics.CreateRole();
        PlatformFactory.User.SubmitLoginGameRole(PlatformSubmitType.CreateRole);
        SceneCommon.Instance.LoadMainCity();
    }
}
