/*
 * Shows a speech bubble, made of a label and two sprites, after a delay and hides it after a
 * further duration, each time the object is enabled with text set. Show only stores the text and
 * timings. OnEnable starts the timed display, and OnDisable cancels the timers and hides the
 * parts.
 */
using System.Collections;
using UnityEngine;

public class RoleSpeak : MonoBehaviour
{
    [SerializeField]
    private UISprite _sprUp;

    [SerializeField]
    private UISprite _sprDown;

    [SerializeField]
    private UILabel _lblSpeak;

    private string _strSpeak;

    private float _delay;

    private float _duration;

    /// <summary>
    /// Has no visible effect while the object is already enabled; the stored values are used on the
    /// next OnEnable.
    /// </summary>
    public void Show(string strSpeak, float delay = 1f, float duration = 1f)
    {
        this._strSpeak = strSpeak;
        this._delay = delay;
        this._duration = duration;
    }

    private IEnumerator IShowSpeak(string strSpeak, float delay)
    {
        yield return new WaitForSeconds(delay);
        this._lblSpeak.SetTextEx(strSpeak);
        this._lblSpeak.SetActiveEx(true);
        this._sprDown.SetActiveEx(true);
        this._sprUp.SetActiveEx(true);
        yield break;
    }

    private IEnumerator IHideSpeak(float delay)
    {
        yield return new WaitForSeconds(delay);
        this._sprUp.SetActiveEx(false);
        this._sprDown.SetActiveEx(false);
        this._lblSpeak.SetActiveEx(false);
        yield break;
    }

    /// <summary>
    /// Both coroutines start together, and the hide one waits delay + duration. With the defaults
    /// the bubble appears at 1 s and hides at 2 s. Text that fails Valid() shows nothing.
    /// </summary>
    private void OnEnable()
    {
        if (!this._strSpeak.Valid())
        {
            return;
        }
        base.StartCoroutine(this.IShowSpeak(this._strSpeak, this._delay));
        base.StartCoroutine(this.IHideSpeak(this._delay + this._duration));
    }

    private void OnDisable()
    {
        // Stopping the coroutines first keeps a pending show from reactivating the parts after
        // they are hidden.
        base.StopAllCoroutines();
        this._sprUp.SetActiveEx(false);
        this._sprDown.SetActiveEx(false);
        this._lblSpeak.SetActiveEx(false);
    }
}
