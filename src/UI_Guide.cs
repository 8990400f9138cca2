/*
 * Runs the step-by-step tutorial overlay. Each step is a GuideData row looked up by index, and
 * _index holds the active step, with 0 meaning none. StartGuide shows a step. EndGuide records it,
 * moves to guide.Next, and either shows that step at once or waits until its module is entered,
 * using the _moduleSet that EnterModule and ExitModule maintain. Show lays out the mask, hand,
 * effects, portrait, typed text and a helper arrow by step kind. A half-second timer offers a skip
 * button once one step has stayed active for more than 30 seconds.
 */
using UnityEngine;
using System.Collections.Generic;


public class UI_Guide : MonoBehaviour
{
    public delegate void IntHandler(int value);
    public IntHandler on_EndGuide;

    [SerializeField]
    private UIWidget m_Widget;
    [SerializeField]
    private UIWidget m_Guide;                   // 遮罩

    [SerializeField]
    private GameObject m_Hand;                  // 手指
    [SerializeField]
    private GameObject m_Effect;                // 特效
    [SerializeField]
    private GameObject m_Effect2;               // 特效

    [SerializeField]
    private UIWidget m_Helper;                  // 对冲箭头

    // Main
    [SerializeField]
    private UITexture m_Texture;

    [SerializeField]
    private UILabel m_LabelTalk;
    [SerializeField]
    private TypewriterEffect m_WriterEffect;

    [SerializeField]
    private UISprite m_SpriteHead;

    // 跳过引导
    [SerializeField]
    private GameObject _objSkipCamera;    

    /// <summary>
    /// This holds the _index seen on the previous JudgeShowSkipGuide tick, so the timer can detect
    /// a change of step.
    /// </summary>
    private int _lastIndex;
    private bool _isShowSkipGuide;
    // 当前
    private int _index;

    // 前后置
    private int _relayIndex;

    /// <summary>
    /// Wait sets this when the next step's module is not open. EnterModule clears it when that
    /// module opens.
    /// </summary>
    private bool _isWait;

    /// <summary>
    /// It stays at MaxValue until a step starts, so the 30-second test cannot pass beforehand.
    /// </summary>
    private float _recordTime = float.MaxValue;

    private List<string> _moduleSet = new List<string>();
    #region Mono
    /// <summary>
    /// Nine helper positions, one for each cell of a 3×3 grid over the mask in reading order. Show
    /// picks one by the cell the guide point falls in.
    /// </summary>
    private Vector3[] _posList = new Vector3[]
    {
        new Vector3(-15f, -101f),     // 0 左下
        new Vector3(300f, -38f),      // 1 右侧
        new Vector3(160f, -22f),      // 2 右上
        new Vector3(-56f, -179f),     // 3 下中
        new Vector3(0f, 59f),         // 4 上中
        new Vector3(-115f, -176f),    // 5 底左
        new Vector3(-3f, -144f),      // 6 下左
        new Vector3(-17f, -60f),      // 7 左中
        new Vector3(-71f, -110f),     // 8 左下
    };

    public int Index { get { return _index; } }

    void Awake()
    {
        // Persisting across scenes keeps this single registration with GuideAgent valid for the
        // whole session.
        DontDestroyOnLoad(gameObject);
        CsharpSingleton<GuideAgent>.Instance.Init(this);
    }

    void OnEnable()
    {
        InvokeRepeating("JudgeShowSkipGuide", 0.5f, 0.5f);
    }

    void OnDisable()
    {
        // Disabling clears the active step, calls UnGazeAt on the main city and turns sliding back
        // on.
        _index = 0;
        if(null != MainCity.Instance)
        {
            MainCity.Instance.UnGazeAt(0.5f);
            MainCity.Instance.EnableSlide(true);
        }
        CancelInvoke("JudgeShowSkipGuide");
    }


    #endregion Mono

    public void Hide()
    {
        _index = 0;
        m_Guide.SetActiveEx(false);
        m_Texture.SetTextureEx(null, false);
        if (null != MainCity.Instance)
        {
            MainCity.Instance.EnableSlide(true);
        }
    }


