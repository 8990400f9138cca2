/*
 * One point on the camp clash map. Init takes the name from the ClashDot table and the camp icon
 * and player count from COCData. Clicks, drags and the detail button go to delegates set by the
 * owner. A click also tries to march: March checks COCData rules in a fixed order and shows the
 * tip of the first rule that fails. If every check passes, it notifies COCPlayer and sends the
 * move request.
 */
using UnityEngine;
using clientmsg;

public class UI_COCDot : MonoBehaviour
{
    public delegate void HandlerDot(UI_COCDot dot);
    public delegate void HandlerDrag(Vector2 delta);
    public HandlerDot DelegateDetail;
    public HandlerDot DelegateClick;
    public HandlerDrag DelegateDrag;

    // Slider position that brings this point into view.
    [SerializeField] private float _SliderFactor;
    [SerializeField] private UILabel _LabelName;
    [SerializeField] private UILabel _LabelCount;
    [SerializeField] private UISprite _SpriteCamp;
    [SerializeField] private GameObject _PlayerFlagGO;
    [SerializeField] private GameObject _ChooseGO;

    private int _Index;
    public int Index { get { return _Index; } }
    public float SliderFactor { get { return _SliderFactor; } }

    public void Init(int index)
    {
        _Index = index;
        // A missing table row leaves the name empty instead of failing.
        ClashDot clashdot = DataLoad.Instance.GetClashDot(index);
        _LabelName.SetTextEx(clashdot == null ? string.Empty : clashdot.Name);
        COCDotData dotdata = COCData.Instance.GetDot(index);
        // The camp icon shows only for a known and visible dot whose type is BL or LM; any other
        // type hides it.
        bool showCamp = dotdata != null && COCData.Instance.IsCanSee(index) &&
            (dotdata.Type == enumCampType.ENUM_CAMPTYPE_BL || dotdata.Type == enumCampType.ENUM_CAMPTYPE_LM);
        _SpriteCamp.SetActiveEx(showCamp);
        if (showCamp)
        {
            // BL selects the buluo sprite and LM the lianmeng sprite; only these two types reach
            // this line.
            _SpriteCamp.SetSpriteEx(dotdata.Type == enumCampType.ENUM_CAMPTYPE_BL ? "buluo" : "lianmeng", false);
        }
        SetCount();
        // Init always clears the choose mark; the owner turns it back on where needed.
        SetPlayerDotChoose(false);
    }

    public void SetCount()
    {
        COCDotData dotdata = COCData.Instance.GetDot(_Index);
        // Counts zero when the dot has no data; the label shows only a positive count on a visible
        // dot, so 3 players on a hidden dot stay hidden.
        int count = dotdata == null ? 0 : dotdata.PlayerCount;
        _LabelCount.SetTextEx(count.ToString());
        _LabelCount.SetActiveEx(count > 0 && COCData.Instance.IsCanSee(_Index));
    }

    public void SetPlayerFlagGO(bool value)
    {
        _PlayerFlagGO.SetActiveEx(value);
    }

    public void SetPlayerDotChoose(bool value)
    {
        _ChooseGO.SetActiveEx(value);
    }

    void OnClick()
    {
        if (DelegateClick != null)
        {
            // The owner's handler runs before March, so it sees the click even when the march is
            // refused.
            DelegateClick(this);
        }
        March();
    }

    void OnDrag(Vector2 delta)
    {
        if (DelegateDrag != null)
        {
            DelegateDrag(delta);
        }
    }

    public void OnBtnDetail()
    {
        // Asks the server for this point's info before the owner's detail handler runs.
        NetMsg.Instance.SendMsgReqPosInfo(_Index);
        if (DelegateDetail != null)
        {
            DelegateDetail(this);
        }
    }

    void March()
    {
        COCData data = COCData.Instance;
        // Does nothing outside the Marching state or on the dot the player already stands on.
        if (data.State != enumClashPlayerState.Marching || _Index == data.CurDotIndex)
        {
            return;
        }
        string tip = null;
        // Only the first failing check gives its tip, so a dot that isn't linked reports
        // UI_COCDot1 even when actions are short too.
        if (!data.IsCanMarch_Linked(_Index))
            tip = "UI_COCDot1";
        else if (data.IsCanMarch_IsEnermyBaseCamp(_Index))
            tip = "UI_COCDot2";
        else if (!data.IsCanMarch_NonEnermyBar())
            tip = "UI_COCDot3";
        else if (!data.IsCanMarch_ActionLimit())
            tip = "UI_COCDot4";
        else if (!data.IsCanMarch_ActionEnough(1))
            tip = "UI_COCDot5";
        if (tip != null)
        {
            SceneCommon.Instance.ShowTips(DataLoad.Instance.GetClientTips(tip), true, TipsType.None);
            return;
        }
        if (COCPlayer.DelegatePlayerMoveBefore != null)
        {
            // Receives the dot the player is leaving, before the move request is sent.
            COCPlayer.DelegatePlayerMoveBefore(data.CurDotIndex);
        }
        NetMsg.Instance.SendMsgCampMove(_Index);
    }
}
