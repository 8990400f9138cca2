/*
 * Runs the camp-selection screen: the two camp flags fill and slide in, a camp click rolls the
 * other flag back and fades in the chosen city behind a slide-in tip box, and Return reverses
 * that. Endpoints come from anchor transforms recorded in Awake, so every tween moves between
 * fixed positions. Coroutine tweens share the IsPlayAnimation flag, which makes the camp buttons
 * ignore clicks while they run. The chosen camp is kept in the CreateRoleDate singleton and every
 * camp branch reads it from there. Confirm hides the panel, plays a camera clip and, after the
 * clip's length, opens the profession panel; SwapCameraAnimation plays that clip backward to come
 * back.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Button handlers and Invoke targets are public or name-bound, so renaming methods needs matching
/// changes in the scene or the Invoke strings.
/// </summary>
public class UI_CreateRole : MonoBehaviour
{
    /// <summary>  狼美阵营国旗(填充图片) </summary>
    [SerializeField]
    private UISprite _SpriteLMFlag;
    /// <summary>  狼美阵营国旗点 </summary>
    [SerializeField]
    private UISprite _SpriteLMFlagAxis;
    /// <summary>  狼美阵营标志 </summary>
    [SerializeField]
    private UIWidget _SpriteLMMarks;
    /// <summary>  部落阵营国旗(填充图片) </summary>
    [SerializeField]
    private UISprite _SpriteBLFlag;
    /// <summary>  部落阵营国旗点 </summary>
    [SerializeField]
    private UISprite _SpriteBLFlagAxis;
    /// <summary>  部落阵营标志 </summary>
    [SerializeField]
    private UIWidget _SpriteBLMarks;

    /// <summary>  狼美阵营国旗点左点 </summary>
    [SerializeField]
    private Transform _LMLPoint;
    /// <summary> 狼美阵营国旗点右点 </summary>
    [SerializeField]
    private Transform _LMRPoint;
    /// <summary> 部落阵营国旗点左点 </summary>
    [SerializeField]
    private Transform _BLLPoint;
    /// <summary> 部落阵营国旗点右点 </summary>
    [SerializeField]
    private Transform _BLRPoint;

    /// <summary> 狼美阵营提示框左点 </summary>
    [SerializeField]
    private Transform _LMLTipPoint;
    /// <summary> 狼美阵营提示框右点 </summary>
    [SerializeField]
    private Transform _LMRTipPoint;
    /// <summary> 部落阵营提示框左点 </summary>
    [SerializeField]
    private Transform _BLLTipPoint;
    /// <summary> 部落阵营提示框右点 </summary>
    [SerializeField]
    private Transform _BLRTipPoint;


    /// <summary> 狼美阵营提示框 </summary>
    [SerializeField]
    private Transform _LMTip;
    /// <summary> 部落阵营提示框 </summary>
    [SerializeField]
    private Transform _BLTip;

    /// <summary>  部落阵营提示框 提示标题  </summary>
    [SerializeField]
    private UILabel _LabelBLTipTitle;
    /// <summary>  部落阵营提示框 提示名字</summary>
    [SerializeField]
    private UILabel _LabelBLTipName;
    /// <summary>  部落阵营提示框 提示  </summary>
    [SerializeField]
    private UILabel _LabelBLTip;

    /// <summary>  狼美阵营提示框 提示标题  </summary>
    [SerializeField]
    private UILabel _LabelLmTipTitle;
    /// <summary>  狼美阵营提示框 提示名字</summary>
    [SerializeField]
    private UILabel _LabelLmTipName;
    /// <summary>  狼美阵营提示框 提示  </summary>
    [SerializeField]
    private UILabel _LabelLmTip;

    /// <summary>  确定按钮(-88,中C) </summary>
    [SerializeField]
    private GameObject _BottomButton;

    /// <summary> 阵营选择文字 </summary>
    [SerializeField]
    private GameObject _TopTitle;

    /// <summary>  遮罩  </summary>
    [SerializeField]
    private UISprite _SpiteZhezhao;
    /// <summary>  背景遮罩    </summary>
    [SerializeField]
    private UITexture _TextureBG;
    /// <summary>
    /// Shown by OnCameraAnimationCom after the confirm camera clip, with Init given the camp and 4
    /// for the LM camp or 1 otherwise.
    /// </summary>
    [SerializeField]
    private UI_ProfessionSlect _ProSelect;  // 职业选择面板

    /// <summary>  _CityLMScene  </summary>
    [SerializeField]
    private GameObject _CityLMScene;
    /// <summary>  _CityBLScene  </summary>
    [SerializeField]
    private GameObject _CityBLScene;

    /// <summary>
    /// Must hold the clips "CreateRoleLM" and "CreateRoleRotate", which are looked up by name.
    /// </summary>
    [SerializeField]
    private Animation _cityLMCameraAnimtion;
    /// <summary>
    /// Must hold the clips "CreateRoleBL" and "CreateRoleRotate", which are looked up by name.
    /// </summary>
    [SerializeField]
    private Animation _cityBLCameraAnimtion;

    /// <summary>  狼美国旗左点 </summary>
    private Vector3 _LMLPointV;
    /// <summary>  狼美国旗右点 </summary>
    private Vector3 _LMRPointV;
    /// <summary>  部落国旗左点 </summary>
    private Vector3 _BLLPointV;
    /// <summary>  部落国旗右点 </summary>
    private Vector3 _BLRPointV;

    /// <summary>  狼美阵营提示框左点 </summary>
    private Vector3 _LMLTipPointV;
    /// <summary>  狼美阵营提示框右点 </summary>
    private Vector3 _LMRTipPointV;
    /// <summary>  部落阵营提示框左点 </summary>
    private Vector3 _BLLTipPointV;
    /// <summary>  部落阵营提示框右点 </summary>
    private Vector3 _BLRTipPointV;

    /// <summary>  正在播放动画 </summary>
    private bool IsPlayAnimation;

    /// <summary>
    /// Awake runs before OnEnable, so the endpoints are recorded before InitAnimation first reads
    /// them.
    /// </summary>
    private void Awake()
    {
        RecordPos();
    }

    /// <summary>
    /// Starts the screen music, sets the battle type to Arena and loads the background texture.
    /// </summary>
    void Start()
    {
        CsharpSingleton<PSMusicManager>.Instance.Play("dengluV3");
        PSBattleCommon.ectypeType = EctypeType.Arena;
        _TextureBG.SetTextureEx(CsharpSingleton<PSLoadPrefab>.Instance.GetTexture("fenjiedi"), false);
    }
    /// <summary>
    /// 记录各种国旗点
    /// </summary>
    private void RecordPos()
    {
        // Copies each anchor's local position once. A missing anchor leaves its vector at zero,
        // and the tweens then use the origin.
        if (null != _LMLPoint)
        {
            _LMLPointV = _LMLPoint.localPosition;
        }
        if (null != _LMRPoint)
        {
            _LMRPointV = _LMRPoint.localPosition;
        }
        if (null != _BLLPoint)
        {
            _BLLPointV = _BLLPoint.localPosition;
        }
        if (null != _BLRPoint)
        {
            _BLRPointV = _BLRPoint.localPosition;
        }

        if (null != _LMLTipPoint)
        {
            _LMLTipPointV = _LMLTipPoint.localPosition;
        }
        if (null != _LMRTipPoint)
        {
            _LMRTipPointV = _LMRTipPoint.localPosition;
        }
        if (null != _BLLTipPoint)
        {
            _BLLTipPointV = _BLLTipPoint.localPosition;
        }
        if (null != _BLRTipPoint)
        {
            _BLRTipPointV = _BLRTipPoint.localPosition;
        }

    }

    /// <summary>
    /// Runs each time the component is enabled, so the flag intro replays whenever the panel is
    /// shown again, as in OnSwapCameraAnimationCom.
    /// </summary>
    private void OnEnable()
    {
        InitAnimation();
    }

    private void InitAnimation()
    {
        // All six flag widgets must be assigned, or there is no intro at all.
        if (IsHaveNull())
        {
            return;
        }
        _SpriteLMMarks.SetActiveEx(false);
        _SpriteBLMarks.SetActiveEx(false);

        // The two flags move in mirror: the LM axis goes from its left point to its right point
        // and the BL axis from right to left. When each finishes, OnComplte(UIWidget) fades its
        // mark in.
        StartCoroutine(TweenCampFlag(_SpriteLMFlag, _SpriteLMFlagAxis.transform, _LMLPointV, _LMRPointV, 1, _SpriteLMMarks));
        StartCoroutine(TweenCampFlag(_SpriteBLFlag, _SpriteBLFlagAxis.transform, _BLRPointV, _BLLPointV, 1, _SpriteBLMarks));
    }

    /// <summary>
    /// 是否有需要控制的物体为空
    /// </summary>
    /// <returns></returns>
    private bool IsHaveNull()
    {
        if (null == _SpriteLMFlag)
        {
            return true;
        }
        if (null == _SpriteLMFlagAxis)
        {
            return true;
        }
        if (null == _SpriteLMMarks)
        {
            return true;
        }
        if (null == _SpriteBLFlag)
        {
            return true;
        }
        if (null == _SpriteBLFlagAxis)
        {
            return true;
        }
        if (null == _SpriteBLMarks)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 选择狼美阵营
    /// </summary>
    public void OnBtnLM()
    {
        // Ignores the click while any tween has IsPlayAnimation set.
        if (IsPlayAnimation)
        {
            return;
        }

        // Every later camp branch on this screen reads this value from the singleton.
        CsharpSingleton<CreateRoleDate>.Instance.camp = clientmsg.enumCampType.ENUM_CAMPTYPE_LM;
        _TopTitle.SetActiveEx(false);
        _SpriteBLMarks.SetActiveEx(false);

        if (null == _SpriteBLMarks)
        {
            return;
        }
        if (null == _SpriteBLMarks.transform.parent)
        {
            return;
        }
        // The mark's parent is hidden when the retract ends; OnComplte(Transform) shows it again
        // on return.
        GameObject scale = _SpriteBLMarks.transform.parent.gameObject;
        if (null == scale)
        {
            return;
        }

        if (null == _SpriteBLFlagAxis)
        {
            return;
        }
        Transform axis = _SpriteBLFlagAxis.transform;
        // Retracts the BL flag with the fixed 0.5 s overload, fill from 1 to 0.
        // OnComplte(GameObject) then runs and shows the LM city and tip.
        StartCoroutine(TweenCampFlag(_SpriteBLFlag, axis, _BLRPointV, _BLLPointV, 1f, 0f, scale));
    }

    /// <summary>
    /// 选择部落阵营
    /// </summary>
    public void OnBtnBL()
    {
        if (IsPlayAnimation)
        {
            return;
        }

        // Mirror of OnBtnLM with the camps swapped: the LM flag is retracted and the BL side is
        // shown.
        CsharpSingleton<CreateRoleDate>.Instance.camp = clientmsg.enumCampType.ENUM_CAMPTYPE_BL;
        _TopTitle.SetActiveEx(false);
        _SpriteLMMarks.SetActiveEx(false);

        if (null == _SpriteLMMarks)
        {
            return;
        }
        if (null == _SpriteLMMarks.transform.parent)
        {
            return;
        }
        GameObject scale = _SpriteLMMarks.transform.parent.gameObject;
        if (null == scale)
        {
            return;
        }

        if (null == _SpriteLMFlagAxis)
        {
            return;
        }
        Transform axis = _SpriteLMFlagAxis.transform;
        StartCoroutine(TweenCampFlag(_SpriteLMFlag, axis, _LMLPointV, _LMRPointV, 1f, 0f, scale));
    }


    /// <summary>
    /// 阵营提示框的返回
    /// </summary>
    public void OnReturnClik()
    {
        // Hides the confirm button and shows the title again before the tip slides out.
        _BottomButton.SetActiveEx(false);
        _TopTitle.SetActiveEx(true);
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            if (null != _LMTip)
            {
                // The LM tip goes from its left point to its right point and the BL tip the other
                // way, the reverse of how OnComplte(GameObject) slid it in. Passing the tip itself
                // as transFalse makes TweenPosition clear IsPlayAnimation and call
                // OnComplte(Transform) at the end.
                _LMTip.transform.localPosition = _LMLTipPointV;
            }
            StartCoroutine(TweenPosition(_LMTip, _LMLTipPointV, _LMRTipPointV, 0.5f, _LMTip));
        }
        else
        {
            if (null != _BLTip)
            {
                _BLTip.transform.localPosition = _BLRTipPointV;
            }
            StartCoroutine(TweenPosition(_BLTip, _BLRTipPointV, _BLLTipPointV, 0.5f, _BLTip));
        }

        // Camp mark buttons come back on; OnComplte(GameObject) turned them off.
        SetCampButton(true);
    }

    /// <summary>
    /// 阵营提示框的确定
    /// </summary>
    public void OnConfirmClick()
    {
        // The selection panel is hidden for the whole camera move.
        gameObject.SetActiveEx(false);
        AnimationState animationState;
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            PlayCameraAnimation(_cityLMCameraAnimtion, "CreateRoleLM", false);
            // The state is read after Play only to get the clip length for the delay.
            animationState = _cityLMCameraAnimtion["CreateRoleLM"];
        }
        else
        {
            PlayCameraAnimation(_cityBLCameraAnimtion, "CreateRoleBL", false);
            animationState = _cityBLCameraAnimtion["CreateRoleBL"];
        }

        // Without the clip the profession panel is never opened.
        if (null == animationState)
        {
            return;
        }
        // OnCameraAnimationCom is called by name once the forward clip has run (speed 1), so a 2 s
        // clip opens the profession panel after 2 s.
        Invoke("OnCameraAnimationCom", animationState.length);
    }

    /// <summary>
    /// 从创建职业界面切换到创建阵营界面 
    /// </summary>
    public void SwapCameraAnimation()
    {
        // Entry point for going back from the profession panel; the panel stays hidden until
        // OnSwapCameraAnimationCom.
        AnimationState animationState;
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            PlayCameraAnimation(_cityLMCameraAnimtion, "CreateRoleLM", true);
            animationState = _cityLMCameraAnimtion["CreateRoleLM"];
        }
        else
        {
            PlayCameraAnimation(_cityBLCameraAnimtion, "CreateRoleBL", true);
            animationState = _cityBLCameraAnimtion["CreateRoleBL"];
        }
        if (null == animationState)
        {
            return;
        }
        // Reverse playback runs at double speed, so the delay is half the clip length.
        Invoke("OnSwapCameraAnimationCom", animationState.length / 2f);
    }


    /// <summary>
    /// 播放相机动画
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="animatinStr"></param>
    private void PlayCameraAnimation(Animation anim, string animatinStr, bool isSwap)
    {
        // Does nothing when the Animation, the name or the clip is missing.
        if (null == anim)
        {
            return;
        }
        if (animatinStr.IsNullOrBlank())
        {
            return;
        }
        AnimationState animationState = anim[animatinStr];
        if (null == animationState)
        {
            return;
        }
        // Reverse mode starts at the clip's end at speed -2, so a 2 s clip plays back in 1 s. The
        // forward branch sets speed and time again, because the state keeps the values from the
        // last call.
        if (isSwap)
        {
            animationState.normalizedTime = 1;
            animationState.speed = -2;
        }
        else
        {
            animationState.normalizedTime = 0;
            animationState.speed = 1;
        }

        anim.Play(animatinStr);
    }


    /// <summary>
    /// 相机动画完毕
    /// </summary>
    private void OnCameraAnimationCom()
    {
        // Without the profession panel, the rotate clip is not played either.
        if (null == _ProSelect)
        {
            return;
        }
        _ProSelect.SetActiveEx(true);
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            // Init gets the camp and a number that differs by camp: 4 for LM, 1 otherwise.
            _ProSelect.Init(CsharpSingleton<CreateRoleDate>.Instance.camp, 4);
            PlayCameraAnimation(_cityLMCameraAnimtion, "CreateRoleRotate", false);
        }
        else
        {
            _ProSelect.Init(CsharpSingleton<CreateRoleDate>.Instance.camp, 1);
            PlayCameraAnimation(_cityBLCameraAnimtion, "CreateRoleRotate", false);
        }
    }

    /// <summary>
    /// 反着切换相机动画完毕
    /// </summary>
    private void OnSwapCameraAnimationCom()
    {
        // Reactivating the panel triggers OnEnable, so the flag intro plays again.
        gameObject.SetActiveEx(true);
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            // Puts the tip at its shown point (left for LM, right for BL) with no slide, matching
            // where OnComplte(GameObject) left it.
            if (null != _LMTip)
            {
                _LMTip.SetLocalPos(_LMLTipPointV);
            }
        }
        else
        {
            if (null != _BLTip)
            {
                _BLTip.SetLocalPos(_BLRTipPointV);
            }
        }
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            PlayCameraAnimation(_cityLMCameraAnimtion, "CreateRoleRotate", false);
        }
        else
        {
            PlayCameraAnimation(_cityBLCameraAnimtion, "CreateRoleRotate", false);
        }
    }

    /// <summary>
    /// 切换国旗动画
    /// </summary>
    /// <param name="spriteFill"></param>
    /// <param name="axis"></param>
    /// <param name="axisFrom"></param>
    /// <param name="axisTo"></param>
    /// <param name="speed"></param>
    /// <param name="onComplteWidget"></param>
    /// <returns></returns>
    IEnumerator TweenCampFlag(UISprite spriteFill, Transform axis, Vector3 axisFrom, Vector3 axisTo, float speed, UIWidget onComplteWidget)
    {
        // Intro tween: fill rises from 0 to 1 linearly over speed seconds, and the axis is
        // interpolated by the fill amount, so it moves in step with the fill. The ends are set
        // exactly after the loop because the last frame stops short of t = 1; then the mark fades
        // in. Any null argument aborts before IsPlayAnimation is set.
        if (null == spriteFill)
        {
            yield break;
        }
        if (null == axis)
        {
            yield break;
        }
        if (null == onComplteWidget)
        {
            yield break;
        }

        spriteFill.fillAmount = 0;
        axis.SetLocalPos(axisFrom);

        float curTime = 0;
        IsPlayAnimation = true;
        while (curTime < speed)
        {
            if (null != spriteFill && null != axis)
            {
                spriteFill.fillAmount = Mathf.Lerp(0, 1, curTime / speed);
                axis.SetLocalPos(Vector3.Lerp(axisFrom, axisTo, spriteFill.fillAmount));
            }
            curTime += Time.deltaTime;
            yield return null;
        }

        // Cleared before the final snap and the mark fade, so the buttons accept clicks while the
        // mark appears.
        IsPlayAnimation = false;
        if (null != spriteFill)
        {
            spriteFill.fillAmount = 1;
        }
        if (null != axis)
        {
            axis.SetLocalPos(axisTo);
        }
        OnComplte(onComplteWidget);
    }

    /// <summary>
    /// 提示框位移动画
    /// </summary>
    /// <param name="axis"></param>
    /// <param name="axisFrom"></param>
    /// <param name="axisTo"></param>
    /// <param name="speed"></param>
    /// <param name="transFalse"></param>
    /// <returns></returns>
    IEnumerator TweenPosition(Transform axis, Vector3 axisFrom, Vector3 axisTo, float speed, Transform transFalse)
    {
        // Moves axis from axisFrom to axisTo linearly over speed seconds.
        if (null == axis)
        {
            yield break;
        }

        axis.SetLocalPos(axisFrom);

        float curTime = 0;
        IsPlayAnimation = true;
        while (curTime < speed)
        {
            if (null != axis)
            {
                axis.SetLocalPos(Vector3.Lerp(axisFrom, axisTo, curTime / speed));
            }
            curTime += Time.deltaTime;
            yield return null;
        }

        if (null != axis)
        {
            axis.SetLocalPos(axisTo);
        }

        // With no transFalse (the tip sliding in), it shows the confirm button and returns without
        // clearing IsPlayAnimation. OnBtnLM and OnBtnBL stay ignored until a later tween clears
        // the flag.
        if (null == transFalse)
        {
            _BottomButton.SetActiveEx(true);
            yield break;
        }

        IsPlayAnimation = false;
        OnComplte(transFalse);
    }


    /// <summary>
    /// 切换国旗动画
    /// </summary>
    /// <param name="spriteFill"></param>
    /// <param name="axis"></param>
    /// <param name="axisFrom"></param>
    /// <param name="axisTo"></param>
    /// <param name="flagFrom"></param>
    /// <param name="flagTo"></param>
    /// <param name="objFalse"></param>
    /// <returns></returns>
    IEnumerator TweenCampFlag(UISprite spriteFill, Transform axis, Vector3 axisFrom, Vector3 axisTo, float flagFrom, float flagTo, GameObject objFalse)
    {
        // Retract tween with a fixed 0.5 s length; the speed parameter of the other overload is
        // absent. Fill goes from flagFrom to flagTo, and the axis is again interpolated by the
        // fill amount rather than by time. At the end OnComplte(GameObject) hides objFalse and
        // shows the chosen camp.
        if (null == spriteFill)
        {
            yield break;
        }
        if (null == axis)
        {
            yield break;
        }
        if (null == objFalse)
        {
            yield break;
        }

        axis.SetLocalPos(axisFrom);
        spriteFill.fillAmount = flagFrom;


        float curTime = 0;
        IsPlayAnimation = true;
        while (curTime < 0.5f)
        {
            if (null != spriteFill && null != axis)
            {
                spriteFill.fillAmount = Mathf.Lerp(flagFrom, flagTo, curTime / 0.5f);
                axis.SetLocalPos(Vector3.Lerp(axisFrom, axisTo, spriteFill.fillAmount));
            }
            curTime += Time.deltaTime;
            yield return null;
        }

        IsPlayAnimation = false;
        if (null != spriteFill)
        {
            spriteFill.fillAmount = flagTo;
        }
        if (null != axis)
        {
            axis.SetLocalPos(axisTo);
        }
        OnComplte(objFalse);
    }

    /// <summary>
    /// Fades widget alpha from from to to over speed seconds. Time is added before the Lerp, and
    /// Mathf.Lerp clamps t, so the last frame lands on to. When isFalse is set it hides the
    /// widget's parent, then calls the callback; the fade also holds IsPlayAnimation.
    /// </summary>
    IEnumerator TweenAlpha(UIWidget widget, float from, float to, bool isFalse, float speed, Fallback fallback = null)
    {
        if (null == widget)
        {
            yield break;
        }
        widget.alpha = from;
        widget.SetActiveEx(true);
        float curTime = 0;
        IsPlayAnimation = true;
        while (curTime < speed)
        {
            curTime += Time.deltaTime;
            if (null != widget)
            {
                widget.alpha = Mathf.Lerp(from, to, curTime / speed);
            }
            yield return null;
        }
        IsPlayAnimation = false;
        if (isFalse && null != widget && null != widget.parent)
        {
            widget.parent.SetActiveEx(false);
        }
        if (null != fallback)
        {
            fallback();
        }
    }



    /// <summary>
    /// 切换国旗完成
    /// </summary>
    ///<param name="objFalse"></param>
    private void OnComplte(GameObject objFalse)
    {
        // Order after a flag retracts: hide the retracted flag group, fade the chosen city in,
        // fill and slide in the tip, start the rotate clip, then disable the camp buttons.
        objFalse.SetActiveEx(false);
        OpenScene();
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            if (null != _LMTip)
            {
                _LMTip.transform.localPosition = _LMRTipPointV;
            }
            _LMTip.SetActiveEx(true);
            // The loaded texts go into bracketed colour tags ending in [-]. Replace turns each
            // two-character backslash-n in the loaded text into a real line break.
            _LabelLmTipTitle.SetTextEx("[e4da9f]" + CsharpSingleton<DataLoad>.Instance.enumText("AllinceNotice1").Replace("\\n", "\n") + "[-]");
            _LabelLmTipName.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("AllinceNotice2").Replace("\\n", "\n"));
            _LabelLmTip.SetTextEx("[ff7900]" + CsharpSingleton<DataLoad>.Instance.enumText("AllinceNotice3").Replace("\\n", "\n") + "[-]");
            // Passing null ends this slide by showing the confirm button instead of calling
            // OnComplte(Transform).
            StartCoroutine(TweenPosition(_LMTip, _LMRTipPointV, _LMLTipPointV, 0.5f, null));

            PlayCameraAnimation(_cityLMCameraAnimtion, "CreateRoleRotate", false);
        }
        else
        {
            if (null != _BLTip)
            {
                _BLTip.transform.localPosition = _BLLTipPointV;
            }
            _BLTip.SetActiveEx(true);
            _LabelBLTipTitle.SetTextEx("[e4da9f]" + CsharpSingleton<DataLoad>.Instance.enumText("HordeNotice1").Replace("\\n", "\n") + "[-]");
            _LabelBLTipName.SetTextEx(CsharpSingleton<DataLoad>.Instance.enumText("HordeNotice2").Replace("\\n", "\n"));
            _LabelBLTip.SetTextEx("[ff7900]" + CsharpSingleton<DataLoad>.Instance.enumText("HordeNotice3").Replace("\\n", "\n") + "[-]");
            StartCoroutine(TweenPosition(_BLTip, _BLLTipPointV, _BLRTipPointV, 0.5f, null));

            PlayCameraAnimation(_cityBLCameraAnimtion, "CreateRoleRotate", false);
        }
        SetCampButton(false);
    }

    /// <summary>
    /// 提示框返回完成
    /// </summary>
    /// <param name="transFalse"></param>
    private void OnComplte(Transform transFalse)
    {
        // After the tip slides out: hide it, show the other camp's flag group again with its mark
        // hidden, replay that flag's fill at 0.5 s (which fades the mark in again), and fade the
        // mask in over the city.
        transFalse.SetActiveEx(false);
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            if (null != _SpriteBLMarks)
            {
                _SpriteBLMarks.transform.parent.SetActiveEx(true);
                _SpriteBLMarks.SetActiveEx(false);
            }
            if (null != _SpriteBLFlagAxis)
            {
                StartCoroutine(TweenCampFlag(_SpriteBLFlag, _SpriteBLFlagAxis.transform, _BLRPointV, _BLLPointV, 0.5f, _SpriteBLMarks));
            }
        }
        else
        {
            if (null != _SpriteLMMarks)
            {
                _SpriteLMMarks.transform.parent.SetActiveEx(true);
                _SpriteLMMarks.SetActiveEx(false);
            }
            if (null != _SpriteLMFlagAxis)
            {
                StartCoroutine(TweenCampFlag(_SpriteLMFlag, _SpriteLMFlagAxis.transform, _LMLPointV, _LMRPointV, 0.5f, _SpriteLMMarks));
            }
        }
        CloseScene();
    }

    /// <summary>
    /// 设置阵营按钮是否可以点
    /// </summary>
    /// <param name="value"></param>
    void SetCampButton(bool value)
    {
        // Turns the UIButton on each camp mark on or off; marks without a UIButton are skipped.
        if (null != _SpriteLMMarks)
        {
            UIButton tmpButton = _SpriteLMMarks.GetComponent<UIButton>();
            if (null != tmpButton)
            {
                tmpButton.SetEnableEx(value);
            }
        }
        if (null != _SpriteBLMarks)
        {
            UIButton tmpButton = _SpriteBLMarks.GetComponent<UIButton>();
            if (null != tmpButton)
            {
                tmpButton.SetEnableEx(value);
            }
        }
    }


    /// <summary>
    /// 显示标志
    /// </summary>
    /// <param name="widget"></param>
    private void OnComplte(UIWidget widget)
    {
        // Marks fade from 0 to 1 over 1.5 s and stay visible, with no callback.
        StartCoroutine(TweenAlpha(widget, 0, 1, false, 1.5f));
    }


    /// <summary>
    /// 关闭场景
    /// </summary>
    private void CloseScene()
    {
        // Mask alpha goes from 0 to 1 over 0.8 s; CloseSceneCom then hides both cities and leaves
        // the mask shown.
        _SpiteZhezhao.SetActiveEx(true);
        StartCoroutine(TweenAlpha(_SpiteZhezhao, 0, 1, false, 0.8f, CloseSceneCom));
    }

    /// <summary>
    /// 显示场景
    /// </summary>
    private void OpenScene()
    {
        // Mask goes from 1 to 0 over 0.8 s and is hidden at the end. The cities are switched at
        // once, so the fade reveals the chosen one.
        _SpiteZhezhao.SetActiveEx(true);
        StartCoroutine(TweenAlpha(_SpiteZhezhao, 1, 0, false, 0.8f, OpenSceneCom));

        //显示一个场景
        if (CsharpSingleton<CreateRoleDate>.Instance.camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            _CityLMScene.SetActiveEx(true);
            _CityBLScene.SetActiveEx(false);
        }
        else
        {
            _CityBLScene.SetActiveEx(true);
            _CityLMScene.SetActiveEx(false);
        }
    }


    /// <summary>
    /// 显示场景动画完毕
    /// </summary>
    private void OpenSceneCom()
    {
        _SpiteZhezhao.SetActiveEx(false);
    }

    /// <summary>
    /// 隐藏场景动画完毕
    /// </summary>
    private void CloseSceneCom()
    {
        _CityBLScene.SetActiveEx(false);
        _CityLMScene.SetActiveEx(false);
        _SpiteZhezhao.SetActiveEx(true);
    }

    /// <summary>
    /// Callback type that TweenAlpha invokes once its fade ends.
    /// </summary>
    delegate void Fallback();
}