    public void EnterModule(string module)
    {
        // A List keeps duplicates, so each ExitModule removes just one entry of that name.
        _moduleSet.Add(module);
        if(_isWait)
        {
            GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(_index);
            if(null == guide)
            {
                return;
            }

            // Only opening the module that the waiting step belongs to resumes it.
            if(module == guide.Module)
            {
                _isWait = false;
                Show(guide);
            }
        }
    }

    public void ExitModule(string module)
    {
        _moduleSet.Remove(module);
    }

    public bool StartGuide(int index)
    {
        GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(index);
        if (null == guide)
        {
            return false;
        }

        // The step is recorded before the skip check, so a refused step still counts as seen and
        // GuideAgent.StartGuide will not run it again.
        CsharpSingleton<GuideAgent>.Instance.RecordGuide(index);

        // After the player has skipped the guide, steps with a non-zero relay index are refused.
        if (PlayerData.Instance.IsSkipGuide && guide.RelayIndex != 0)
        {
            return false;
        }

        _index = index;
        SetRelayGuide(guide.RelayIndex);
        Show(guide);

        return true;
    }

    public bool EndGuide(int index)
    {
        if (_index == index)
        {
            GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(index);
            if (null == guide)
            {
                return false;
            }

            CsharpSingleton<GuideAgent>.Instance.RecordGuide(index);

            // 记录前后置
            if (guide.RelayIndex != _relayIndex)
            {
                SetRelayGuide(guide.RelayIndex);
            }

            // A missing next row ends the chain. The overlay is hidden, and a Battle step also
            // resumes the paused battle.
            GuideData nextGuide = CsharpSingleton<DataLoad>.Instance.GetGuide(guide.Next);
            if(null == nextGuide)
            {
                _index = 0;
                m_Guide.SetActiveEx(false);
                m_Texture.SetTextureEx(null, false);
                if (null != MainCity.Instance)
                {
                    MainCity.Instance.EnableSlide(true);
                }

                // 战斗结束
                if("Battle" == guide.Module)
                {
                    PauseController.ResumeBattle();
                }
            }
            else
            {
                _index = guide.Next;
                // The next step shows at once only if its module is already open. Otherwise the
                // overlay waits for EnterModule.
                if(_moduleSet.Contains(nextGuide.Module))
                {
                    Show(nextGuide);
                }
                else
                {
                    Wait();
                }
            }

            // Listeners run after _index has already moved to the next step or to 0.
            if (null != on_EndGuide)
            {
                on_EndGuide(index);
            }
            SceneCommon.Instance.ShowAccomplishment(guide.Index, false);
            return true;
        }
        return false;
    }

    public bool EndGuide(string module, string button)
    {
        GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(_index);
        if (null == guide)
        {
            return false;
        }

        // The step ends only when both the module and the button match the current step.
        return guide.Module == module && guide.Button == button && EndGuide(_index);
    }

