/*
 * Drives a gacha pendant object: it crossfades the Explode, Idle and Tap states, switches the two
 * effect objects, and fades all child renderers in or out over two seconds. Appear and Disappear
 * only set a flag and reset a shared timer. Update then advances that timer each frame and writes
 * the interpolated alpha into every renderer's main colour. PlayShow schedules OnShowOver for the
 * end of the Explode clip, and OnShowOver calls whatever DelegateOnShowOver holds at that moment.
 */
using UnityEngine;

public class GachaPendentAnimation
{
    public static string EXPLODE = "Explode";
    public static string IDLE = "Idle";
    public static string TAP = "Tap";

    public GachaPendentAnimation()
    {
    }
}

public class GachaPendent : MonoBehaviour
{
    public delegate void VoidHandler();

    [SerializeField]
    private GameObject _IdleEffectGo;
    [SerializeField]
    private GameObject _ExplodeEffectGo;
    public GachaPendent.VoidHandler DelegateOnShowOver;
    /// <summary>
    /// Collected once in Awake, so renderers added as children later are not faded.
    /// </summary>
    private Renderer[] _renderers;
    private Animation _animation;
    private bool _IsAppear;
    private bool _IsDisAppear;
    /// <summary>
    /// Shared elapsed time for both fades; Appear and Disappear each reset it to 0.
    /// </summary>
    private float _AppearStartTime;
    public GachaPendent()
    {
    }

    private void Awake()
    {
        this._renderers = base.GetComponentsInChildren<Renderer>();
        this._animation = base.GetComponent<Animation>();
    }

    private void Update()
    {
        if (this._IsAppear)
        {
            if (this._AppearStartTime >= 0f && this._AppearStartTime < 2f)
            {
                // Alpha rises linearly over 2 seconds: after 0.5 s it is 0.25, and after 1.5 s it
                // is 0.75.
                float alpha = Mathf.Lerp(0f, 1f, this._AppearStartTime / 2f);
                this.UpdateDisappear(alpha);
            }
            else
            {
                this._IsAppear = false;
                this.UpdateDisappear(1f);
            }
            this._AppearStartTime += Time.deltaTime;
        }
        if (this._IsDisAppear)
        {
            if (this._AppearStartTime >= 0f && this._AppearStartTime < 2f)
            {
                float alpha2 = Mathf.Lerp(1f, 0f, this._AppearStartTime / 2f);
                this.UpdateDisappear(alpha2);
            }
            else
            {
                this._IsDisAppear = false;
                this.UpdateDisappear(0f);
                // Deactivating the object stops Update, so the fade ends here; Appear reactivates
                // the object.
                base.gameObject.SetActiveEx(false);
            }
            this._AppearStartTime += Time.deltaTime;
        }
    }

    public void PlayShow()
    {
        if (null == this._animation)
        {
            return;
        }
        this._animation.CrossFade(GachaPendentAnimation.EXPLODE);
        this.SetEfect(this._ExplodeEffectGo, true);
        this.SetEfect(this._IdleEffectGo, false);
        AnimationState animationState = this._animation[GachaPendentAnimation.EXPLODE];
        if (null == animationState)
        {
            return;
        }
        // If the Explode state is missing, no OnShowOver call is scheduled and DelegateOnShowOver
        // never fires for this show.
        base.Invoke("OnShowOver", animationState.length);
    }

    public void PlayIdle()
    {
        if (null != this._animation)
        {
            this._animation.CrossFade(GachaPendentAnimation.IDLE);
        }
        base.transform.localScale = Vector3.one;
        this.SetEfect(this._IdleEffectGo, true);
        this.SetEfect(this._ExplodeEffectGo, false);
    }

    public void PlayTap()
    {
        if (null != this._animation)
        {
            this._animation.Stop();
        }
        // Tap only stops the animation and shrinks the object to 90%; PlayIdle restores a scale of
        // 1.
        base.transform.localScale = Vector3.one * 0.9f;
    }

    public void Disappear()
    {
        this._IsDisAppear = true;
        this._AppearStartTime = 0f;
    }

    public void Appear()
    {
        if (this._IsAppear)
        {
            return;
        }
        this._IsAppear = true;
        this._AppearStartTime = 0f;
        base.gameObject.SetActiveEx(true);
    }

    private void UpdateDisappear(float alpha)
    {
        for (int i = 0; i < this._renderers.Length; i++)
        {
            // Renderer.material gives each renderer its own material instance, so the alpha change
            // affects only this object.
            Material material = this._renderers[i].material;
            Color mainColor = material.GetMainColor();
            mainColor.a = alpha;
            material.SetMainColor(mainColor);
        }
    }

    private void SetEfect(GameObject Go, bool value)
    {
        if (null == Go)
        {
            return;
        }
        // Switching to the opposite state first puts an already-active effect through a disable
        // and enable, which restarts it. With value false the effect ends inactive.
        Go.SetActiveEx(!value);
        Go.SetActiveEx(value);
    }

    private void OnShowOver()
    {
        if (this.DelegateOnShowOver != null)
        {
            this.DelegateOnShowOver();
        }
    }
}
