/*
 * Runs the novice login scene as a chain of numbered guides, delayed reveals and confirmation
 * boxes that ends in the create-role scene. Awake enters the "Start" guide module and hooks guide
 * endings; Start opens guide 600 and shakes the camera every 0.4 s. Guide 601 ending reveals
 * _objShitou1 and _objShitou2 and starts 605; guide 606 shows the start button and starts 610.
 * OnBtnStart opens the first box; a yes starts guide 615 and shows _objLiefeng, the end of 615
 * opens the second box, and two more yes answers load the create-role scene.
 */
using UnityEngine;

public class PSNoviceLogin : PauseObject
{
    [SerializeField]
    private GameObject _objBtnStart;
    [SerializeField]
    private GameObject _objLiefeng;
    [SerializeField]
    private GameObject _objShitou1;
    [SerializeField]
    private GameObject _objShitou2;

    private PSBattleCamera _battleCamera;

    private void Awake()
    {
        _battleCamera = FindObjectOfType<PSBattleCamera>();

        CsharpSingleton<GuideAgent>.Instance.EnterModule("Start");
        CsharpSingleton<GuideAgent>.Instance.on_EndGuide += On_EndGuide;
    }

    private void Start()
    {
        StartGuide(600);

        GameInvokeRepeating(Shake, 0f, 0.4f);
    }

    private void OnDestroy()
    {
        CsharpSingleton<GuideAgent>.Instance.ExitModule("Start");
        CsharpSingleton<GuideAgent>.Instance.on_EndGuide -= On_EndGuide;
    }

    /// <summary>
    /// 摄像机震动，联动点击开始游戏
    /// </summary>
    private void Shake()
    {
        // The camera may be missing, and the repeating shake then does nothing.
        if (null == _battleCamera)
        {
            return;
        }

        _battleCamera.StartShake(3, 50f, 0.25f, 0.5f, new Vector3(0.1f, 0.8f, 0f), Mathf.PI * 2);
    }

    public void OnBtnStart()
    {
        CsharpSingleton<GuideAgent>.Instance.EndGuide("Start", "Enter");

        // Disabling the button keeps a second press from opening another message box.
        if(null != _objBtnStart)
        {
            UIButton mButton = _objBtnStart.GetComponent<UIButton>();
            mButton.isEnabled = false;
        }

        GameInvoke(ShowMessageBox1, 0.1f);
    }

    /// <summary>
    /// 点击警告脚本
    /// </summary>
    private void ShowMessageBox1()
    {
        SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSNoviceLogin1"), On_MessageBox1);
    }

    /// <summary>
    /// 确认体验
    /// </summary>
    private void ShowMessageBox2()
    {
        SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSNoviceLogin2"), On_MessageBox2);
    }

    private void ShowMessageBox3()
    {
        SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("PSNoviceLogin3"), On_MessageBox3);
    }

    private void LoadCreatRoleScene()
    {
        SceneCommon.Instance.LoadCreatRoleScene();
    }

    private bool StartGuide(int index)
    {
        return CsharpSingleton<GuideAgent>.Instance.StartGuide(index, true);
    }

    private void On_EndGuide(int index)
    {
        if (index == 601)
        {
            _objShitou1.SetActiveEx(true);
            _objShitou2.SetActiveEx(true);

            GameInvoke(delegate()
            {
                StartGuide(605);
            }, 0.3f);
        }
        else if (index == 606)
        {
            GameInvoke(delegate()
            {
                _objBtnStart.SetActiveEx(true);
            }, 0.2f);
            GameInvoke(delegate()
            {
                StartGuide(610);
            }, 0.2f);
        }
        else if (index == 615)
        {
            ShowMessageBox2();
        }
    }

    private void On_MessageBox1(bool yes, object param)
    {
        // A no leaves the button disabled and ends the flow there.
        if (yes)
        {
            StartGuide(615);

            GameInvoke(delegate()
            {
                _objLiefeng.SetActiveEx(true);
            }, 0.1f);
        }
    }

    private void On_MessageBox2(bool yes, object param)
    {
        if (yes)
        {
            ShowMessageBox3();
        }
    }

    private void On_MessageBox3(bool yes, object param)
    {
        if (yes)
        {
            GameInvoke(LoadCreatRoleScene, 0.1f);
        }
    }
}