    public void Show(GuideData data)
    {
        if (null == data)
        {
            return;
        }

        // Main city sliding stays off while a step is shown there. Hide, OnDisable and the chain
        // end turn it back on.
        if(null != MainCity.Instance && _moduleSet.Contains("MainCity"))
        {
            MainCity.Instance.EnableSlide(false);
        }

        if (data.Kind == GuideType.HeadAndHandWithHandSkip || data.Kind == GuideType.HeadAndHandWithAnySkip || data.Kind == GuideType.Head || data.Kind == GuideType.Hand)
        {
            m_Guide.SetActiveEx(true);
            m_SpriteHead.SetSpriteEx(data.Head, true);
            m_SpriteHead.SetActiveEx(!StringHelper.IsNullOrBlank(data.Head));

            m_Helper.SetActiveEx(GuideType.Hand != data.Kind);
            // 道具出现音效
            if(GuideType.Hand != data.Kind)
                NGUITools.PlaySound(CsharpSingleton<PSLoadPrefab>.Instance.GetAudioClip("daojuchuxian"));

            // 立绘
            string lihui = ParseLihui(data.Lihui);
            m_Texture.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture(lihui), false);

            m_Guide.pivot = data.Pivot;

            Vector3 posCentral = data.BLPosition;
            if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
            {
                posCentral = data.LMPosition;
            }
            m_Widget.transform.localPosition = posCentral;

            // 对冲位置
            int col = (int)Mathf.Ceil((posCentral.x + m_Guide.pivotOffset.x * m_Guide.localSize.x) / (m_Guide.localSize.x / 3));
            // Col (above) is 1-based by Ceil from the left edge, and row is 0-based by Floor from
            // the top edge. Example: a 900×600 centre-pivot mask with the point at (0,0) gives col
            // ceil(450/300) = 2, row floor(300/200) = 1 and index 4.
            int row = (int)Mathf.Floor(((1f - m_Guide.pivotOffset.y) * m_Guide.localSize.y - posCentral.y) / (int)(m_Guide.localSize.y / 3));
            int index = row * 3 + col - 1;

            // A point outside the grid returns here, before the text, hand, effects and
            // accomplishment are set.
            if(index < 0 || index >= _posList.Length)
            {
                return;
            }

            Vector3 pos2Central = _posList[index];
            if(data.SecPos != Vector3.zero)
            {
                pos2Central = data.SecPos;
            }

            // Table entries are centre-relative. This shifts them into the mask's pivot-relative
            // space.
            pos2Central.x += (0.5f - m_Guide.pivotOffset.x) * m_Guide.localSize.x;
            pos2Central.y += (0.5f - m_Guide.pivotOffset.y) * m_Guide.localSize.y;


            m_Helper.transform.localPosition = pos2Central;

            // Example: 40 characters with TextTime 2 type at 20 per second. A TextTime of 0 or
            // less keeps 1000 per second, which shows the text almost at once.
            int charsPerSecond = 1000;
            string strContext = ParseText(data.Text);
            if (data.TextTime > 0f)
                charsPerSecond = Mathf.Max(1, (int)(strContext.Length / data.TextTime));
            m_WriterEffect.charsPerSecond = charsPerSecond;
            // A literal backslash-n in the data becomes a real line break.
            m_LabelTalk.SetTextEx(strContext.Replace("\\n", "\n"));
            m_Hand.SetActiveEx(GuideType.Hand == data.Kind);
            m_Effect.SetActiveEx(GuideType.Hand == data.Kind);
            m_Effect2.SetActiveEx(false);
            m_Effect2.SetActiveEx(GuideType.Hand == data.Kind);
            
            if(data.Kind == GuideType.Hand)
            {
                // The Hand kind opens its click area at once. The other hand kinds get their size
                // in OnWriterFinished after the typing ends.
                m_Widget.SetDimensions((int)data.ButtonSize.x, (int)data.ButtonSize.y);
            }
            else
            {
                m_Widget.SetDimensions(0, 0);
            }

            m_WriterEffect.ResetToBeginning();
        }

        // 镜头视角
        else if(data.Kind == GuideType.MaincityCamera)
        {
            m_Guide.SetActiveEx(true);

            m_Widget.SetDimensions(0, 0);
            m_Hand.SetActiveEx(false);
            m_Effect.SetActiveEx(false);
            m_Effect2.SetActiveEx(false);

            m_SpriteHead.SetSpriteEx(data.Head, true);
            m_SpriteHead.SetActiveEx(!StringHelper.IsNullOrBlank(data.Head));

            m_Helper.SetActiveEx(false);

            if (null != MainCity.Instance)
            {
                MainCity.Instance.CameraGaze(data.Button);
            }
            // A camera step has no button, so it ends itself half a second later through Next.
            Invoke("Next", 0.5f);
        }

        else
        {
            // Any other kind hides the mask and recentres the widget.
            m_Guide.SetActiveEx(false);
            m_Widget.transform.localPosition = Vector3.zero;
        }

