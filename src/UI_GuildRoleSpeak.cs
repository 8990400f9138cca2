/*
 * Shows a speech bubble with the given text for one second. ShowSpeak cancels any running show or
 * hide and hides the parts. It then starts IShowSpeak and IHideSpeak, which run side by side.
 */
using System.Collections;
using UnityEngine;

public class UI_GuildRoleSpeak : MonoBehaviour
{
    [SerializeField]
    private UILabel _lblSpeak;
    [SerializeField]
    private UISprite _sprSpeakUp;
    [SerializeField]
    private UISprite _sprSpeakDown;

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void ShowSpeak(string strSpeak)
    {
        StopAllCoroutines();

        _lblSpeak.SetActiveEx(false);
        _sprSpeakUp.SetActiveEx(false);
        _sprSpeakDown.SetActiveEx(false);
        // When StringHelper.Valid rejects the text, the bubble stays hidden.
        if (!StringHelper.Valid(strSpeak))
        {
            return;
        }

        StartCoroutine(IShowSpeak(strSpeak, 0f));
        StartCoroutine(IHideSpeak(1f));
    }

    private IEnumerator IShowSpeak(string strSpeak, float delay)
    {
        yield return new WaitForSeconds(delay);

        _lblSpeak.SetActiveEx(true);
        _sprSpeakUp.SetActiveEx(true);
        _sprSpeakDown.SetActiveEx(true);
        if (null != _sprSpeakUp && null != _lblSpeak)
        {
            // Wraps the text in an NGUI black color tag and sizes the bubble to the label plus 40
            // by 28. The size is set again one frame later to pick up the label's updated size.
            _lblSpeak.text = "[000000]" + strSpeak + "[-]";

            _sprSpeakUp.height = 28 + _lblSpeak.height;
            _sprSpeakUp.width = 40 + _lblSpeak.width;
            yield return null;

            _sprSpeakUp.height = 28 + _lblSpeak.height;
            _sprSpeakUp.width = 40 + _lblSpeak.width;
        }


    }

    private IEnumerator IHideSpeak(float delay)
    {
        yield return new WaitForSeconds(delay);

        _lblSpeak.SetActiveEx(false);
        _sprSpeakUp.SetActiveEx(false);
        _sprSpeakDown.SetActiveEx(false);
    }
}
