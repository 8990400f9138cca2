/*
 * Drives the march map of dots. On enable it hooks COCPlayer's move events and parks the slider at
 * one end according to the player's camp. InitDots numbers the dots from 1 and wires their detail,
 * click and drag callbacks, then marks the player's current dot and tweens the slider to it. Dot
 * lookups go by each dot's Index, which is compared with COCData.Instance.CurDotIndex. Move events
 * refresh counts and the player flag and clear the chosen dot; OnDisable removes the same handlers
 * so a disabled panel gets no events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_COCMarch : MonoBehaviour
{
    [SerializeField] private UI_COCdotDetail _DotDetail;
    [SerializeField] private MainCitySlideControl _Slider;
    /// <summary>
    /// List order sets the numbering: InitDots gives the dot at position i the Index i+1.
    /// </summary>
    [SerializeField] private List<UI_COCDot> _listDots = new List<UI_COCDot>();

    #region 生命周期
    void OnEnable()
    {
        COCPlayer.DelegatePlayerMoveRes += OnMsgPlayerMoveRes;
        COCPlayer.DelegatePlayerMoveBefore += OnMsgPlayerMoveBefore;

        // The BL camp starts at factor 0 and the LM camp at 1; any other camp leaves the slider
        // where it was.
        if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_BL)
        {
            SetSliderFactor(0.0f);
        }
        else if (PlayerData.Instance.Camp == clientmsg.enumCampType.ENUM_CAMPTYPE_LM)
        {
            SetSliderFactor(1.0f);
        }
    }

    void OnDisable()
    {
        COCPlayer.DelegatePlayerMoveRes -= OnMsgPlayerMoveRes;
        COCPlayer.DelegatePlayerMoveBefore -= OnMsgPlayerMoveBefore;
    }
    #endregion

    #region Init
    public void InitDots()
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            _listDots[i].Init(i+1);
            _listDots[i].DelegateDetail = OnIconDetail;
            _listDots[i].DelegateClick = OnFocusSituation;
            _listDots[i].DelegateDrag = OnDragDot;
        }
        // This runs after every dot's Init, because it compares each dot's Index with the current
        // dot index.
        UpdatePlayerPosFlag();

        InitSlider();
        
    }


    private void InitSlider()
    {
        if (null == _Slider) return;
        // Only a player who is not UnMarching gets a tween; an index with no matching dot leaves
        // the slider alone.
        if (COCData.Instance.State != enumClashPlayerState.UnMarching)
        {
            UI_COCDot dot = GetDot(COCData.Instance.CurDotIndex);
            if (null == dot) return;

            // The coroutine runs on SceneCommon.Instance rather than this component, so disabling
            // this panel does not stop it.
            SceneCommon.Instance.StartCoroutine(TweenSlider(_Slider.Factor, dot.SliderFactor));
        }
    }

    IEnumerator TweenSlider(float from, float to)
    {
        float curTime = 0;
        float speed = 1.0f;
        // At speed 1 the duration in seconds equals the factor distance, e.g. 0 to 0.75 takes 0.75
        // s; Mathf.Lerp clamps t, so each sample stays between from and to.
        float moveTime = Mathf.Abs((from - to) / speed);
        float factor = _Slider.Factor;
        while (curTime <= moveTime)
        {
            curTime += Time.deltaTime;
            factor = Mathf.Lerp(from, to, curTime / moveTime);
            SetSliderFactor(factor);
            yield return null;
        }
        SetSliderFactor(to);
    }

    void SetSliderFactor(float factor)
    {
        if (null == _Slider) return;
        _Slider.InitFactor = factor;
        _Slider.Sample(factor);
    }

    /// <summary>
    /// Matches on the Index given in InitDots, not on list position; returns null when no dot
    /// matches.
    /// </summary>
    UI_COCDot GetDot(int index)
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            if (index == _listDots[i].Index)
            {
                return _listDots[i];
            }
        }
        return null;
    }
    #endregion Init

    #region 方法
    public void HideDots()
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            _listDots[i].SetActiveEx(false);
        }
    }
    public void UpdatePlayerPosFlag()
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            if (null == _listDots[i])
                continue;
            // Only the dot whose Index equals CurDotIndex shows the flag; every other dot's flag
            // is cleared.
            _listDots[i].SetPlayerFlagGO(_listDots[i].Index == COCData.Instance.CurDotIndex);
        }
    }

    public void UpdatePlayerPosCount(int index)
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            if (null == _listDots[i])
                continue;

            if (index == _listDots[i].Index)
            {
                _listDots[i].SetCount();
            }
        }
    }

    /// <summary>
    /// Passes a drag that starts on a dot to the slider, so the map still scrolls.
    /// </summary>
    void OnDragDot(Vector2 delta)
    {
        if (null == _Slider) return;
        _Slider.OnDrag(delta);
    }

    public void OnFocusSituation(UI_COCDot dot)
    {
        if (null == dot) return;
        FocusSituation(dot.Index);
    }

    public void FocusSituation(int index)
    {
        for (int i = 0; i < _listDots.Count; i++)
        {
            if (null == _listDots[i])
                continue;
            _listDots[i].SetPlayerDotChoose(_listDots[i].Index == index);
        }

    }
    public void OnClearSituation()
    {
        // -1 matches no dot, since InitDots numbers from 1, so every dot's chosen state is
        // cleared.
        FocusSituation(-1);
    }

    /// <summary>
    /// Only shows the panel; its content arrives later, when the panel's own position-info handler,
    /// registered on enable, gets a response.
    /// </summary>
    void OnIconDetail(UI_COCDot dot)
    {
        _DotDetail.SetActiveEx(true);
    }
    #endregion 方法

    #region 回调事件
    /// <summary>
    /// Refreshes the count on the given dot before the move takes place.
    /// </summary>
    void OnMsgPlayerMoveBefore(int index)
    {
        UpdatePlayerPosCount(index);
    }

    /// <summary>
    /// After a move result, the flag follows CurDotIndex, the chosen dot is cleared, the given
    /// dot's count refreshes and a tip is shown.
    /// </summary>
    void OnMsgPlayerMoveRes(int index)
    {
        UpdatePlayerPosFlag();
        OnClearSituation();
        UpdatePlayerPosCount(index);

        SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips("UI_COCMarch1"), true, TipsType.None);
    }
    #endregion 回调事件
}
