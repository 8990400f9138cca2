/*
 * Shared UI helper singleton. It relays UI events through public delegate fields, shows yes/no
 * boxes when the retinue or bag is full, and runs frame-by-frame tweens for labels, fill bars and
 * widget alpha. Each relay method null-checks its delegate, so firing an event that has no
 * subscriber does nothing. The full checks open a box through SceneCommon and return at once; the
 * player's answer arrives later in a private callback that opens a UI through UIManager or
 * SceneCommon. The tween methods are IEnumerators that advance one step per yield, which is one
 * frame when run as a Unity coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UICommom : CsharpSingleton<UICommom>
{
    public delegate void DelegateBool(bool value);
    public delegate void DelegateInt(int value);
    public delegate void DelegateVoid();
    public delegate void Fallback();

    /// <summary>
    /// Public hook fields: assigning with = replaces any earlier subscriber, while += adds one. The
    /// wrapper methods below invoke them only when they are non-null.
    /// </summary>
    public DelegateInt DelegateEctypeLookUpReturn;
    public DelegateVoid DelegateMaincityUnlock;
    public DelegateBool DelegateWaiteGachaMsg;
    public Fallback fallBack;
    public DelegateVoid DelegateArrayChange;
    public DelegateBool DelegateMainCityTitle;
    //false=关闭主城摄像机 true=开启主城摄像机
    public DelegateBool DelegateMainCityCamera;
    public void MainCityTitle(bool value)
    {
        if (DelegateMainCityTitle != null)
            DelegateMainCityTitle.Invoke(value);
    }

    public void MainCityCamera(bool value)
    {
        if (DelegateMainCityCamera != null)
            DelegateMainCityCamera.Invoke(value);
    }

    public void EctypeLookUpReturn(int value)
    {
        if (DelegateEctypeLookUpReturn != null)
            DelegateEctypeLookUpReturn.Invoke(value);
    }

    /// <summary>
    /// Shows or hides UIGo together with the SceneCommon equipment-set tip for Formation, all with
    /// the same flag, so the three stay in step.
    /// </summary>
    public void SetHandBookLookUp(CFormation Formation, GameObject UIGo, bool value)
    {
        UIGo.SetActiveEx(value);
        SceneCommon.Instance.ShowEquipeSetTip(Formation, value);
        SceneCommon.Instance.SetEquipSetTipActive(value);
    }

    public void WaiteGachaMsg(bool value)
    {
        if (DelegateWaiteGachaMsg != null)
            DelegateWaiteGachaMsg.Invoke(value);
    }

    public void ChangeArray()
    {
        if (DelegateArrayChange != null)
            DelegateArrayChange.Invoke();
    }

    /// <summary>
    /// 随从已满需要弹出提示界面
    /// </summary>
    /// <returns></returns>
    public bool IsRetinuFull()
    {
        // Returns true as soon as the box is opened, so true means the box is now showing; the
        // yes/no answer is handled later by RetinuFullYesNo.
        if (PlayerData.Instance.IsRetinueFull())
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UICommom1"), RetinuFullYesNo, null);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Message-box callback where value is the player's choice. It fetches the master ectype first
    /// and returns if that is null, even on no. On yes it opens UI_Hero with the parameters {1,
    /// that master's profession}.
    /// </summary>
    private void RetinuFullYesNo(bool value, object param)
    {
        var ch = PlayerData.Instance.GetMasterEctype();
        if (ch == null) { return; }
        if (value)
        {
            CsharpSingleton<UIManager>.Instance.OpenUI(UIFlag.UI_Hero, new int[] { 1, (int)ch.Profession });
        }
    }

    /// <summary>
    /// 背包已满需要切换到背包
    /// </summary>
    /// <returns></returns>
    public bool IsBagFull()
    {
        // Same pattern as IsRetinuFull, with a different tip key; on yes, BagFullYesNo opens the
        // bag UI.
        if (PlayerData.Instance.IsBagFull())
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UICommom2"), BagFullYesNo, null);
            return true;
        }
        return false;
    }
    private void BagFullYesNo(bool value, object param)
    {
        if (value)
        {
            CsharpSingleton<UIManager>.Instance.OpenUI(UIFlag.UI_Bag, null);
        }
    }
    /// <summary>
    /// 副本背包已满返回主城
    /// </summary>
    /// <returns></returns>
    public bool IsBagFullInWorldMap()
    {
        // Differs from IsBagFull only in its tip key and callback: on yes, BagFullInWorldMapYesNo
        // asks SceneCommon to return to the city and open the bag UI.
        if (PlayerData.Instance.IsBagFull())
        {
            SceneCommon.Instance.OpenMessageBox(CsharpSingleton<DataLoad>.Instance.GetClientTips("UICommom3"), BagFullInWorldMapYesNo, null);
            return true;
        }
        return false;
    }
    private void BagFullInWorldMapYesNo(bool value, object param)
    {
        if (value)
        {
            SceneCommon.Instance.ReturnCityAndOpenUI(UIFlag.UI_Bag, null);
        }
    }

    /// <summary>
    /// 数字tween（用于战报中数值显示）--文字显示正负数
    /// </summary>
    /// <param name="_label"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public IEnumerator TweeenNum(UILabel _label, int from, int to, int Add = 0)
    {
        if (null == _label) { yield break; }
        //1.5是播放持续时间
        float curTime = 0;
        // Time advances before each Lerp, and Mathf.Lerp clamps t to 0..1, so the last loop frame
        // already shows to. For example, 0 to 100 at curTime 0.75 gives 50; the int cast truncates
        // any fraction.
        while (curTime < 1.5f)
        {
            curTime += Time.deltaTime;
            _label.SetTextEx("+" + ((int)Mathf.Lerp(from, to, curTime / 1.5f)).ToString());
            yield return null;
        }
        // After the loop the final text is set exactly, with Add appended in brackets when it is
        // positive: to 100 with Add 5 gives +100(5), while Add 0 or below gives +100.
        if (Add > 0)
        {
            _label.SetTextEx("+" + to.ToString() + "(" + Add.ToString() + ")");
        }
        else
        {
            _label.SetTextEx("+" + to.ToString());
        }
    }

    //数字tween（用于护盾不显示正负号）
    public IEnumerator TweeenNumWithOutSign(UILabel _label, int from, int to)
    {
        if (null == _label) { yield break; }
        //1.5是播放持续时间
        float curTime = 0;
        while (curTime < 1.5f)
        {
            curTime += Time.deltaTime;
            // Same timing as TweeenNum but prints the bare number, so a negative value keeps its
            // own minus sign.
            _label.SetTextEx(((int)Mathf.Lerp(from, to, curTime / 1.5f)).ToString());
            yield return null;
        }
        _label.SetTextEx(to.ToString());
    }
    /// <summary>
    /// 进度条tween
    /// </summary>
    /// <param name="_SpriteFill"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="duration"></param>
    /// <param name="fallback"></param>
    /// <returns></returns>
    public IEnumerator TweenSpriteFillamount(UISprite _SpriteFill, float from, float to, float duration = 1, Fallback fallback = null)
    {
        // A null sprite ends the coroutine without changing anything.
        if (null == _SpriteFill) { yield break; }
        _SpriteFill.fillAmount = from;
        float CurTime = 0;
        while (CurTime < duration)
        {
            // Unlike the label tweens, the fill is set before time advances, so the first frame
            // shows from. A duration of zero or less skips the loop and jumps straight to to.
            _SpriteFill.fillAmount = Mathf.Lerp(from, to, CurTime / duration);
            CurTime += Time.deltaTime;
            yield return null;
        }
        // Sets the exact end value, then fires fallback once the fill has finished.
        _SpriteFill.fillAmount = to;
        if (fallback != null)
        {
            fallback.Invoke();
        }
    }

    /// <summary>
    /// tween脚本透明度变化 
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="Isfalse">false=关闭 true=打开</param>
    /// <param name="fallback"></param>
    public IEnumerator TweenAlpha(UIWidget widget, float from, float to, bool Isfalse, float speed, Fallback fallback = null)
    {
        if (null == widget) { yield break; }
        // The widget is set to the from alpha and forced active before the fade, so it can fade in
        // from a hidden state.
        widget.alpha = from;
        widget.SetActiveEx(true);
        float CurTime = 0;
        // speed is the fade duration in seconds. If it is zero or less the loop never runs and
        // alpha stays at from; otherwise the clamped Lerp reaches to on the last frame.
        while (CurTime < speed)
        {
            CurTime += Time.deltaTime;
            widget.alpha = Mathf.Lerp(from, to, CurTime / speed);
            yield return null;
        }

        // Isfalse deactivates the widget's parent, not the widget itself. fallback runs after
        // that.
        if (Isfalse) { widget.parent.SetActiveEx(false); }
        if (fallback != null) { fallback.Invoke(); }
    }

    /// <summary>
    /// 打开图片动画
    /// </summary>
    /// <param name="_ListTransTween"></param>
    public void StartTween(List<Transform> _ListTransTween)
    {
        if (_ListTransTween == null) { return; }
        // Only activates each non-null transform, skipping null entries; nothing is deactivated.
        for (int inx = 0; inx < _ListTransTween.Count; inx++)
        {
            if (null == _ListTransTween[inx]) { continue; }
            _ListTransTween[inx].SetActiveEx(true);
        }
    }

    /// <summary>
    /// 获取角色图标
    /// </summary>
    /// <param name="logo"></param>
    /// <returns></returns>
    public string GetHeroJobLogo(JobLocationType logo)
    {
        // Maps the four job location types to icon name strings; any other value returns an empty
        // string.
        if (logo == JobLocationType.Defend) { return "dun"; }
        if (logo == JobLocationType.Magic) { return "mo"; }
        if (logo == JobLocationType.Cure) { return "nai"; }
        if (logo == JobLocationType.Physical) { return "gong"; }
        return string.Empty;
    }
}