        SceneCommon.Instance.ShowAccomplishment(data.Index, true);
    }

    public void Next()
    {
        EndGuide(_index);
    }

    public void OnBtnNext()
    {
        GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(_index);
        if (null == guide)
        {
            return;
        }

        // Only these two kinds advance on a tap anywhere. The others need EndGuide(module, button)
        // from the matching button.
        if(guide.Kind == GuideType.HeadAndHandWithAnySkip || guide.Kind == GuideType.Head)
        {
            Next();
        }
    }

    public void OnWriterFinished()
    {
        GuideData guide = CsharpSingleton<DataLoad>.Instance.GetGuide(_index);
        if (null == guide)
        {
            return;
        }

        // Once the typing finishes, the hand shows for every kind except Head.
        m_Hand.SetActiveEx(GuideType.Head != guide.Kind);

        if (guide.Kind == GuideType.HeadAndHandWithHandSkip || guide.Kind == GuideType.Hand)
        {
            m_Widget.SetDimensions((int)guide.ButtonSize.x, (int)guide.ButtonSize.y);
        }

        m_Effect.SetActiveEx(guide.Kind == GuideType.HeadAndHandWithHandSkip || guide.Kind == GuideType.HeadAndHandWithAnySkip || GuideType.Hand == guide.Kind);
        m_Effect2.SetActiveEx(false);
        m_Effect2.SetActiveEx(guide.Kind == GuideType.HeadAndHandWithHandSkip || guide.Kind == GuideType.HeadAndHandWithAnySkip || GuideType.Hand == guide.Kind);
    }

    public int GetRelayIndex()
    {
        return _relayIndex;
    }

    private void SetRelayGuide(int index)
    {
        _relayIndex = index;
        // This is stored locally first and then sent with the NONE tag.
        PlayerData.Instance.SetExtraData(2, _relayIndex.ToString());
        NetMsg.Instance.SendExtraData(2, _relayIndex.ToString(), clientmsg.enumNewbieGuideTag.enumNewbieGuideTag_NONE);
    }

    private void Wait()
    {
        _isWait = true;
        m_Guide.SetActiveEx(true);
        m_Hand.SetActiveEx(false);
        // Waiting keeps the mask up but collapses the click area, so nothing can be tapped until
        // the module opens.
        m_Widget.SetDimensions(0, 0);
        m_Helper.SetActiveEx(false);
    }

    private string ParseLihui(string lihui)
    {
        lihui = ParseBLOrder(lihui);
        // The "LHMaster" portrait resolves to the main hero's drawing, or to empty when there is
        // no hero.
        if ("LHMaster" == lihui)
        {
            CHero master = PlayerData.Instance.GetMasterEctype();
            if (null == master)
            {
                return string.Empty;
            }
            return master.UltraDrawing;
        }
        return lihui;
    }

    private string ParseText(string text)
    {
        return ParseBLOrder(text);
    }

    private string ParseBLOrder(string name)
    {
        int length = name.Length;
        // Example: "BL?x:y" splits into x for the BL camp and y for any other camp. Shorter
        // strings, other prefixes or a part count other than two return the string unchanged.
        if (length < 6)
        {
            return name;
        }

        string prefix = name.Substring(0, 3);
        if (prefix != "BL?")
        {
            return name;
        }

        string bl = name.Substring(3, length - 3);
        string[] split = bl.Split(':');

        if (split.Length != 2)
        {
            return name;
        }

        int index = PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL ? 0 : 1;

        return split[index];
    }


    private void JudgeShowSkipGuide()
    {
        if (_index > 0)
        {
            // A new step restarts the 30-second clock, which runs on unscaled time so it keeps
            // counting through a pause.
            if (_index != _lastIndex)
            {
                _recordTime = Time.unscaledTime;
            }
            if (Time.unscaledTime - _recordTime > 30f)
            {
                if (!_isShowSkipGuide )
                {
                    ShowSkipGuide();
                }
            }
            else if (_isShowSkipGuide)
            {
                HideSkipGuide();
            }
        }
        else
        {
            _recordTime = float.MaxValue;
            if (_isShowSkipGuide)
            {
                HideSkipGuide();
            }
        }
        _lastIndex = _index;
    }

    void ShowSkipGuide()
    {
        // The button stays hidden once the guide has been skipped or while the level is 0 or
        // below.
        if (PlayerData.Instance.IsSkipGuide)
        {
            return;
        }
        //Level很小时不显示
        if (PlayerData.Instance.Level <= 0)
        {
            return;
        }
        _isShowSkipGuide = true;
        _objSkipCamera.SetActiveEx(true);
    }

    void HideSkipGuide()
    {
        _isShowSkipGuide = false;
        _objSkipCamera.SetActiveEx(false);
    }

    public void OnBtnSkipGuide()
    {
        HideSkipGuide();
        // Skipping also hides the current step through GuideAgent and resumes any paused battle.
        PlayerData.Instance.SkipGuide();
        CsharpSingleton<GuideAgent>.Instance.Hide();
        PauseController.ResumeBattle();
    }
}
