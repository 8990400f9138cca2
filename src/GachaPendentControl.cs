/*
 * Sequences the gacha reveal: a camera animation plays at triple speed, its end triggers the
 * pendant's Explode show, and the end of that show is forwarded to DelegateOnShowOver before the
 * pendant fades out. Completion is signalled through MonoBehaviour.Invoke timers computed from
 * clip lengths. The SetCameraRect flag IsUseEx is turned on only by PlayGacha and turned off by
 * idle, tap and Reset.
 */
using UnityEngine;

public class GachaPendentControl : MonoBehaviour
{
    public delegate void VoidHandler();

    [SerializeField]
    private Animation _CameraAnimation;
    [SerializeField]
    private GachaPendent _Pendent;
    [SerializeField]
    private SetCameraRect _CameraRect;
    public string StrCameraAnimtionName;
    public GachaPendentControl.VoidHandler DelegateOnShowOver;
    public GachaPendentControl()
    {
    }

    public void PlayGacha()
    {
        this.PlayAnimation(this._CameraAnimation, this.StrCameraAnimtionName, false, "Event_CameraAnimtionOver");
        this._CameraRect.IsUseEx = true;
    }

    public void PlayPendentIdle()
    {
        if (null != this._Pendent)
        {
            this._Pendent.PlayIdle();
        }
        this._CameraRect.IsUseEx = false;
    }

    public void PlayPendentTap()
    {
        if (null != this._Pendent)
        {
            this._Pendent.PlayTap();
        }
        this._CameraRect.IsUseEx = false;
    }

    public void Reset()
    {
        if (null == this._Pendent)
        {
            return;
        }
        this._Pendent.Appear();
        this._Pendent.PlayIdle();
        this._CameraRect.IsUseEx = false;
        // Posing the camera at the first frame undoes the camera move from a previous PlayGacha.
        this.SampleAnim(this._CameraAnimation, this.StrCameraAnimtionName, 0f);
    }

    public void Hide()
    {
        if (null != this._Pendent)
        {
            this._Pendent.Disappear();
        }
    }

    private void Event_CameraAnimtionOver()
    {
        if (null == this._Pendent)
        {
            return;
        }
        this._Pendent.PlayShow();
        // Assigned after PlayShow, which still works because PlayShow only schedules OnShowOver
        // with Invoke, so the delegate is read later.
        this._Pendent.DelegateOnShowOver = new GachaPendent.VoidHandler(this.OnShowOver);
    }

    private void PlayAnimation(Animation anim, string animatinStr, bool isSwap, string FinishedMethod = null)
    {
        if (null == anim)
        {
            return;
        }
        if (StringHelper.IsNullOrBlank(animatinStr))
        {
            return;
        }
        AnimationState animationState = anim[animatinStr];
        if (null == animationState)
        {
            return;
        }
        // Forward playback runs at speed 3, so the finish callback fires after a third of the
        // clip: a 1.5 s clip calls back after 0.5 s.
        int num = 3;
        if (isSwap)
        {
            // Reverse playback starts from the end of the clip at speed -2.
            animationState.normalizedTime = 1f;
            animationState.speed = -2f;
        }
        else
        {
            animationState.normalizedTime = 0f;
            animationState.speed = (float)(1 * num);
        }
        anim.Play(animatinStr);
        if (!StringHelper.IsNullOrBlank(FinishedMethod))
        {
            base.Invoke(FinishedMethod, animationState.length / (float)num);
        }
    }

    private void SampleAnim(Animation anim, string animatinStr, float amount)
    {
        if (null == anim)
        {
            return;
        }
        if (StringHelper.IsNullOrBlank(animatinStr))
        {
            return;
        }
        AnimationState animationState = anim[animatinStr];
        if (null == animationState)
        {
            return;
        }
        amount = Mathf.Clamp01(amount);
        animationState.normalizedTime = amount;
        // Play, Sample and Stop together apply the pose at the given normalized time without
        // leaving the animation running.
        anim.Play();
        anim.Sample();
        anim.Stop();
    }

    private void OnShowOver()
    {
        if (this.DelegateOnShowOver != null)
        {
            this.DelegateOnShowOver();
        }
        // The outer callback runs before the fade-out starts.
        if (null != this._Pendent)
        {
            this._Pendent.Disappear();
        }
    }
}
